/*
 * Drives the order entry screen's response area and its conditional-order builder. Response text
 * and order feed fields are cleared or filled from an order, and two visibility properties choose
 * between showing the response text and showing the order details. Conditions are held in
 * GlobalConditionsDectionary and mirrored as cards in the view's conditions container, with an
 * "Or" border between neighbouring cards, so a card's position divided by two gives its
 * condition's list index. Empty conditions are pruned before any such index is used, and edits
 * rely on OnEditExpression storing the selected card position before UpdateCondition runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientServicesInfrastructure;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Exceptions;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
	public partial class DetailedOrderEntryViewModel : SavableViewModel<DetailedOrderEntryPresistance>, IDataErrorInfo, ILinkable, IOrderCalculator
	{
		/// <summary>
		/// Visible only when there is response text; OrderDetailsVisibility is collapsed in that
		/// case, so the two areas never show together.
		/// </summary>
		public Visibility ResponseTextVisibility
		{
			get
			{
				if (!string.IsNullOrEmpty(this.ResponseText))
				{
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Collapsed;
				}
			}
		}
		/// <summary>
		/// Shown only when no response text is pending and the order already has a number;
		/// OrderDetails must be set whenever this is read.
		/// </summary>
		public Visibility OrderDetailsVisibility
		{
			get
			{
				if ((string.IsNullOrEmpty(this.ResponseText)) && (!(string.IsNullOrEmpty(this.OrderDetails.OrderNumber))))
				{
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// When settings exist and ClearOderAfterPlacement is true, PlacementMessage is kept; with
		/// no settings it is cleared along with the feed fields.
		/// </summary>
		private void ClearResponseTextAreaFields()
		{
			this.ResponseText = string.Empty;

			if (this.SettingsModel == null || !this.SettingsModel.ClearOderAfterPlacement)
			{
				this.PlacementMessage = string.Empty;
			}
			this.OrderFeedStatus = string.Empty;
			this.OrderFeedExecutedQty = string.Empty;
			this.OrderFeedRemainingQty = string.Empty;
			this.OrderFeedTransactionType = string.Empty;
			// Raised by name so bindings re-read OrderUpdatedFieldsVisibility after the feed
			// fields change.
			OnPropertyChanged("OrderUpdatedFieldsVisibility");
		}

		/// <summary>
		/// Fills the feed fields from the given order, or from OrderDetails when none is passed,
		/// and clears the response text while leaving the placement message untouched.
		/// </summary>
		private void PopulateResponseAreaFields(OrderDetails order = null)
		{
			//Populating without response text & placement message
			if (order == null)
			{
				order = this.OrderDetails;
			}
			ResponseText = string.Empty;


			// Quantities are formatted with DigitFormat in the current UI culture, so separators
			// follow the user's language.
			OrderFeedExecutedQty = string.Format(InfrastructureFacade.Instance.Localization.CurrentUICulture, DigitFormat, order.ExecutedQuantity);
			OrderFeedRemainingQty = string.Format(InfrastructureFacade.Instance.Localization.CurrentUICulture, DigitFormat, order.RemainingQuantity);
			OnPropertyChanged("OrderUpdatedFieldsVisibility");
			OrderFeedStatus = order.OrderStatus != null ? order.OrderStatus.FullName : string.Empty;

			// Transaction type rules: a present TransactionType wins; with no type and no status
			// the field is emptied; with no type but a status the earlier value is kept, and the
			// fallback below fills it if it is empty.
			if (order.TransactionType != null)
			{
				this.OrderFeedTransactionType = order.TransactionType.FullName;
			}
			else
			{
				if (order.OrderStatus == null)
				{
					OrderFeedTransactionType = string.Empty;
				}
			}

			// Fallback for a status without a type: the lookup item keyed "0" supplies the name.
			// Example: TransactionType null, OrderStatus set, field emptied earlier by
			// ClearResponseTextAreaFields, so that item's FullName is shown.
			if (string.IsNullOrEmpty(OrderFeedTransactionType) && order.OrderStatus != null)
			{
				OrderFeedTransactionType = _tradingLookupsService.GetLookupItem<TransactionType>("0", "").FullName;
			}
		}
		/// <summary>
		/// Uses Hidden rather than Collapsed, so conditional-order controls keep their layout space
		/// when Constants.IsCO is off.
		/// </summary>
		public Visibility IsCOVisible
		{
			get
			{
				if (!Constants.IsCO)
					return Visibility.Hidden;
				return Visibility.Visible;
			}
		}
		#region Conditional Order

		/// <summary>
		/// Appends a card for the newest condition; the caller must already have added that
		/// condition at the end of GlobalConditionsDectionary, since the last entry is the one
		/// rendered.
		/// </summary>
		public void AddCondition()
		{
			InfrastructureFacade.Instance.Logger.Log("Add Condition [Order Entry VM]", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low, "log.log");
			try
			{
				conditionsContainer = View.ConditionsContainer;

				// One-time setup for the first card: expiration and status choices, "Active" as
				// the default status, expiration inputs reset, then "Expiration Date" selected.
				if (conditionsContainer.Children.Count == 0 && ExpirationTypes == null)
				{
					ExpirationTypes = new ObservableCollection<string>() { "Validity Period", "Expiration Date" };
					ConditionStatuses = new ObservableCollection<string>() { "Active", "Not Active" };
					SelectedConditionStatus = "Active";
					ResetExpirationInputs();
					ExpirationTypeEntry = "Expiration Date";
				}

				View.lbl_NoConditionslbl.Visibility = Visibility.Hidden;
				isConditionalOrder = true;
				conditionsContainer.Visibility = Visibility.Visible;
				View.ConditionsScroll.Visibility = Visibility.Visible;
				CleanupGlobalConditionsDectionary();
				// If cleanup leaves the list empty, this index is -1; the resulting exception is
				// caught and logged and no card is added.
				COGlobalConditionModel lastCondition = GlobalConditionsDectionary[GlobalConditionsDectionary.Count - 1];

				// A bordered "Or" separator goes before every card except the first, keeping cards
				// at even positions and separators at odd ones.
				if (conditionsContainer.Children.Count > 0)
				{
					Border brdr = new Border();
					brdr.Style = (Style)InfrastructureFacade.Instance.GetResource("brdr_style_4");
					brdr.HorizontalAlignment = HorizontalAlignment.Center;
					brdr.VerticalAlignment = VerticalAlignment.Center;
					conditionsContainer.Children.Add(brdr);
					brdr.Child = CreateOrLabel(15);
				}
				ConditionCardView expressionEntry = new ConditionCardView(this);

				WrapPanel ExpressionsContainer = (WrapPanel)expressionEntry.FindName("ExpressionsContainer");
				BindConditionText(lastCondition.ExpressionsInCondition, ExpressionsContainer);
				// These fields are overwritten on each call, so they refer to the latest card's
				// buttons; each card still keeps its own handlers.
				Btn_EditCondition = (Image)expressionEntry.FindName("Btn_EditCondition");
				Btn_EditCondition.MouseUp += OnEditExpression;
				Btn_RemoveCondition = (Image)expressionEntry.FindName("Btn_RemoveCondition");
				Btn_RemoveCondition.MouseUp += InRemoveCondition;
				conditionsContainer.Children.Add(expressionEntry);
				OnPropertyChanged("IsConditionExpirationSectionVisible");
			}
			catch (Exception exc)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] Add Condition Function :" + exc.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
			}

		}

		/// <summary>
		/// Redraws the text of the card at selectedConditionIndex, which OnEditExpression sets
		/// before opening the edit popup; without that step this targets whatever index was stored
		/// last.
		/// </summary>
		public void UpdateCondition(ObservableCollection<COExpressionModel> ExpressionsInCondition)
		{
			InfrastructureFacade.Instance.Logger.Log("Edit Condition [Order Entry VM]", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.High, "log.log");
			try
			{
				WrapPanel ExpressionsContainer = (WrapPanel)((ConditionCardView)conditionsContainer.Children[selectedConditionIndex]).FindName("ExpressionsContainer");
				BindConditionText(ExpressionsInCondition, ExpressionsContainer);
			}
			catch (Exception exc)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] Update Condition Function :" + exc.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
			}

		}
		/// <summary>
		/// Removal is refused with a message while the conditional-order popup is open.
		/// </summary>
		private void InRemoveCondition(object sender, RoutedEventArgs e)
		{
			InfrastructureFacade.Instance.Logger.Log("Remove Condition [Order Entry VM]", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Low, "log.log");
			try
			{
				if ((View.dialog != null) && (View.dialog.FoxpopupCO != null))
				{
					ShowCustomMsg("pleaseSaveCondition", "error");
					return;
				}
				// The click comes from an image inside the card, so the card is found by walking
				// up the tree from that image.
				ConditionCardView card = ConditionalOrderAddView.FindParent<ConditionCardView>((Image)e.OriginalSource);
				selectedDeleteIndex = conditionsContainer.Children.IndexOf(card);

				// One neighbouring separator goes with the card: the one after it unless the card
				// is last, otherwise the one before. Example: [c0, Or, c1, Or, c2]; removing c1
				// (index 2) drops index 3, then c1, leaving [c0, Or, c2]. A lone card has no
				// separator, so only the card is removed.
				int splitIndex = 0;
				if (selectedDeleteIndex != conditionsContainer.Children.Count - 1) //Removing an Expression in the middle or first expression (more than 1 expresison and removing expresison     1)
				{
					splitIndex = selectedDeleteIndex + 1;
					conditionsContainer.Children.RemoveAt(splitIndex);
				}
				else if (conditionsContainer.Children.Count > 1 && selectedDeleteIndex == conditionsContainer.Children.Count - 1) 	 //Removing the last Expression in the list but not the only one (more than 1 expression and removing expression    2 )
				{
					splitIndex = selectedDeleteIndex - 1;
					conditionsContainer.Children.RemoveAt(splitIndex);
				}

				conditionsContainer.Children.Remove(card);

				// Cleanup runs before the index maths; the card's original position halved gives
				// its list entry, e.g. 4 / 2 = 2 for the third card.
				CleanupGlobalConditionsDectionary();
				GlobalConditionsDectionary.RemoveAt(selectedDeleteIndex / 2);

				// With no conditions left the empty-state label returns and the order stops being
				// conditional.
				if (GlobalConditionsDectionary.Count == 0)
				{
					View.lbl_NoConditionslbl.Visibility = Visibility.Visible;
					isConditionalOrder = false;
				}
				OnPropertyChanged("IsConditionExpirationSectionVisible");

			}
			catch (Exception exc)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] remove Condition Function :" + exc.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
			}
		}

		/// <summary>
		/// Stores the clicked card's position and its condition (position halved, after pruning)
		/// for the edit popup and for UpdateCondition.
		/// </summary>
		private void OnEditExpression(object sender, RoutedEventArgs e)
		{
			InfrastructureFacade.Instance.Logger.Log("Edit Condition Expressions [Order Entry VM]", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.High, "log.log");
			try
			{
				ConditionCardView EditEc = ConditionalOrderAddView.FindParent<ConditionCardView>((Image)e.OriginalSource);
				selectedConditionIndex = conditionsContainer.Children.IndexOf(EditEc);

				CleanupGlobalConditionsDectionary();
				selectedCondition = GlobalConditionsDectionary[selectedConditionIndex / 2];
				View.showEditConditionalPopupDialog();
			}
			catch (Exception exc)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] OnEditExpression :" + exc.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
			}

		}

		/// <summary>
		/// Rebuilds a card's text from scratch: each expression adds three blocks in order, normal
		/// text in black, bold text in gray, and a closing " )".
		/// </summary>
		private void BindConditionText(ObservableCollection<COExpressionModel> FullCondition, WrapPanel ExpressionsContainer)
		{
			InfrastructureFacade.Instance.Logger.Log("BindConditionText [Order Entry VM]", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.High, "log.log");

			try
			{
				bool FirstNormalTextReached = true;

				ExpressionsContainer.Children.Clear();

				foreach (COExpressionModel Expression in FullCondition)
				{
					string Rowstring = "";

					TextBlock NormalText = new TextBlock();
					NormalText.Foreground = System.Windows.Media.Brushes.Black;

					TextBlock BoldText = new TextBlock();
					BoldText.FontWeight = FontWeights.Bold;
					BoldText.Foreground = System.Windows.Media.Brushes.Gray;


					TextBlock EndBracket = new TextBlock();
					EndBracket.Foreground = System.Windows.Media.Brushes.Black;
					EndBracket.Text = " )";

					// The first expression loses the first two characters of its normal text.
					// Substring runs before the empty check, so a first normal text shorter than
					// two characters throws; that is caught and logged, leaving the panel empty.
					if (FirstNormalTextReached)
					{
						Rowstring = Expression.ConditionDescriptionNormal.Substring(2);
						FirstNormalTextReached = false;
					}
					else
						Rowstring = Expression.ConditionDescriptionNormal;


					// An empty description leaves its block blank, but all three blocks are still
					// added for every expression.
					if (Expression.ConditionDescriptionNormal != "")
						NormalText.Text = Rowstring;
					if (Expression.ConditionDescriptionBold != "")
						BoldText.Text = Expression.ConditionDescriptionBold;

					ExpressionsContainer.Children.Add(NormalText);
					ExpressionsContainer.Children.Add(BoldText);
					ExpressionsContainer.Children.Add(EndBracket);
				}
			}
			catch (Exception exc)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] BindConditionText :" + exc.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
			}
		}

		/// <summary>
		/// Builds the bold "Or" label placed inside separators and also stores it in Or_lbl, which
		/// ends up holding the most recent one.
		/// </summary>
		private Label CreateOrLabel(double fontSize)
		{
			Or_lbl = new Label();
			Or_lbl.Content = "Or";
			Or_lbl.Style = (Style)InfrastructureFacade.Instance.GetResource("FoxX_lbl_Style");
			Or_lbl.HorizontalAlignment = HorizontalAlignment.Center;
			Or_lbl.FontWeight = FontWeights.Bold;
			return Or_lbl;
		}

		/// <summary>
		/// Drops conditions with no expressions so list positions line up with cards. Stepping i
		/// back after RemoveAt keeps the element that shifted into slot i from being skipped; e.g.
		/// [empty, empty, A] becomes [A].
		/// </summary>
		public void CleanupGlobalConditionsDectionary()
		{

			try
			{
				for (int i = 0; i < GlobalConditionsDectionary.Count; i++)
				{
					if (GlobalConditionsDectionary[i].ExpressionsInCondition.Count == 0)
					{
						GlobalConditionsDectionary.RemoveAt(i);
						i--;
					}
				}
			}
			catch (Exception exc)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] CleanupGlobalConditionsDectionary :" + exc.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
			}
		}

		/// <summary>
		/// Resets both inputs, then shows only the one for the chosen type; any other entry leaves
		/// both collapsed.
		/// </summary>
		private void OnChangeExpirtaionType()
		{
			InfrastructureFacade.Instance.Logger.Log("[CO] Changing Expiration Type to : \n" + ExpirationTypeEntry, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.High, "log.log");
			try
			{
				ResetExpirationInputs();
				switch (ExpirationTypeEntry)
				{
					case "Validity Period": IsValidatyPeriodVisible = Visibility.Visible; break;
					// Dates from 1 Jan 1990 through yesterday are blacked out, so the picker
					// accepts today onward, and today is preselected.
					case "Expiration Date":
						IsValidatyDateVisible = Visibility.Visible;
						((DatePicker)View.ExpirtionDatePicker).BlackoutDates.Add(new CalendarDateRange(new DateTime(1990, 1, 1), DateTime.Now.AddDays(-1)));
						((DatePicker)View.ExpirtionDatePicker).SelectedDate = DateTime.Today; break;
				}
			}
			catch (Exception exc)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] OnChangeExpirtaionType :" + exc.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
			}
		}

		/// <summary>
		/// Clears the period, CO expiry and validity date and collapses both inputs; runs in
		/// AddCondition's first-card setup and before each expiration type change.
		/// </summary>
		private void ResetExpirationInputs()
		{
			ValidityPeriod = null;
			ExpiryDateCO = null;
			ValidityDate = null;
			IsValidatyPeriodVisible = Visibility.Collapsed;
			IsValidatyDateVisible = Visibility.Collapsed;

		}
		#endregion




		/// <summary>
		/// Body and Title are resource keys, not text; each is looked up in English and Arabic, and
		/// both versions go to the message box with an OK button.
		/// </summary>
		public void ShowCustomMsg(string Body, string Title)
		{
			string BodyEn = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, Body ,new CultureInfo("en"));
			string BodyAr = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, Body ,new CultureInfo("ar"));
			
			string TitleEn = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, Title, new CultureInfo("en"));
			string TitleAr = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, Title, new CultureInfo("ar"));
			CustomMessageBox.ShowMessage(
			TitleAr, TitleEn, BodyAr, BodyEn, MessageBoxButton.OK); 
		}

	}
}

/*
 * Gates order placement on required fields and tick-grid price rules, steps prices through a
 * semicolon-separated tick formula, and converts prices with a per-currency exchange rate and
 * rounding. ValidatePrice and GetNextPrice parse the same formula, in which each entry reads upper
 * bound, lower bound and tick size, and '#' marks an unbounded upper bound. GetNextPrice converts
 * forward on entry and backward on every result. The rest builds the window title, exposes font
 * and colour settings, saves and restores layout state, and answers the linking framework in
 * Trading mode. It also manages condition cards, which sit at even child indexes separated by OR
 * borders, so half a card's index is its entry in GlobalConditionsDectionary.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using Image = System.Windows.Controls.Image;
using OrderSide = VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide;
using VeltaLor.FoxX.OrderEntryModule.Model;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
	public partial class OrderEntryViewModel : SavableViewModel<OrderEntryPersistenceObject>, IDataErrorInfo, ILinkable, IOrderCalculator
	{
		/// <summary>
		/// Checks the cheap blockers first, then field presence, then tick-grid validity of the
		/// limit price and, for stop orders, of the trigger price as well.
		/// </summary>
		private bool CanPlaceOrder(OrderDetails orderDetailsModel)
		{
			// A running place-order worker blocks a second submission until it finishes.
			if (View == null ||
			    ScreenMode == ScreenMode.ConditionalOrder ||
			    _placeOrderBackgroundWorker.IsBusy) return false;
			if (
				!ValidateRequiredFields(orderDetailsModel) ||
				!ValidateOrderOriginator()) return false;
			// Market orders carry no limit price, so only non-market orders have Price checked
			// against the symbol's tick formula; a null Price is checked as zero.
			if (!(OrderType.IsMarketOrder))
			{
				if (!ValidatePrice(Price.GetValueOrDefault(), OrderDetails.Symbol.TickValue)) return false;
			}
			if (OrderType.IsStopOrder)
			{
				if (!ValidatePrice(StopLossTriggerPrice, OrderDetails.Symbol.TickValue)) return false;
			}
			return true;
		}

		/// <summary>
		/// Passes when an originator is optional or one has been selected.
		/// </summary>
		private bool ValidateOrderOriginator()
		{
			return !IsOrderOriginatorMandatory || SelectedOrderOriginarator != null;
		}

		/// <summary>
		/// Reads both view text boxes and view-model values, so an empty text box fails even when
		/// the bound number is positive.
		/// </summary>
		private bool ValidateRequiredFields(OrderDetails orderDetailsModel)
		{
			if (SelectedClient == null || Portfolio == null) return false;
			var conditionalValidation = true;
			// A good-till-date order needs a valid expiry date that is today or later.
			if (TimeToInforce != null && TimeToInforce.ID == OrderPeriod.GoodTillDateId)
			{
				if (!ValidExpiryDate || ExpiryDate < DateTime.Now.Date) conditionalValidation = false;
			}
			var conditionalValidationForFillTerm = true;
			// The minimum-block and minimum-fill terms require a positive minimum quantity.
			if (FillTerm != null)
			{
				if (FillTerm.ID == OrderFillTerm.MinimumBlockId ||
				    FillTerm.ID == OrderFillTerm.MinimumFillId)
				{
					if (MinQuantity <= 0) conditionalValidationForFillTerm = false;
				}
			}
			var conditionalValidationForDisplayQuantity = true;
			// The disclosed volume may be zero but not negative while it is enabled.
			if (IsDiscVolumeEnabled)
			{
				if (DiscVolume < 0) conditionalValidationForDisplayQuantity = false;
			}
			if (OrderDetails.OrderType == null) return false;
			// Market orders may have a zero or negative trading amount; all other order types may
			// not.
			if (TradingAmount <= 0 && !OrderDetails.OrderType.IsMarketOrder) return false;
			// A stop order needs both a positive trigger value and non-empty trigger text.
			if (OrderType != null && OrderType.IsStopOrder && (StopLossTriggerPrice <= 0 ||
			    string.IsNullOrEmpty(View.TriggerPriceTextBox.Text))) return false;
			return (!string.IsNullOrEmpty(View.QuantityTextBox.Text) && Quantity > 0 && conditionalValidation &&
			        conditionalValidationForFillTerm && conditionalValidationForDisplayQuantity && Symbol != null &&
			        orderDetailsModel != null);
		}

		/// <summary>
		/// Moves a price one tick up or down. The price is converted forward, located in its range
		/// and stepped by that range's tick, then converted back. Off-grid prices snap to the grid
		/// instead of stepping twice.
		/// </summary>
		private decimal GetNextPrice(decimal currentPrice, string tickFormula, bool increment)
		{
			currentPrice = ConvertPrice(currentPrice);
			// Replacing '#' with decimal.MaxValue lets the unbounded entry sort last, and parsing
			// fails on entries with fewer than three comma-separated fields.
			var list = (from tick in tickFormula.Replace("#", decimal.MaxValue.ToString()).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
						let tickInfo = tick.Split(',')
						select new
						{
							MaxValue = decimal.Parse(tickInfo[0]),
							MinValue = decimal.Parse(tickInfo[1]),
							TickValue = decimal.Parse(tickInfo[2])
						}).ToList();
			// Both directions end up scanning from the smallest upper bound: increment walks the
			// ascending array forwards and decrement walks the descending array backwards.
			var tickRanges = increment ? list.OrderBy(range => range.MaxValue).ToArray() : list.OrderByDescending(range => range.MaxValue).ToArray();

			if (increment)
			{
				for (int i = 0; i < tickRanges.Count(); i++)
				{
					var range = tickRanges[i];
					// Ranges here are [min, max). With formula "10,0,0.01;#,10,0.05", 9.995 is
					// off-grid, so it floors to 9.99 and adds 0.01, giving 10.00.
					if (currentPrice >= range.MinValue && currentPrice < range.MaxValue)
					{
						return ConvertPrice(ValidatePrice(currentPrice, tickFormula, false) ? currentPrice + range.TickValue : (Math.Floor(currentPrice / range.TickValue) * range.TickValue + range.TickValue), false);
					}
					// A price below the current range's lower bound, such as one in a gap between
					// ranges, jumps up to that range's lower bound.
					if (currentPrice < range.MinValue)
					{
						return ConvertPrice(range.MinValue, false);
					}
				}
			}
			else
			{
				for (int i = tickRanges.Count() - 1; i >= 0; i--)
				{
					var range = tickRanges[i];
					// Ranges here are (min, max]. An on-grid price drops one tick but never below
					// zero, while an off-grid price only floors onto the grid.
					if (currentPrice > range.MinValue && currentPrice <= range.MaxValue)
					{
						return ConvertPrice(ValidatePrice(currentPrice, tickFormula, false) ? ((currentPrice - range.TickValue) > 0 ? (currentPrice - range.TickValue) : 0) : Math.Floor(currentPrice / range.TickValue) * range.TickValue, false);
					}
					// A price at or below this range's lower bound is moved down to the upper
					// bound of the range with the next smaller upper bound, which is at index i +
					// 1 in the descending array.
					if (currentPrice <= range.MinValue && i + 1 < tickRanges.Count() && currentPrice != decimal.Zero)
					{
						return ConvertPrice(tickRanges[i + 1].MaxValue, false);
					}
				}
			}
			// When no range matches, the price is returned unchanged apart from the round trip
			// through conversion.
			return ConvertPrice(currentPrice, false);
		}
		/// <summary>
		/// Forward divides by the exchange rate and backward multiplies. Without a symbol, a
		/// conversion list or an entry for the symbol's currency, the price passes through
		/// untouched.
		/// </summary>
		private decimal ConvertPrice(decimal price, bool forwardConversion = true)
		{

			TradingPriceConversion conversion;
			if (Symbol == null || Symbol.Market.TradingPriceConversions == null || (conversion = Symbol.Market.TradingPriceConversions.FirstOrDefault(model => model.Currency.Equals(Symbol.Currency))) == null)
				return price;
			var convertedPrice = forwardConversion ? (price / conversion.ExchangeRate) : price * conversion.ExchangeRate;

			// Math.Round without a mode uses banker's rounding, so a midpoint goes to the even
			// digit.
			convertedPrice = Math.Round(convertedPrice, conversion.BasicRound);
			// A null round-up flag for the current side means plain rounding to NormalRound
			// digits.
			if ((IsBuy && conversion.IsBuyRoundUp == null) || (!IsBuy && conversion.IsSetllRoupUp == null))
				return Math.Round(convertedPrice, conversion.NormalRound);

			var roundUP = (IsBuy && conversion.IsBuyRoundUp.GetValueOrDefault()) || (!IsBuy && conversion.IsSetllRoupUp.GetValueOrDefault());
			// The forward direction rounds the opposite way to the backward direction for the same
			// side.
			if (forwardConversion) roundUP = !roundUP;
			var neededRound = roundUP ? conversion.RoundUp : conversion.RoundDown;
			// For example, with two digits and rounding up, 10.1234 becomes 1012.34, then 1013
			// after the ceiling, then 10.13.
			var multiplier = (decimal)Math.Pow(10, neededRound);
			convertedPrice *= multiplier;
			convertedPrice = (roundUP ? Math.Ceiling(convertedPrice) : Math.Floor(convertedPrice)) / multiplier;
			return convertedPrice;
		}

		/// <summary>
		/// Returns whether the price lies on the tick grid. The first formula entry whose range
		/// holds the price decides, in formula order, not in sorted order.
		/// </summary>
		private bool ValidatePrice(decimal price, string marketPriceTicker, bool convert = true)
		{
			if (convert)
				price = ConvertPrice(price);
			List<string> fromRange = new List<string>();
			List<string> toRange = new List<string>();
			List<string> step = new List<string>();
			try
			{
				var ticks = marketPriceTicker.Split(new[] { ';' });
				// diff is the fractional part, so whole prices are always accepted.
				var diff = price - (long)price;
				if (diff == decimal.Zero) return true;
				foreach (var tickInfo in ticks.Where(t => !string.IsNullOrEmpty(t)))
				{
					var tick = tickInfo.Split(',');
					fromRange.Add(tick[0]);
					toRange.Add(tick[1]);
					step.Add(tick[2]);
				}
				for (int i = 0; i < fromRange.Count; i++)
				{
					decimal modulus;
					// Bounded entries use an inclusive [lower, upper] check. A decimal step is
					// tested from the lower bound, while an integer step is tested on the
					// fractional part alone.
					if (!"#".Equals(fromRange[i]))
					{
						var min = decimal.Parse(toRange[i]);
						var max = decimal.Parse(fromRange[i]);
						if (price >= min && price <= max)
						{
							var stepString = step[i];
							if (stepString.IndexOf(".") != -1)
							{
								var stepTick = decimal.Parse(stepString);
								modulus = (price - min) % stepTick;
							}
							else
								modulus = diff % decimal.Parse(step[i]);


							return modulus == decimal.Zero;
						}
					}
					else
					{
						var stepString = step[i];
						var indexOfDot = stepString.IndexOf(".");

						// The unbounded '#' entry decides for any price that reaches it. Scaling
						// by the step's decimal count turns the test into integer arithmetic; for
						// step "0.05" and diff 0.35 this gives 35 % 5 = 0, which is valid.
						if (indexOfDot != -1)
						{
							var stepInDecimal = decimal.Parse(stepString);

							var decimalPartAfterDot = stepString.Substring(indexOfDot + 1);
							int decimalNumber = decimalPartAfterDot.Length;
							var powerOfTen = (decimal)Math.Pow(10, decimalNumber);
							var diffToConvert = (int)(powerOfTen * diff);
							var stepToConvert = (int)(powerOfTen * stepInDecimal);
							modulus = diffToConvert % stepToConvert;
						}
						else
							modulus = diff % decimal.Parse(step[i]);
						return modulus == decimal.Zero;
					}
				}
			}
			catch (Exception ex)
			{
				// Malformed formulas and parse errors are reported and treated as an invalid
				// price.
				InfrastructureFacade.Instance.HandleException(ex);
				return false;
			}

			// A price outside every bounded range is accepted.
			return true;
		}

		protected override void ConstructCustomContextMenuItems()
		{
			ContextMenuService.InjectCommands(this, PortfolioScreenFunctionCode);
			ContextMenuService.InjectCommands(this, ClientInfoScreenFunctionCode);
		}

		/// <summary>
		/// Builds the arguments for the portfolio or client-info screen; any other function code
		/// gets an empty dictionary. The client for the portfolio screen is looked up in ClientList
		/// by the order's ClientID.
		/// </summary>
		public override Dictionary<string, object> FillParameters(string functionCode, string commandMode)
		{
			var parameters = new Dictionary<string, object>();
			if (functionCode == PortfolioScreenFunctionCode)
			{
				parameters.Add("ProtfolioID", OrderDetails.Portfolio?.ID);
				parameters.Add("IClientProvider",
					ClientList.FirstOrDefault(c => c != null && c.ID == OrderDetails.ClientID));
			}
			else if (functionCode == ClientInfoScreenFunctionCode)
			{
				parameters.Add("IClientProvider", SelectedClient);
			}
			return parameters;
		}

		public override string DisplayName
		{
			get
			{
				var displayName = string.Empty;
				// With a client or symbol, the result looks like "Client - Category - Buy - Symbol
				// - OrderNumber.", with only the side label always present. Otherwise it reads
				// "OrderEntry: buymode." from localized resources.
				if (SelectedClient != null || Symbol != null)
				{
					if (SelectedClient != null)
						displayName += SelectedClient.FullName + " - ";
					if (Portfolio != null)
						if (Portfolio.CategoryName != null)
							displayName += Portfolio.CategoryName + " - ";
					displayName += InfrastructureFacade.Instance.Localization.GetResourceValue<string>
						(OrderEntryModuleResourceName,
							OrderSide == OrderSide.Sell ? "Sell" : "Buy");
					if (Symbol != null) displayName += " - " + Symbol.FullName;
					if (OrderDetails != null && !string.IsNullOrEmpty(OrderDetails.OrderNumber))
						displayName += " - " + OrderDetails.OrderNumber;
					displayName += ".";
				}
				else
				{
					displayName += InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
									   OrderEntryModuleResourceName, "OrderEntry") +
								   ": " +
								   InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
									   OrderEntryModuleResourceName, OrderSide == OrderSide.Sell ? "sellmode" : "buymode") +
								   ".";
				}
				return displayName;
			}
		}

		/// <summary>
		/// Returns an empty string when the metadata is missing, whereas ViewID below returns null.
		/// </summary>
		public override string GetViewId()
		{
			var viewMetaData = (ViewMetaData)View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
			if (viewMetaData == null) return string.Empty;
			else return viewMetaData.ID;
		}

		/// <summary>
		/// Without saved settings, the fonts follow the main window.
		/// </summary>
		public double FontSize
		{
			get
			{
				if (SettingsModel == null)
					return InfrastructureFacade.Instance.MainWindow.FontSize;
				return SettingsModel.FontSize;
			}
		}
		public System.Windows.Media.FontFamily FontFamily
		{
			get
			{
				if (SettingsModel == null)
					return InfrastructureFacade.Instance.MainWindow.FontFamily;
				return SettingsModel.FontFamily;
			}
		}
		/// <summary>
		/// The colour follows the side, and no settings gives a null brush.
		/// </summary>
		public System.Windows.Media.Brush BackgroundColor
		{
			get
			{
				if (SettingsModel == null) return null;
				if (!IsBuy)
					return SettingsModel.ColorSellOrder.GetSolidBrush();
				return SettingsModel.ColorBuyOrder.GetSolidBrush();
			}
		}
		public OrderEntrySettingsModel SettingsModel
		{
			get
			{
				return _settingsModel;
			}
			set
			{
				// Raises change notifications for the three derived properties so that bindings
				// refresh, without raising one for SettingsModel itself.
				_settingsModel = value;
				OnPropertyChanged("FontFamily");
				OnPropertyChanged("FontSize");
				OnPropertyChanged("BackgroundColor");
			}
		}

		public void SaveSettings()
		{
			SaveuniqueState();
		}

		public override OrderEntryPersistenceObject GetStatObject()
		{
			return new OrderEntryPersistenceObject
			{
				SettingsModel = SettingsModel,
				IsDisplayingOrderExtraDetails = ISDisplayingOrderExtraDetails,
				SelectedLinkContext = SelectedLinkContext,
				SelectedOrderSide = SelectedOrderSide
			};
		}

		/// <summary>
		/// Restores the saved settings, then re-applies cached order details and defaults. Any
		/// exception is reported and not rethrown.
		/// </summary>
		public override void PopulateStateObject(OrderEntryPersistenceObject stateObjetct, PopulateStateMode populateStateMode)
		{
			try
			{
				if (stateObjetct != null)
				{
					SettingsModel = stateObjetct.SettingsModel;
					ISDisplayingOrderExtraDetails = stateObjetct.IsDisplayingOrderExtraDetails;
					SelectedLinkContext = stateObjetct.SelectedLinkContext;
					// A restored link context is announced to the linking manager so that linked
					// windows can sync.
					if (SelectedLinkContext != null)
						_linkingManager.NotifyLinkContextChange(this);
					// The order side is restored only when the layout is first loaded.
					if (populateStateMode == PopulateStateMode.InitialLoadLayout)
						SelectedOrderSide = stateObjetct.SelectedOrderSide;
					LoadCachedOrderDetails();
					ApplySymbolRealtedDefaultValues();
					ApplyOrderTypeDefaultValue();
					ApplyOriginatorDefaultValue();
				}
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.HandleException(ex);
			}
		}

		public override bool IsSameState(OrderEntryPersistenceObject stateObjetct)
		{
			// A missing snapshot or snapshot settings counts as unchanged.
			if (!(stateObjetct != null && stateObjetct.SettingsModel != null)) return true;
			return stateObjetct.SettingsModel.Equals(SettingsModel) &&
				   stateObjetct.IsDisplayingOrderExtraDetails.Equals(ISDisplayingOrderExtraDetails) && stateObjetct.SelectedLinkContext == SelectedLinkContext &&
				   stateObjetct.SelectedOrderSide == SelectedOrderSide;
		}

		#region ILinkable

		/// <summary>
		/// Clearing the settings makes the fonts fall back to the main window and the background
		/// become null.
		/// </summary>
		internal void ResetOrderEntrySettings()
		{
			SettingsModel = null;
		}

		public override string ViewID
		{
			get
			{
				if (View != null)
				{
					var viewMetaDataProperty = View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
					if (viewMetaDataProperty != null) return (viewMetaDataProperty as ViewMetaData).ID;
				}
				return null;
			}
		}


		/// <summary>
		/// Only Trading mode takes part in linking; other modes expose no identifiers.
		/// </summary>
		public BindingList<LinkIdentifiers> GetLinkIdentifiers()
		{
			return !ScreenMode.Equals(ScreenMode.Trading)
				? new BindingList<LinkIdentifiers>()
				: new BindingList<LinkIdentifiers>
				{
					LinkIdentifiers.Symbols,
					LinkIdentifiers.Clients,
					LinkIdentifiers.Orders
				};
		}

		public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
		{
			switch (objectType)
			{
				case LinkIdentifiers.Symbols:
					return Symbol;
				case LinkIdentifiers.Clients:
					return SelectedClient;
				case LinkIdentifiers.Orders:
					return OrderDetails;
				default:
					return null;
			}
		}

		/// <summary>
		/// Linking Object received from other sub window's.
		/// </summary>
		public BaseModel LinkingObject
		{
			set
			{
				// Incoming objects are ignored outside Trading mode and when they match the
				// current reference, and types other than Symbol and Client are ignored too.
				if (!ScreenMode.Equals(ScreenMode.Trading)) return;

				if (value is Symbol && Symbol != value)
					SetSymbol(value as Symbol, true);
				else if (value is Client && SelectedClient != value)
					SetClient(value as Client, true);
			}
		}
		#endregion

		#region Add Conditional Order

		private bool CanExecuteAddConditionalCommand(GlobalCommandEventArgs args)
		{

			return IsAddConditionEnabled;
		}
		/// <summary>
		/// Forwards this view model, the mode and the source window to the add-conditional command.
		/// The dictionary indexer throws if args.Data lacks "mode" or "SourceWindow".
		/// </summary>
		private void ExecuteAddConditionalCommand(GlobalCommandEventArgs args)
		{
			var args1 = new GlobalCommandEventArgs
			{
				Data = new Dictionary<string, object>(),
				Window = View.Window
			};
			args1.Data.Add("AddConditionalOrderArgs", this);
			args1.Data.Add("Mode", args.Data["mode"]);
			args1.Data.Add("Originator", args.Data["SourceWindow"]);
			ContextMenuService.Execute(args1, "AddCoFunctionCode");
		}
		/// <summary>
		/// Appends a card for the last entry in GlobalConditionsDectionary, which must already hold
		/// the new condition; an empty list makes the index lookup throw, and the exception is
		/// logged.
		/// </summary>
		public void AddCondition()
		{
			InfrastructureFacade.Instance.Logger.Log("Add Condition [Order Entry VM]", Category.Info,
				Priority.High, "log.log");
			try
			{
				conditionsContainer = _view.ConditionsContainer;

				// Expiration choices and their defaults are set up only for the first card or when
				// they are missing.
				if (conditionsContainer.Children.Count == 0 || ExpirationTypes == null)
				{
					ExpirationTypes = new ObservableCollection<string>()
					{
						"Validity Period",
						"Expiration Date"
					};
					ConditionStatuses = new ObservableCollection<string>()
					{
						"Active",
						"Not Active"
					};

					SelectedConditionStatus = "Active";
					ResetExpirationInputs();
					ExpirationTypeEntry = "Expiration Date";
				}
				_view.lbl_NoConditionslbl.Visibility = Visibility.Collapsed;
				isConditionalOrder = true;
				conditionsContainer.Visibility = Visibility.Visible;
				_view.ConditionsScroll.Visibility = Visibility.Visible;
				CleanupGlobalConditionsDectionary();
				COGlobalConditionModel lastCondition = GlobalConditionsDectionary[GlobalConditionsDectionary.Count - 1];
				// Every card after the first is preceded by an OR border, which keeps cards at
				// even indexes.
				if (conditionsContainer.Children.Count > 0)
				{
					Border brdr = new Border();
					brdr.Style = (Style)InfrastructureFacade.Instance.GetResource("brdr_style_4");
					brdr.HorizontalAlignment = HorizontalAlignment.Center;
					brdr.VerticalAlignment = VerticalAlignment.Center;
					conditionsContainer.Children.Add(brdr);
					brdr.Child = CreateOrLabel(15);
				}
				var conditionCard = new ConditionCardView(this);
				var ExpressionsContainer = (WrapPanel)conditionCard.FindName("ExpressionsContainer");
				BindConditionText(lastCondition.ExpressionsInCondition, ExpressionsContainer);

				// The button fields are overwritten for each new card, but each card keeps its own
				// handlers.
				Btn_EditCondition = (Image)conditionCard.FindName("Btn_EditCondition");
				Btn_EditCondition.MouseUp += OnEditExpression;

				Btn_RemoveCondition = (Image)conditionCard.FindName("Btn_RemoveCondition");
				Btn_RemoveCondition.MouseUp += InRemoveCondition;

				conditionsContainer.Children.Add(conditionCard);
				OnPropertyChanged("IsConditionExpirationSectionVisible");
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] Add Condition Function :" + ex.Message,
					Category.Exception, Priority.High, "exceptions.log");
			}
		}
		/// <summary>
		/// Rebinds the card at selectedConditionIndex, so OnEditExpression must have set that index
		/// first.
		/// </summary>
		public void UpdateCondition(ObservableCollection<COExpressionModel> ExpressionsInCondition)
		{
			InfrastructureFacade.Instance.Logger.Log("Edit Condition [Order Entry VM]", Category.Info,
				Priority.High, "log.log");
			try
			{
				//check the condition number
				var ExpressionsContainer = (WrapPanel)((ConditionCardView)(conditionsContainer.Children[selectedConditionIndex])).FindName("ExpressionsContainer");
				BindConditionText(ExpressionsInCondition, ExpressionsContainer);
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] Update Condition Function :" + ex.Message,
					Category.Exception, Priority.High, "exceptions.log");
			}
		}
		private void InRemoveCondition(object sender, RoutedEventArgs e)
		{
			InfrastructureFacade.Instance.Logger.Log("Remove Condition [Order Entry VM]", Category.Info,
				Priority.High, "log.log");
			try
			{
				// Removal is refused while the conditional popup is open.
				if (_view.dialog != null && _view.dialog.FoxpopupCO != null)
				{
					ShowCustomMsg("pleaseSaveCondition", "error");
					return;
				}

				var cardView = ConditionalOrderAddView.FindParent<ConditionCardView>(e.OriginalSource as Image);

				selectedDeleteIndex = conditionsContainer.Children.IndexOf(cardView);
				/*
				 if the condition is middle or last
				 if last , remove it's and OR_container that's containing my index
				 and the index-1
				 if not the last, remove it and index +1
				 */
				int indextosearch = 0;
				// Removes the OR border after the card, or before it when the card is last. For
				// example, deleting the card at index 2 of [C0, OR, C1, OR, C2] removes the border
				// at 3 and leaves [C0, OR, C2].
				if (selectedDeleteIndex != conditionsContainer.Children.Count - 1)
				{
					indextosearch = selectedDeleteIndex + 1;
					conditionsContainer.Children.RemoveAt(indextosearch);
				}
				else if (conditionsContainer.Children.Count > 1 && selectedDeleteIndex == conditionsContainer.Children.Count - 1)
				{
					indextosearch = selectedDeleteIndex - 1;
					conditionsContainer.Children.RemoveAt(indextosearch);
				}

				// The card is removed by reference, so the border removal's index shift does not
				// matter.
				conditionsContainer.Children.Remove(cardView);

				CleanupGlobalConditionsDectionary();
				// Uses the card's index from before the removal, halved to skip the borders.
				GlobalConditionsDectionary.RemoveAt(selectedDeleteIndex / 2);
				// Removing the last condition restores the placeholder label and leaves
				// conditional mode.
				if(GlobalConditionsDectionary.Count == 0)
				{
					_view.lbl_NoConditionslbl.Visibility = Visibility.Visible;
					isConditionalOrder = false;
				}
					
				OnPropertyChanged("IsConditionExpirationSectionVisible");
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] remove Condition Function :" + ex.Message,
					Category.Exception, Priority.High, "exceptions.log");
			}
		}
		private void OnEditExpression(object sender, RoutedEventArgs e)
		{
			InfrastructureFacade.Instance.Logger.Log("Edit Condition Expressions [Order Entry VM]", Category.Info,
				Priority.High, "log.log");
			try
			{
				var cardView = ConditionalOrderAddView.FindParent<ConditionCardView>((Image)e.OriginalSource);
				// The card's child index, halved, gives the condition that the edit popup works
				// on.
				selectedConditionIndex = conditionsContainer.Children.IndexOf(cardView);
				CleanupGlobalConditionsDectionary();
				selectedCondition = GlobalConditionsDectionary[selectedConditionIndex / 2];
				_view.showEditConditionalPopupDialog();
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] OnEditExpression :" + ex.Message,
					Category.Exception, Priority.High, "exceptions.log");
			}
		}
		#endregion
	}
}

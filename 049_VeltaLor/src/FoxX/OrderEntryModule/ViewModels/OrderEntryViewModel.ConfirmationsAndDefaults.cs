/*
 * Drives the order-entry confirmation round trip and the default values of the order screen. A
 * confirmed order first passes a bid/offer price check. RunPlaceOrderWorker then starts the
 * background placement. When PlaceOrder replies with one of four warning codes, PlaceOrderAsync
 * stores a matching constant in _statusWarnningConfirmation and posts a dialog, and the user's
 * answer restarts the same worker so the next PlaceOrder call carries that constant. Symbol
 * changes refill order types, periods and fill terms from market lookups, then settings defaults
 * are applied outside Modification mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.OrderEntryInfrastructure;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using OrderType = VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType;
using OrderPeriod = VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.TradingInfrastructure.constants;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class OrderEntryViewModel : SavableViewModel<OrderEntryPersistenceObject>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
        /// <summary>
        /// Completion handler for the basket save. It switches the screen to SavedOrder before
        /// reporting, so a following Clear() sees SavedOrder and returns the screen to Placement
        /// with fresh order details. Raising PropertyChanged with an empty name tells WPF bindings
        /// that every property may have changed.
        /// </summary>
        private void _savetoBasketOrdersWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ScreenMode = ScreenMode.SavedOrder;
            ShowResultMessage(SavedOrderResult == OperationResult.Success ? CustomMessageType.Information : CustomMessageType.Error, SaveBasketOrderMessage);
            OnPropertyChanged("");
        }

        private void ShowResultMessage(CustomMessageType messageType, string message)
        {
            var foxXmsgeBox = new CustomMessageBox
            {
                Buttons = MessageBoxButton.OK,
                Message = message,
                MessageType = messageType
            };
            // The popup title is chosen from SavedOrderResult, not from messageType. It is fetched
            // twice, in the "ar" and "en" cultures, because FoxXPopup takes one title per
            // language. The popup size is copied from the message box so the popup fits it.
            var popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, SavedOrderResult == OperationResult.Success ? "Done" : "error", new CultureInfo("ar"), null),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, SavedOrderResult == OperationResult.Success ? "Done" : "error", new CultureInfo("en"), null), new Size(foxXmsgeBox.Width, foxXmsgeBox.Height),
                PlacementMode.Center) { FoxXPopupContent = foxXmsgeBox, PlacementTarget = View, DisablePlacementTargetOnPopup = false };
            popup.ShowDialog();
        }

        /// <summary>
        /// Handles the answer from the first order confirmation dialog, and keeps the password even
        /// when the user declines. On confirmation the order is checked against the live quote: a
        /// buy priced above a nonzero offer, or a sell priced below a nonzero bid, raises a second
        /// warning instead of placing. Example: a buy at 10.50 while the offer is 10.25 shows the
        /// offer warning; with an offer of 0 the check is skipped and the order goes straight to
        /// RunPlaceOrderWorker.
        /// </summary>
        private void HandelOrderConfirmation(object sender, EventArgs e)
        {
            var confirmationDialog = sender as IConfirmationDialog;
            if (confirmationDialog != null)
            {
                _password = confirmationDialog.Password;
                if (confirmationDialog.Confirmed)
                {
                    // The price check applies only when ShowBidsOffersWarning is set; a missing
                    // SettingsModel or OrderDetails skips it.
                    if (SettingsModel != null && OrderDetails != null && SettingsModel.ShowBidsOffersWarning &&
                        ((OrderDetails.OrderType.IsBuy && Symbol.PriceFeedModel.OfferPrice != null && Symbol.PriceFeedModel.OfferPrice.Value != decimal.Zero &&
                          OrderDetails.Price > Symbol.PriceFeedModel.OfferPrice.Value) ||
                         (!OrderDetails.OrderType.IsBuy && Symbol.PriceFeedModel.BidPrice != null && Symbol.PriceFeedModel.BidPrice.Value != decimal.Zero && OrderDetails.Price < Symbol.PriceFeedModel.BidPrice.Value)))
                    {
                        HandleMatchingBidAndOfferWarning();
                        // Returning here defers placement to HandelWarningConfirmation, which runs
                        // the worker only if the user accepts.
                        return;
                    }
                    RunPlaceOrderWorker();
                }
            }
        }

        /// <summary>
        /// Shows the bid/offer warning, using the OfferWarning text for buys and BidWarning for
        /// sells. An auto-hidden view gets an inline InternalConfirmationDialog inside the view;
        /// otherwise a centred FoxXPopup with Arabic and English titles is used. Both paths route
        /// the answer to HandelWarningConfirmation.
        /// </summary>
        private void HandleMatchingBidAndOfferWarning()
        {
            var popupTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(OrderEntryModuleResourceName, "warning");
            var message = OrderDetails.OrderType.IsBuy
                ? InfrastructureFacade.Instance.Localization.GetResourceValue<String>(OrderEntryModuleResourceName, "OfferWarning")
                : InfrastructureFacade.Instance.Localization.GetResourceValue<String>(OrderEntryModuleResourceName, "BidWarning");
            if (View.IsAutoHidden)
            {
                var confirmationDialog = new InternalConfirmationDialog(false, popupTitle, View)
                {
                    ConfirmationMessage = message,
                    Width = 400,
                    Height = 100
                };
                confirmationDialog.DialogResultCreated += HandelWarningConfirmation;
                View.ShowConfirmation(confirmationDialog);
            }
            else
            {
                var confirmError = new COConfirmationDialog() { ConfirmationMessage = message, Width = 400 };
                confirmError.DialogResultCreated += HandelWarningConfirmation;
                var errPopup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "warning", new CultureInfo("ar"), null),
                     InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "warning", new CultureInfo("en"), null), new Size(confirmError.Width, confirmError.Height),
                    PlacementMode.Center) { FoxXPopupContent = confirmError, PlacementTarget = View };
                errPopup.ShowDialog();
            }
        }

        /// <summary>
        /// Single entry point for a fresh placement. Clearing _statusWarnningConfirmation makes the
        /// first PlaceOrder call carry no warning acknowledgement, and StartBusyTask marks the view
        /// busy before the worker starts.
        /// </summary>
        private void RunPlaceOrderWorker()
        {
            _statusWarnningConfirmation = null;
            View.StartBusyTask();
            _placeOrderBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// If the user declines, or the sender is not an IConfirmationDialog, the order is simply
        /// not placed and nothing else is reset.
        /// </summary>
        private void HandelWarningConfirmation(object sender, EventArgs e)
        {
            var confirmationDialog = sender as IConfirmationDialog;
            if (confirmationDialog != null && confirmationDialog.Confirmed)
                RunPlaceOrderWorker();
        }


        /// <summary>
        /// Asks the user about a warning returned by PlaceOrder. The title key is "placementmsg" in
        /// Placement mode and "modmsg" otherwise. defaultButtonNo makes No the default answer.
        /// wrapText enlarges the inline dialog from 100 to 185 units high so a long message can
        /// wrap. PlaceOrderAsync sets the first flag for "TICKET" replies and the second for "TR".
        /// The answer goes to HandelOrderStatusWarningConfirmation.
        /// </summary>
        private void ShowStatusWarnningConfirmation(string message, bool defaultButtonNo = false, bool wrapText = false)
        {
            var title = ScreenMode == ScreenMode.Placement ? "placementmsg" : "modmsg";
            string popupTitle = LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, title);
            if (View.IsAutoHidden)
            {
                var confirmationDialog = new InternalConfirmationDialog(false, popupTitle, View)
                {
                    Width = 400,
                    Height = wrapText ? 185 : 100,
                    WrapMessage = wrapText,
                    IsButtonNoDefault = defaultButtonNo,
                    ConfirmationMessage = message
                };
                confirmationDialog.DialogResultCreated += HandelOrderStatusWarningConfirmation;
                View.ShowConfirmation(confirmationDialog);
            }
            else
            {
                var confirmError = new COConfirmationDialog() { Width = 400, WrapMessage = wrapText, IsButtonNoDefault = defaultButtonNo, ConfirmationMessage = message };
                confirmError.DialogResultCreated += HandelOrderStatusWarningConfirmation;
                var errPopup = new FoxXPopup(ScreenMode == ScreenMode.Placement ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "placementmsg", new CultureInfo("ar"), null)
                     : InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "modmsg", new CultureInfo("ar"), null), ScreenMode == ScreenMode.Placement ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "placementmsg", new CultureInfo("en"), null) :
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "modmsg", new CultureInfo("en"), null), new Size(confirmError.Width, confirmError.Height),
                    PlacementMode.Center) { FoxXPopupContent = confirmError, PlacementTarget = View };
                errPopup.ShowDialog();
            }
        }

        /// <summary>
        /// Unlike HandelWarningConfirmation, this reruns the placement worker whenever the sender
        /// is a dialog. A yes keeps the confirmation constant that PlaceOrderAsync stored. A no
        /// overwrites it with WARNING_POPUP_CANCELED, so the rerun passes the refusal to PlaceOrder
        /// instead of dropping the order locally. The field is not cleared here, unlike in
        /// RunPlaceOrderWorker.
        /// </summary>
        private void HandelOrderStatusWarningConfirmation(object sender, EventArgs e)
        {
            var confirmationDialog = sender as IConfirmationDialog;
            if (confirmationDialog != null)
            {
                if (confirmationDialog.Confirmed == false)
                {
                    _statusWarnningConfirmation = TradingConstants.WARNING_POPUP_CANCELED;
                }

                View.StartBusyTask();
                _placeOrderBackgroundWorker.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Resets the form. In Placement or SavedOrder mode it starts a new order: SavedOrder
        /// returns to Placement, OrderDetails is replaced by a container-resolved instance, and
        /// cached details are reloaded. Other modes keep the order and only zero the numeric
        /// inputs. ResponseText keeps PlacementMessage when ClearOderAfterPlacement is set;
        /// otherwise it is emptied.
        /// </summary>
        internal void Clear()
        {
            if (ScreenMode == ScreenMode.Placement || ScreenMode == ScreenMode.SavedOrder)
            {
                if (ScreenMode == ScreenMode.SavedOrder)
                    ScreenMode = ScreenMode.Placement;
                Client clientSelected = null;
                // The client survives the reset only when the list holds exactly one client, since
                // that one is the only possible choice; with two or more the user must pick again.
                if (ClientList != null && ClientList.Count == 1)
                {
                    clientSelected = SelectedClient;
                }
                OrderDetails = _container.Resolve<OrderDetails>();
                SelectedClient = clientSelected;
                Price = null;
                this.LoadCachedOrderDetails();
                if (SettingsModel == null)
                {
                    OrderSide = OrderSide.Buy;
                }
                else
                {
                    OrderSide orderSide;
                    // The settings value is parsed case-insensitively, so "buy" and "Buy" both
                    // give OrderSide.Buy. Text that matches no member leaves the side as it is.
                    if (Enum.TryParse(SettingsModel.DefaultOrderSide, true, out orderSide))
                    {
                        OrderSide = orderSide;
                    }
                    else
                    {
                        OrderSide = OrderSide;
                    }
                }

                // ScreenMode is Placement at this point, so ClearContractsData empties the
                // contract selection on every pass through this branch.
                ClearContractsData();
            }
            else
            {
                // Market orders carry no limit price, so their Price is left untouched.
                if (OrderType != null && !OrderType.IsMarketOrder)
                    Price = 0.0m;
                Quantity = 0;
                DiscVolume = 0;
                MinQuantity = 0;
                TradingAmount = decimal.Zero;
                StopLossTriggerPrice = decimal.Zero;
            }

            ResponseText = SettingsModel != null && SettingsModel.ClearOderAfterPlacement ? PlacementMessage : string.Empty; ;
            OnPropertyChanged("");
        }

        /// <summary>
        /// Only Placement mode drops contracts. A new empty collection replaces the old one instead
        /// of the old one being cleared.
        /// </summary>
        private void ClearContractsData()
        {
            if (ScreenMode.Placement.Equals(ScreenMode))
            {
                SelectedOrderContract = null;
                OrderContracts = new ObservableCollection<OrderContract>();
            }
        }

        /// <summary>
        /// Fills the market-dependent lookups for a newly chosen symbol. symbol.Market must be
        /// non-null because its ID keys every lookup. Each list keeps the current selection if the
        /// new market still offers it, and otherwise falls back to the first entry. An empty list
        /// leaves the selection as it was.
        /// </summary>
        private void PopulateSymbolRelatedFields(Symbol symbol)
        {
            MarketModel market = symbol.Market;

            OrderTypes = new List<OrderType>(Array.ConvertAll(TradingLookupsService.GetLookup<OrderType>(market.ID).ToArray(), item => (OrderType)item));
            // The fallback reads FilteredOrderTypes, not OrderTypes, so the chosen type comes from
            // the filtered list.
            if (FilteredOrderTypes.Count > 0 && !FilteredOrderTypes.Contains(OrderType))
            {
                OrderType = FilteredOrderTypes[0];
            }

            OrderPeriods.Clear();

            //Sorting order period list by ID
            var orderPeriodsList = new List<OrderPeriod>(Array.ConvertAll(TradingLookupsService.GetLookup<OrderPeriod>(market.ID).ToArray(), item => (OrderPeriod)item)).OrderBy(sortbyop => sortbyop.ID);
            // OrderPeriods is cleared and refilled, so it stays the same collection object for
            // anything bound to it.
            foreach (var orderPeriod in orderPeriodsList)
            {
                OrderPeriods.Add(orderPeriod);
            }
            if (OrderPeriods.Count > 0 && !OrderPeriods.Contains(TimeToInforce))
            {
                TimeToInforce = OrderPeriods[0];
            }

            FillTerms.Clear();
            // Fill terms keep the lookup's own order; only the periods are sorted.
            foreach (OrderFillTerm orderFillTerms in new List<OrderFillTerm>(Array.ConvertAll(TradingLookupsService.GetLookup<OrderFillTerm>(market.ID).ToArray(), item => (OrderFillTerm)item)))
            {
                FillTerms.Add(orderFillTerms);
            }

            if (FillTerms.Count > 0 && !FillTerms.Contains(FillTerm))
            {
                FillTerm = FillTerms[0];
            }
        }

        /// <summary>
        /// Blanks everything that PopulateSymbolRelatedFields fills, plus the numeric inputs and
        /// DateText. Each list is null-checked because it may not exist yet.
        /// </summary>
        private void ClearSymbolRealtedFiels()
        {
            Price = 0.0m;
            Quantity = 0;
            DiscVolume = 0;
            MinQuantity = 0;
            if (OrderTypes != null)
            {
                OrderTypes.Clear();
            }
            if (FilteredOrderTypes != null)
            {
                FilteredOrderTypes.Clear();
            }
            if (FillTerms != null)
            {
                FillTerms.Clear();
            }
            if (OrderPeriods != null)
            {
                OrderPeriods.Clear();
            }
            OrderType = null;
            TimeToInforce = null;
            FillTerm = null;
            DateText = String.Empty;
        }

        /// <summary>
        /// Rebuilds Custodians for the portfolio account on the symbol's market. A null portfolio,
        /// account list or symbol, or no matching account or custodians, empties the list and
        /// clears Custodian. Otherwise only custodians allowed for the current side stay. Selection
        /// prefers selectedCustodian, then the first custodian marked DefaultCustodian, then the
        /// first entry.
        /// </summary>
        private void PopulateCustodians(Portfolio populationPortfolio, Custodian selectedCustodian, Symbol symbol)
        {
            if (populationPortfolio == null || populationPortfolio.MarketAccounts == null || symbol == null)
            {
                Custodians.Clear();
                Custodian = null;
                return;
            }

            // Accounts without a Market are skipped; the first account whose market ID equals the
            // symbol's is used.
            MarketAccount marketAccount = populationPortfolio.MarketAccounts.FirstOrDefault(marketAccoubt => marketAccoubt.Market != null && marketAccoubt.Market.ID == symbol.Market.ID);

            if (marketAccount == null || marketAccount.Custodians == null || marketAccount.Custodians.Count == 0)
            {
                Custodians.Clear();
                Custodian = null;
                return;
            }


            var availableCustodians = marketAccount.Custodians.Where(custodian =>
                              (IsBuy && custodian.AvaialableForBuy) || (IsSell && custodian.AvaialableForSell));

            Custodians.Clear();
            foreach (Custodian avCustodian in availableCustodians)
            {
                Custodians.Add(avCustodian);
            }

            // Example: custodians A and B pass the filter, only B is marked default and
            // selectedCustodian is null, so B is chosen. If the side filter removes every
            // custodian, the list is empty and Custodian keeps its previous value.
            if (Custodians.Count > 0)
            {
                if (selectedCustodian != null && Custodians.Contains(selectedCustodian))
                    Custodian = selectedCustodian;
                else
                    Custodian = Custodians.FirstOrDefault(custodian => custodian.DefaultCustodian) ?? Custodians[0];
            }
        }

        /// <summary>
        /// Overrides the fallbacks of PopulateSymbolRelatedFields with settings defaults. Each
        /// default is applied only when the current list contains it, so a default the market does
        /// not offer leaves the earlier choice. Modification mode is skipped so the values of an
        /// existing order stay unchanged.
        /// </summary>
        private void ApplySymbolRealtedDefaultValues()
        {
            if (ScreenMode != ScreenMode.Modification && SettingsModel != null)
            {
                ApplyOrderTypeDefaultValue();
                if (FillTerms != null && FillTerms.Contains(SettingsModel.DefaultFillTerm))
                {
                    FillTerm = SettingsModel.DefaultFillTerm;
                }
                if (OrderPeriods != null && OrderPeriods.Contains(SettingsModel.DefaultOrderPeriod))
                {
                    TimeToInforce = SettingsModel.DefaultOrderPeriod;
                }
                if (OrderOriginatorField != null && OrderOriginatorField.Contains(SettingsModel.DefaultOrderOriginator))
                {
                    SelectedOrderOriginarator = SettingsModel.DefaultOrderOriginator;
                }
            }
        }

        /// <summary>
        /// For a sell, the default sell type wins when it is offered. In every other case the
        /// default buy type is tried, including a sell whose default sell type is missing. Example:
        /// IsSell with DefaultSellOrderType absent from OrderTypes falls through to
        /// DefaultBuyOrderType.
        /// </summary>
        private void ApplyOrderTypeDefaultValue()
        {
            if (ScreenMode != ScreenMode.Modification && SettingsModel != null)
            {
                if (IsSell && OrderTypes != null && OrderTypes.Contains(SettingsModel.DefaultSellOrderType))
                {
                    OrderType = SettingsModel.DefaultSellOrderType;
                }

                else if (OrderTypes != null && OrderTypes.Contains(SettingsModel.DefaultBuyOrderType))
                {
                    OrderType = SettingsModel.DefaultBuyOrderType;
                }
            }
        }

        /// <summary>
        /// Unlike ApplySymbolRealtedDefaultValues, this falls back to the first originator when the
        /// settings default is missing or SettingsModel is null.
        /// </summary>
        public void ApplyOriginatorDefaultValue()
        {
            if (ScreenMode != ScreenMode.Modification && OrderOriginatorField != null)
            {
                if (SettingsModel != null && OrderOriginatorField.Contains(SettingsModel.DefaultOrderOriginator))
                {
                    SelectedOrderOriginarator = SettingsModel.DefaultOrderOriginator;
                }
                else
                    SelectedOrderOriginarator = OrderOriginatorField[0];
            }
        }

        /// <summary>
        /// A null name matches none of the named checks in the indexer, so Error comes back null on
        /// every path.
        /// </summary>
        public string Error
        {
            get { return this[null]; }
        }

        /// <summary>
        /// Per-property validation that WPF bindings read through IDataErrorInfo; a non-null string
        /// marks the field invalid. Nothing is checked while CanValidate is false. The quantity,
        /// order type and trading amount checks apply to every order; the remaining checks run only
        /// for conditional orders. Most failures also copy their message into ResponseText, so the
        /// error shows in the response area as well.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                if (!CanValidate)
                    return null;
                if (propertyName == "OrderDetails.Quantity" && OrderDetails.Quantity == 0)
                {
                    return ("Quantity cannot be zero");
                }

               else  if (propertyName == "OrderDetails.OrderType" && OrderDetails.OrderType == null)
                {
                   return ("Disclosed Volume cannot be zero");
                }

                else if (propertyName == "TradingAmount")
                {
                    // The integer part of TradingAmount may hold at most 14 digits. For example,
                    // 123456789012345.5 has 15 digits before the point and fails, while
                    // 12345678901234.99 passes. A valid amount falls through to the conditional
                    // checks below.
                    try
                    {
                        //validate length and exponent values
                        if (OrderDetails.TradingAmount.ToString().Split('.')[0].Length > 14 || OrderDetails.TradingAmount.ToString().Contains("E+"))
                        {
                            ResponseText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "Invalid_Tarding_Amount");
                            return (ResponseText);

                        }
                    }
                    catch
                    {
                        //Solve exception when TradingAmount value exceed max
                    }
                }
                // Non-conditional orders stop here, so the expiration, validity and condition
                // fields below are never reported for them.
                if (!isConditionalOrder)
                {
                    return null;
                }
                // Only an empty string fails here; a null value skips the check.
                if (propertyName == "ExpirationTypeEntry" && ExpirationTypeEntry != null)
                {
                    if (string.IsNullOrEmpty(ExpirationTypeEntry) )
                    {
                        ResponseText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "Please_enter_a_valid_value");
                        return (ResponseText);
                    }
                }
                decimal result;
                // ValidityPeriod must parse as a decimal of zero or more: "abc" and "-1" fail,
                // while "0" and "2.5" pass. Unlike the neighbouring checks, a null or empty value
                // also fails, because TryParse rejects it.
                if (propertyName == "ValidityPeriod" && (!decimal.TryParse(ValidityPeriod, out result) || result < 0))
                {
                    ResponseText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "Please_enter_a_valid_value");
                    return (ResponseText);
                }

                if (propertyName == "ValidityDate" && ValidityDate != null)
                {
                    if (string.IsNullOrEmpty(ValidityDate) )
                    {
                        ResponseText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "Please_enter_a_valid_value");
                        return (ResponseText);
                    }
                }
                if (propertyName == "SelectedConditionStatus" && SelectedConditionStatus != null)
                {
                    if (string.IsNullOrEmpty(SelectedConditionStatus) )
                    {
                        ResponseText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "Please_enter_a_valid_value");
                        return (ResponseText);
                    }
                }

                return null;
            }

        }

        /// <summary>
        /// Rebinds the language-dependent parts of the view after a culture change.
        /// _isfromloclizationchanged stays true for the whole refresh and is reset at the end, so
        /// code reacting to these property changes can tell them apart from user edits.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            
            //Set flag
            _isfromloclizationchanged = true;

            //Reset order to restart binding of Property Names to ToolTip 
            var temp = OrderDetails;
            // The backing field and the property are both set to blank instances before temp is
            // restored. The original order is therefore assigned again, which rebinds everything
            // that reads OrderDetails.
            this._orderDetails = new OrderDetails();
            OrderDetails = new OrderDetails();
            OrderDetails = temp;

            // Setting ItemsSource to null and back regenerates each combo's items with the new
            // language texts. The selected index is saved first because clearing ItemsSource drops
            // the selection, and it is reapplied afterwards.
            int selectedIndexSideCombo = View.OrderSidesCombo.SelectedIndex;
            View.OrderSidesCombo.ItemsSource = null;
            View.OrderSidesCombo.ItemsSource = OrderSides;
            View.OrderSidesCombo.SelectedIndex = selectedIndexSideCombo;

            int selectedIndextrigerPriceTypes = View.trigerPriceTypes.SelectedIndex;
            View.trigerPriceTypes.ItemsSource = null;
            View.trigerPriceTypes.ItemsSource = StopLossOrderFields;
            View.trigerPriceTypes.SelectedIndex = selectedIndextrigerPriceTypes;

            int selectedIndextrigerPriceDirections = View.trigerPriceDirections.SelectedIndex;
            View.trigerPriceDirections.ItemsSource = null;
            View.trigerPriceDirections.ItemsSource = StopLosDirections;
            View.trigerPriceDirections.SelectedIndex = selectedIndextrigerPriceDirections;

            // The empty name refreshes every binding before the flag is cleared.
            OnPropertyChanged("");
            _isfromloclizationchanged = false;
        }

        /// <summary>
        /// Runs PlaceOrder with the current acknowledgement held in _statusWarnningConfirmation. A
        /// reply of "WP", "TICKET", "INSIDER" or "TR" is not final: the matching confirmation
        /// constant is stored first, then a dialog with the returned message is posted through
        /// _dispatcher, because this handler works on DoWork arguments. Any other reply ends the
        /// round here.
        /// </summary>
        private void PlaceOrderAsync(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            string message;
            var replyCode = PlaceOrder(_statusWarnningConfirmation, out message);
            if ("WP".Equals(replyCode) || "INSIDER".Equals(replyCode) || "TICKET".Equals(replyCode) || "TR".Equals(replyCode))
            {
                switch (replyCode)
                {
                    case "WP":
                        _statusWarnningConfirmation = TradingConstants.WARNING_POPUP_CONFIRMED;
                        break;
                    case "TICKET":
                        _statusWarnningConfirmation = TradingConstants.WarningTicketConfirmed;
                        break;
                    case "INSIDER":
                        _statusWarnningConfirmation = TradingConstants.INSIDER_WARNING_POPUP_CONFIRMED;
                        break;
                    case "TR":
                        _statusWarnningConfirmation = TradingConstants.PB_CHANNEL_ORDER_CONFIRMED;
                        break;
                }
                // BeginInvoke queues the dialog without waiting, so the worker finishes and the
                // user's answer starts a new run through HandelOrderStatusWarningConfirmation. A
                // "TICKET" reply makes No the default button, and a "TR" reply wraps the text.
                _dispatcher.BeginInvoke(new System.Action(() => ShowStatusWarnningConfirmation(message, replyCode == "TICKET", replyCode == "TR")));
            }
        }
    }
}

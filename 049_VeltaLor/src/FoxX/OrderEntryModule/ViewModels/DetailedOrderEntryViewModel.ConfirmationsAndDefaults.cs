/*
 * Handles the dialogs and defaults around placing or saving an order, and resets or refills the
 * entry form. When an order confirmation comes back, the password is kept and a price that crosses
 * the best bid or offer can add a warning dialog before the place-order worker runs. Saving to a
 * basket runs on a background worker whose results pass through two properties to the completion
 * handler. Symbol, custodian and settings defaults are only applied to values already in the
 * lookup lists, so those lists are filled first. A validation indexer and a restore of cached
 * client, portfolio and symbol complete the form logic.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.TradingInfrastructure;
using VeltaLor.FoxX.TradingInfrastructure.constants;
using VeltaLor.FoxX.TradingModelInfrastructure;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel;
using Infragistics.Windows.Controls;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using System.Collections.ObjectModel;
using System.Timers;
using VeltaLor.FoxX.PricingModelInfrastructure;
using System.Windows;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Globalization;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
#endregion
namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    /// <summary>
    /// Class representing the detailed order entry ViewModel.  
    /// </summary>
    public partial class DetailedOrderEntryViewModel : SavableViewModel<DetailedOrderEntryPresistance>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
        # region private methods

        /// <summary>
        /// Builds the localized price loss notice for the current symbol. It looks up the entry
        /// whose ID equals the symbol's flag and uses it only when Value1 is "A" in any case. The
        /// English text is Value2 and the Arabic text is Value3. It returns one of them, wrapped
        /// and followed by a newline, and returns an empty string in every other case.
        /// </summary>
        private string GetPriceLossNotificationMessage()
        {
            // A symbol without a flag gets an empty string and no lookup call.
            if (Symbol.PriceLossNotificationFlag != null)
            {

                // get all price loss notification from lookups
                var priceLossNotificaitonLookups =
                    TradingLookupsService.GetLookup<PriceLossNotificationLookup>();

                if (priceLossNotificaitonLookups != null)
                {
                    // get the exact 
                    var priceLossNotificaitonLookup =
                        priceLossNotificaitonLookups.FirstOrDefault(
                            priceloss => Symbol.PriceLossNotificationFlag.Equals(priceloss.ID)) as PriceLossNotificationLookup;


                    // define the message
                    var textEn = "";
                    var textAr = "";
                    if (priceLossNotificaitonLookup != null&&priceLossNotificaitonLookup.Value1.ToUpper()=="A")
                    {
                        textEn = priceLossNotificaitonLookup.Value2;
                        // The wrap length is two thirds of the text length, and the cast drops the
                        // fraction. A 45-character text wraps at 30 and a 10-character text wraps
                        // at 6 (10 / 1.5 = 6.67).
                        var englishWrapLength = (int)(priceLossNotificaitonLookup.Value2.Length / 1.5);
                        textEn = HelperMethods.Wrap(textEn, englishWrapLength);
                        textAr = priceLossNotificaitonLookup.Value3;
                        var arabicWrapLength = (int)(priceLossNotificaitonLookup.Value3.Length / 1.5);
                        
                        textAr = HelperMethods.Wrap(textAr, arabicWrapLength);


                        // Only the language that is active now is returned, even though both texts
                        // are wrapped above.
                        return    (InfrastructureFacade.Instance.Localization.IsEnglish ? textEn : textAr) + "\n";

                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// After the margin portfolio prompt, only a confirmed answer moves on to the normal order
        /// confirmation dialog. A declined prompt, or a sender that is not a confirmation dialog,
        /// stops the flow here.
        /// </summary>
        private void HandelMarginPortfolioConfirmation(object sender, EventArgs e)
        {
            var confirmationDialog = sender as IConfirmationDialog;
            if ((confirmationDialog != null) && confirmationDialog.Confirmed)
            {
                ShowOrderConfirmationDialog();
            }
        }

        /// <summary>
        /// Starts the basket save once the saved-order dialog answers. The password is taken from
        /// the dialog, and Confirmed is not checked here.
        /// </summary>
        void HandelSavedOrderDialog(object sender, EventArgs e)
        {
            var confirmationDialog = sender as IConfirmationDialog;
            if (confirmationDialog != null)
            {
                _password = confirmationDialog.Password;
                // A save already in progress makes this request a no-op. Calling RunWorkerAsync on
                // a busy BackgroundWorker throws.
                if (_savetoBasketOrdersWorker.IsBusy)
                    return;
                // The busy indicator started here is ended in the RunWorkerCompleted handler.
                View.StartBusyTask();
                _savetoBasketOrdersWorker.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Gets or sets the save basket order message.
        /// </summary>
        /// <value>
        /// The save basket order message.
        /// </value>
        public string SaveBasketOrderMessage { get; set; }
        /// <summary>
        /// Gets or sets the saved order result.
        /// </summary>
        /// <value>
        /// The saved order result.
        /// </value>
        public OperationResult SavedOrderResult { get; set; }
        /// <summary>
        /// Handels the DoWork event of the SaveBasketOrdersWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        void SaveBasketOrdersWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // The defaults mean that a call which throws before setting its out values is reported
            // as Faliure with an empty message.
            var message = "";
            var result = OperationResult.Faliure;
            try
            {
                // An order that already has a basket number modifies that basket entry; any other
                // order is saved as a new one. Both paths send the snapshot taken before
                // confirmation, not the live OrderDetails.
                if (!string.IsNullOrEmpty(OrderDetails.BasketOrderNumber))
                {
                    _tradingService.ModifyBasketOrders(_beforeConfirmationOrderDetails, _password, out message,
                        out result);
                    SaveBasketOrderMessage = message;
                    SavedOrderResult = result;

                }
                else
                {
                    _tradingService.SaveToBasket(_beforeConfirmationOrderDetails, _password, out message, out result);
                    SaveBasketOrderMessage = message;
                    SavedOrderResult = result;
                }


            }
            catch (Exception ex)
            {
                // The locals are copied even on failure so the completion handler always reads a
                // defined result.
                SaveBasketOrderMessage = message;
                SavedOrderResult = result;


                InfrastructureFacade.Instance.HandleException(ex);
            }

        }

        /// <summary>
        /// Runs after DoWork finishes. It ends the busy state, switches the screen to Update mode
        /// and shows the stored message as Confirmation on Success or as Error otherwise. The empty
        /// property name then raises a change notice for every binding.
        /// </summary>
        void _savetoBasketOrdersWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            View.EndBusyTask();
            ScreenMode = ScreenMode.Update;
            ShowResultMessage(SavedOrderResult == OperationResult.Success ? CustomMessageType.Confirmation : CustomMessageType.Error, SaveBasketOrderMessage);
            OnPropertyChanged("");
        }


        /// <summary>
        /// Shows a modal OK message sized to its own content. The title ("Done" or "error") is
        /// chosen from SavedOrderResult, not from messageType, and is fetched in both Arabic and
        /// English for the popup header.
        /// </summary>
        private void ShowResultMessage(CustomMessageType messageType, string message)
        {
            var messageBox = new CustomMessageBox
            {
                Buttons = System.Windows.MessageBoxButton.OK,
                Message = message,
                MessageType = messageType
            };
            var popUp = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, SavedOrderResult == OperationResult.Success ? "Done" : "error", new CultureInfo("ar")),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, SavedOrderResult == OperationResult.Success ? "Done" : "error", new CultureInfo("en")),
                new System.Windows.Size(messageBox.Width, messageBox.Height), PlacementMode.Center) { FoxXPopupContent = messageBox, PlacementTarget = View, DisablePlacementTargetOnPopup = false };
            popUp.ShowDialog();

        }


        /// <summary>
        /// Warns that the price crosses the other side of the book. A buy order uses the
        /// "OfferWarning" text and a sell order uses "BidWarning". An auto-hidden view shows the
        /// dialog inline, and any other view shows a modal popup. Both routes report to
        /// HandelWarningConfirmation, which places the order only on Yes.
        /// </summary>
        private void HandleMatchingBidAndOfferWarning()
        {
            var title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "warning");
            var message = OrderDetails.OrderType.IsBuy ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "OfferWarning") : InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "BidWarning");

            if (View.IsAutoHidden)
            {
                var confirmationDialog = new InternalConfirmationDialog(false, title, View) { ConfirmationMessage = message, Width = 400, Height = 100 };
                confirmationDialog.DialogResultCreated += HandelWarningConfirmation;
                View.ShowConfirmation(confirmationDialog);
            }
            else
            {
                var confirmationDialog = new ConfirmationDialog() { ConfirmationMessage = message, Width = 400 };

                confirmationDialog.DialogResultCreated += HandelWarningConfirmation;
                var popUp = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "warning", new CultureInfo("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "warning", new CultureInfo("en")),
                    new Size(confirmationDialog.Width, confirmationDialog.Height), PlacementMode.Center) { FoxXPopupContent = confirmationDialog, PlacementTarget = View };

                popUp.ShowDialog();
            }
        }

        /// <summary>
        /// Handles the answer to the order confirmation. The password is stored even when the user
        /// declines, but only a confirmed answer goes on toward placement.
        /// </summary>
        private void HandelOrderConfirmation(object sender, EventArgs e)
        {
            var confirmationDialog = sender as IConfirmationDialog;
            if (confirmationDialog != null)
            {
                _password = confirmationDialog.Password;
                if (confirmationDialog.Confirmed)
                {
                    // The crossing check runs only when settings exist and ShowBidsOffersWarning
                    // is on. Otherwise a confirmed order goes straight to the worker.
                    if (SettingsModel != null && OrderDetails != null && SettingsModel.ShowBidsOffersWarning)
                    {
                        // A buy order at 10.5 against an offer of 10.2 triggers the warning, and
                        // so does a sell order at 9.8 against a bid of 10. A null or zero offer or
                        // bid skips the check for that side.
                        if ((OrderDetails.OrderType.IsBuy && Symbol.PriceFeedModel.OfferPrice != null && Symbol.PriceFeedModel.OfferPrice.Value != 0 && OrderDetails.Price > Symbol.PriceFeedModel.OfferPrice.Value) || (!OrderDetails.OrderType.IsBuy && Symbol.PriceFeedModel.BidPrice != null && Symbol.PriceFeedModel.BidPrice.Value != 0 && OrderDetails.Price < Symbol.PriceFeedModel.BidPrice.Value))
                        {
                            HandleMatchingBidAndOfferWarning();
                            // Returning here keeps the order unplaced until the warning dialog is
                            // confirmed.
                            return;
                        }
                    }

                    RunPlaceOrderWorker();

                }
            }
        }

        private void HandelWarningConfirmation(object sender, EventArgs e)
        {
            var confirmationDialog = sender as IConfirmationDialog;
            if (confirmationDialog != null && confirmationDialog.Confirmed)
            {
                RunPlaceOrderWorker();
            }
        }

        /// <summary>
        /// Clears the status warning answer before each new placement, so an earlier cancel does
        /// not carry over to this run.
        /// </summary>
        private void RunPlaceOrderWorker()
        {
            _statusWarnningConfirmation = null;
            _placeOrderBackgroundWorker.RunWorkerAsync();
            OwnerView.StartBusyTask();
        }



        /// <summary>
        /// Asks the user about an order status warning. The caption key is "placementmsg" in Add
        /// mode and "modmsg" otherwise. wrapText turns on message wrapping and raises the inline
        /// dialog height from 100 to 185. defaultButtonNo makes No the default button.
        /// </summary>
        private void ShowStatusWarnningConfirmation(string message, bool defaultButtonNo = false, bool wrapText = false)
        {
            string messageKey = (ScreenMode.Add == this.ScreenMode) ? "placementmsg" : "modmsg";
            string caption = LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, messageKey);

           
            if (View.IsAutoHidden)
            {
                var confirmationDialog = new InternalConfirmationDialog(false, caption, View) { ConfirmationMessage = message, Width = 400, Height = wrapText ? 185 : 100, WrapMessage = wrapText, IsButtonNoDefault = defaultButtonNo };
                confirmationDialog.DialogResultCreated += HandelOrderStatusWarningConfirmation;
                View.ShowConfirmation(confirmationDialog);
            }
            else
            {
                var confirmationDialog = new ConfirmationDialog() { ConfirmationMessage = message, Width = 400, WrapMessage = wrapText, IsButtonNoDefault = defaultButtonNo};

                confirmationDialog.DialogResultCreated += HandelOrderStatusWarningConfirmation;

                // The popup header needs both language versions of the same caption, so each is
                // fetched with an explicit culture.
                var headerAr = (ScreenMode.Add == this.ScreenMode) ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "placementmsg", new CultureInfo("ar")) :
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "modmsg", new CultureInfo("ar"));
                var headerEn = (ScreenMode.Add == this.ScreenMode) ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "placementmsg", new CultureInfo("en")) :
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "modmsg", new CultureInfo("en"));

                var popUp = new FoxXPopup(headerAr, headerEn, new Size(confirmationDialog.Width, confirmationDialog.Height), PlacementMode.Center) { FoxXPopupContent = confirmationDialog, PlacementTarget = View };

                popUp.ShowDialog();
            }
        }

        /// <summary>
        /// Answers the status warning by running the place-order worker again in every case. A No
        /// answer first sets the canceled constant so that run can see the refusal. A Yes answer
        /// leaves the field as it is.
        /// </summary>
        private void HandelOrderStatusWarningConfirmation(object sender, EventArgs e)
        {
            var confirmationDialog = sender as IConfirmationDialog;
            if (confirmationDialog == null)
                return;

            if (!confirmationDialog.Confirmed)
            {
                _statusWarnningConfirmation = TradingConstants.WARNING_POPUP_CANCELED;
            }

            _placeOrderBackgroundWorker.RunWorkerAsync();
            OwnerView.StartBusyTask();
        }
        #endregion
        #region interface methods

        /// <summary>
        /// Clears this instance.
        /// </summary>
        internal void Clear()
        {

            // In Add or Duplicate mode the form is rebuilt for a new order, and Duplicate drops
            // back to Add. In any other mode only the amounts are zeroed, and the order itself is
            // kept.
            if (this.ScreenMode == ScreenMode.Add || this.ScreenMode == ScreenMode.Duplicate)
            {
                if (ScreenMode == ScreenMode.Duplicate)
                {
                    ScreenMode = ScreenMode.Add;
                }


                Client selectedClient = null;
                // The selected client survives only when the list holds exactly one client. With
                // three clients, for example, the selection becomes null.
                if (ClientList != null && ClientList.Count == 1)
                {
                    selectedClient = SelectedClient;
                }
                // A fresh container-resolved OrderDetails makes sure no field of the previous
                // order carries over.
                OrderDetails = _container.Resolve<OrderDetails>();
                SelectedClient = selectedClient;
                Price = null;
                              

                // Cached client, portfolio and symbol are applied after the reset, so they
                // override the blank values.
                LoadCachedOrderDetails();
                if (SettingsModel == null)
                {
                    OrderSide = OrderSide.Buy;
                }
                else
                {
                    OrderSide defaultOrderSideValue;
                    // Parsing ignores case, so "sell" gives Sell. A null or unknown setting leaves
                    // the current side.
                    if (Enum.TryParse<OrderSide>(SettingsModel.DefaultOrderSide, true, out defaultOrderSideValue))
                    {
                        OrderSide = defaultOrderSideValue;
                    }
                    else
                    {
                        // Assigns the current side back through the property setter.
                        OrderSide = OrderSide;
                    }
                }
                ClearContractsData();
                ClearResponseTextAreaFields();

            }
            else
            {

                // A market order keeps its price, and every other order type gets its price reset
                // to zero.
                if (OrderType != null && !OrderType.IsMarketOrder)
                {
                    Price = 0.0m;
                }

                Quantity = 0;
                DiscVolume = 0;
                MinQuantity = 0;
                TradingAmount = 0;
                StopLossTriggerPrice = 0;

            }

            if (SettingsModel != null && SettingsModel.ClearOderAfterPlacement)
            {
                // When settings ask for clearing after placement, the placement message stays
                // visible in the response area.
                ResponseText = PlacementMessage;
            }
            OnPropertyChanged("");

        }

        /// <summary>
        /// Contracts are only dropped in Add mode. Other modes keep the contract list of the order
        /// being edited.
        /// </summary>
        private void ClearContractsData()
        {
           
            if (ScreenMode.Add.Equals(ScreenMode))
            {
                SelectedOrderContract = null;
                OrderContracts=new ObservableCollection<OrderContract>();
            }              

        }

        /// <summary>
        /// Refills order types, order periods and fill terms from the lookups of the symbol's
        /// market, so symbol.Market must be set. After each refill, a current value that is not in
        /// the new list is replaced by the list's first entry.
        /// </summary>
        private void PopulateSymbolRelatedFields(Symbol symbol)
        {
            var marketOfSymbol = symbol.Market;
            OrderTypes = new List<OrderType>(Array.ConvertAll(TradingLookupsService.GetLookup<OrderType>(marketOfSymbol.ID).ToArray(), item => (OrderType)item));
            // The membership check is skipped only when no order type was chosen and a settings
            // default was just applied, because that default was already checked against
            // OrderTypes.
            if (OrderType != null || !ApplyOrderTypeDefaultValue())
            {
                if (FilteredOrderTypes.Count > 0 && !FilteredOrderTypes.Contains(OrderType))
                {
                    OrderType = FilteredOrderTypes[0];
                }
            }


            OrderPeriods.Clear();
            var orderPeriods = new List<OrderPeriod>(Array.ConvertAll(TradingLookupsService.GetLookup<OrderPeriod>(marketOfSymbol.ID).ToArray(), item => (OrderPeriod)item));
            // Periods are shown sorted by ID, while fill terms keep the order the lookup returns.
            var sortbyop = from op in orderPeriods orderby op.ID select op;
         
            foreach (var item in sortbyop)
            {
                OrderPeriods.Add(item);
            }

            if (OrderPeriods.Count > 0 && !OrderPeriods.Contains(TimeToInforce))
            {
                TimeToInforce = OrderPeriods[0];
            }

            FillTerms.Clear();
            var terms = new List<OrderFillTerm>(Array.ConvertAll(TradingLookupsService.GetLookup<OrderFillTerm>(marketOfSymbol.ID).ToArray(), item => (OrderFillTerm)item));
            foreach (var item in terms)
            {
                FillTerms.Add(item);
            }
            if (FillTerms.Count > 0 && !FillTerms.Contains(FillTerm))
            {
                FillTerm = FillTerms[0];
            }
        }

        /// <summary>
        /// Resets the amounts and empties every symbol-dependent list, each guarded against null.
        /// The selected type, period and fill term are set to null so that none of them points into
        /// a cleared list.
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
            DateText = string.Empty;
        }

        /// <summary>
        /// Lists the custodians of the portfolio's market account that matches the symbol's market,
        /// filtered by order side. A missing portfolio, accounts, symbol, matching account or
        /// custodians empties the list and clears the selection.
        /// </summary>
        private void PopulateCustodians(Portfolio populationPortfolio, Custodian selectedCustodian, Symbol symbol)
        {
            // get the custodian from the portfolio
            if (populationPortfolio == null || populationPortfolio.MarketAccounts == null || symbol == null)
            {
                Custodians.Clear();
                Custodian = null;
                return;
            }

            var marketAccount =
                populationPortfolio.MarketAccounts.FirstOrDefault(
                    marketAccoubt => marketAccoubt.Market.ID == symbol.Market.ID);
            if (marketAccount == null || marketAccount.Custodians == null || marketAccount.Custodians.Count == 0)
            {
                Custodians.Clear();
                Custodian = null;
                return;
            }

            // A custodian stays in the list when the current side is buy and it is
            // AvaialableForBuy, or the side is sell and it is AvaialableForSell.
            var custodiansFiltered = marketAccount.Custodians.Where(custodian => (IsBuy && custodian.AvaialableForBuy) || (IsSell && custodian.AvaialableForSell));

            Custodians.Clear();
            foreach (var custodian in custodiansFiltered)
            {
                Custodians.Add(custodian);
            }

            if (Custodians.Count > 0)
            {
                // The caller's custodian is kept if it is still in the list. Otherwise the one
                // flagged DefaultCustodian is used, or else the first. With A (buy only) and B
                // (both, default), a sell shows only B, and a buy picks B unless A was passed in.
                if (selectedCustodian != null && Custodians.Contains(selectedCustodian))
                {
                    Custodian = selectedCustodian;
                    return;
                }
                var selectedCustodianFinalized = Custodians.FirstOrDefault(custodian => custodian.DefaultCustodian) ??
                                                 Custodians[0];
                Custodian = selectedCustodianFinalized;
            }
        }

        /// <summary>
        /// Applies settings defaults for a new order only, never in Update mode. Each default is
        /// used only if it is in the list that is loaded now, so the lists must be filled first.
        /// </summary>
        private void ApplySymbolRealtedDefaultValues()
        {
            if (this.ScreenMode != ScreenMode.Update && SettingsModel != null)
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

                //set originator
                if (OrderOriginatorField!=null&& OrderOriginatorField.Contains(SettingsModel.DefaultOrderOriginator))
                {
                    SelectedOrderOriginarator = SettingsModel.DefaultOrderOriginator;
                }
            }
        }

        /// <summary>
        /// Returns true when a settings default order type was set. A sell order tries the sell
        /// default first and falls back to the buy default. A buy order uses only the buy default.
        /// </summary>
        private bool ApplyOrderTypeDefaultValue()
        {
            if (this.ScreenMode != ScreenMode.Update && SettingsModel != null)
            {
                if (IsSell && OrderTypes != null && OrderTypes.Contains(SettingsModel.DefaultSellOrderType))
                {
                    OrderType = SettingsModel.DefaultSellOrderType;
                    return true;
                }

                if (OrderTypes != null && OrderTypes.Contains(SettingsModel.DefaultBuyOrderType))
                {
                    OrderType = SettingsModel.DefaultBuyOrderType;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Applies the originator default value.
        /// </summary>
        public void ApplyOriginatorDefaultValue()
        {
            if (this.ScreenMode != ScreenMode.Update && OrderOriginatorField!=null)
            {
                if (SettingsModel!=null&&OrderOriginatorField.Contains(SettingsModel.DefaultOrderOriginator))
                {
                    SelectedOrderOriginarator = SettingsModel.DefaultOrderOriginator;
                }
                else
                {
                    SelectedOrderOriginarator = OrderOriginatorField[0];
                }


            }
        }


        /// <summary>
        /// Passes null to the indexer. Null matches none of the property names, so the form-level
        /// error is always null.
        /// </summary>
        public string Error
        {
            get { return this[null]; }
        }

        /// <summary>
        /// Validation for data-bound fields, active only when CanValidate is true. Quantity fails
        /// when it is zero and OrderType fails when it is null, each with its own fixed text. Any
        /// other property passes.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                if (CanValidate)
                {

                    if (propertyName == "OrderDetails.Quantity")
                    {
                        return OrderDetails.Quantity == 0 ? "Quantity cannot be zero" : null;
                    }



                    if (propertyName == "OrderDetails.OrderType")
                    {
                        return OrderDetails.OrderType == null ? "Disclosed Volume cannot be zero" : null;
                    }

                    if (propertyName == "TradingAmount")
                    {
                        // A trading amount is rejected when its integer digits exceed 14 or its
                        // text uses "E+" notation. For example, 123456789012345.5 has 15 integer
                        // digits and is rejected. The error text is also written to ResponseText.
                        if (OrderDetails.TradingAmount.ToString().Split('.')[0].Length > 14 || OrderDetails.TradingAmount.ToString().Contains("E+"))
                        {
                          return  ResponseText= LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "Invalid_Tarding_Amount");
                        }
                    }

                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// In Add mode with settings loaded, restores the cached client, portfolio and symbol when
        /// caching of each is on. When caching is off, it clears that cached value so it is not
        /// stored again.
        /// </summary>
        public void LoadCachedOrderDetails()
        {
            if (ScreenMode == ScreenMode.Add && SettingsModel != null)
            {
                if (SettingsModel.IsCachingClients)
                {
                    // The flag is raised only around this assignment so code that reacts to the
                    // SelectedClient change can tell that it came from the cache. A client ID with
                    // no match selects null.
                    _isFromClientPortfolioCached = true;
                    SelectedClient =
                        ClientList.FirstOrDefault(x => x.ID == CachedOrderDetails.ClientID);
                    _isFromClientPortfolioCached = false;
                }
                else
                {
                    CachedOrderDetails.ClientID = null;

                }

                if (SettingsModel.IsCachingPortfolios)
                {
                    // A null cached portfolio leaves the current one in place, while the symbol
                    // below is assigned even when its cached value is null.
                    if (CachedOrderDetails.Portfolio != null)
                    {
                        Portfolio = CachedOrderDetails.Portfolio;
                    }
                }
                else
                {
                    CachedOrderDetails.Portfolio = null;
                }

                if (SettingsModel.IsCachingProducts)
                {
                    Symbol = CachedOrderDetails.Symbol;
                }
                else
                {
                    CachedOrderDetails.Symbol = null;
                }
            }
        }



        #endregion

    }
}

/*
 * Sends, simulates and sizes orders from the detailed order entry screen, running each service
 * call on a background worker and posting UI work back through a dispatcher. SimulateOrder stores
 * the order it priced in _beforeConfirmationOrderDetails, and PlaceOrder later sends that
 * snapshot, first refusing to send if the screen's client, symbol or order type no longer match
 * it. PlaceOrderAsync turns warning reply codes from PlaceOrder into a stored confirmation value
 * and a popup, so that a later run resends with that value. Share and position lookups run on
 * their own workers, each starting a busy indicator that its completion handler ends, and all
 * command availability checks go through CanPlaceOrder or the calculator's own rules.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.FoxX.TradingInfrastructure;
using VeltaLor.FoxX.TradingInfrastructure.constants;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using System.Windows.Threading;
using System.IO;
using VeltaLor.WindowsManagerServiceFacade;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class DetailedOrderEntryViewModel : SavableViewModel<DetailedOrderEntryPresistance>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
        #region RetriveContracts
        /// <summary>
        /// Worker handler that loads the client's contracts for the current portfolio and symbol,
        /// keeping only those with a positive RemainingQuantity, so fully used contracts never
        /// appear in the list.
        /// </summary>
        private void RetriveContractsAsync(object sender, DoWorkEventArgs e)
        {
            string portfolioStatus;
            ObservableCollection<OrderContract> newOrderContracts = new ObservableCollection<OrderContract>(
                _tradingService.GetClientContracts(SelectedClient.ID, Portfolio.ID, Symbol, out portfolioStatus).Where(contract => contract.RemainingQuantity > 0).ToList());

            // The collection is built off the UI thread, and only the property assignment is
            // posted to the view's dispatcher so that the screen sees the change on its own
            // thread.
            OwnerView.Dispatcher.BeginInvoke(new Action(() =>
                    OrderContracts = newOrderContracts));
        }

        /// <summary>
        /// Shows the busy indicator before the worker starts; nothing in this method ends it.
        /// </summary>
        public void RetriveUserContracts()
        {
            this.OwnerView.StartBusyTask();
            _retrieveContractsBackgroundWorker.RunWorkerAsync();
        }

        #endregion

        #region Place New Order

        /// <summary>
        /// New order, Note is to be used from within Place New Order only.
        /// </summary>
        private void PlaceOrderAsync(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // Returns at once if a placement is already running in this handler, so a second run
            // cannot send the same order twice; the flag is cleared again at the end.
            if (isPlacingOrder)
                return;

            isPlacingOrder = true;
            string replyMessage;
            // _statusWarnningConfirmation is empty on a first attempt, and after a warning it
            // holds the constant stored below, so a later run of this handler resends the order
            // with that confirmation.
            string replyCode = PlaceOrder(_statusWarnningConfirmation, out replyMessage);

            // Each warning reply code stores its own confirmation constant and shows the server
            // message in a confirmation popup on the UI thread; any other code, including "" from
            // a refused or cancelled send, leaves the stored value as it is.
            if ("WP".Equals(replyCode))
            {
                _statusWarnningConfirmation = TradingConstants.WARNING_POPUP_CONFIRMED;
                _dispatcher.BeginInvoke(new Action(() =>
                ShowStatusWarnningConfirmation(message: replyMessage, defaultButtonNo: false, wrapText: false)));
            }
            else if ("INSIDER".Equals(replyCode))
            {
                _statusWarnningConfirmation = TradingConstants.INSIDER_WARNING_POPUP_CONFIRMED;
                _dispatcher.BeginInvoke(new Action(() =>
                ShowStatusWarnningConfirmation(message: replyMessage, defaultButtonNo: false, wrapText: false)));
            }
            else if ("TICKET".Equals(replyCode))
            {
                // For "TICKET" the popup's default button is No, unlike the other warnings.
                _statusWarnningConfirmation = TradingConstants.WarningTicketConfirmed;
                _dispatcher.BeginInvoke(new Action(() =>
                ShowStatusWarnningConfirmation(message: replyMessage, defaultButtonNo: true, wrapText: false)));
            }
            else if ("TR".Equals(replyCode))
            {
                // Only the "TR" reply wraps the message text in the popup.
                _statusWarnningConfirmation = TradingConstants.PB_CHANNEL_ORDER_CONFIRMED;
                _dispatcher.BeginInvoke(new Action(() =>
                ShowStatusWarnningConfirmation(message: replyMessage, defaultButtonNo: false, wrapText: true)));
            }
            isPlacingOrder = false;
        }

        /// <summary>
        /// Renders the element into a bitmap and writes it as a PNG-encoded image to a fixed file
        /// under the application's Logs folder; any failure is logged to
        /// MismatchingOrderDetails.LOG and not rethrown.
        /// </summary>
        public static void CopyUIElementToClipboard(FrameworkElement element)
        {

            try
            {
                double actualHeight = element.ActualHeight;
                double actualWidth = element.ActualWidth;
                // The size is rounded to whole pixels at 96 DPI, so one pixel equals one
                // device-independent unit; an element of 300.6 by 200.4 gives a 301 by 200 bitmap.
                RenderTargetBitmap rtb = new RenderTargetBitmap((int)Math.Round(actualWidth), (int)Math.Round(actualHeight), 96d, 96d, PixelFormats.Default);
                DrawingVisual dv = new DrawingVisual();
                using (DrawingContext dc = dv.RenderOpen())
                {
                    try
                    {
                        // A VisualBrush paints the live element into a rectangle at the origin; if
                        // drawing fails the error is shown, yet the possibly empty visual is still
                        // rendered and saved.
                        VisualBrush vb = new VisualBrush(element);
                        dc.DrawRectangle(vb, null, new Rect(new Point(), new Size(actualWidth, actualHeight)));
                    }
                    catch (Exception drawException)
                    {
                        MessageBox.Show(drawException.Message);
                    }
                }

                rtb.Render(dv);
                var pngEncoder = new PngBitmapEncoder();
                pngEncoder.Frames.Add(BitmapFrame.Create(rtb));

                // File.Create overwrites the same file each time, so only the most recent capture
                // is kept.
                using (var fs = File.Create(AppDomain.CurrentDomain.BaseDirectory + "Logs\\" + "MismatchingOrderscreenshotOrderEntry.jpeg"))
                {
                    pngEncoder.Save(fs);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("an exception in CopyUIElement " + ex.Message, Category.Info, Priority.High, "MismatchingOrderDetails.LOG");

            }
        }

        /// <summary>
        /// Sends or modifies the order held in _beforeConfirmationOrderDetails and returns the
        /// service's order status code, or "" when the send is refused, cancelled or throws; error
        /// text goes to HandleDisplayErrorMessage and success text to ConstructMessage.
        /// </summary>
        public string PlaceOrder(string warningConfirmation, out string message)
        {
            string currentOrderStatus = "";
            message = "";
            try
            {
                // Stop-loss fields are cleared on both the screen order and the snapshot before
                // comparing and sending.
                AdjustStopLossOrderValues();
                // Guards against sending an order that differs from the one confirmed: if the
                // current client, symbol, order type or side no longer match the snapshot, nothing
                // is sent.
                if (this.SelectedClient.ID != _beforeConfirmationOrderDetails.ClientID ||
                    this.Symbol != _beforeConfirmationOrderDetails.Symbol ||
                    this.OrderType.ID != _beforeConfirmationOrderDetails.OrderType.ID ||
                    this.SelectedOrderSide.IsBuy != _beforeConfirmationOrderDetails.OrderType.IsBuy ||
                    this.OrderDetails.ClientID != _beforeConfirmationOrderDetails.ClientID ||
                    this.OrderDetails.Symbol != _beforeConfirmationOrderDetails.Symbol ||
                    this.OrderDetails.OrderType.ID != _beforeConfirmationOrderDetails.OrderType.ID)
                {

                    // The screenshot must be taken on the view's own thread, so it is posted to
                    // that dispatcher instead of run from this worker.
                    this.View.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        DetailedOrderEntryViewModel.CopyUIElementToClipboard(View);
                    }));
                    InfrastructureFacade.Instance.Logger.Log("IN IF CHECK STATEMENT IN DETAILEDORDERENTRY SCREEN\n" +
                        "OrderDetails Clone " + _beforeConfirmationOrderDetails.ToString() + " \n ClientID: "+_beforeConfirmationOrderDetails.ClientID+"\n",
                        Category.Info, Priority.High, "MismatchingOrderDetails.LOG");

                    InfrastructureFacade.Instance.Logger.Log("SelectedClient:" + this.SelectedClient.ID + " Symbol:" + this.Symbol + " OrderType:" + this.OrderType + " \n ",
                        Category.Info, Priority.High, "MismatchingOrderDetails.LOG");

                    MessageBox.Show("Order Not Send please Reopen the Screen and contact the IT after session");
                    // Returning "" makes PlaceOrderAsync take none of its warning branches.
                    return "";
                }
                if (_screenMode == ScreenMode.PlaceNew)
                {
                    // Subscribes to order monitor events on the publisher thread with a strong
                    // reference; the filter passes every event while the order has no number yet,
                    // and afterwards only events for this order number.
                    _subscriptionToken = _eventAggregator.GetEvent<OrderMonitorEvent>()
                        .Subscribe(OrderMonitorEventHandler, ThreadOption.PublisherThread, true,
                        x => OrderDetails.OrderNumber == null || (OrderDetails.OrderNumber != null && x.OrderNumber.Equals(OrderDetails.OrderNumber)));
                    if (isConditionalOrder)
                    {
                        _tradingService.PlaceNewConditionalOrder(_saveConditionalDetails, _password, this.IsFollowConditionalOrder.ToString().ToLower(), null, false,
                        out message, out currentOrderStatus);
                        // After a conditional placement the snapshot is replaced by the
                        // conditional model's order, so the amounts copied below come from it.
                        this._beforeConfirmationOrderDetails = _saveConditionalDetails.OrderDetails;
                    }
                    else
                    {
                        _tradingService.PlaceNewOrder(_beforeConfirmationOrderDetails, _password, warningConfirmation, null, false,
                       out message, out currentOrderStatus);
                    }
                }
                else
                {
                    // The quantity is rebased only on a first attempt; a resend after a warning
                    // carries a non-empty confirmation and skips this, so the adjustment is not
                    // applied twice to the same snapshot. For example Quantity 100,
                    // RemainingQuantity 40 and OriginalQuantity 50 give 100 - 40 + 50 = 110.
                    if (string.IsNullOrEmpty(warningConfirmation))
                    {
                        _beforeConfirmationOrderDetails.Quantity = _beforeConfirmationOrderDetails.Quantity - _beforeConfirmationOrderDetails.RemainingQuantity + this.OriginalQuantity;
                    }
                    if (isConditionalOrder)
                    {
                        _tradingService.ModifyConditionalOrder(_saveConditionalDetails, warningConfirmation, null, _password, false,
                        out message, out currentOrderStatus);
                        this._beforeConfirmationOrderDetails = _saveConditionalDetails.OrderDetails;
                    }
                    else
                    {
                        _tradingService.ModifyOrder(_beforeConfirmationOrderDetails, warningConfirmation, null, _password, false, out message, out currentOrderStatus);
                    }

                }
                // Refresh calcualted amount details
                this.TradingAmount = _beforeConfirmationOrderDetails.TradingAmount;
                // The amounts, result and order number are copied from the snapshot the service
                // call received back onto the screen's values.
                this.FeesAmount = _beforeConfirmationOrderDetails.FeesAmount;
                this.VatAmount = _beforeConfirmationOrderDetails.VatAmount;
                this.OrderAmount = _beforeConfirmationOrderDetails.OrderAmount;

                this.OrderDetails.OperationResult = _beforeConfirmationOrderDetails.OperationResult;
                this.OrderDetails.OrderNumber = _beforeConfirmationOrderDetails.OrderNumber;
                // A cancelled worker stops here, after the amounts are copied but before any
                // message, state change or basket update.
                if (_placeOrderBackgroundWorker.CancellationPending)
                {
                    return "";
                }
                if (OrderDetails.OperationResult == OperationResult.Success)
                {
                    // A "WP" status shows no success text here; an "E" status shows the text but
                    // leaves the screen in its current mode.
                    if (!"WP".Equals(currentOrderStatus))
                    {
                        ConstructMessage(OperationMode.Ordering, this.OrderDetails, true, message);
                        if (!"E".Equals(currentOrderStatus))
                        {
                            // Only a newly placed basket order updates its basket; failure of that
                            // update is shown as a localized error popup on the UI thread.
                            if (this.OrderDetails.IsBasketOrder && _screenMode == ScreenMode.PlaceNew)
                            {
                                string basketOrderGroup;
                                OperationResult result;
                                _tradingService.ModifyBasketOrders(_beforeConfirmationOrderDetails, _password, out basketOrderGroup, out result, currentOrderStatus,
                                   message);
                                if (result != OperationResult.Success)
                                    _dispatcher.BeginInvoke(new Action(() =>
                                    {
                                        string messageBoxOKBtnTxt = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "error");
                                        string messageBoxTxt = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "ModifyBasketOrderError");
                                        this.ShowCustomMessageBox(MessageBoxButton.OK, messageBoxTxt, messageBoxOKBtnTxt, messageBoxOKBtnTxt);
                                    }));

                            }

                            // Switching to ModifyExisting makes CanPlaceOrder and the calculator
                            // check return false, and raising CanExecuteChanged lets the place,
                            // simulate and calculator commands disable themselves.
                            ScreenMode = ScreenMode.ModifyExisting;
                            this.UnRegisterFromMarketOrderPriceFeed();
                            _placeNewOrderCommand.RaiseCanExecuteChanged();
                            _simulateCommand.RaiseCanExecuteChanged();
                            _orderCalculatorCommand.RaiseCanExecuteChanged();

                            // The OrderAmount notification and the optional Clear run on the UI
                            // thread, and Clear happens only when the user's setting asks for it.
                            _dispatcher.BeginInvoke(new Action(() =>
                            {
                                OnPropertyChanged("OrderAmount");
                                if (SettingsModel != null && SettingsModel.ClearOderAfterPlacement)
                                {
                                    Clear();
                                }
                            }));
                        }
                    }
                }
                else
                {
                    // Warning statuses are left to PlaceOrderAsync, which shows them as
                    // confirmation popups, so only other failures are reported here.
                    if (currentOrderStatus != "WP" && currentOrderStatus != "INSIDER" && currentOrderStatus != "TICKET" && currentOrderStatus != "TR")
                    {
                        // A "timeout" message is used as a resource key to show localized text;
                        // any other message is shown as received.
                        HandleDisplayErrorMessage(message != "timeout" ? message : LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, message));
                    }
                }
            }
            catch (Exception e)
            {
                HandleDisplayErrorMessage(e.Message);
            }

            return currentOrderStatus;
        }

        /// <summary>
        /// Routes an error either to a popup on the UI thread, when the settings ask for it, or to
        /// the ResponseText area; with no settings loaded it goes to ResponseText.
        /// </summary>
        private void HandleDisplayErrorMessage(string errormsg)
        {
            string messageBoxOKBtnTxt;
            if (SettingsModel != null && SettingsModel.ShowOrderEntryErrorInPopup)
            {

                messageBoxOKBtnTxt = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "error");
                _dispatcher.BeginInvoke(new Action(() => this.ShowCustomMessageBox(MessageBoxButton.OK, errormsg, messageBoxOKBtnTxt, messageBoxOKBtnTxt)));
            }
            else
            {
                ResponseText = errormsg;
            }
        }

        /// <summary>
        /// For any order type that is not a stop order, trigger price, stop-loss field and
        /// direction are reset on the screen order and, when it exists, on the snapshot.
        /// </summary>
        private void AdjustStopLossOrderValues()
        {
            if (!OrderDetails.OrderType.IsStopOrder)
            {
                OrderDetails.TriggerPrice = 0;
                OrderDetails.StopLossOrderField = null;
                OrderDetails.StopLossDirection = null;
                // SimulateOrder calls this before it assigns _beforeConfirmationOrderDetails, so
                // the snapshot may still be null here.
                if(_beforeConfirmationOrderDetails!=null)
                {
                    _beforeConfirmationOrderDetails.TriggerPrice = 0;
                    _beforeConfirmationOrderDetails.StopLossOrderField = null;
                    _beforeConfirmationOrderDetails.StopLossDirection = null;
                }
            }
        }

        /// <summary>
        /// The shares lookup runs only when the login state grants the ViewShares action; the
        /// position lookup runs separately whenever AttachAccountBalance is set, under its own
        /// permission check.
        /// </summary>
        public void LoadAvailableShareInfo()
        {
            if (_logInStateManagerService.HasAction("FOXX20125", ViewShares))
            {
                // Each lookup starts its own busy task, which its completion handler ends.
                this.View.Dispatcher.BeginInvoke(new Action(() => this.View.StartBusyTask()));
                _retrieveSharesInfoWorker.RunAsync<object, object>(LoadPortfolioSharesInfo, null, SharesInfoWorkerCompleted);
            }

            if (AttachAccountBalance)
            {
                LoadCoreBankingInfo();
            }
        }

        public void LoadCoreBankingInfo()
        {
            // Without the ViewPortofolio action no busy task is started and no lookup is run.
            if (!_logInStateManagerService.HasAction("FOXX20125", ViewPortofolio))
            {
                return;
            }
            this.View.Dispatcher.BeginInvoke(new Action(() => this.View.StartBusyTask()));
            _retrieveCoreBankingInfoWorker.RunAsync<object, object>(LoadPortfolioBalance, null, CoreBankingInfoWorkerCompleted);
        }

        /// <summary>
        /// Runs on the worker; when client, portfolio or symbol is missing, Shares keeps its
        /// previous value, and the null return is ignored by the completion handler.
        /// </summary>
        private object LoadPortfolioSharesInfo(object obj)
        {
            if (this.SelectedClient != null && this.Portfolio != null && this.Symbol != null)
            {
                this.Shares = _tradingService.GetShares(SelectedClient.ID, Portfolio.ID, Symbol.ID, Symbol.MarketID);
            }
            return null;
        }

        /// <summary>
        /// Ends the busy task the lookup started, then moves keyboard focus only if it is currently
        /// inside this view.
        /// </summary>
        private void SharesInfoWorkerCompleted(object result, Exception error)
        {
            this.OwnerView.EndBusyTask();
            if (Keyboard.FocusedElement != null && View.IsParent(Keyboard.FocusedElement as DependencyObject, View.Parent))
            {
                // After a product chosen from the filter box, focus goes on to the order side and
                // the flag is reset; otherwise it returns to the portfolio combo.
                if (_fromProductFilterBox)
                {
                    View.OrderSidesCombo.Focus();
                    _fromProductFilterBox = false;
                }
                else
                {
                    View.PortfolioCombo.Focus();
                }
            }

            // The change notice for Shares is raised here, once the worker has finished, rather
            // than from the worker thread.
            this.OnPropertyChanged("Shares");
        }

        /// <summary>
        /// Zeroes the fee, order and VAT amounts; when the call comes from a symbol change,
        /// Position and Shares are kept, otherwise they are cleared too.
        /// </summary>
        private void ClearPositions(bool fromSymbol)
        {
            if (!fromSymbol)
            {
                this.Position = null;
                this.Shares = null;
            }

            this.FeesAmount = 0.0m;
            this.OrderAmount = 0.0m;
            this.VatAmount = 0.0m;
            this.InVatAmount = 0.0m;
            this.OutVatAmount = 0.0m;
        }

        /// <summary>
        /// Worker body for the position lookup; like the shares lookup it does nothing when client,
        /// portfolio or symbol is missing.
        /// </summary>
        private object LoadPortfolioBalance(object obj)
        {
            if (this.SelectedClient != null && this.Portfolio != null && this.Symbol != null)
            {
                this.Position = _tradingService.GetPosition(SelectedClient.ID, Portfolio.ID, Symbol.ID, Symbol.MarketID);
            }
            return null;
        }

        /// <summary>
        /// Ends the busy task and raises the Position change notice once the lookup has finished.
        /// </summary>
        private void CoreBankingInfoWorkerCompleted(object result, Exception error)
        {
            this.OwnerView.EndBusyTask();
            this.OnPropertyChanged("Position");
        }

        private void ExecuteRetrieveCoreBankingInfoCommand(OrderDetails obj)
        {
            LoadCoreBankingInfo();
        }

        private bool CanExecuteRetrieveCoreBankingInfoCommand(OrderDetails obj)
        {
            return CanLoadCoreBankInfo();
        }

        /// <summary>
        /// The position can be loaded only once the owner view exists and a client, portfolio and
        /// symbol are all chosen.
        /// </summary>
        private bool CanLoadCoreBankInfo()
        {
            if (this.OwnerView == null || SelectedClient == null || this.Portfolio == null || this.Symbol == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A new order on a portfolio whose custodian type ID is "M" goes through the margin
        /// confirmation dialog; modifications and all other portfolios use the ordinary
        /// confirmation dialog.
        /// </summary>
        private void ExecutePlaceNewOrderCommand(OrderDetails orderDetailsModel)
        {
            if (_screenMode == ScreenMode.PlaceNew && Portfolio != null && Portfolio.CustodianType != null && "M".Equals(Portfolio.CustodianType.ID))
            {
                ShowMarginPortfolioConfirmationDialog();
            }
            else
            {
                ShowOrderConfirmationDialog();
            }

        }

        /// <summary>
        /// Failures go to HandleDisplayErrorMessage; for a successful placement the reply is
        /// extended with the order number and amounts and shown in ResponseText, and any other
        /// successful mode refreshes the response area instead.
        /// </summary>
        private void ConstructMessage(OperationMode operationMode, OrderDetails orderDetailsModel, bool isSuccessMsg, string message)
        {
            if (!isSuccessMsg)
            {
                HandleDisplayErrorMessage(message);
                return;
            }
            if (orderDetailsModel != null)
            {
                if (operationMode == OperationMode.Ordering)
                {
                    PlacementMessage = message;
                    // When the language ID is "ENG" the labels are English, otherwise
                    // Arabic-script labels are used for the same five values; a reply "Done" for
                    // order 123 becomes "Done (Order Number = 123,Order Amount = ..." and ends
                    // with the VAT and ")".
                    if (LocalizationService.FoxLanguageID == "ENG")
                    {
                        PlacementMessage = PlacementMessage + " (Order Number = " + orderDetailsModel.OrderNumber + ",";
                        PlacementMessage = PlacementMessage + "Order Amount = " + orderDetailsModel.OrderAmount.ToString();
                        PlacementMessage = PlacementMessage + ",Order Trade Amount = " + orderDetailsModel.TradingAmount.ToString();
                        PlacementMessage = PlacementMessage + ",Order Fees = " + orderDetailsModel.FeesAmount.ToString();
                        PlacementMessage = PlacementMessage + ",Vat  = " + orderDetailsModel.VatAmount.ToString() + ")";
                    }
                    else
                    {
                        PlacementMessage = PlacementMessage + " (رقم الأمر = " + orderDetailsModel.OrderNumber + ",";
                        PlacementMessage = PlacementMessage + "مبلغ الأمر = " + orderDetailsModel.OrderAmount.ToString();
                        PlacementMessage = PlacementMessage + ",قيمة التداول = " + orderDetailsModel.TradingAmount.ToString();
                        PlacementMessage = PlacementMessage + ",العمولة المستحقة = " + orderDetailsModel.FeesAmount.ToString();
                        PlacementMessage = PlacementMessage + ",الضريبة المضافه = " + orderDetailsModel.VatAmount.ToString() + ")";
                    }

                    ResponseText = PlacementMessage;
                    return;
                }

                // Reached for simulations, which show the response area fields instead of a
                // placement message.
                PopulateResponseAreaFields(null);
            }

        }

        /// <summary>
        /// Placing and simulating share the same availability rules in CanPlaceOrder.
        /// </summary>
        private bool CanExecutePlaceNewOrderCommand(OrderDetails orderDetailsModel)
        {
            return CanPlaceOrder(orderDetailsModel);
        }

        #endregion

        #region Simulate Order

        /// <summary>
        /// Simulate Order, Note is to be used from within Simulate Order only.
        /// </summary>
        private void SimulateOrder(object sender, DoWorkEventArgs doWorkEventArgs)
        {

            // Prices the order through the trading service with the simulate flag set and a demo
            // password, then stores the priced order as the snapshot that PlaceOrder will later
            // send.
            try
            {

                AdjustStopLossOrderValues();
                string currentOrderStatus;
                string replyMessage;

                // The amount before simulation is kept so a changed result can be flashed below.
                decimal orderAmount = this.OrderAmount;
                if (_screenMode == ScreenMode.PlaceNew)
                {
                    if (isConditionalOrder)
                    {
                        this.isConditionalOrder = true;
                        // The conditional model wraps the current order with the screen's
                        // conditions, an "Active" status becoming the string "true" and any other
                        // status "false".
                        _saveConditionalDetails = new COSaveConditionalOrderModel
                        {
                            OrderDetails = this.OrderDetails,
                            conditionsListModel = this.GlobalConditionsDectionary,
                            isActive = this.SelectedConditionStatus == "Active" ? "true" : "false",
                            itemExpiryDate = this.ValidityDate ?? null,
                            validityPeriod = this.ValidityPeriod ?? null
                        };
                        _tradingService.PlaceNewConditionalOrder(_saveConditionalDetails, Constants.CLIENT_PASSWORD_FOR_DEMO, this.IsFollowConditionalOrder.ToString().ToLower(),
                            null, true, out replyMessage, out currentOrderStatus);
                        this._beforeConfirmationOrderDetails = _saveConditionalDetails.OrderDetails;
                    }
                    else
                    {

                        this.isConditionalOrder = false;
                        _tradingService.PlaceNewOrder(OrderDetails, Constants.CLIENT_PASSWORD_FOR_DEMO, string.Empty, null, true,
                            out replyMessage, out currentOrderStatus);

                        InfrastructureFacade.Instance.Logger.Log("\nAfter Simulating Placing Done SuccessfullY: \n" +
                        "SelectedOrderType: " + this.OrderType.BuySellName + this.OrderType.ID +
                        "\nOrderDetails.OrderType: " + this.OrderDetails.OrderType.ID + "\n",
                        Category.Info, Priority.High, "OrderEntryLogs.log");

                        // The snapshot is the screen's own order object, not a copy, so later
                        // edits to OrderDetails also reach it.
                        this._beforeConfirmationOrderDetails = this.OrderDetails;
                    }
                }
                else
                {
                    if (isConditionalOrder)
                    {
                        this.isConditionalOrder = true;
                        _saveConditionalDetails = new COSaveConditionalOrderModel
                        {
                            OrderDetails = this.OrderDetails,
                            conditionsListModel = this.GlobalConditionsDectionary,
                            isActive = this.SelectedConditionStatus == "Active" ? "true" : "false",
                            itemExpiryDate = this.ValidityDate ?? null,
                            validityPeriod = this.ValidityPeriod ?? null
                        };
                        _tradingService.ModifyConditionalOrder(_saveConditionalDetails, string.Empty, null, Constants.CLIENT_PASSWORD_FOR_DEMO, true,
                          out replyMessage, out currentOrderStatus);
                        this._beforeConfirmationOrderDetails = _saveConditionalDetails.OrderDetails;
                    }
                    else
                    {
                        this.isConditionalOrder = false;
                        _tradingService.ModifyOrder(OrderDetails, string.Empty, null, Constants.CLIENT_PASSWORD_FOR_DEMO, true, out replyMessage, out currentOrderStatus);
                        this._beforeConfirmationOrderDetails = this.OrderDetails;
                    }
                }

                // Refresh calcualted amount details

                this.TradingAmount = _beforeConfirmationOrderDetails.TradingAmount;
                this.FeesAmount = _beforeConfirmationOrderDetails.FeesAmount;
                this.VatAmount = _beforeConfirmationOrderDetails.VatAmount;
                this.OrderAmount = _beforeConfirmationOrderDetails.OrderAmount;

                this.OrderDetails.OperationResult = _beforeConfirmationOrderDetails.OperationResult;
                this.OrderDetails.OrderNumber = _beforeConfirmationOrderDetails.OrderNumber;

                // On cancellation the worker is marked cancelled and no flash or message is shown,
                // though the amounts have already been copied.
                if (_simulateOrderBackgroundWorker != null && _simulateOrderBackgroundWorker.CancellationPending)
                {
                    doWorkEventArgs.Cancel = true;
                    return;
                }
                // The amount editor flashes only when the simulated amount differs from the one
                // before, for example 1000 before and 1005 after; Invoke waits for the flash to be
                // started on the UI thread.
                if (orderAmount != this.OrderAmount)
                {
                    OwnerView.Dispatcher.Invoke(new Action(() =>
                        this.FlashChangedValues("OrderAmountTextEditor")));
                }
                OnPropertyChanged("OrderAmount");

                // A status of "R" shows the service reply as it is; any other status goes through
                // ConstructMessage, where success refreshes the response area and failure shows
                // the error.
                if (currentOrderStatus != "R")
                {
                    ConstructMessage(OperationMode.Simulation, OrderDetails, OrderDetails.OperationResult == OperationResult.Success, replyMessage);
                }
                else
                {
                    this.ResponseText = replyMessage;
                }

            }
            catch (Exception e)
            {
                HandleDisplayErrorMessage(e.Message);
            }

        }

        /// <summary>
        /// RunWorkerAsync throws if the simulate worker is already running, so the command relies
        /// on CanPlaceOrder and the screen state to avoid a second start.
        /// </summary>
        private void ExecuteSimulateCommand(OrderDetails orderDetailsModel)
        {
            OwnerView.StartBusyTask();
            _simulateOrderBackgroundWorker.RunWorkerAsync();
        }

        private bool CanExecuteSimulateCommand(OrderDetails orderDetailsModel)
        {
            return CanPlaceOrder(orderDetailsModel);
        }

        #endregion

        #region OrderCalculator

        private void ExecuteOrderCalculatorCommand(OrderDetails orderDetailsModel)
        {
            OwnerView.StartBusyTask();
            _orderCalculatorBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The calculator needs a new order with client, portfolio and symbol, a changed quantity,
        /// amount or price, and a positive amount: for hit-or-take orders OrderAmount must be above
        /// zero, otherwise Quantity (null counted as 0) or OrderAmount must be. Quantity 10 with
        /// amount 0 passes; null quantity with amount 0 does not.
        /// </summary>
        private bool CanExecuteOrderCalculatorCommand(OrderDetails orderDetailsModel)
        {
            return ScreenMode != ScreenMode.ModifyExisting &&
                orderDetailsModel != null &&
                SelectedClient != null &&
                Portfolio != null &&
                Symbol != null
                && (this._qtyChanged || this._orderAmountChanged || this._priceChanged) &&
                ((OrderType.IsHitOrTake && OrderAmount > 0) || new[] { Quantity ?? 0, OrderAmount }.Count(i => i > 0) > 0);
        }
        #endregion CalculatorButton

        /// <summary>
        /// False while the order is already being placed or the screen is in modify mode; a missing
        /// price is checked as 0, the price is skipped for market orders and the stop trigger is
        /// checked only for stop orders.
        /// </summary>
        private bool CanPlaceOrder(OrderDetails orderDetailsModel)
        {
            return this.OwnerView != null &&
                ScreenMode != ScreenMode.ModifyExisting &&
               !_placeOrderBackgroundWorker.IsBusy &&
               ValidateRequiredFields(orderDetailsModel) && ValidateOrderOriginator() &&
               (OrderType.IsMarketOrder || ValidatePrice(Price ?? 0, OrderDetails.Symbol.TickValue, true)) &&
               (!OrderType.IsStopOrder || ValidatePrice(StopLossTriggerPrice, OrderDetails.Symbol.TickValue, true));
        }

        /// <summary>
        /// An originator is required only when IsOrderOriginatorMandatory is set.
        /// </summary>
        private bool ValidateOrderOriginator()
        {
            return !IsOrderOriginatorMandatory || SelectedOrderOriginarator != null;
        }
    }
}

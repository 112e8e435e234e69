/*
 * Places, modifies and simulates orders from the order-entry screen through the trading service,
 * and handles the share, balance and report lookups around them. SimulateOrder sends the current
 * OrderDetails, or a conditional wrapper built from it, and keeps the result in
 * _beforeConfirmationOrderDetails. PlaceOrder later sends that stored order for real, but first
 * compares it with the screen's client, symbol and order type, and aborts with a screenshot and a
 * log entry if they differ. Both methods copy fees, VAT, amount, result and order number back into
 * OrderDetails and set ResponseText. Share and balance lookups run through
 * View.CallLongRunningMethod and report back on the UI thread through OnPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using Microsoft.Practices.Unity;
using Infragistics.Windows.DataPresenter.Events;
using VeltaLor.Infrastructure.Encryption;
using VeltaLor.Infrastructure.Logging;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using BckGWorker = System.ComponentModel.BackgroundWorker;
using System.ComponentModel;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Controls;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.FoxX.ReportingInfrastructure.Navigation.CommandArgs;
using System.Windows.Input;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using System.ComponentModel.DataAnnotations;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using VeltaLor.FoxX.OrderEntryInfrastructure;
using VeltaLor.FoxX.TradingModelInfrastructure;
using Infragistics.Windows.Controls;
using System.Windows.Threading;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Linking.Interfaces;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class OrderEntryViewModel : SavableViewModel<OrderEntryPersistenceObject>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
        /// <summary>
        /// Renders the element at its current ActualWidth and ActualHeight into a 96-DPI bitmap,
        /// encodes it as PNG and writes it to one fixed file in the Logs folder under the
        /// application base directory, replacing any earlier file. The image is written only to
        /// that file. Any failure is logged to MismatchingOrderDetails.LOG and not rethrown.
        /// </summary>
        public static void CopyUIElementToClipboard(FrameworkElement element)
        {
            try
            {
                double width = element.ActualWidth;
                double height = element.ActualHeight;
                // Sizes are rounded to whole pixels, so an element of 120.6 by 40.4 gives a 121 by
                // 40 bitmap. A zero size makes the constructor throw, and the outer catch logs it.
                RenderTargetBitmap bmp = new RenderTargetBitmap(
                      (int)Math.Round(width), (int)Math.Round(height),
                      96d, 96d, PixelFormats.Default);

                DrawingVisual dv = new DrawingVisual();
                using (DrawingContext dc = dv.RenderOpen())
                {
                    try
                    {
                        // Painting through a VisualBrush into a rectangle at the origin captures
                        // the element's own content at its own size.
                        VisualBrush vb = new VisualBrush(element);
                        dc.DrawRectangle(vb, null, new Rect(new Point(), new Size(width, height)));
                    }
                    catch (Exception ex)
                    {
                        // A brush failure is shown to the user, and rendering goes on with
                        // whatever was drawn.
                        MessageBox.Show(ex.Message);
                    }
                }
                // The visual is rendered only after the using block has closed the DrawingContext,
                // because drawing commands are committed when the context closes.
                bmp.Render(dv);
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bmp));

                // File.Create does not create folders. If Logs is missing under the base
                // directory, it throws and the error is logged.
                using (var stream = System.IO.File.Create((AppDomain.CurrentDomain.BaseDirectory) + @"Logs\MismatchingOrderscreenshotOrderEntry.jpeg"))
                {
                    encoder.Save(stream);
                }
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.Logger.Log("an exception in CopyUIElement " + e.Message, Category.Info, Priority.High, "MismatchingOrderDetails.LOG");
            }
        }
        /// <summary>
        /// Returns the trading service's result code and passes its text through message. Returns
        /// an empty string when the stored order no longer matches the screen or the place-order
        /// worker was cancelled. Exceptions put their message in ResponseText, and whatever ret
        /// holds at that moment is returned.
        /// </summary>
        public string PlaceOrder(string warningConfirmation, out string message)
        {
            var ret = "";
            message = "";
            try
            {
                // Stop-loss fields are cleared on both OrderDetails and the stored order before
                // they are compared and sent.
                AdjustStopLossOrderValues();
                // Blocks sending anything other than what was confirmed. For example, if the user
                // changed the symbol after simulating, Symbol no longer equals the stored order's
                // Symbol and nothing is sent. The side check compares SelectedOrderSide.IsBuy with
                // the stored OrderType.IsBuy.
                if (SelectedClient.ID != _beforeConfirmationOrderDetails.ClientID || Symbol != _beforeConfirmationOrderDetails.Symbol || OrderType.ID != _beforeConfirmationOrderDetails.OrderType.ID ||
                    SelectedOrderSide.IsBuy != _beforeConfirmationOrderDetails.OrderType.IsBuy ||
                    OrderDetails.ClientID != _beforeConfirmationOrderDetails.ClientID || OrderDetails.Symbol != _beforeConfirmationOrderDetails.Symbol || OrderDetails.OrderType.ID != _beforeConfirmationOrderDetails.OrderType.ID)
                {
                    // The screenshot is queued to the view's dispatcher, so it is taken on the UI
                    // thread after this method has returned.
                    View.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        CopyUIElementToClipboard(View);
                    }));
                   
                    // Both entries go to the same mismatch log that CopyUIElementToClipboard uses
                    // for its errors.
                    InfrastructureFacade.Instance.Logger.Log("IN IF CHECK STATEMENT IN ORDERENTRY SCREEN\nOrderDetails Clone " + _beforeConfirmationOrderDetails.ToString()
                        + " \n ClientID: " + _beforeConfirmationOrderDetails.ClientID + "\n",
                        Category.Info, Priority.High, "MismatchingOrderDetails.LOG");
                    InfrastructureFacade.Instance.Logger.Log("SelectedClient:" + SelectedClient.ID + " Symbol:" + Symbol + " OrderType:" + OrderType + " \n "
                        , Category.Info, Priority.High, "MismatchingOrderDetails.LOG");
                    MessageBox.Show("Order Not Send please Reopen the Screen and contact the IT after session");
                    return "";
                }

                if (_screenMode == ScreenMode.Create)
                {
                    if (isConditionalOrder)
                    {
                        // Sends the conditional wrapper that SimulateOrder built. Its inner
                        // OrderDetails becomes the stored order whose amounts are copied below.
                        // SimulateOrder passes true in the position where this call passes false.
                        _tradingService.PlaceNewConditionalOrder(_saveConditionalDetails, _password, IsFollowConditionalOrder.ToString().ToLower()
                                                                , null, false, out message, out ret);
                        _beforeConfirmationOrderDetails = _saveConditionalDetails.OrderDetails;
                    }
                    else
                    {
                        _tradingService.PlaceNewOrder(_beforeConfirmationOrderDetails, _password, warningConfirmation, null, false, out message, out ret);
                    }
                }
                else
                {
                    // Runs only when no warning confirmation is given, using Quantity minus
                    // RemainingQuantity plus the original quantity. For example, Quantity 100,
                    // RemainingQuantity 60 and original Quantity 50 give 100 - 60 + 50 = 90.
                    if (string.IsNullOrEmpty(warningConfirmation))
                    {
                        _beforeConfirmationOrderDetails.Quantity = _beforeConfirmationOrderDetails.Quantity - _beforeConfirmationOrderDetails.RemainingQuantity + OriginalOrderDetails.Quantity;
                    }
                    if (isConditionalOrder)
                    {
                        _tradingService.ModifyConditionalOrder(_saveConditionalDetails, warningConfirmation, null, _password, false, out message, out ret);
                        _beforeConfirmationOrderDetails = _saveConditionalDetails.OrderDetails;
                    }
                    else
                    {
                        _tradingService.ModifyOrder(_beforeConfirmationOrderDetails, warningConfirmation, null, _password, false, out message, out ret);
                    }
                }
                //copy info
                OrderDetails.FeesAmount = _beforeConfirmationOrderDetails.FeesAmount;
                OrderDetails.VatAmount = _beforeConfirmationOrderDetails.VatAmount;
                OrderDetails.OrderAmount = _beforeConfirmationOrderDetails.OrderAmount;
                OrderDetails.OperationResult = _beforeConfirmationOrderDetails.OperationResult;
                OrderDetails.OrderNumber = _beforeConfirmationOrderDetails.OrderNumber;

                // Cancellation is checked only after the service call. A cancelled worker
                // therefore keeps the copied values, but it skips the message and the screen-state
                // changes below.
                if (_placeOrderBackgroundWorker.CancellationPending)
                {
                    return "";
                }
                if (OrderDetails.OperationResult == OperationResult.Success)
                {
                    if (_screenMode == ScreenMode.Modify)
                    {
                        // After a successful modification, the current order becomes the baseline
                        // that ExecutePlaceNewOrderCommand compares against when it rejects
                        // unchanged modifications.
                        OriginalOrderDetails = _orderDetails.Clone() as OrderDetails;
                    }

                    // A "WP" result code leaves ResponseText and the screen state untouched, even
                    // on success.
                    if ("WP" != ret)
                    {
                        ResponseText = ConstructMessage(OperationMode.Ordering, OrderDetails, message);

                        // With ClearOderAfterPlacement on, the response is also kept in
                        // PlacementMessage before the screen is cleared further down.
                        if (SettingsModel != null && SettingsModel.ClearOderAfterPlacement)
                        {
                            PlacementMessage = ResponseText;
                        }
                        // An "E" result code still shows the message but keeps the screen in its
                        // current mode.
                        if ("E" != ret)
                        {

                            // Only newly created basket orders trigger ModifyBasketOrders. A
                            // failure there shows a localized error popup but leaves the placement
                            // result, ret and ResponseText as they are.
                            if (OrderDetails.IsBasketOrder && _screenMode == ScreenMode.Create)
                            {
                                string basketOrderMessage;
                                OperationResult basketOrderResult;
                                _tradingService.ModifyBasketOrders(_beforeConfirmationOrderDetails, _password, out basketOrderMessage, out basketOrderResult, ret, message);
                                if (basketOrderResult != OperationResult.Success)
                                {
                                    _dispatcher.BeginInvoke(new Action(() => {
                                        var title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "error", null);
                                        var msg = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "ModifyBasketOrderError");
                                        ShowCustomMessageBox(MessageBoxButton.OK, msg, title, title, "", "");
                                    }), null);
                                }
                            }
                            // Read mode makes CanExecutelculateHitTakeCommand return false. The
                            // three RaiseCanExecuteChanged calls make bound controls query their
                            // commands again.
                            ScreenMode = ScreenMode.Read;
                            UnRegisterFromMarketOrderPriceFeed();
                            _placeNewOrderCommand.RaiseCanExecuteChanged();
                            _simulateCommand.RaiseCanExecuteChanged();
                            _calculateHitTakeCommand.RaiseCanExecuteChanged();

                            // Clear runs on the dispatcher after this method returns, and it
                            // checks the setting again at that time.
                            _dispatcher.BeginInvoke(new Action(() => {
                                if (SettingsModel != null && SettingsModel.ClearOderAfterPlacement)
                                {
                                    Clear();
                                }
                            }), null);
                        }
                    }
                }
                else
                {
                    // On failure these four result codes suppress the message, and any other code
                    // shows it.
                    if ("WP" != ret && "INSIDER" != ret && "TICKET" != ret && "TR" != ret)
                    {
                        // The literal message "timeout" is used as a resource key to fetch its
                        // localized text; all other messages are shown as received.
                        if (message != "timeout")
                        {
                            ResponseText = message;
                        }
                        else
                        {
                            ResponseText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, message);
                        }

                        // The title is resolved now, but the popup is queued and reads
                        // ResponseText when it runs.
                        if (SettingsModel != null && SettingsModel.ShowOrderEntryErrorInPopup)
                        {
                            var title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "error", null);
                            _dispatcher.BeginInvoke(new Action(() => {
                                ShowCustomMessageBox(MessageBoxButton.OK, ResponseText, title, title, "", "");
                            }), null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ResponseText = ex.Message;
            }
            return ret;
        }
        /// <summary>
        /// Stop orders are left as they are. The null check covers the period before any simulation
        /// has stored an order.
        /// </summary>
        private void AdjustStopLossOrderValues()
        {
            if (!OrderDetails.OrderType.IsStopOrder)
            {
                OrderDetails.TriggerPrice = decimal.Zero;
                OrderDetails.StopLossOrderField = null;
                OrderDetails.StopLossDirection = null;
                if (_beforeConfirmationOrderDetails != null)
                {
                    _beforeConfirmationOrderDetails.TriggerPrice = decimal.Zero;
                    _beforeConfirmationOrderDetails.StopLossOrderField = null;
                    _beforeConfirmationOrderDetails.StopLossDirection = null;
                }
            }
        }
        /// <summary>
        /// Runs only if the login state grants the view-shares action. The share lookup runs as a
        /// long-running task. When AttachAccountBalance is set, that same task then starts the
        /// balance lookup, so balances load after shares.
        /// </summary>
        public void LoadAvailableShareInfo()
        {
            if (_logInStateManagerService.HasAction("FOXX20125", VIEW_SHARES))
            {
                View.CallLongRunningMethod(() =>
                {
                    object result = this.LoadPortfolioSharesInfo();
                    // Invoke is synchronous, so the completion handler finishes on the UI thread
                    // before the balance lookup starts.
                    View.Dispatcher.Invoke(new Action(delegate ()
                    {
                        this.SharesInfoWorkerCompleted(result, null);
                    }));
                    if (AttachAccountBalance)
                        LoadCoreBankingInfo();
                });
            }
        }
        /// <summary>
        /// Fetches purchase power and the blocked and outstanding buy amounts on a long-running
        /// task, if the view-portfolio action is granted, and raises their change notifications on
        /// the UI thread.
        /// </summary>
        public void LoadCoreBankingInfo()
        {
            if (_logInStateManagerService.HasAction("FOXX20125", VIEW_PORTOFOLIO))
            {
                View.CallLongRunningMethod(() =>
                {
                    object result = this.LoadPortfolioBalance(null);
                    View.Dispatcher.Invoke(new Action(delegate ()
                    {
                        this.CoreBankingInfoWorkerCompleted(result, null);
                    }));
                });
            }
        }
        /// <summary>
        /// The service writes straight into _availableShares and _outstandingShares through out
        /// parameters. If client, portfolio or symbol is missing, the old values stay. The method
        /// always returns null.
        /// </summary>
        private object LoadPortfolioSharesInfo()
        {
            if (SelectedClient != null && Portfolio != null && Symbol != null)
            {
                _tradingService.GetShares(this.SelectedClient.ID, this.Portfolio.ID, this.Symbol.ID, this.Symbol.MarketID, out _availableShares, out _outstandingShares);
            }

            return null;
        }
        /// <summary>
        /// Moves focus only if the focused element lies within the view's parent. After a symbol
        /// chosen from the product filter box, focus goes to the order side combo once and the flag
        /// is reset; otherwise it goes to the portfolio combo. The result and error parameters are
        /// unused.
        /// </summary>
        private void SharesInfoWorkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            if (Keyboard.FocusedElement != null && View.IsParent(Keyboard.FocusedElement as DependencyObject, View.Parent))
            {
                if (_fromProductFilterBox)
                {
                    {
                        View.OrderSidesCombo.Focus();
                        _fromProductFilterBox = false;
                    }
                }
                else
                {
                    View.PortfolioCombo.Focus();
                }
            }
            OnPropertyChanged("AvailableShares");
            OnPropertyChanged("OutstandingShares");
        }
        /// <summary>
        /// A null position sets all three fields to null through the null-conditional reads. A
        /// missing client, portfolio or symbol leaves the previous values in place.
        /// </summary>
        private object LoadPortfolioBalance(object obj)
        {

            if (SelectedClient != null && Portfolio != null && Symbol != null)
            {
                PortfolioPositionModel portfolioPosition = _tradingService.GetPosition(SelectedClient.ID, Portfolio.ID, Symbol.ID, Symbol.MarketID);
                _purchasePower = portfolioPosition?.PurchasePower;
                _blockedAmount = portfolioPosition?.BlockedAmount;
                _outstandingBuyAmount = portfolioPosition?.OutstandingBuyAmount;
            }
            return null;
        }
        private void CoreBankingInfoWorkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            OnPropertyChanged("PurchasePower");
            OnPropertyChanged("BlockedAmount");
            OnPropertyChanged("OutstandingBuyAmount");
        }


        /// <summary>
        /// Created on first access and cached. Its CommandBinding is added to View.CommandBindings,
        /// so the command routes within the view and is bound only once. View must exist at first
        /// access.
        /// </summary>
        public RoutedCommand ReportUICommand
        {
            get
            {
                if (_reportUICommand != null)
                    return _reportUICommand;

                RoutedCommand uiCommand = new RoutedCommand("ReportCommand", typeof(OrderEntryViewModel));
                CommandBinding cb = new CommandBinding(uiCommand);
                cb.CanExecute += new CanExecuteRoutedEventHandler(ReportCmdCanExecute);
                cb.Executed += new ExecutedRoutedEventHandler(ReportCmdExecuted);
                View.CommandBindings.Add(cb);
                _reportUICommand = uiCommand;
                return _reportUICommand;
            }
        }
        /// <summary>
        /// Executes _reportCommand with the current OrderDetails, ignoring the routed parameter.
        /// Handled is set only when _reportCommand exists.
        /// </summary>
        void ReportCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ICommand orderConfirmationSlipReportCommand = _reportCommand;
            if (orderConfirmationSlipReportCommand != null)
            {
                orderConfirmationSlipReportCommand.Execute(OrderDetails);
                e.Handled = true;
            }
        }
        void ReportCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The report is disabled while the view is disabled or any of the three background
            // workers is busy. Otherwise _reportCommand decides, with OrderDetails as the
            // argument.
            if (!View.IsEnabled || _calculateHitTakeBackgroundWorker.IsBusy || _simulateOrderBackgroundWorker.IsBusy || _placeOrderBackgroundWorker.IsBusy)
            {
                e.CanExecute = false;
            }
            else
            {
                ICommand orderConfirmationSlipReportCommand = _reportCommand;
                if (orderConfirmationSlipReportCommand != null)
                {
                    e.CanExecute = orderConfirmationSlipReportCommand.CanExecute(OrderDetails);
                    e.Handled = true;
                }
                else
                    e.CanExecute = false;
            }
        }
        public ICommand OrderConfirmationSlipReportCommand
        {
            get
            {
                return _reportCommand;
            }
        }
        /// <summary>
        /// Copies the client's Arabic and English names into OrderDetails, then resolves the side
        /// label under the Arabic and the English culture. The "Sell" key is used for the sell side
        /// and "Buy" for any other side. The arguments go to ContextMenuService under the
        /// "OrderEntrySlipReportArgs" key. The arg parameter is not used.
        /// </summary>
        public void ExecuteReportCommand(OrderDetails arg)
        {
            OrderDetails.ArabicClientName = SelectedClient.ArabicFullName;
            OrderDetails.LatinClientName = SelectedClient.EnglishFullName;

            OpenOrderEntryConfirmationSlipReportCommandArgs navigationArgs = new OpenOrderEntryConfirmationSlipReportCommandArgs()
            {
                Order = OrderDetails,
                OrderMode_ar = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, OrderSide == OrderSide.Sell ? "Sell" : "Buy", new System.Globalization.CultureInfo("ar")),
                OrderMode_en = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, OrderSide == OrderSide.Sell ? "Sell" : "Buy", new System.Globalization.CultureInfo("en")),
            };
            GlobalCommandEventArgs globalCommandEventArgs = new GlobalCommandEventArgs
            {
                Data = new Dictionary<string, object> { { "OrderEntrySlipReportArgs", navigationArgs } },
                Window = View.Window
            };

            ContextMenuService.Execute(globalCommandEventArgs, "FOXX40140");
        }
        /// <summary>
        /// Needs OrderDetails and View, valid required fields for obj, and a price valid against
        /// the tick value unless it is a market order. Stop orders also need a valid trigger price,
        /// so a market stop order checks only its trigger.
        /// </summary>
        bool CanExecuteReportCommand(OrderDetails obj)
        {
            if (OrderDetails != null && View != null)
            {
                if (ValidateRequiredFields(obj))
                {
                    if ((OrderType.IsMarketOrder || ValidatePrice(Price.GetValueOrDefault(), OrderDetails.Symbol.TickValue, true)) &&
                    (!OrderType.IsStopOrder || ValidatePrice(StopLossTriggerPrice, OrderDetails.Symbol.TickValue, true)))
                        return true;
                }
                return false;

            }
            return false;
        }
        bool CanViewSymbolFilter()
        {
            return true;
        }
        /// <summary>
        /// Passes this view model itself to ContextMenuService under the "SymbolFilterArgs" key.
        /// </summary>
        void ExecuteViewSymbolFilter()
        {

            GlobalCommandEventArgs globalCommandEventArgs = new GlobalCommandEventArgs()
            {
                Data = new Dictionary<string, object>(),
                Window = View.Window
            };

            globalCommandEventArgs.Data.Add("SymbolFilterArgs", this);

            ContextMenuService.Execute(globalCommandEventArgs, "FOXX20226");
        }
        bool CanViewOrderCalculator()
        {
            return true;
        }
        /// <summary>
        /// Passes this view model, which implements IOrderCalculator, under the
        /// "OrderCalculatorArgs" key.
        /// </summary>
        void ExecuteViewOrderCalculator()
        {
            GlobalCommandEventArgs globalCommandEventArgs = new GlobalCommandEventArgs
            {
                Data = new Dictionary<string, object> { { "OrderCalculatorArgs", this } },
                Window = View.Window
            };
            ContextMenuService.Execute(globalCommandEventArgs, "FOXX20225");
        }
        void ExecuteRetrieveCoreBankingInfoCommand(OrderDetails obj)
        {
            LoadCoreBankingInfo();
        }
        bool CanExecuteRetrieveCoreBankingInfoCommand(OrderDetails obj)
        {
            return CanLoadCoreBankInfo();
        }

        /// <summary>
        /// Has a side effect: when View, client, portfolio or symbol is missing, the five displayed
        /// figures are set to null. Evaluating the command's can-execute can therefore blank them.
        /// </summary>
        bool CanLoadCoreBankInfo()
        {
            if (View == null || SelectedClient == null || Portfolio == null || Symbol == null)
            {
                AvailableShares = null;
                OutstandingShares = null;
                PurchasePower = null;
                BlockedAmount = null;
                OutstandingBuyAmount = null;
                return false;
            }
            return true;
        }
        #region PLACE_NEW_ORDER
        /// <summary>
        /// In Modify mode, quantity counts as unchanged when it equals an unfilled original
        /// quantity, or when it equals the original remaining quantity. For example, original 100
        /// with 40 remaining: new quantity 40 counts as unchanged, 100 counts as changed. If the
        /// nine other fields also match, the modification is rejected.
        /// </summary>
        void ExecutePlaceNewOrderCommand(OrderDetails orderDetailsModel)
        {
           

            if (_screenMode == ScreenMode.Modify)
            {
                if (
                    (OriginalOrderDetails.Quantity == OrderDetails.Quantity &&
                    OriginalOrderDetails.Quantity == OriginalOrderDetails.RemainingQuantity)
                    ||
                    (OrderDetails.Quantity == OriginalOrderDetails.RemainingQuantity)
                    )
                {
                    if (OriginalOrderDetails.Price == OrderDetails.Price
                        && OriginalOrderDetails.FillTerm == OrderDetails.FillTerm
                        && OriginalOrderDetails.DiscVolume == OrderDetails.DiscVolume
                        && OriginalOrderDetails.MinQuantity == OrderDetails.MinQuantity
                        && OriginalOrderDetails.ExpiryDate == OrderDetails.ExpiryDate
                        && OriginalOrderDetails.OrderOriginatorId == OrderDetails.OrderOriginatorId
                        && OriginalOrderDetails.FillTermType == OrderDetails.FillTermType
                        && OriginalOrderDetails.TimeToInforce == OrderDetails.TimeToInforce
                        && OriginalOrderDetails.Suspended == OrderDetails.Suspended
                        )
                    {
                        ResponseText = "Can't modify order without any modified fields";
                        return;
                    }
                }
            }

            // Only new orders on a portfolio whose custodian type ID is "M" use the margin
            // confirmation dialog. Every other case uses the normal confirmation dialog.
            if (_screenMode == ScreenMode.Create && Portfolio != null && Portfolio.CustodianType != null && "M".Equals(Portfolio.CustodianType.ID))
            {
                ShowMarginPortfolioConfirmationDialog();
            }
            else
            {
                ShowOrderConfirmationDialog();
            }
        }
        /// <summary>
        /// Appends the order amount, trading amount, fees and VAT to message, with English labels
        /// when FoxLanguageID is "ENG" and Arabic labels otherwise. Ordering adds the order number,
        /// and Simulation only opens the parenthesis. A null order returns message unchanged.
        /// </summary>
        string ConstructMessage(OperationMode operationMode, OrderDetails orderDetailsModel, string message)
        {
            var ret = message;
            if (orderDetailsModel != null)
            {
                if (LocalizationService.FoxLanguageID == "ENG")
                {
                    if (OperationMode.Ordering == operationMode)
                    {
                        ret += " (Order Number = " + orderDetailsModel.OrderNumber + ",";
                    }
                    else if (OperationMode.Simulation == operationMode)
                    {
                        ret += " (";
                    }
                    ret += "Order Amount = " + orderDetailsModel.OrderAmount.ToString();
                    ret += ",Order Trade Amount = " + orderDetailsModel.TradingAmount.ToString();
                    ret += ",Order Fees = " + orderDetailsModel.FeesAmount.ToString();
                    ret += ",Vat  = " + orderDetailsModel.VatAmount.ToString() + ")";
                }
                else
                {
                    if (OperationMode.Ordering == operationMode)
                    {
                        ret += " (" + "رقم الأمر = " + orderDetailsModel.OrderNumber + ",";
                    }
                    else if (OperationMode.Simulation == operationMode)
                    {
                        ret += " (";
                    }
                    ret += "مبلغ الأمر = " + orderDetailsModel.OrderAmount.ToString();
                    ret += ",قيمة التداول = " + orderDetailsModel.TradingAmount.ToString();
                    ret += ",العمولة المستحقة = " + orderDetailsModel.FeesAmount.ToString();
                    ret += ",الضريبة المضافه = " + orderDetailsModel.VatAmount.ToString() + ")";
                }
            }
            return ret;
        }
        bool CanExecutePlaceNewOrderCommand(OrderDetails orderDetailsModel)
        {
            return CanPlaceOrder(orderDetailsModel);
        }
        /// <summary>
        /// Follows the same create/modify and conditional routing as PlaceOrder, but passes true in
        /// the flag position and the demo password constant. The result is stored in
        /// _beforeConfirmationOrderDetails, which PlaceOrder later checks and sends.
        /// ExecuteSimulateCommand calls it with null arguments.
        /// </summary>
        private void SimulateOrder(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            string ret = "";
            string message = "";
            try
            {
                AdjustStopLossOrderValues();
                if (_screenMode == ScreenMode.Create)
                {
                    if (isConditionalOrder)
                    {
                        // A fresh wrapper is built from the current OrderDetails and conditions on
                        // each simulation. isActive is the string "true" only when the status is
                        // "Active", and PlaceOrder sends this same wrapper.
                        _saveConditionalDetails = new COSaveConditionalOrderModel { OrderDetails = OrderDetails, conditionsListModel = GlobalConditionsDectionary };
                        _saveConditionalDetails.isActive = (SelectedConditionStatus == "Active") ? "true" : "false";
                    _saveConditionalDetails.itemExpiryDate = (ValidityDate == null) ? null : ValidityDate;
                    _saveConditionalDetails.validityPeriod = (ValidityPeriod == null) ? null : ValidityPeriod;
                        _tradingService.PlaceNewConditionalOrder(_saveConditionalDetails, Constants.CLIENT_PASSWORD_FOR_DEMO, IsFollowConditionalOrder.ToString().ToLower()
                                                                , null, true, out message, out ret);
                        _beforeConfirmationOrderDetails = _saveConditionalDetails.OrderDetails;
                    }
                    else
                    {
                        isConditionalOrder = false;
                        _tradingService.PlaceNewOrder(OrderDetails, Constants.CLIENT_PASSWORD_FOR_DEMO, string.Empty, null, true, out message, out ret);
                        _beforeConfirmationOrderDetails = OrderDetails;
                    }
                }
                else
                {
                    if (isConditionalOrder)
                    {
                        _saveConditionalDetails = new COSaveConditionalOrderModel { OrderDetails = OrderDetails, conditionsListModel = GlobalConditionsDectionary };
                        _saveConditionalDetails.isActive = (SelectedConditionStatus == "Active") ? "true" : "false";
                    _saveConditionalDetails.itemExpiryDate = (ValidityDate == null) ? null : ValidityDate;
                    _saveConditionalDetails.validityPeriod = (ValidityPeriod == null) ? null : ValidityPeriod;
                        isConditionalOrder = true;
                        _tradingService.ModifyConditionalOrder(_saveConditionalDetails, string.Empty, null, Constants.CLIENT_PASSWORD_FOR_DEMO, true, out message, out ret);
                        _beforeConfirmationOrderDetails = _saveConditionalDetails.OrderDetails;
                    }
                    else
                    {
                        isConditionalOrder = false;
                        _tradingService.ModifyOrder(OrderDetails, string.Empty, null, Constants.CLIENT_PASSWORD_FOR_DEMO, true, out message, out ret);
                        _beforeConfirmationOrderDetails = OrderDetails;
                    }
                }
                // On cancellation nothing is copied and ResponseText keeps its old text.
                if (_simulateOrderBackgroundWorker != null && _simulateOrderBackgroundWorker.CancellationPending)
                {
                    doWorkEventArgs.Cancel = true;
                    return;
                }

                //copy info
                OrderDetails.FeesAmount = _beforeConfirmationOrderDetails.FeesAmount;
                OrderDetails.VatAmount = _beforeConfirmationOrderDetails.VatAmount;
                OrderDetails.OrderAmount = _beforeConfirmationOrderDetails.OrderAmount;
                OrderDetails.OperationResult = _beforeConfirmationOrderDetails.OperationResult;
                OrderDetails.OrderNumber = _beforeConfirmationOrderDetails.OrderNumber;
                // A successful simulation shows the amounts without an order number. A failure
                // shows the service message as it is.
                if (OrderDetails.OperationResult == OperationResult.Success)
                {
                    ResponseText = ConstructMessage(OperationMode.Simulation, OrderDetails, message);
                }
                else
                {
                    ResponseText = message;
                }
            }
            catch (Exception ex)
            {
                ResponseText = ex.Message;
            }
        }
        void ExecuteSimulateCommand(OrderDetails orderDetailsModel)
        {
            // Runs the simulation through the view's long-running helper rather than directly on
            // the UI thread.
            View.CallLongRunningMethod(() => { SimulateOrder(null, null); });
        }
        bool CanExecuteSimulateCommand(OrderDetails orderDetailsModel)
        {
            return CanPlaceOrder(orderDetailsModel);
        }
        void ExecuteCalculateHitTakeCommand(OrderDetails orderDetailsModel)
        {
            View.CallLongRunningMethod(() => { CalculateHitTake(null, null); });
        }
        /// <summary>
        /// Allowed only outside Read mode, with a trading amount above zero and non-empty
        /// trade-amount text on the view. For example, a TradingAmount of 0 disables it.
        /// </summary>
        bool CanExecutelculateHitTakeCommand(OrderDetails orderDetailsModel)
        {
            return (ScreenMode.Read != ScreenMode
                && orderDetailsModel != null
                && (orderDetailsModel.TradingAmount > decimal.Zero)
                && !string.IsNullOrEmpty(View.TradeAmountTextBlock.Text)
                );
        }
        #endregion
    }
}

/*
 * Shows suspended orders in a filterable grid and lets the user approve or reject them one at a
 * time or as a group. A filter query fills the list through the trading service, and a feed
 * subscription keeps it current: statuses outside a fixed set remove the order, and matching
 * updates replace it. Checked rows drive the selection: exactly one checked row becomes
 * SelectedSuspendedOrder, and more than one makes approve and reject work on the group. Approving
 * or rejecting first shows a modal confirmation and then calls the trading service. Layout, font
 * and confirmation preferences are saved to a dictionary and restored from it.
 */
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using VeltaLor.FoxX.FeedInfrastructure.Events;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.SuspendedOrdersModule.Models;
using VeltaLor.FoxX.SuspendedOrdersModule.Views;
using VeltaLor.FoxX.TradingInfrastructure.Dialogs;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;

namespace VeltaLor.FoxX.SuspendedOrdersModule.ViewModels
{
    /// <summary>
    /// Saves its view state as a string-keyed dictionary; GetStatObject, PopulateStateObject and
    /// IsSameState must all use the same key names.
    /// </summary>
    public class SuspendedOrdersViewModel : SavableViewModel<Dictionary<string, object>>
    {
        #region Constant

        /// <summary>
        /// Resource set used for every localized title, message and header read in this class.
        /// </summary>
        private const string ModuleResourceName = "VeltaLor.FoxX.SuspendedOrdersModule.Properties.Resources";
        /// <summary>
        /// Query level codes. They are compared with upper-cased values from the filter model and
        /// from the current user's query level.
        /// </summary>
        private const string BranchLevelValue = "B";
        private const string TraderLevelValue = "T";
        private const string AllLevelValue = "A";
        /// <summary>
        /// Action codes passed to ApproveRejectGroupOrders to choose approve or reject for a group.
        /// They are separate from the level codes even though the same letter appears in both.
        /// </summary>
        private const string ApproveActionString = "A";
        private const string RejectActionString = "R";

        #endregion Constant

        #region Private Members

        private readonly IMarketStructure _marketStructure;
        private readonly ILookupsService _lookupsService;
        private readonly ITradingService _tradingService;
        private readonly ILogInStateManagerService _logInStateManager;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Token for the feed subscription, kept so ViewClosing can unsubscribe.
        /// </summary>
        private SubscriptionToken _token;
        /// <summary>
        /// Filter criteria captured at the last load. Feed items are tested against these values,
        /// not against the current selectors, so edits that are not applied yet do not affect the
        /// feed. It stays null until the first load, and FilterOrder rejects everything until then.
        /// </summary>
        private SuspendedOrderFilteringModel _filteringModel;
        /// <summary>
        /// Order chosen for a single approve or reject. It is set when the confirmation dialog
        /// opens and cleared after the service call, so each single action needs a fresh
        /// confirmation.
        /// </summary>
        private SuspendedOrder _clonedOrder;
        /// <summary>
        /// Popup that shows per-order results after a group approve or reject.
        /// </summary>
        private FoxXPopup _resultWindow;
        private List<MarketModel> _markets;
        private MarketModel _selectedMarket;
        private Symbol _selectedSymbol;
        private List<BaseLookup> _orderTypes;
        private OrderType _selectedOrderType;
        private QueryLevel _selectedQueryLevel;
        private DateTime _fromTransactionDate;
        private DateTime _toTransactionDate;
        private SuspendedOrder _selectedSuspendedOrder;
        private ClientPosition _position;
        /// <summary>
        /// Null means not computed yet; AttachAccountBalance fills it on first read and then keeps
        /// it.
        /// </summary>
        private bool? _attachAccountBalance;
        private bool _isAllSelected;
        /// <summary>
        /// Feed statuses for which an order stays in the list; an order with any other status is
        /// removed when its update arrives.
        /// </summary>
        private readonly List<string> _suportedTransactionStatuses = new List<string> { "7", "8", "9" };
        private FontFamily _selectedFont = new FontFamily("Segoe UI");
        private double _selectedFontSize = 12d;
        private bool _autoSelectSuspendedOrder = true;
        private bool _showApprovalConfirmation = true;

        #endregion Private Members

        #region beep

        /// <summary>
        /// Win32 Beep from kernel32: the first argument is the frequency in hertz, the second the
        /// duration in milliseconds.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool Beep(int beepFreq, int beepDuration);

        #endregion beep

        #region Constructor

        public SuspendedOrdersViewModel(IMarketStructure marketStructure,
                                        ILookupsService lookupsService,
                                        ITradingService tradingService,
                                        ILogInStateManagerService logInStateManager,
                                        IEventAggregator eventAggregator)
        {
            // Preferred size and region for hosting the view.
            PreferdHeight = 700;
            PreferdWidth = 1150;
            LogicalRegion = LogicalRegion.Center;
            _marketStructure = marketStructure;
            _lookupsService = lookupsService;
            _tradingService = tradingService;
            _logInStateManager = logInStateManager;
            _eventAggregator = eventAggregator;
            // Defaults and collections are built before the feed subscription, so SuspendedOrders
            // exists before the first feed item can arrive.
            InitilizeDefaultProperties();
            SusbscribeInFeed();
        }

        #endregion Constructor

        #region Private Method

        private void SusbscribeInFeed()
        {
            // Prism subscription on the publisher's thread, with a filter that passes only
            // SuspendedOrder payloads. Passing true keeps a strong reference to this handler, so
            // the subscription lasts until ViewClosing removes it.
            _token = _eventAggregator.GetEvent<FeedModelReceivedEvent>()
                .Subscribe(feedObject => SuspendedOrderFeedRecivied(feedObject as SuspendedOrder)
                , ThreadOption.PublisherThread, true, obj => obj is SuspendedOrder);
        }

        /// <summary>
        /// Applies one feed update. A status outside the supported set removes the order, whether
        /// or not it matches the filter. A supported status that passes FilterOrder replaces any
        /// row with the same order number. An update that fails the filter leaves any existing row
        /// unchanged.
        /// </summary>
        private void SuspendedOrderFeedRecivied(SuspendedOrder suspendedOrderFeed)
        {
            if (!_suportedTransactionStatuses.Contains(suspendedOrderFeed.TransactionStatusId))
            {
                SuspendedOrder order = SuspendedOrders.FirstOrDefault(s => s.OrderNumber == suspendedOrderFeed.OrderNumber);
                if (order != null)
                    SuspendedOrders.Remove(order);

                return;
            }

            if (FilterOrder(suspendedOrderFeed))
            {
                // Remove then add replaces the earlier row for this order number and puts the new
                // instance at the end of the list.
                SuspendedOrder existingOrder = SuspendedOrders.FirstOrDefault(s => s.OrderNumber == suspendedOrderFeed.OrderNumber);
                if (existingOrder != null)
                    SuspendedOrders.Remove(existingOrder);
                SuspendedOrders.Add(suspendedOrderFeed);
                // Auto-selection may check the new order and make it the single selected order.
                checkNumOfSelectedSuspendedOrders(suspendedOrderFeed);

                if (Constants.BeepOnSuspendedOrder)
                {
                    // Audible alert: 500 Hz for 400 ms, only when the global BeepOnSuspendedOrder
                    // switch is on.
                    Beep(500, 400);
                }
            }
        }

        /// <summary>
        /// Reselects the row at a previous index once the dispatcher runs. If that index is now
        /// past the end, it takes the row before it. Example: with 3 rows left and oldIndex 3, it
        /// selects element 2.
        /// </summary>
        private void SelectRow(int oldIndex)
        {
            if (!SuspendedOrders.Any())
                return;
            Dispatcher.BeginInvoke((new Action(() =>
            {
                SelectedSuspendedOrder = oldIndex < SuspendedOrders.Count ? SuspendedOrders.ElementAt(oldIndex) : SuspendedOrders.ElementAt(oldIndex - 1);
            })));
        }

        /// <summary>
        /// Tests a feed order against the saved filter. A null market, symbol, order type or query
        /// level in the filter means no restriction on that field. Dates are compared by calendar
        /// day only, both ends inclusive.
        /// </summary>
        private bool FilterOrder(SuspendedOrder suspendedOrderFeed)
        {
            if (_filteringModel == null)
                return false;
            if (_filteringModel.MarketId != null && suspendedOrderFeed.MarketId != _filteringModel.MarketId)
                return false;
            if (_filteringModel.SymbolId != null && suspendedOrderFeed.SymbolId != _filteringModel.SymbolId)
                return false;
            // Order type match ignores case, for example "l" matches "L".
            if (_filteringModel.OrderType != null && suspendedOrderFeed.OrderTypeId.ToUpper() != _filteringModel.OrderType.ToUpper())
                return false;
            if (suspendedOrderFeed.TransactionDate.Date < _filteringModel.FromDate.Date)
                return false;
            if (suspendedOrderFeed.TransactionDate.Date > _filteringModel.ToDate.Date)
                return false;
            // At branch level the order's bank must be the user's bank. At trader level the report
            // user must equal the login ID, ignoring case, and an empty report user fails. Any
            // other level adds no restriction.
            if (_filteringModel.QueryLevel != null)
            {
                if (_filteringModel.QueryLevel.ToUpper() == BranchLevelValue &&
                    _logInStateManager.CurrentUser.Bank.ID != suspendedOrderFeed.BankId)
                    return false;
                if (_filteringModel.QueryLevel.ToUpper() == TraderLevelValue)
                {
                    if (string.IsNullOrEmpty(suspendedOrderFeed.ReportUserId)
                        ||
                        (_logInStateManager.CurrentUser.LoginID.ToUpper() != suspendedOrderFeed.ReportUserId.ToUpper()))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Make Default Initilization
        /// </summary>
        private void InitilizeDefaultProperties()
        {
            //Initilize data holders
            SuspendedOrders = new FoxBindingList<SuspendedOrder>();
            // Assignment runs right to left. ToTransactionDate is set first, while
            // FromTransactionDate still holds its default, so the To setter accepts now. From then
            // gets the same value and is not clamped. In the reverse order From would be clamped
            // to the default To value.
            GroupActionsOperationResults = new List<GroupActionsOperationResult>();
            FromTransactionDate = ToTransactionDate = DateTime.Now;
            //Commands Intilizations
            ResetFilterCommand =
               new DelegateCommand(ExecuteResetFilterCommand, CanExecuteResetFilterCommand);
            // Commands are created before anything can set Position or SelectedSuspendedOrder,
            // because those setters raise CanExecuteChanged on these commands.
            ApplyFilterCommand =
                new DelegateCommand(ExecuteApplyFilterCommand, CanExecuteApplyFilterCommand);
            ApproveOrderCommand =
                new DelegateCommand(ExecuteApproveOrderCommand, CanExecuteApproveOrderCommand);
            RejectOrderCommand =
                new DelegateCommand(ExecuteRejectOrderCommand, CanExecuteRejectOrderCommand);
            GetClientPositionCommand =
                new DelegateCommand(ExecuteGetClientPositionCommand, CanExecuteGetClientPositionCommand);
            // Lookups
            _markets = _marketStructure.TradingMarketsLookup.ToList();
            _orderTypes = _lookupsService.GetLookupWithAllOption<OrderType>("").ToList();
            // Starts the query-level selector at the level of the logged-in user.
            SelectedQueryLevel = _lookupsService.GetLookupItem<QueryLevel>(_logInStateManager.CurrentUser.QueryLevel, "") as QueryLevel;
            SelectedMarket = Markets.FirstOrDefault();
            // Market and order type start at the first entry of their lists. The same defaults are
            // restored by the reset command.
            SelectedOrderType = _orderTypes.FirstOrDefault() as OrderType;
        }

        /// <summary>
        /// Restores the default filter values and then reloads, so the list and the saved filter
        /// model match the reset values right away.
        /// </summary>
        private void ExecuteResetFilterCommand()
        {
            SelectedSymbol = null;
            SelectedQueryLevel = _lookupsService.GetLookupItem<QueryLevel>(_logInStateManager.CurrentUser.QueryLevel, "") as QueryLevel;
            SelectedMarket = Markets.FirstOrDefault();
            SelectedOrderType = _orderTypes.FirstOrDefault() as OrderType;
            // Same right-to-left order as in initialization; To is updated before From so From is
            // not clamped against an older To.
            FromTransactionDate = ToTransactionDate = DateTime.Now;
            ExecuteApplyFilterCommand();
        }

        private bool CanExecuteResetFilterCommand()
        {
            return true;
        }

        private void ExecuteApplyFilterCommand()
        {
            LoadSuspendedOrders();
        }

        /// <summary>
        /// With AutoSelectSuspendedOrder on, a newly added order becomes the checked row, except
        /// when the user already has two or more rows checked; that multi-selection is left alone.
        /// If this is the only row, it is simply checked. Otherwise the zero or one checked row is
        /// unchecked first. UpdateSelectedOrder then turns a single checked row into
        /// SelectedSuspendedOrder.
        /// </summary>
        private void checkNumOfSelectedSuspendedOrders(SuspendedOrder suspendedOrder)
        {
            if (AutoSelectSuspendedOrder)
            {
                if (SuspendedOrders.Count == 1)
                {
                    suspendedOrder.IsSelected = true;
                }
                else
                {
                    if (SelectedSuspendedOrders.Count >= 2)
                    {
                        return;
                    }

                    foreach (SuspendedOrder item in SelectedSuspendedOrders)
                    {
                        item.IsSelected = false;
                    }
                    suspendedOrder.IsSelected = true;
                }
                UpdateSelectedOrder();
            }
        }

        private bool CanExecuteApplyFilterCommand()
        {
            return true;
        }

        private void ExecuteApproveOrderCommand()
        {
            ShowOrderConfirmationDialog(true);
        }

        /// <summary>
        /// A group action can always be approved. A single order can be approved only after its
        /// client position has loaded and reports CanApprove.
        /// </summary>
        private bool CanExecuteApproveOrderCommand()
        {
            return IsGroupAction || (SelectedSuspendedOrder != null && Position != null && Position.CanApprove);
        }

        private void ExecuteRejectOrderCommand()
        {
            ShowOrderConfirmationDialog(false);
        }

        /// <summary>
        /// Reject needs only a group or a selected order; no position check applies.
        /// </summary>
        private bool CanExecuteRejectOrderCommand()
        {
            return IsGroupAction || (SelectedSuspendedOrder != null);
        }

        private void ExecuteGetClientPositionCommand()
        {
            GetClientPosition();
        }

        /// <summary>
        /// Position lookup needs exactly one checked row that is also the selected order.
        /// </summary>
        private bool CanExecuteGetClientPositionCommand()
        {
            return SelectedSuspendedOrder != null && SelectedSuspendedOrders.Count == 1;
        }

        /// <summary>
        /// Captures the filter used for feed matching. It takes the market from SelectedMarket, not
        /// from the selected symbol's market, and reads SelectedMarket, SelectedOrderType and
        /// SelectedQueryLevel without null checks.
        /// </summary>
        private void SaveFilteringModel()
        {
            var selectedSymbol = SelectedSymbol == null ? null : SelectedSymbol.ID;
            _filteringModel = SuspendedOrderFilteringModel.CreateModel(selectedSymbol,
                                                    SelectedMarket.ID,
                                                    SelectedOrderType.ID,
                                                    SelectedQueryLevel.ID,
                                                    FromTransactionDate,
                                                    ToTransactionDate);
        }

        private void LoadSuspendedOrders()
        {
            // Goes through the view's long-running call, so it needs the view to be attached
            // first; this is why the OwnerView setter triggers the first load.
            View.CallLongRunningMethod(() => LoadSuspendedOrdersAsync(null));
        }

        /// <summary>
        /// Queries the service with the current selectors. A selected symbol supplies the market
        /// ID; otherwise the selected market does, or null if none is selected. The filter model is
        /// saved alongside the query, so feed items are judged by the same selection. Any service
        /// message is shown, and the results are queued on the dispatcher for Databind.
        /// </summary>
        private string LoadSuspendedOrdersAsync(string param)
        {
            // Reloading clears the select-all state because every row is about to be replaced.
            IsAllSelected = false;
            var selectedMarketId = SelectedSymbol == null ? SelectedMarket == null ? null : SelectedMarket.ID : SelectedSymbol.MarketID;
            var selectedOrderTypeId = SelectedOrderType == null ? null : SelectedOrderType.ID;
            var selectedSymbolId = SelectedSymbol == null ? null : SelectedSymbol.ID;
            var selectedQueryLevelId = SelectedQueryLevel == null ? null : SelectedQueryLevel.ID;
            SaveFilteringModel();
            string message;
            List<SuspendedOrder> suspendedOrders = _tradingService.GetSuspendedOrders(FromTransactionDate,
                ToTransactionDate, selectedMarketId, selectedOrderTypeId, selectedSymbolId, selectedQueryLevelId,
                out message);
            ShowMessage(message);

            Dispatcher.BeginInvoke(new Action(() => Databind(suspendedOrders)));
            return null;
        }

        /// <summary>
        /// Shows nothing for a null or empty message. Otherwise it reads the title in English and
        /// Arabic and queues an OK message box on the dispatcher.
        /// </summary>
        private void ShowMessage(string message)
        {
            if (!String.IsNullOrEmpty(message))
            {
                string messageTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, "MessageTitle", "en");
                string arMessageTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, "MessageTitle", "ar");
                Dispatcher.BeginInvoke(new Action(() => ShowCustomMessageBox(MessageBoxButton.OK, message, arMessageTitle, messageTitle, "", "")));
            }
        }

        /// <summary>
        /// Replaces the whole list contents. It runs on the dispatcher and refills the same
        /// FoxBindingList instance, so the grid bindings stay attached.
        /// </summary>
        private void Databind(IEnumerable<SuspendedOrder> suspendedOrders)
        {
            SuspendedOrders.Clear();
            foreach (SuspendedOrder suspendedOrder in suspendedOrders)
            {
                SuspendedOrders.Add(suspendedOrder);
            }
        }

        /// <summary>
        /// Runs the approval as a long-running call and then queues ClearScreenSelection, so every
        /// row is unchecked once the action finishes.
        /// </summary>
        private void ApproveOrder()
        {
            View.CallLongRunningMethod(() =>
            {
                ApproveOrderAsync(null);
                Dispatcher.BeginInvoke((new Action(ClearScreenSelection)));
            }
                                        );
        }

        public void ClearScreenSelection()
        {
            IsAllSelected = false;
            HandleAllItemsSellection(false);
        }

        /// <summary>
        /// Sets the checked flag on every row in the list; the select-all control and
        /// ClearScreenSelection use it.
        /// </summary>
        public void HandleAllItemsSellection(bool isSelected)
        {
            foreach (var order in SuspendedOrders)
            {
                order.IsSelected = isSelected;
            }
        }

        /// <summary>
        /// Approve a selected suspended order
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private string ApproveOrderAsync(string param)
        {
            string message;
            // Group or single mode is decided by how many rows are checked when this runs.
            if (IsGroupAction)
            {
                OperationResult result;
                List<SuspendedOrder> selectedOrders = SelectedSuspendedOrders.Clone() as List<SuspendedOrder>;
                // Sends the checked orders with the approve code. On success the per-order results
                // are shown in a popup on the dispatcher; otherwise only the service message is
                // shown.
                GroupActionsOperationResults = _tradingService.ApproveRejectGroupOrders(ApproveActionString, selectedOrders, out message, out result);
                if (result == OperationResult.Success)
                {
                    Dispatcher.BeginInvoke(new Action(ShowGroupAtionsResult));
                }
                else
                {
                    ShowMessage(message);
                }
            }
            else
            {
                // No stored order means no confirmed single action, so nothing is sent.
                if (_clonedOrder == null)
                {
                    return "";
                }
                string result = _tradingService.ApproveSuspendedOrder(_clonedOrder.AccountNumber, _clonedOrder.ClientId, _clonedOrder.MarketId, _clonedOrder.OrderNumber, _clonedOrder.SymbolId, _clonedOrder.SerialNumber, out message);
                _clonedOrder = null;
                // A result other than "0" always shows its message. A "0" result shows the message
                // only when ShowApprovalConfirmation is on.
                if (result != "0" || ShowApprovalConfirmation)
                {
                    ShowMessage(message);
                }
            }

            return null;
        }

        /// <summary>
        /// Per-order outcomes of the last group approve or reject; set on the service call path and
        /// read by ShowGroupAtionsResult.
        /// </summary>
        public List<GroupActionsOperationResult> GroupActionsOperationResults { get; set; }

        /// <summary>
        /// Builds the results grid dialog, wraps it in a centered modal popup with Arabic and
        /// English titles sized to the dialog, and shows it.
        /// </summary>
        private void ShowGroupAtionsResult()
        {
            var resulttWindow = new GroupActionsDialog
            {
                Window = Window,
                DataSource = GroupActionsOperationResults
            };
            _resultWindow = new FoxXPopup((string)CultureManager.GetResourceValueInternal(ModuleResourceName, "OperationResult", new CultureInfo("ar")),
                                          (string)CultureManager.GetResourceValueInternal(ModuleResourceName, "OperationResult", new CultureInfo("en")),
                                          new Size(resulttWindow.Width, resulttWindow.Height),
                                          PlacementMode.Center)
            {
                FoxXPopupContent = resulttWindow,
                PlacementTarget = View
            };
            _resultWindow.ShowDialog();
        }

        /// <summary>
        /// Mirrors ApproveOrder: the rejection runs as a long-running call, then every row is
        /// unchecked on the dispatcher.
        /// </summary>
        private void RejectOrder()
        {
            View.CallLongRunningMethod(() =>
            {
                RejectOrderAsync(null);
                Dispatcher.BeginInvoke((new Action(ClearScreenSelection)));
            }
                                       );
        }

        /// <summary>
        /// Reject a selected suspended order
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private string RejectOrderAsync(string param)
        {
            string message;
            if (IsGroupAction)
            {
                OperationResult result;
                List<SuspendedOrder> selectedOrders = SelectedSuspendedOrders.Clone() as List<SuspendedOrder>;
                // Same flow as the group approval, but with the reject code.
                GroupActionsOperationResults = _tradingService.ApproveRejectGroupOrders(RejectActionString, selectedOrders, out message, out result);
                if (result == OperationResult.Success)
                {
                    Dispatcher.BeginInvoke(new Action(ShowGroupAtionsResult));
                }
                else
                {
                    ShowMessage(message);
                }
            }
            else
            {
                if (_clonedOrder == null)
                {
                    return "";
                }
                string result = _tradingService.RejectSuspendedOrder(_clonedOrder.AccountNumber,
                    _clonedOrder.ClientId, _clonedOrder.MarketId, _clonedOrder.OrderNumber,
                    _clonedOrder.SymbolId, _clonedOrder.SerialNumber, out message);
                _clonedOrder = null;
                // As with approval: messages for results other than "0" are always shown, and "0"
                // results are shown only when ShowApprovalConfirmation is on.
                if (result != "0" || ShowApprovalConfirmation)
                {
                    ShowMessage(message);
                }
            }

            return null;
        }

        /// <summary>
        /// Logs, then loads the position for the selected order as a long-running call. Afterwards
        /// it scrolls the grid to that order on the dispatcher. It returns early when nothing is
        /// selected.
        /// </summary>
        private void GetClientPosition()
        {
            InfrastructureFacade.Instance.Logger.Log("calling GetClientPosition with SelectedSuspendedOrder object  " + SelectedSuspendedOrder?.ToString()
                , Microsoft.Practices.Prism.Logging.Category.Debug
                , Microsoft.Practices.Prism.Logging.Priority.Low
                , "APPROVE_SUSPENDED_ORDER_SCREEN.log"
                );
            if (SelectedSuspendedOrder == null)
            {
                return;
            }
            InfrastructureFacade.Instance.Logger.Log("calling GetClientPosition with SelectedSuspendedOrder order number " + SelectedSuspendedOrder.OrderNumber
                , Microsoft.Practices.Prism.Logging.Category.Debug
                , Microsoft.Practices.Prism.Logging.Priority.Low
                , "APPROVE_SUSPENDED_ORDER_SCREEN.log"
                );
            View.CallLongRunningMethod(() =>
                {
                    GetClientPositionAsync(null);
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        View.SuspendedOrdersGrid.BringItemIntoView(SelectedSuspendedOrder);
                    }));
                });
        }

        /// <summary>
        /// Logs before and after only in tracing mode. Setting Position refreshes the approve
        /// command and the core bank status visibility; the service message is not shown.
        /// </summary>
        private string GetClientPositionAsync(string param)
        {
            if (Constants.TracingMode)
            {
                InfrastructureFacade.Instance.Logger.Log("calling GetClientPositionAsync with SelectedSuspendedOrder " + SelectedSuspendedOrder?.ToString()
                      , Microsoft.Practices.Prism.Logging.Category.Debug
                      , Microsoft.Practices.Prism.Logging.Priority.Low
                      , "APPROVE_SUSPENDED_ORDER_SCREEN.log"
                      );
                InfrastructureFacade.Instance.Logger.Log("calling GetClientPositionAsync with SelectedSuspendedOrder order number " + SelectedSuspendedOrder.OrderNumber
                    , Microsoft.Practices.Prism.Logging.Category.Debug
                    , Microsoft.Practices.Prism.Logging.Priority.Low
                    , "APPROVE_SUSPENDED_ORDER_SCREEN.log"
                    );

            }
            string message;
            Position = _tradingService.GetClientPosition(SelectedSuspendedOrder.AccountNumber, SelectedSuspendedOrder.ClientId, SelectedSuspendedOrder.MarketId, SelectedSuspendedOrder.OrderNumber, SelectedSuspendedOrder.SymbolId, SelectedSuspendedOrder.SerialNumber, out message);
            if (Constants.TracingMode)
            {
                InfrastructureFacade.Instance.Logger.Log("end GetClientPositionAsync with Position object " + Position?.ToString()
                 , Microsoft.Practices.Prism.Logging.Category.Debug
                 , Microsoft.Practices.Prism.Logging.Priority.Low
                 , "APPROVE_SUSPENDED_ORDER_SCREEN.log"
                 );
                InfrastructureFacade.Instance.Logger.Log("end GetClientPositionAsync with Position can approve " + Position?.CanApprove.ToString()
                 , Microsoft.Practices.Prism.Logging.Category.Debug
                 , Microsoft.Practices.Prism.Logging.Priority.Low
                 , "APPROVE_SUSPENDED_ORDER_SCREEN.log"
                 );
            }
            return null;
        }

        /// <summary>
        /// For a single order, the object returned by Clone() of the selected order is stored in
        /// _clonedOrder before the message is built, because the message needs its order number.
        /// The container is disabled while the modal popup is open. Only a true dialog result
        /// starts approve or reject; false or null does nothing. The container is enabled again in
        /// both cases.
        /// </summary>
        private void ShowOrderConfirmationDialog(bool approve)
        {
            if (!IsGroupAction)
            {
                if (SelectedSuspendedOrder == null || (_clonedOrder = (SelectedSuspendedOrder.Clone() as SuspendedOrder)) == null)
                    return;
            }

            ConfirmationDialog confirmationDialog = new ConfirmationDialog
            {
                ConfirmationMessage = BuildOrderConfirmationMessage(approve, IsGroupAction),
            };

            string titleIdentifier = (approve ? "ApprovalConfirmationTitle" : "RejctionConfirmationTitle");
            string arTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, titleIdentifier, new CultureInfo("ar"));
            string enTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, titleIdentifier, new CultureInfo("en"));
            var popup = new FoxXPopup(arTitle, enTitle, new Size(confirmationDialog.Width, confirmationDialog.Height), PlacementMode.Center) { FoxXPopupContent = confirmationDialog, PlacementTarget = View };
            View.ContainerLayout.IsEnabled = false;
            if (popup.ShowDialog() == true)
            {
                if (approve)
                    ApproveOrder();
                else
                    RejectOrder();
            }
            View.ContainerLayout.IsEnabled = true;
        }

        /// <summary>
        /// Group actions use a fixed resource text. A single action puts the stored order's number
        /// into the resource's first format slot.
        /// </summary>
        private string BuildOrderConfirmationMessage(bool approve, bool isMultipleOrders = false)
        {
            if (isMultipleOrders)
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName,
                    approve ? "MultipleApproveConfirmation" : "MultipleRejectConfirmation");
            }

            string resourceIdentifier = (approve ? "ApproveConfirmation" : "RejectConfirmation");
            return string.Format(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, resourceIdentifier), _clonedOrder.OrderNumber);
        }

        public List<MarketModel> Markets
        {
            get { return _markets; }
        }

        /// <summary>
        /// Symbols depends on the market, so it is notified too. A selected symbol is looked up
        /// again among the new market's symbols by ID and market ID. If the new market does not
        /// have it, SelectedSymbol becomes null. A null market or market ID keeps the symbol
        /// unchanged.
        /// </summary>
        public MarketModel SelectedMarket
        {
            get { return _selectedMarket; }
            set
            {
                _selectedMarket = value;
                OnPropertyChanged("SelectedMarket");
                OnPropertyChanged("Symbols");
                if (value != null && value.ID != null && SelectedSymbol != null)
                {
                    SelectedSymbol = value.Symbols.FirstOrDefault(s => s.ID == SelectedSymbol.ID && SelectedSymbol.MarketID == s.MarketID);
                }
            }
        }

        /// <summary>
        /// With no market it returns every trading symbol; otherwise it returns a new BindingList
        /// over the market's symbols on each read.
        /// </summary>
        public BindingList<Symbol> Symbols
        {
            get
            {
                if (SelectedMarket == null)
                    return _marketStructure.TradingSymbols;
                return new BindingList<Symbol>(SelectedMarket.Symbols);
            }
        }

        public Symbol SelectedSymbol
        {
            get { return _selectedSymbol; }
            set
            {
                _selectedSymbol = value;
                OnPropertyChanged("SelectedSymbol");
            }
        }

        public List<BaseLookup> OrderTypes
        {
            get { return _orderTypes; }
        }

        public OrderType SelectedOrderType
        {
            get { return _selectedOrderType; }
            set
            {
                _selectedOrderType = value;
                OnPropertyChanged("SelectedOrderType");
            }
        }

        public List<BaseLookup> QueryLevels
        {
            get
            {
                return GetQueryLevels();
            }
        }
        /// <summary>
        /// Limits the levels the user can pick. A user at level A sees all of them, level B sees
        /// all except A, and level T sees only T. Any other user level gets null. Example: a B user
        /// with levels A, B and T listed gets B and T.
        /// </summary>
        private List<BaseLookup> GetQueryLevels()
        {
            string strLevel = _logInStateManager.CurrentUser.QueryLevel;
            List<BaseLookup> lst = _lookupsService.GetLookup<QueryLevel>("").ToList();

            switch (strLevel)
            {
                case AllLevelValue:
                    return lst;

                case BranchLevelValue:
                    {
                        var allLevel = lst.Where(q => q.ID.ToUpper() == AllLevelValue).FirstOrDefault();
                        lst.Remove(allLevel);
                        return lst;
                    }

                case TraderLevelValue:
                    {
                        var traderLevel = lst.Where(q => q.ID.ToUpper() == TraderLevelValue).FirstOrDefault();
                        return (new List<BaseLookup> { traderLevel });
                    }
                default:
                    return null;
            }
        }



        public QueryLevel SelectedQueryLevel
        {
            get { return _selectedQueryLevel; }
            set
            {
                _selectedQueryLevel = value;
                OnPropertyChanged("SelectedQueryLevel");
            }
        }

        /// <summary>
        /// A From date later than To, or later than now, is replaced by the current To. Example:
        /// with To set to the 10th, choosing the 12th gives the 10th.
        /// </summary>
        public DateTime FromTransactionDate
        {
            get { return _fromTransactionDate; }
            set
            {
                if (value > ToTransactionDate || value > DateTime.Now)
                    _fromTransactionDate = ToTransactionDate;
                else
                    _fromTransactionDate = value;
                OnPropertyChanged("FromTransactionDate");
            }
        }

        /// <summary>
        /// A To date before DataMinDate becomes DataMinDate. A To date between From and now is
        /// kept. Any other value, such as one before From or one in the future, becomes now.
        /// </summary>
        public DateTime ToTransactionDate
        {
            get { return _toTransactionDate; }
            set
            {
                if (value < Constants.DataMinDate)
                    _toTransactionDate = Constants.DataMinDate;

                else if (value >= FromTransactionDate && value <= DateTime.Now)
                    _toTransactionDate = value;
                else
                    _toTransactionDate = DateTime.Now;
                OnPropertyChanged("ToTransactionDate");
            }
        }

        public DelegateCommand ResetFilterCommand { get; set; }

        public DelegateCommand ApplyFilterCommand { get; set; }
        public DelegateCommand ApproveOrderCommand { get; set; }
        public DelegateCommand RejectOrderCommand { get; set; }
        public DelegateCommand GetClientPositionCommand { get; set; }

        /// <summary>
        /// Every loaded order. The IsSelected flag on each row marks it as checked for group
        /// actions.
        /// </summary>
        public FoxBindingList<SuspendedOrder> SuspendedOrders { get; set; }
        /// <summary>
        /// Built again on every read by filtering the checked rows, so each read returns a new
        /// list.
        /// </summary>
        public List<SuspendedOrder> SelectedSuspendedOrders
        {
            get
            {
                return SuspendedOrders.Where(x => x.IsSelected).ToList();
            }
        }

        public SuspendedOrder SelectedSuspendedOrder
        {
            get
            {
                return _selectedSuspendedOrder;
            }
            // A change of selection always clears Position, so approve stays disabled until the
            // new position loads, and it refreshes all three commands. When AttachAccountBalance
            // is on, selecting a different non-null order loads its position automatically.
            set
            {
                SuspendedOrder oldSelectedOrder = _selectedSuspendedOrder;
                _selectedSuspendedOrder = value;
                OnPropertyChanged("SelectedSuspendedOrder");
                Position = null;
                RaiseActionsCanExecuteCommands();
                if (value != null && !value.Equals(oldSelectedOrder) && AttachAccountBalance)
                    ExecuteGetClientPositionCommand();
            }
        }

        /// <summary>
        /// Makes the grid container for the selected order focusable and focuses it, if that row is
        /// realized.
        /// </summary>
        private void FocusSelectedItem()
        {
            var row = View.SuspendedOrdersGrid.GetContainerFromItem(SelectedSuspendedOrder) as UIElement;
            if (row != null)
            {
                row.Focusable = true;
                row.Focus();
            }
        }

        /// <summary>
        /// Notifies the visibility that depends on it and re-evaluates approve, since CanApprove
        /// comes from the position.
        /// </summary>
        public ClientPosition Position
        {
            get { return _position; }
            set
            {
                _position = value;
                OnPropertyChanged("Position");
                OnPropertyChanged("CoreBankStatusVisiblity");
                ApproveOrderCommand.RaiseCanExecuteChanged();
            }

        }

        /// <summary>
        /// Hidden, not Collapsed, so the status area keeps its layout space while no position is
        /// loaded.
        /// </summary>
        public Visibility CoreBankStatusVisiblity
        {
            get
            {
                if (Position != null)
                    return Visibility.Visible;

                return Visibility.Hidden;
            }
        }

        #endregion

        #region UI Elements

        /// <summary>
        /// Null when no view is attached or the owner is another view type.
        /// </summary>
        public SuspendedOrdersView View
        {
            get { return OwnerView as SuspendedOrdersView; }
        }

        public string GroupHeaderText
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, "gridviewheader");
            }
        }

        public FontFamily SelectedFont
        {
            get
            {
                return _selectedFont;
            }
            set
            {
                _selectedFont = value;
                OnPropertyChanged("SelectedFont");
            }
        }
        public double SelectedFontSize
        {
            get
            {
                return _selectedFontSize;
            }
            set
            {
                _selectedFontSize = value;
                OnPropertyChanged("SelectedFontSize");
            }
        }

        public bool AutoSelectSuspendedOrder
        {
            get
            {
                return _autoSelectSuspendedOrder;
            }
            set
            {
                _autoSelectSuspendedOrder = value;
                OnPropertyChanged("AutoSelectSuspendedOrder");
            }
        }

        public bool ShowApprovalConfirmation
        {
            get
            {
                return _showApprovalConfirmation;
            }
            set
            {
                _showApprovalConfirmation = value;
                OnPropertyChanged("ShowApprovalConfirmation");
            }
        }

        /// <summary>
        /// Computed once. It is true when no customer verification protocol lookup has
        /// IsCoreBankAvailable. Example: three protocols with one core-bank entry give a count of
        /// 1, so the result is false.
        /// </summary>
        public bool AttachAccountBalance
        {
            get
            {
                if (!_attachAccountBalance.HasValue)
                    _attachAccountBalance = _lookupsService.GetLookup<CustomerVerificationProtocol>("")
                                                                 .ToList()
                                                                 .ConvertAll(item => (CustomerVerificationProtocol)item)
                                                                 .Count(i => i.IsCoreBankAvailable).Equals(0);
                return _attachAccountBalance.GetValueOrDefault();
            }
        }

        /// <summary>
        /// The manual position button shows only when positions are not loaded automatically on
        /// selection.
        /// </summary>
        public Visibility ClientPositionCommandVisibility
        {
            get
            {
                return (!AttachAccountBalance) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Also notifies SelectionModeName, whose select or deselect text depends on this flag.
        /// </summary>
        public bool IsAllSelected
        {
            get
            {
                return _isAllSelected;
            }
            set
            {
                _isAllSelected = value;
                OnPropertyChanged("IsAllSelected");
                OnPropertyChanged("SelectionModeName");
            }
        }

        /// <summary>
        /// True for two or more checked rows; this switches approve and reject to the group service
        /// call.
        /// </summary>
        public bool IsGroupAction
        {
            get
            {
                return SelectedSuspendedOrders.Count > 1;
            }
        }

        public string SelectionModeName
        {
            get
            {
                if (IsAllSelected)
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, "deSelectAll");
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, "selectAll");
            }
        }

        /// <summary>
        /// True when every row is checked; an empty list also gives true, since 0 equals 0.
        /// </summary>
        public bool ValidateIsAllSelected()
        {
            return SelectedSuspendedOrders.Count == SuspendedOrders.Count;
        }

        /// <summary>
        /// Exactly one checked row becomes the selected order; zero or several clear the selection.
        /// </summary>
        public void UpdateSelectedOrder()
        {
            SelectedSuspendedOrder = SelectedSuspendedOrders.Count == 1 ? SelectedSuspendedOrders.FirstOrDefault() : null;
        }

        public void RaiseActionsCanExecuteCommands()
        {
            ApproveOrderCommand.RaiseCanExecuteChanged();
            RejectOrderCommand.RaiseCanExecuteChanged();
            GetClientPositionCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Override

        /// <summary>
        /// An empty property name tells WPF bindings that every property changed, so localized
        /// texts are read again. Each selector is then set to null and back, so its binding sees a
        /// real change and re-reads the value. Restoring the market also runs its symbol lookup
        /// again.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("");
            var market = SelectedMarket;
            SelectedMarket = null;
            SelectedMarket = market;

            var orderType = SelectedOrderType;
            SelectedOrderType = null;
            SelectedOrderType = orderType;

            var queryLevel = SelectedQueryLevel;
            SelectedQueryLevel = null;
            SelectedQueryLevel = queryLevel;
        }

        /// <summary>
        /// The first load waits for the view, because loading goes through
        /// View.CallLongRunningMethod.
        /// </summary>
        public override FoxViewBase OwnerView
        {
            get { return base.OwnerView; }
            set
            {
                base.OwnerView = value;
                LoadSuspendedOrders();
            }
        }

        public override string DisplayName
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, "Title"); }
        }

        /// <summary>
        /// Reads the workspace metadata ID attached to the view; null when there is no view or no
        /// metadata.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    var viewMetaData = View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData != null)
                        return (viewMetaData as WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData).ID;
                }
                return null;
            }
        }

        /// <summary>
        /// The font is stored by its name string, or as an empty string when no font is set, so
        /// PopulateStateObject can match it against system fonts.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            return new Dictionary<string, object>
            {
                {"IsOrderDetailsExpanded",  View.OrderDetailsExpander.IsExpanded},
                {"IsClientPositionExpanded",View.ClientPositionExpander.IsExpanded},
                {"FilteringExpander", View.filteringexpander.IsExpanded },
                {"GridState", XceedGridHelper.SaveXceedGridSettings(View.SuspendedOrdersGrid) },
                {"GroupHeaderVisibility" , View.SuspendedOrdersGrid.GroupByHeaderExpanded  },
                {"SelectedFont", SelectedFont != null ? SelectedFont.ToString() : "" },
                {"SelectedFontSize", SelectedFontSize },
                { "ShowApprovalConfirmation",   ShowApprovalConfirmation                    },
                { "AutoSelectSuspendedOrder",   AutoSelectSuspendedOrder                    }


            };
        }

        /// <summary>
        /// Applies only the keys that are present. A saved font name that matches no system font
        /// sets SelectedFont to null. The group-by header can only be toggled, so it is toggled
        /// just when its current state differs from the saved one.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            if (stateObjetct.ContainsKey("IsOrderDetailsExpanded"))
            {
                View.OrderDetailsExpander.IsExpanded = Convert.ToBoolean(stateObjetct["IsOrderDetailsExpanded"]);
            }
            if (stateObjetct.ContainsKey("IsClientPositionExpanded"))
            {
                View.ClientPositionExpander.IsExpanded = Convert.ToBoolean(stateObjetct["IsClientPositionExpanded"]);
            }
            if (stateObjetct.ContainsKey("FilteringExpander"))
            {
                View.filteringexpander.IsExpanded = Convert.ToBoolean(stateObjetct["FilteringExpander"]);
            }

            if (stateObjetct.ContainsKey("GridState"))
            {
                var settingObject = stateObjetct["GridState"];
                XceedGridHelper.LoadXceedGridSettings(View.SuspendedOrdersGrid, settingObject);
            }
            if (stateObjetct.ContainsKey("GroupHeaderVisibility"))
            {
                var groupHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                if (View.SuspendedOrdersGrid.GroupByHeaderExpanded != groupHeaderVisibility)
                    View.SuspendedOrdersGrid.ToggleGroupByHeader();
            }
            if (stateObjetct.ContainsKey("SelectedFont"))
            {
                var selectedFont = stateObjetct["SelectedFont"].ToString();
                SelectedFont = Fonts.SystemFontFamilies.FirstOrDefault(f => f.Source.ToString() == selectedFont);
            }
            if (stateObjetct.ContainsKey("SelectedFontSize"))
            {
                SelectedFontSize = (double)stateObjetct["SelectedFontSize"];
            }
            if (stateObjetct.ContainsKey("ShowApprovalConfirmation"))
            {
                ShowApprovalConfirmation = (bool)stateObjetct["ShowApprovalConfirmation"];
            }
            if (stateObjetct.ContainsKey("AutoSelectSuspendedOrder"))
            {
                AutoSelectSuspendedOrder = (bool)stateObjetct["AutoSelectSuspendedOrder"];
            }

        }

        /// <summary>
        /// The expander and option keys are optional. GridState, GroupHeaderVisibility,
        /// SelectedFont and SelectedFontSize are read without a ContainsKey check, so the
        /// dictionary must contain them.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObject)
        {
            if (stateObject.ContainsKey("IsOrderDetailsExpanded") && (Convert.ToBoolean(stateObject["IsOrderDetailsExpanded"]) != View.OrderDetailsExpander.IsExpanded))
            {
                return false;
            }
            if (stateObject.ContainsKey("ShowApprovalConfirmation") && (Convert.ToBoolean(stateObject["ShowApprovalConfirmation"]) != ShowApprovalConfirmation))
            {
                return false;
            }
            if (stateObject.ContainsKey("AutoSelectSuspendedOrder") && (Convert.ToBoolean(stateObject["AutoSelectSuspendedOrder"]) != AutoSelectSuspendedOrder))
            {
                return false;
            }
            if (stateObject.ContainsKey("IsClientPositionExpanded") && (Convert.ToBoolean(stateObject["IsClientPositionExpanded"]) != View.ClientPositionExpander.IsExpanded))
            {
                return false;
            }
            if (stateObject.ContainsKey("FilteringExpander") && (Convert.ToBoolean(stateObject["FilteringExpander"]) != View.filteringexpander.IsExpanded))
            {
                return false;
            }
            var savedgridState = stateObject["GridState"];
            var currentGridState = XceedGridHelper.SaveXceedGridSettings(View.SuspendedOrdersGrid);
            if (!XceedGridHelper.XceedGridSettingsEquals(currentGridState, savedgridState))
            {
                return false;
            }
            var savedGroupHeaderState = (bool)stateObject["GroupHeaderVisibility"];
            var actualGroupHeaderState = View.SuspendedOrdersGrid.GroupByHeaderExpanded;
            if (savedGroupHeaderState != actualGroupHeaderState)
            {
                return false;
            }
            // The font is compared only when the saved name matches a system font; otherwise this
            // check is skipped.
            var selectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source.ToString() == (string)stateObject["SelectedFont"]);
            if (selectedFont != null && !(selectedFont.Equals(SelectedFont)))
            {
                return false;
            }
            if ((double)stateObject["SelectedFontSize"] != SelectedFontSize)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ends the strong feed subscription before the base closing logic runs, so closed screens
        /// stop receiving orders.
        /// </summary>
        public override void ViewClosing()
        {
            _eventAggregator.GetEvent<FeedModelReceivedEvent>().Unsubscribe(_token);
            base.ViewClosing();
        }

        #endregion
    }
}

/*
 * Backs the order-maintenance grid: it holds the search criteria in an OrderMonitor, runs the
 * order query on a background worker, and keeps the loaded rows current by testing each live order
 * event against a snapshot of the criteria used by the last query. Single-order cancel and
 * activate/suspend go through confirmation popups and may call the trading service again when it
 * answers with a warning code that the user must acknowledge; that code is carried between calls
 * in _statusWarnningConfirmation. Group actions join the checked order IDs into one string,
 * confirm, and may ask for supervisor credentials or a new price before running on a worker. Grid
 * layout, colours, font, expanders and criteria are saved to and restored from a state dictionary.
 * Most commands, busy indicators and state methods reach through View, so it must be set before
 * they are used.
 */
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Settings;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Dialogs;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.FoxX.MaintainOrderModule.Views;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.MaintainOrderModule.ViewModels
{
    public class MaintainOrderViewModel : SavableViewModel<Dictionary<string, object>>, IDataErrorInfo, ILinkableSource, ILinkable, IContextMenuViewer, IOrderRowColored
    {
        #region Fields
        /// <summary>
        /// When true, LocalizationPropertyChanged removes any open ConfirmationDialog from the
        /// view's dialog container and reopens the cancellation dialog so it is rebuilt with the
        /// new language's resources.
        /// </summary>
        private bool _isDisplayingCancelationDialog;
        /// <summary>
        /// Runs client data refreshes (SetClient) and client lookups (GetClientIdAsync) off the UI
        /// thread; GetClientIdAsync drops its request when this worker is busy.
        /// </summary>
        private QueuedBackgroundWorker _updateDataWorker = new QueuedBackgroundWorker();
        /// <summary>
        /// Readonly ColorInfo holders: the BuyColor and SellColor setters copy a new colour into
        /// these same instances with FromColor instead of replacing them.
        /// </summary>
        private readonly ColorInfo _buyColor = new ColorInfo();
        private readonly ColorInfo _sellColor = new ColorInfo();
        private readonly IUnityContainer _container;
        private readonly ILookupsService _tradingLookupsService;
        private readonly ITradingService _tradingService;
        private readonly ILinkingManager _linkingManager;
        private readonly IMarketStructure _marketStructure;
        /// <summary>
        /// Replaced with a new list on every search (from the search worker) and then changed row
        /// by row by OrderMonitorEventHandler through _uiDispatcher.
        /// </summary>
        private FoxBindingList<OrderDetails> _orders;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogInStateManagerService _logInStateManagerService;
        /// <summary>
        /// Token of the OrderMonitorEvent subscription; _worker_DoWork swaps it for a new
        /// subscription after each search and ViewClosing uses it to unsubscribe.
        /// </summary>
        private SubscriptionToken _subscriptionToken;
        /// <summary>
        /// Cleared by the IDataErrorInfo indexer when the typed order number is not numeric; while
        /// false, CanSearchExecuteMethod disables search and SearchExecuteMethod does nothing.
        /// </summary>
        private bool _searchEnabling = true;
        private QueuedBackgroundWorker _activateOrderWorker;
        /// <summary>
        /// Runs CancelOrderAsync. It supports cancellation so ViewClosing can call CancelAsync,
        /// after which CancelCurrentOrder discards the service reply instead of showing it.
        /// </summary>
        private readonly BackgroundWorker _cancelOrderBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        /// <summary>
        /// Search worker shared by SearchExecuteMethod and Fillgrid; both refuse to start it while
        /// it is busy, and its completion handler ends the busy indicator and focuses the first
        /// control.
        /// </summary>
        private readonly BackgroundWorker _worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private QueuedBackgroundWorker _applyGroupActionWorker;
        private QueuedBackgroundWorker _applyModifyActionWorker;
        private readonly BackgroundWorker _applyGroupAction = new BackgroundWorker();
        /// <summary>
        /// Taken from the base class Dispatcher property; OrderMonitorEventHandler marshals all
        /// grid list changes through it.
        /// </summary>
        private readonly Dispatcher _uiDispatcher;
        private FontFamily _selectedFont = new FontFamily("Segoe UI");
        private double _selectedFontSize = 12;
        /// <summary>
        /// Password typed into the single-order cancel dialog; HandelCancelDialogAction stores it
        /// and CancelCurrentOrder passes it to the cancel call, including later calls made after
        /// warning prompts.
        /// </summary>
        private SecureString _password = null;
        /// <summary>
        /// Copy of the criteria that produced the rows now shown. IsMatchingOder filters live
        /// events against this copy, so edits to SearchModel that have not been searched yet do not
        /// change which events are kept.
        /// </summary>
        private OrderMonitor _clonedSearchModel;
        private OrderMonitor _searchModel;
        private Client _selectedClient;
        private ObservableCollection<BaseModel> _brokerList;
        private ObservableCollection<Bank> _bankList;
        private BindingList<Portfolio> _portfolios;
        private BindingList<MarketModel> _allMarkets;
        /// <summary>
        /// Acknowledgement code passed back to the trading service on a repeated cancel or
        /// activate/suspend call: null on a first attempt, "1" after a "WP" reply, "2" after an
        /// "INSIDER" reply, a positive numeric reply code as received, or "0" after the user
        /// declines a warning.
        /// </summary>
        private string _statusWarnningConfirmation;
        private List<OrderStatusGroup> _orderStatusGroupList;
        private List<OrderStatus> _orderStatusTypes;
        private List<OrderType> _orderTypes;
        /// <summary>
        /// Dispatcher of the thread that constructed the view model; cancel-flow messages and
        /// warning dialogs are posted to it from the cancel worker.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        private FoxXPopup _resultWindow = null;
        private MaintainOrderView _view;
        private string _groupHeader;
        private bool _isAllSelected;
        private FoxXPopup _resultWindowDualApproval = null;
        private FoxXPopup _resultWindowModifyPrice = null;
        /// <summary>
        /// Public backing fields for DualApprovalView, GroupPriceModificationView, Price and
        /// Symbol; the properties below read and write them directly.
        /// </summary>
        public DualApprovalView _dualApprovalView;
        public GroupPriceModificationView _groupPriceModificationView;
        public decimal _price;
        public Symbol _symbol;
        private DelegateCommand<object> _enableModifyButtonCommand;
        private RoutedCommand _enableModifyButtonUICommand;
        private DelegateCommand<object> _enableButtonCommand;
        private RoutedCommand _enableButtonUICommand;
        /// <summary>
        /// Group-action switches for cancel and suspend. setGroupActionParameters fills the first
        /// six from the GroupingSelection lookup, and only for supervisors; for every other user
        /// they stay false.
        /// </summary>
        private bool groupActionCacnel = false;
        private bool clientParameterCacnel = false;
        private bool dualApproveCancel = false;
        private bool groupActionSuspend = false;
        private bool clientParameterSuspend = false;
        private bool dualApproveSuspend = false;
        /// <summary>
        /// Recomputed by CanExecuteGroupCancel and CanExecuteGroupSuspend as "all checked orders
        /// share one client". HandelGroupActionDialogConfirmation later reads it to decide whether
        /// supervisor approval is needed.
        /// </summary>
        private bool singleClientChecked = false;
        private RoutedCommand _cancelActionButtonUICommand;
        private DelegateCommand<object> _cancelActionButtonCommand;
        private RoutedCommand _suspendActionButtonUICommand;
        private DelegateCommand<object> _suspendActionButtonCommand;
        private RoutedCommand _activateActionButtonUICommand;
        private DelegateCommand<object> _activateActionButtonCommand;
        private RoutedCommand _modifyActionButtonUICommand;
        private DelegateCommand<object> _modifyActionButtonCommand;
        /// <summary>
        /// Action codes checked together with function code "FOXX20115" by HasAction to show the
        /// broker filter and group-action areas.
        /// </summary>
        private const string BROKERFILTER_VIEW = "1";
        private const string GROUPACTIONS_VIEW = "2";
        private DelegateCommand<object> _resetUICommand;
        private RoutedCommand _activateSuspendUICommand;
        private ICommand _cancelUICommand;
        private OpenOrderEntryCommandArgs _openOrderEntryCommandArgs;
        /// <summary>
        /// Resource set name used for every localized string lookup in this class.
        /// </summary>
        private const string ResourceName = "VeltaLor.FoxX.MaintainOrderModule.Properties.Resources";
        #endregion

        #region Constrctor
        /// <summary>
        /// Construction order matters: Orders is created before InitializeScreenColors because the
        /// colour setters loop over Orders, and SearchModel is set before the lookups because its
        /// setter resolves client, market and symbol from the current lists.
        /// </summary>
        public MaintainOrderViewModel(ILinkingManager linkingManager, ITradingService tradingService, IMarketStructure marketStructure, ILookupsService lookupsService, IEventAggregator eventAggregator, ILogInStateManagerService logInStateManagerService, IUnityContainer container, IWindowsManagerService windowsManagerService)
        {
            // Captures the constructing thread's dispatcher before any worker is started, so later
            // BeginInvoke calls from worker threads land on this thread.
            _dispatcher = Dispatcher.CurrentDispatcher;
            LogicalRegion = LogicalRegion.Workspace;
            PreferdWidth = 1200;
            PreferdHeight = 500;
            _isDisplayingCancelationDialog = false;
            _container = container;
            _tradingLookupsService = lookupsService;
            _eventAggregator = eventAggregator;
            _logInStateManagerService = logInStateManagerService;
            _tradingService = tradingService;
            _marketStructure = marketStructure;
            _linkingManager = linkingManager;
            _uiDispatcher = Dispatcher;

            // ThreadOption.PublisherThread: when OrderMonitorEventHandler() calls _uiDispatcher.Invoke(), 
            //                                   UI thread will freeze waiting for UI work to finish.
            _subscriptionToken = _eventAggregator.GetEvent<OrderMonitorEvent>().Subscribe(OrderMonitorEventHandler, ThreadOption.PublisherThread);

            // Separate workers for single activate/suspend, group cancel/suspend/activate and
            // group price modification, so each flow has its own completion callback.
            _activateOrderWorker = new QueuedBackgroundWorker();
            _applyGroupActionWorker = new QueuedBackgroundWorker();
            _applyModifyActionWorker = new QueuedBackgroundWorker();

            // Single-order commands. Both CanExecute checks look at CurrentOrder rather than the
            // command parameter.
            CancelCommand = new DelegateCommand<OrderDetails>(ExcudeCancel, CanExcudeCancel);
            ActivateCommand = new DelegateCommand<OrderDetails>(ExcudeActivate, CanExcudeActivate);

            SearchCommand = new DelegateCommand<object>(SearchExecuteMethod, CanSearchExecuteMethod);
            // Must exist before InitializeScreenColors, whose BuyColor and SellColor setters raise
            // a change notification on every order in the list.
            Orders = new FoxBindingList<OrderDetails>();
            SearchModel = new OrderMonitor { ToDate = DateTime.Now, FromDate = DateTime.Now };
            // Applies the theme's default buy and sell colours; PopulateStateObject may replace
            // them later with saved colours.
            InitializeScreenColors();
            // Reads CurrentUser.LoginType, so a user must be logged in when this view model is
            // built.
            setGroupActionParameters();

            // GroupHeader is refreshed from the localized Header again on every language change.
            GroupHeader = Header;
            // If on Init we already have the markets lookup loaded, populate the market lookups
            if (AllMarkets.Count > 0)
            {
                // Loads order types (which depend on the selected market), order statuses and
                // status groups; when markets are not loaded yet these lists stay null.
                PopulateLookupsForMarket();
            }

            // The completion handler runs on the thread that called RunWorkerAsync, which is the
            // UI thread for both Fillgrid and SearchExecuteMethod, so it can touch View directly.
            _worker.DoWork += _worker_DoWork;
            _worker.RunWorkerCompleted += (o, args) =>
            {
                View.EndBusyTask();
                View.FirstFocusControl.Focus();
            };
             // Every run of the cancel worker ends the busy indicator, whether the cancel was
             // sent, skipped or cancelled.
             _cancelOrderBackgroundWorker.DoWork += CancelOrderAsync;
            _cancelOrderBackgroundWorker.RunWorkerCompleted += (o, args) => { View.EndBusyTask(); };
        }

        #endregion

        #region Init Search Model
        /// <summary>
        /// Decides whether a newly opened view starts from default criteria. Only when the view is
        /// not listed as open in the user's default workspace does it apply defaults, and only when
        /// no saved unique state exists either does it run a search right away; a view with saved
        /// state is searched by PopulateStateObject instead.
        /// </summary>
        internal void InitSearchModel()
        {
            string viewName = GetViewName();

            if (string.IsNullOrEmpty(viewName))
            {
                viewName = GetType().Name;
            }

            // Default workspace ID cached by the windows manager for the logged-in user; it forms
            // part of the key of the open-view record read next.
            int defaultWsId = CacheManager<int>.LoadByContext("defWsId", typeof(LayoutManagerModule.Services.WindowsManagerService).Name, _logInStateManagerService.CurrentUser.LoginID);

            // Record key is "<workspace id>_<ViewID>", e.g. "3_ab12" for workspace 3; a null
            // result means this view is not already open in that workspace.
            var openedView = CacheManager<object>.LoadByContext($"{defaultWsId}_{ViewID}", defaultWsId.ToString(), 
                                                                Constants.LogedInUserName);

            // Saved per-view state under the "UniqeSatets" context, keyed by view name or, when
            // that is empty, by this class name.
            var viewStateIfFound = CacheManager<object>.LoadByContext(viewName, "UniqeSatets", Constants.LogedInUserName);

            if (openedView == null)
            {
                DefaultValues();

                if (viewStateIfFound == null)
                {
                    Fillgrid();
                }                
            }
        }

        #endregion

        #region Open Order Entry Screen Commands
        public OpenOrderEntryCommandArgs OpenBuyOrderEntryEventArgs
        {
            get { return CreateOrderEntryArgs(); }
        }

        public OpenOrderEntryCommandArgs OpenSellOrderEntryEventArgs
        {
            get { return CreateOrderEntryArgs(); }
        }

        /// <summary>
        /// Shared by the buy and sell properties, so both produce the same arguments. The client
        /// comes from ClientList by the current order's ClientID, or is a new Client holding only
        /// that ID; with no current order, client, symbol and portfolio are all null.
        /// </summary>
        private OpenOrderEntryCommandArgs CreateOrderEntryArgs()
        {
            return new OpenOrderEntryCommandArgs
            {
                CurrentOrder = CurrentOrder,
                SelectedRecord = CurrentOrder == null
                    ? null
                    : ClientList.FirstOrDefault(c => c.ID == CurrentOrder.ClientID) ?? new Client { ID = CurrentOrder.ClientID },
                Symbol = CurrentOrder?.Symbol,
                PortfolioID = CurrentOrder?.Portfolio == null ? null : CurrentOrder.Portfolio.ID
            };
        }
        #endregion

        #region Properties
        /// <summary>
        /// True when the outstanding-orders box is unchecked, i.e. date and status filters are in
        /// force; the handler for that box raises the change.
        /// </summary>
        public bool OutstandingVisibility
        {
            get
            {
                return SearchModel != null && !SearchModel.IsCheckedOustanding;
            }
        }

        public FoxBindingList<OrderDetails> Orders
        {
            get { return _orders; }
            set
            {
                _orders = value;
                OnPropertyChanged("Orders");
            }
        }

        /// <summary>
        /// Swapping the model moves the MarketModel listener to the new instance, takes a fresh
        /// snapshot for live-event filtering, and resolves the stored IDs into client, market and
        /// symbol objects.
        /// </summary>
        public OrderMonitor SearchModel
        {
            get { return _searchModel; }
            set
            {
                // Detaches from the previous model so its later changes no longer reload order
                // types for this screen.
                if (_searchModel != null)
                {
                    _searchModel.PropertyChanged -= SearchModelPropertyChanged;
                }
                _searchModel = value;
                if (value != null)
                {
                    _searchModel.PropertyChanged += SearchModelPropertyChanged;
                    // Resets the live-event filter to the new criteria at once, even before a
                    // search runs with them.
                    _clonedSearchModel = (OrderMonitor)value.Clone();
                    SetSearchModelValues();
                }
                OnPropertyChanged("SearchModel");
                OnPropertyChanged("OrderNumber");
                OnPropertyChanged("OutstandingVisibility");
            }
        }

        /// <summary>
        /// A market change reloads the order types, since those depend on the market. This fires
        /// only if OrderMonitor raises "MarketModel".
        /// </summary>
        private void SearchModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MarketModel")
            {
                LoadOrderTypesLookup();
            }
        }

        /// <summary>
        /// Turns the IDs kept in the criteria (from saved state) into live objects. Setting
        /// SelectedClient starts a background client refresh that later picks a portfolio.
        /// </summary>
        private void SetSearchModelValues()
        {
            if (!string.IsNullOrEmpty(SearchModel.ClientId))
            {
                SelectedClient =
                    ClientList.FirstOrDefault(c => c.ID == SearchModel.ClientId);

            }

            // Without a stored MarketId the first market is chosen. With a MarketId that matches
            // no market, MarketModel becomes null and the symbol stays unresolved.
            SearchModel.MarketModel = !string.IsNullOrEmpty(SearchModel.MarketId) ? AllMarkets.FirstOrDefault(m => m.ID == SearchModel.MarketId) : AllMarkets.FirstOrDefault();
            // The symbol is looked up only inside the resolved market and must match both the
            // symbol ID and the market ID.
            if (!string.IsNullOrEmpty(SearchModel.MarketId) && !string.IsNullOrEmpty(SearchModel.SymbolId) && SearchModel.MarketModel != null)
            {
                SearchModel.Symbol = SearchModel.MarketModel.Symbols.FirstOrDefault(s => s.ID == SearchModel.SymbolId && s.MarketID == SearchModel.MarketId);
            }
        }

        /// <summary>
        /// Null while the grid list is empty, even if CurrentSelectedItem still holds an earlier
        /// row.
        /// </summary>
        public OrderDetails CurrentOrder
        {
            get
            {
                return (Orders == null || Orders.Count <= 0) ? null : CurrentSelectedItem;
            }
        }

        public string OrderNumber
        {
            get
            {
                return SearchModel.OrderNumber;
            }
            set
            {
                SearchModel.OrderNumber = value;
                OnPropertyChanged("OrderNumber");
            }
        }

        /// <summary>
        /// This getter also changes state: when the user has exactly one client, that client is
        /// selected and no portfolio is chosen yet, it selects the client's first portfolio.
        /// </summary>
        public Visibility ClientBoxVisibility
        {
            get
            {
                if (ClientList != null && ClientList.Count == 1 && SelectedClient != null
                    && SearchModel.Portfolio == null)
                {
                    SearchModel.Portfolio = SelectedClient.PortfoliosLookup.FirstOrDefault();
                }

                return _logInStateManagerService.CurrentUser.ShowClientSearch ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visible only when the user holds action BROKERFILTER_VIEW ("1") of function "FOXX20115".
        /// </summary>
        public Visibility BrokerFilterView
        {
            get
            {
                if (_logInStateManagerService.HasAction("FOXX20115", BROKERFILTER_VIEW))
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        public Visibility GroupActionsVisibility
        {
            get
            {
                if (_logInStateManagerService.HasAction("FOXX20115", GROUPACTIONS_VIEW))
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shared client list owned by the trading service; this view model reads it but does not
        /// fill it.
        /// </summary>
        public FoxObservableCollection<Client> ClientList
        {
            get { return _tradingService.ClientsList; }
        }

        public Client SelectedClient
        {
            get { return _selectedClient; }
            set
            {
                SetClient(value);
            }
        }

        /// <summary>
        /// For a non-null client it records the ID and starts a background refresh; SelectedClient
        /// change is raised only when that refresh completes. For null it clears the client and
        /// portfolio IDs and the portfolio list and raises the change at once.
        /// </summary>
        private void SetClient(Client value)
        {
            _selectedClient = value;
            // The two checks test the same reference, since _selectedClient was just set to value.
            if (value != null)
            {
                SearchModel.ClientId = value.ID;
            }
            if (_selectedClient != null)
            {
                // Anonymous argument; UpdateClientDataAsync and its completion read it back by
                // building a sample with the same property names and types.
                var updateClientDataArgs = new { Client = _selectedClient, RefreshPortfolios = false, RefreshBalances = false };
                _updateDataWorker.RunAsync(UpdateClientDataAsync, updateClientDataArgs, UpdateClientDataWorkerComleted);
            }
            else
            {
                // Clearing PortfolioID here keeps a later client from inheriting a portfolio that
                // belonged to the previous one.
                SearchModel.ClientId = null;
                SearchModel.PortfolioID = null;
                Portfolios = null;
                OnPropertyChanged("SelectedClient");
            }
        }

        /// <summary>
        /// Runs on the worker. The resolved Client in the sample only supplies the shape for
        /// reading the argument back; the real client is the one passed from SetClient.
        /// </summary>
        private object UpdateClientDataAsync(object arg)
        {
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), RefreshPortfolios = false, RefreshBalances = false }, arg);
            // The service reply is not kept; the method returns its original argument, so the
            // completion works with the Client object that was passed in.
            View.CallLongRunningMethod<Client>(() => { return _tradingService.UpdateClientData(updateClientDataArgs.Client, false, false); });
            return updateClientDataArgs;
        }

        /// <summary>
        /// Back on the completion path it publishes the client's portfolios and picks one: the
        /// portfolio matching the stored PortfolioID if any, else the first one (also recording its
        /// ID), or none when the list is empty.
        /// </summary>
        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            OnPropertyChanged("SelectedClient");
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), RefreshPortfolios = false, RefreshBalances = false }, result);
            if (updateClientDataArgs != null && updateClientDataArgs.Client != null)
            {
                SearchModel.ClientId = updateClientDataArgs.Client.ID;
                Portfolios = updateClientDataArgs.Client.PortfoliosLookup;
                // Example: stored PortfolioID "7" with portfolios 5 and 7 selects 7; with no
                // stored ID it selects 5 and sets PortfolioID to "5".
                if (Portfolios != null && Portfolios.Count > 0)
                {
                    if (!string.IsNullOrEmpty(SearchModel.PortfolioID))
                    {
                        SearchModel.Portfolio = Portfolios.FirstOrDefault(x => x.ID.Equals(SearchModel.PortfolioID));
                    }
                    else
                    {
                        SearchModel.Portfolio = Portfolios.FirstOrDefault();
                        SearchModel.PortfolioID = SearchModel.Portfolio != null ? SearchModel.Portfolio.ID : null;
                    }
                }
                else
                {
                    SearchModel.Portfolio = null;
                }
            }
            OnPropertyChanged("Portfolios");
        }

        /// <summary>
        /// Fire-and-forget lookup of a client by ID; if the worker is already busy the request is
        /// ignored rather than queued.
        /// </summary>
        public void GetClientIdAsync(string clientId)
        {
            if (!_updateDataWorker.IsBusy)
                _updateDataWorker.RunAsync(GetClientId, clientId, null);
        }

        /// <summary>
        /// Runs on the worker. Setting SelectedClient starts another run on the same worker to
        /// refresh that client's data and portfolios.
        /// </summary>
        public object GetClientId(string clientId)
        {
            SelectedClient = InfrastructureFacade.Instance.Container.
                    Resolve<ITradingService>().GetClientData(clientId);

            return null;
        }

        /// <summary>
        /// Built once from the broker lookup on first read and cached; later lookup changes are not
        /// picked up.
        /// </summary>
        public ObservableCollection<BaseModel> BrokerList
        {
            get
            {
                return _brokerList ?? (_brokerList =
                    new ObservableCollection<BaseModel>(Array.ConvertAll(_tradingLookupsService.GetLookup<Broker>().ToArray(),
                    item => (BaseModel)item)));
            }
        }

        /// <summary>
        /// Built once from the bank lookup on first read and cached, like BrokerList.
        /// </summary>
        public ObservableCollection<Bank> BankList
        {
            get
            {
                return _bankList ?? (_bankList =
                    new ObservableCollection<Bank>(Array.ConvertAll(_tradingLookupsService.GetLookup<Bank>().ToArray(),
                    item => (Bank)item)));
            }
        }

        public BindingList<Portfolio> Portfolios
        {
            get { return _portfolios; }
            set
            {
                _portfolios = value;
                OnPropertyChanged("Portfolios");
            }
        }

        /// <summary>
        /// Each read returns the market structure's TradingMarketsLookup as it is at that moment;
        /// the field only holds the last value returned.
        /// </summary>
        public BindingList<MarketModel> AllMarkets
        {
            
            get
            {
                _allMarkets = null;

                if (_allMarkets == null)
                {
                    return _allMarkets = _marketStructure.TradingMarketsLookup;
                }
                return _allMarkets;
            }
            set
            {
                _allMarkets = value;
                OnPropertyChanged("AllMarkets");
            }
        }

        public List<OrderStatusGroup> OrderStatusGroupList
        {
            get { return _orderStatusGroupList; }
            set
            {
                _orderStatusGroupList = value;
                OnPropertyChanged("OrderStatusGroupList");
            }
        }

        public List<OrderStatus> OrderStatusTypes
        {
            get
            {
                return _orderStatusTypes;
            }
            set
            {
                _orderStatusTypes = value;
                OnPropertyChanged("OrderStatusTypes");
            }
        }

        /// <summary>
        /// Setting a list also inserts the synthetic "all buy" and "all sell" entries before the
        /// change is raised, so bound combos see them.
        /// </summary>
        public List<OrderType> OrderTypes
        {
            get { return _orderTypes; }
            set
            {
                _orderTypes = value;
                AddAllBuySellOptions();
                OnPropertyChanged("OrderTypes");
            }
        }

        /// <summary>
        /// Inserts entries with IDs "B" and "S" right after the first item, so the list must
        /// already hold at least one entry. IsMatchingOder treats these IDs as filters by buy or
        /// sell side rather than by exact type. The guard skips insertion when either ID is already
        /// present.
        /// </summary>
        private void AddAllBuySellOptions()
        {
            if (OrderTypes != null && !OrderTypes.Any(o => o.ID == "B" || o.ID == "S"))
            {

                var allSellArabicName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                    "AllSell",
                    "ar");
                var allSellEnglishName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                   "AllSell");
                var allBuyArabicName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                   "AllBuy",
                   "ar");
                var allBuyEnglishName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                     "AllBuy");

                var sellAll = new OrderType { ID = "S", ArabicFullName = allSellArabicName, EnglishFullName = allSellEnglishName };

                var BuyAll = new OrderType { ID = "B", ArabicFullName = allBuyArabicName, EnglishFullName = allBuyEnglishName };

                // Example: a list [All, Limit, Market] becomes [All, AllBuy, AllSell, Limit,
                // Market].
                OrderTypes.Insert(1, BuyAll);
                OrderTypes.Insert(2, sellAll);
            }
        }

        public OrderDetails CurrentSelectedItem { get; set; }

        /// <summary>
        /// Reads the grid's current item directly instead of CurrentSelectedItem; null when the
        /// grid is missing or the current item is not an order (for example a group header).
        /// </summary>
        public string OrderNumberArg
        {
            get
            {
                if (View.MaintainOrderGrid != null)
                {
                    if (View.MaintainOrderGrid.CurrentItem is OrderDetails)
                    {
                        return (View.MaintainOrderGrid.CurrentItem as OrderDetails).OrderNumber;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Assigning the view hooks grid selection changes to linking notifications; ViewClosing
        /// removes the handler.
        /// </summary>
        public MaintainOrderView View { get { return _view; } set { _view = value;
                if (_view != null)
                {
                    _view.MaintainOrderGrid.SelectionChanged += MaintainOrderGrid_SelectionChanged;
                }
            } }

        public string Header => InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "gridviewheader");

        public string GroupHeader
        {
            get { return _groupHeader; }
            set { _groupHeader = value; OnPropertyChanged("GroupHeader"); }
        }

        /// <summary>
        /// Also raises SelectionModeName so the select-all button caption toggles between its two
        /// texts.
        /// </summary>
        public bool IsAllSelected
        {
            get { return _isAllSelected; }
            set
            {
                _isAllSelected = value; OnPropertyChanged("IsAllSelected"); OnPropertyChanged("SelectionModeName");
            }
        }

        public string SelectionModeName
        {
            get { return IsAllSelected ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "deSelectAll") : InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "selectAll"); }
        }

        /// <summary>
        /// Resets the state of the previous group action before a new one starts. Nulling the
        /// dialog views, popups and routed-command fields makes the next use build fresh views and
        /// bind new commands to those new views' CommandBindings.
        /// </summary>
        private void ClearGroupActionProperites()
        {
            orderIdsAsString = "";
            Action = "";
            ActionType = "";
            // new decimal() is zero, which CanModifyPrice treats as no price entered.
            Price = new decimal();

            _dualApprovalView = null;
            _groupPriceModificationView = null;
            _resultWindowDualApproval = null;
            _resultWindowModifyPrice = null;
            // Only the two dialog-bound commands are reset; the grid-bound group commands stay
            // bound to View.
            _enableModifyButtonUICommand = null;
            _enableButtonUICommand = null;

        }

        public string orderIdsAsString { get; set; }

        public string GroupActionTitleConfirmationMessage { get; set; }

        public string Messagebody { get; set; }

        public List<GroupActionsOperationResult> GroupActionsOperationResults { get; set; }

        public List<GroupActionsOperationResult> GroupModifyOperationResults { get; set; }

        public InternalConfirmationDialog dialog { get; set; }

        public string ActionType { get; set; }
        public string Action { get; set; }

        public DualApprovalView DualApprovalView
        {
            get { return _dualApprovalView; }
            set { _dualApprovalView = value; }
        }

        public GroupPriceModificationView GroupPriceModificationView
        {
            get { return _groupPriceModificationView; }
            set { _groupPriceModificationView = value; }
        }

        public OrderDetails OrderDetails { get; set; }

        /// <summary>
        /// Backed by a non-nullable field, so reads never return null; any value assigned must be
        /// non-null. The change notification lets the price dialog refresh and re-evaluate its
        /// modify button.
        /// </summary>
        public decimal? Price
        {
            get { return _price; }
            set
            {
                _price = value.Value;
                OnPropertyChanged("Price");
            }
        }
        public Symbol Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        /// <summary>
        /// Builds a new list on every read; the CanExecute checks read it many times per
        /// evaluation, each time scanning all orders.
        /// </summary>
        public List<OrderDetails> CheckedOrders
        {
            get
            {
                if (Orders == null)
                    return new List<OrderDetails>();
                else
                    return Orders.Where(order => order.IsChecked == true).ToList();

            }
        }

        /// <summary>
        /// Exists for its CanExecute: the price dialog's modify button is enabled only when
        /// CanModifyPrice holds, and executing it does nothing further.
        /// </summary>
        public ICommand EnableModifyButtonCommand
        {
            get
            {
                return _enableModifyButtonCommand ?? (_enableModifyButtonCommand = new DelegateCommand<object>(EnableModifyButtonCommandExecuted, CanExecuteEnableModifyButtonCommand));
            }
        }

        private void EnableModifyButtonCommandExecuted(object obj)
        {
        }

        private bool CanExecuteEnableModifyButtonCommand(object arg)
        {
            return CanModifyPrice();
        }

        /// <summary>
        /// The price must lie on the symbol's tick grid and be non-zero. Symbol is set by
        /// CanExecuteGroupModify from the first checked order, so that check must have run first.
        /// </summary>
        private bool CanModifyPrice()
        {
            // Example: with tick 0.05, a price of 12.35 passes and 12.37 fails, assuming the tick
            // check finds the range; a price of 0 always fails.
            if (ValidatePrice(Price.GetValueOrDefault(), Symbol.TickValue) && Price != default(decimal))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Created lazily and bound to GroupPriceModificationView, so that view must exist before
        /// the first read; ClearGroupActionProperites nulls the field so each new dialog gets its
        /// own binding.
        /// </summary>
        public RoutedCommand EnableModifyButtonUICommand
        {
            get
            {
                if (_enableModifyButtonUICommand == null)
                {
                    _enableModifyButtonUICommand = new RoutedCommand("EnableModifyButtonCommand", typeof(MaintainOrderViewModel));
                    var cb = new CommandBinding(_enableModifyButtonUICommand);
                    cb.CanExecute += CanExecuteEnableModifyButtonUICommand;
                    cb.Executed += EnableModifyButtonUICommandExecuted;
                    // Binding on the dialog lets WPF query CanExecute while the user types in that
                    // dialog.
                    GroupPriceModificationView.CommandBindings.Add(cb);
                }
                return _enableModifyButtonUICommand;
            }
        }

        private void EnableModifyButtonUICommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            EnableModifyButtonCommand.Execute(null);
            e.Handled = true;
        }

        private void CanExecuteEnableModifyButtonUICommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = EnableModifyButtonCommand.CanExecute(null);
            e.Handled = true;
        }

        public ICommand EnableButtonCommand
        {
            get
            {
                return _enableButtonCommand ?? (_enableButtonCommand = new DelegateCommand<object>(EnableButtonCommandExecuted, CanExecuteEnableButtonCommand));
            }
        }

        private void EnableButtonCommandExecuted(object obj)
        {
        }

        /// <summary>
        /// Enables the dual-approval confirm button only when a supervisor user name is entered and
        /// the password is not empty.
        /// </summary>
        private bool CanExecuteEnableButtonCommand(object arg)
        {
            if (!DualApprovalView.SupervisorUserName.Equals("") && DualApprovalView.Password.Length > 0)
                return true;
            return false;
        }

        public RoutedCommand EnableButtonUICommand
        {
            get
            {
                if (_enableButtonUICommand == null)
                {
                    _enableButtonUICommand = new RoutedCommand("EnableButtonCommand", typeof(MaintainOrderViewModel));
                    var cb = new CommandBinding(_enableButtonUICommand);
                    cb.CanExecute += CanExecuteEnableButtonUICommand;
                    cb.Executed += EnableButtonUICommandExecuted;
                    DualApprovalView.CommandBindings.Add(cb);
                }
                return _enableButtonUICommand;
            }
        }

        private void EnableButtonUICommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            EnableButtonCommand.Execute(null);
            e.Handled = true;
        }

        private void CanExecuteEnableButtonUICommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = EnableButtonCommand.CanExecute(null);
            e.Handled = true;
        }

        /// <summary>
        /// Lazily bound to the main view's CommandBindings, so View must be set before the first
        /// read; the handlers mark the routed events handled so outer bindings do not also respond.
        /// </summary>
        public RoutedCommand CancelActionButtonUICommand
        {
            get
            {
                if (_cancelActionButtonUICommand == null)
                {
                    _cancelActionButtonUICommand = new RoutedCommand("CancelActionButtonCommand", typeof(MaintainOrderViewModel));
                    var cb = new CommandBinding(_cancelActionButtonUICommand);
                    cb.CanExecute += CanExecuteCancelActionButtonUICommand;
                    cb.Executed += CancelActionButtonUICommandExecuted;
                    View.CommandBindings.Add(cb);
                }
                return _cancelActionButtonUICommand;
            }
        }

        private void CancelActionButtonUICommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            CancelActionButtonCommand.Execute(null);
            e.Handled = true;
        }

        private void CanExecuteCancelActionButtonUICommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CancelActionButtonCommand.CanExecute(null);
            e.Handled = true;
        }

        public ICommand CancelActionButtonCommand
        {
            get
            {
                return _cancelActionButtonCommand ?? (_cancelActionButtonCommand = new DelegateCommand<object>(ExecuteCancelActionButtonCommand, CanExecuteCancelActionButtonCommand));
            }
        }

        private bool CanExecuteCancelActionButtonCommand(object orderDetailsModel)
        {
            return CanExecuteGroupCancel();
        }

        /// <summary>
        /// Opens the group confirmation for cancel; the action code "C" is chosen once the user
        /// confirms.
        /// </summary>
        private void ExecuteCancelActionButtonCommand(object ob)
        {
            ShowActionConfirmationDialog("Cancel");
        }

        /// <summary>
        /// Stops at the first checked order that fails the single-order cancel rules; with nothing
        /// checked it returns true.
        /// </summary>
        public bool LoopCheckedOrderCancel()
        {
            foreach (OrderDetails order in CheckedOrders)
            {
                if (!CanExecuteCancelChecked(order))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Supervisors with group cancel enabled need more than one checked order, all cancellable,
        /// and either one client or, when multi-client is allowed, one market. Normal users need
        /// more than one cancellable order. Anyone else gets false. Example: 3 orders for 2 clients
        /// in one market pass only when clientParameterCacnel is true.
        /// </summary>
        private bool CanExecuteGroupCancel()
        {
            if (groupActionCacnel)
            {
                if (!LoopCheckedOrderCancel())
                    return false;
                // Side effect: this field is read later to decide on dual approval. With nothing
                // checked the Where finds nothing, 0 equals 0, and the result is true without
                // indexing the empty list.
                singleClientChecked = CheckedOrders.Where(order => order.ClientID.Equals(CheckedOrders[0].ClientID)).Count() == CheckedOrders.Count;

                // A mix of clients is accepted only when every order's symbol shares the first
                // order's market.
                if (clientParameterCacnel)
                {
                    if (singleClientChecked)
                        return CheckedOrders.Count > 1;
                    else
                        return (CheckedOrders.Count > 1) && (CheckedOrders.Where(order => order.Symbol.MarketID.Equals(CheckedOrders[0].Symbol.MarketID)).Count() == CheckedOrders.Count);
                }
                else
                {
                    return singleClientChecked && (CheckedOrders.Count > 1);
                }
            }

            else if (_logInStateManagerService.CurrentUser != null)
            {
                // The group-action switches do not apply to normal users; they only need every
                // checked order to be cancellable.
                if (_logInStateManagerService.CurrentUser.LoginType.Equals(UserType.Normal))
                {
                    if (!LoopCheckedOrderCancel())
                        return false;

                    return CheckedOrders.Count > 1;
                }

            }
            return false;
        }

        public RoutedCommand SuspendActionButtonUICommand
        {
            get
            {
                if (_suspendActionButtonUICommand == null)
                {
                    _suspendActionButtonUICommand = new RoutedCommand("SuspendActionButtonCommand", typeof(MaintainOrderViewModel));
                    var cb = new CommandBinding(_suspendActionButtonUICommand);
                    cb.CanExecute += CanExecuteSuspendActionButtonUICommand;
                    cb.Executed += SuspendActionButtonUICommandExecuted;
                    View.CommandBindings.Add(cb);
                }
                return _suspendActionButtonUICommand;
            }
        }

        private void SuspendActionButtonUICommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            SuspendActionButtonCommand.Execute(null);
            e.Handled = true;
        }

        private void CanExecuteSuspendActionButtonUICommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SuspendActionButtonCommand.CanExecute(null);
            e.Handled = true;
        }

        public ICommand SuspendActionButtonCommand
        {
            get
            {
                return _suspendActionButtonCommand ?? (_suspendActionButtonCommand = new DelegateCommand<object>(ExecuteSuspendActionButtonCommand, CanExecuteSuspendActionButtonCommandCommand));
            }
        }

        private bool CanExecuteSuspendActionButtonCommandCommand(object arg)
        {
            return CanExecuteGroupSuspend();
        }

        private void ExecuteSuspendActionButtonCommand(object obj)
        {
            ShowActionConfirmationDialog("Suspend");
        }

        /// <summary>
        /// Uses each order's own SuspendVisibility as the rule for whether it can be suspended;
        /// with nothing checked it returns true.
        /// </summary>
        public bool LoopCheckedOrderSuspend()
        {
            foreach (OrderDetails order in CheckedOrders)
            {
                if (!order.SuspendVisibility.Equals(Visibility.Visible))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Same structure as CanExecuteGroupCancel but uses the suspend switches and per-order
        /// suspend visibility; it also refreshes singleClientChecked.
        /// </summary>
        private bool CanExecuteGroupSuspend()
        {
            if (groupActionSuspend)
            {
                if (!LoopCheckedOrderSuspend())
                    return false;
                singleClientChecked = CheckedOrders.Where(order => order.ClientID.Equals(CheckedOrders[0].ClientID)).Count() == CheckedOrders.Count;

                if (clientParameterSuspend)
                {
                    if (singleClientChecked)
                        return CheckedOrders.Count > 1;
                    else
                        return (CheckedOrders.Count > 1) && (CheckedOrders.Where(order => order.Symbol.MarketID.Equals(CheckedOrders[0].Symbol.MarketID)).Count() == CheckedOrders.Count);
                }
                else
                {
                    return singleClientChecked && (CheckedOrders.Count > 1);
                }
            }

            else if (_logInStateManagerService.CurrentUser != null)
            {
                if (_logInStateManagerService.CurrentUser.LoginType.Equals(UserType.Normal))
                {
                    if (!LoopCheckedOrderSuspend())
                        return false;

                    return CheckedOrders.Count > 1;
                }
            }

            return false;
        }

        public RoutedCommand ActivateActionButtonUICommand
        {
            get
            {
                if (_activateActionButtonUICommand == null)
                {
                    _activateActionButtonUICommand = new RoutedCommand("ModifyActionButtonCommand", typeof(MaintainOrderViewModel));
                    var cb = new CommandBinding(_activateActionButtonUICommand);
                    cb.CanExecute += CanExecuteActivateActionButtonUICommand;
                    cb.Executed += ActivateActionButtonUICommandExecuted;
                    View.CommandBindings.Add(cb);
                }
                return _activateActionButtonUICommand;
            }
        }

        private void ActivateActionButtonUICommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ActivateActionButtonCommand.Execute(null);
            e.Handled = true;
        }

        private void CanExecuteActivateActionButtonUICommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ActivateActionButtonCommand.CanExecute(null);
            e.Handled = true;
        }

        public ICommand ActivateActionButtonCommand
        {
            get
            {
                return _activateActionButtonCommand ?? (_activateActionButtonCommand = new DelegateCommand<object>(ExecuteActivateActionButtonCommand, CanExecuteActivateActionButtonCommandCommand));
            }
        }

        private bool CanExecuteActivateActionButtonCommandCommand(object arg)
        {
            return CanExecuteGroupActivate();
        }

        private void ExecuteActivateActionButtonCommand(object obj)
        {
            ShowActionConfirmationDialog("Activate");
        }


        /// <summary>
        /// No switches or user type are checked: every checked order must show Activate and more
        /// than one must be checked.
        /// </summary>
        public bool CanExecuteGroupActivate()
        {
            foreach (OrderDetails order in CheckedOrders)
            {
                if (!order.ActivateVisibility.Equals(Visibility.Visible))
                    return false;
            }
            return CheckedOrders.Count > 1;
        }

        public RoutedCommand ModifyActionButtonUICommand
        {
            get
            {
                if (_modifyActionButtonUICommand == null)
                {
                    _modifyActionButtonUICommand = new RoutedCommand("ModifyActionButtonCommand", typeof(MaintainOrderViewModel));
                    var cb = new CommandBinding(_modifyActionButtonUICommand);
                    cb.CanExecute += CanExecuteModifyActionButtonUICommand;
                    cb.Executed += ModifyActionButtonUICommandExecuted;
                    View.CommandBindings.Add(cb);
                }
                return _modifyActionButtonUICommand;
            }
        }

        private void ModifyActionButtonUICommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ModifyActionButtonCommand.Execute(null);
            e.Handled = true;
        }

        private void CanExecuteModifyActionButtonUICommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ModifyActionButtonCommand.CanExecute(null);
            e.Handled = true;
        }

        public ICommand ModifyActionButtonCommand
        {
            get
            {
                return _modifyActionButtonCommand ?? (_modifyActionButtonCommand = new DelegateCommand<object>(ExecuteModifyActionButtonCommand, CanExecuteModifyActionButtonCommandCommand));
            }
        }

        private bool CanExecuteModifyActionButtonCommandCommand(object arg)
        {
            return CanExecuteGroupModify();
        }

        private void ExecuteModifyActionButtonCommand(object obj)
        {
            ShowActionConfirmationDialog("Modify");
        }

        /// <summary>
        /// Every checked order with an order type must allow modify and be a limit or market order;
        /// all must share one symbol and more than one must be checked. Side effect: Symbol takes
        /// the first checked order's symbol, which the price dialog's tick stepping and validation
        /// use.
        /// </summary>
        public bool CanExecuteGroupModify()
        {
            foreach (OrderDetails order in CheckedOrders)
            {
                // Orders whose OrderType is null skip the modify and type checks entirely.
                if (order.OrderType != null)

                    if (!order.ModifyVisibility.Equals(Visibility.Visible) ||
                        !order.OrderType.IsLimitOrder && !order.OrderType.IsMarketOrder)
                    {
                        return false;
                    }
            }

            // Assigned even when the later same-symbol check fails, so Symbol always reflects the
            // first checked order.
            if(CheckedOrders.Count > 0)
                Symbol = CheckedOrders[0].Symbol;

            // Example: orders on symbols A, A, A give true; A, A, B give false.
            if (CheckedOrders.Where(order => order.Symbol.Equals(CheckedOrders[0].Symbol)).Count() == CheckedOrders.Count)
                return CheckedOrders.Count > 1;

            return false;
        }
        
        /// <summary>
        /// Reads the lookup rows with IDs "GCO" (cancel) and "GSO" (suspend) for supervisors only;
        /// rows with other IDs are ignored, and a missing row leaves that action's switches false.
        /// </summary>
        private void setGroupActionParameters()
        {
            // Non-supervisors skip this, so their group cancel and suspend fall to the normal-user
            // branch or are refused.
            if (_logInStateManagerService.CurrentUser.LoginType.Equals(UserType.SuperVisor))
            {
                foreach (GroupingSelection groupingSelection in _tradingLookupsService.GetLookup<GroupingSelection>())
                {
                    if (groupingSelection.ID.Equals("GCO"))
                    {
                        groupActionCacnel = groupingSelection.IsGroupAvailable;
                        clientParameterCacnel = groupingSelection.IsMultiClients;
                        dualApproveCancel = groupingSelection.IsDualApproval;
                    }
                    else if (groupingSelection.ID.Equals("GSO"))
                    {
                        groupActionSuspend = groupingSelection.IsGroupAvailable;
                        clientParameterSuspend = groupingSelection.IsMultiClients;
                        dualApproveSuspend = groupingSelection.IsDualApproval;
                    }
                }
            }
        }

        /// <summary>
        /// Cancellable means: the order has a status that is editable, has no portfolio or an
        /// active one, and its symbol is not deleted. Same rules as CanExcudeCancel, applied to the
        /// given order instead of the current row.
        /// </summary>
        public bool CanExecuteCancelChecked(OrderDetails order)
        {
            if (order != null && order.OrderStatus != null && 
                (order.Portfolio == null || (order.Portfolio != null && order.Portfolio.IsActive)) &&
                order.OrderStatus.IsEditable && !order.Symbol.IsDeleted)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Entry point for all four group buttons: it resets previous group state, builds the ID
        /// list, then either shows the confirmation (cancel, suspend, activate) or the price dialog
        /// first (modify).
        /// </summary>
        public void ShowActionConfirmationDialog(string type)
        {
            ClearGroupActionProperites();
            // Reads IDs from Orders at this moment; the service call later uses this string even
            // if checks change meanwhile.
            var IDS = Orders.Where(order => order.IsChecked == true).Select(order => order.ID).ToList();

            ActionType = type;

            foreach (string id in IDS)
            {
                orderIdsAsString = orderIdsAsString + id + ", ";
            }

            // Drops the trailing ", ". Example: IDs 12, 15, 19 give "12, 15, 19". With no checked
            // order the string is empty and Remove would be given a negative index; the CanExecute
            // checks require more than one checked order.
            orderIdsAsString = orderIdsAsString.Remove(orderIdsAsString.Length - 2, 2);

            switch (type)
            {
                case "Cancel":
                case "Suspend":
                case "Activate":
                    Confirmation(); break;

                case "Modify":
                    HandelModifyActionDialog(); break;
            }
        }

        /// <summary>
        /// Looks up the title under ActionType + "Confirmation", e.g. "CancelConfirmation", and the
        /// body under "ActionMessage", in English or Arabic according to the current UI language.
        /// </summary>
        public void SetGroupConfirmationMessage()
        {
            GroupActionTitleConfirmationMessage =
                                        (InfrastructureFacade.Instance.Localization.IsEnglish)
                                        ?
                                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, ActionType + "Confirmation", new CultureInfo("en"))
                                        :
                                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, ActionType + "Confirmation", new CultureInfo("ar"));

            Messagebody =
                    (InfrastructureFacade.Instance.Localization.IsEnglish)
                    ?
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ActionMessage", new CultureInfo("en"))
                    :
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ActionMessage", new CultureInfo("ar"));
        }

        /// <summary>
        /// A password field (and a taller dialog, 120 instead of 90) appears only for Modify and
        /// Cancel when the first ChannelSetup row requires a password. The dialog is kept in the
        /// dialog property because the worker later reads its Password.
        /// </summary>
        public void Confirmation()
        {
            SetGroupConfirmationMessage();
            dialog = new InternalConfirmationDialog(ActionType.Equals("Modify") || ActionType.Equals("Cancel")? ((ChannelSetup)_tradingLookupsService.GetLookup<ChannelSetup>().FirstOrDefault()).RequirePassword : false, GroupActionTitleConfirmationMessage, View)
            {
                ConfirmationMessage = Messagebody,
                Width = 350,
                Height = ActionType.Equals("Modify") || ActionType.Equals("Cancel")? ((ChannelSetup)_tradingLookupsService.GetLookup<ChannelSetup>().FirstOrDefault()).RequirePassword? 120 : 90 : 90
            };

            // Modify confirmations go straight to the price-modification call; the other actions
            // go to the handler that maps them to action codes and dual approval.
            if (ActionType.Equals("Modify"))
                dialog.DialogResultCreated += HandelModifyActionDialogConfirmation;
            else
                dialog.DialogResultCreated += HandelGroupActionDialogConfirmation;

            View.ShowConfirmation(dialog);

        }

        /// <summary>
        /// Shows the busy indicator, then runs the price modification on its worker;
        /// CompleteGroupAction ends the indicator.
        /// </summary>
        private void ApplyModifyActionsAsync(object args)
        {
            View.StartBusyTask();
            _applyModifyActionWorker.RunAsync((Func<object, object>)ApplyModifyActionCall, args, CompleteGroupAction);
        }

        /// <summary>
        /// Runs on the worker. It sends the confirmation dialog's password, the ID string and the
        /// entered price in one call, stores the per-order results, and hands the outcome to
        /// ShowGroupModifyAtionsResult.
        /// </summary>
        private object ApplyModifyActionCall(object args)
        {
            try
            {

                OperationResult result;
                string message;

                GroupModifyOperationResults = _tradingService.ModifyMultipleOrders(dialog.Password, orderIdsAsString, _price,
                                    out result, out message);

                _isDisplayingCancelationDialog = false;

                // Called from the worker thread; the result dialog and message box it shows are
                // posted through the dispatcher.
                ShowGroupModifyAtionsResult(message, result);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                Application.Current.Dispatcher.BeginInvoke((Action)View.EndBusyTask);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Completion for both group workers; it ends the busy indicator even when the call failed
        /// and already posted its own EndBusyTask.
        /// </summary>
        public void CompleteGroupAction(object result, Exception error)
        {
            View.EndBusyTask();
        }

        /// <summary>
        /// Proceeds only when the confirmation was accepted. No argument is passed because the
        /// modify call reads the password, IDs and price from this object's state.
        /// </summary>
        private void HandelModifyActionDialogConfirmation(object sender, EventArgs e)
        {
            var dialog = sender as IConfirmationDialog;

            if (dialog.ToString() != null && dialog != null && dialog.Confirmed)
            {
                try
                {
                    ApplyModifyActionsAsync(null);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Asks for supervisor credentials. The view and popup are built once per group action
        /// (ClearGroupActionProperites nulls them); when reused, the view is cleared instead.
        /// Confirming runs ApplyGroupActions with the entered credentials.
        /// </summary>
        private void DualApprovalScreen()
        {

            // The result handler is attached only when the view is created, so reopening the same
            // view does not add a second handler.
            if (_dualApprovalView == null)
            {
                _dualApprovalView = new DualApprovalView(this);
                _dualApprovalView.DialogResultCreated += ApplyGroupActions;
            }

            if (_resultWindowDualApproval == null)
            {
                _resultWindowDualApproval = new FoxXPopup((string)CultureManager.GetResourceValueInternal(ResourceName, "DualApproval", new CultureInfo("ar")),
                                        (string)CultureManager.GetResourceValueInternal(ResourceName, "DualApproval", new CultureInfo("en")),
                    new Size(_dualApprovalView.Width, _dualApprovalView.Height), PlacementMode.Center)
                {
                    FoxXPopupContent = _dualApprovalView,
                    PlacementTarget = View
                };
            }
            else
            {
                // Clears the previous attempt's credentials before showing the popup again.
                DualApprovalView.Clear();
            }
            _resultWindowDualApproval.ShowDialog();

        }

        /// <summary>
        /// Same pattern as ApplyModifyActionsAsync, but for cancel, suspend and activate.
        /// </summary>
        private void ApplyGroupingActionsAsync(object args)
        {
            View.StartBusyTask();
            _applyGroupActionWorker.RunAsync((Func<object, object>)ApplyGroupingActionCall, args, CompleteGroupAction);
        }

        /// <summary>
        /// Runs on the worker. The argument carries supervisor credentials, which are an empty user
        /// name and an empty SecureString when no dual approval was required; the operator password
        /// comes from the confirmation dialog and the action code from Action.
        /// </summary>
        private object ApplyGroupingActionCall(object args)
        {
            try
            {
                // The sample only gives the shape needed to read the anonymous argument built by
                // the callers.
                var arg = Cast(new { user = "", pass = new SecureString() }, args);

                OperationResult result;
                string message;

                // Example: cancelling orders "12, 15" without dual approval sends user "", an
                // empty SecureString, the typed password, "C" and "12, 15".
                GroupActionsOperationResults = _tradingService.ApplyGroupActions(arg.user, arg.pass, dialog.Password, Action, orderIdsAsString, out result, out message);

                _isDisplayingCancelationDialog = false;

                ShowGroupAtionsResult(message, result);

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                Application.Current.Dispatcher.BeginInvoke((Action)View.EndBusyTask);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Maps the confirmed action to its code and routes it. Cancel and suspend need supervisor
        /// approval only when that is configured for the action and the checked orders span more
        /// than one client. Activate never does.
        /// </summary>
        private void HandelGroupActionDialogConfirmation(object sender, EventArgs e)
        {
            var dialog = sender as IConfirmationDialog;

            if (dialog.ToString() != null && dialog != null && dialog.Confirmed)
            {
                try
                {
                    string user = "";
                    SecureString pass = new SecureString();
                    switch (ActionType)
                    {
                        case "Cancel":
                            Action = "C";
                            // singleClientChecked was set by the last CanExecute evaluation of the
                            // cancel command; the DualApprovalScreen path starts the call later
                            // from ApplyGroupActions.
                            if (dualApproveCancel && !singleClientChecked)
                            {
                                DualApprovalScreen();
                                break;
                            }

                            ApplyGroupingActionsAsync(new { user, pass });
                            break;

                        case "Suspend":
                            Action = "S";
                            if (dualApproveSuspend && !singleClientChecked)
                            {
                                DualApprovalScreen();
                                break;
                            }

                            ApplyGroupingActionsAsync(new { user, pass });
                            break;

                        // Activate has no dual-approval switch, so it always runs directly.
                        case "Activate":
                            Action = "A";

                            ApplyGroupingActionsAsync(new { user, pass });
                            break;
                    }
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Result handler of the dual-approval view: on confirm it runs the pending group action
        /// with the supervisor's user name and password. Action was already set before the approval
        /// popup opened.
        /// </summary>
        private void ApplyGroupActions(object sender, EventArgs e)
        {
            var dialog = sender as DualApprovalView;

            if (dialog != null && dialog.Confirmed)
            {
                try
                {
                    var user = DualApprovalView.SupervisorUserName;
                    var pass = DualApprovalView.Password;

                    ApplyGroupingActionsAsync(new { user, pass });
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Result handler of the price dialog: confirming the price opens the common confirmation,
        /// whose handler for "Modify" sends the price change.
        /// </summary>
        private void ModifyMultipleOrders(object sender, EventArgs e)
        {
            var dialog = sender as GroupPriceModificationView;

            if (dialog != null && dialog.Confirmed)
            {
                Confirmation();
            }
        }

        /// <summary>
        /// Runs on the worker thread. An Incomplete result shows the per-order results popup; any
        /// other result shows the service message, if there is one. Either way all checked orders
        /// are unchecked and select-all is reset.
        /// </summary>
        private void ShowGroupAtionsResult(string message, OperationResult result)
        {
            if (result == OperationResult.Incomplete)
            {
                // Posted to the dispatcher because the popup must be created on the UI thread.
                Dispatcher.BeginInvoke(new Action(ShowGroupAtionsResult));
            }
            else
            {
                ShowMessage(message);
            }

            // CheckedOrders builds a new list, so clearing IsChecked inside the loop does not
            // change what is being iterated.
            foreach (OrderDetails order in CheckedOrders)
            {
                order.IsChecked = false;
            }
            IsAllSelected = false;
        }

        /// <summary>
        /// Shows GroupActionsOperationResults in a new popup each time; the last popup is kept in
        /// _resultWindow.
        /// </summary>
        private void ShowGroupAtionsResult()
        {

            var view = new GroupActionsDialog { Window = Window, DataSource = GroupActionsOperationResults };

            _resultWindow = new FoxXPopup((string)CultureManager.GetResourceValueInternal(ResourceName, "OperationResult", new CultureInfo("ar")),
                (string)CultureManager.GetResourceValueInternal(ResourceName, "OperationResult", new CultureInfo("en")), new Size(view.Width, view.Height), PlacementMode.Center)
            {
                FoxXPopupContent = view,
                PlacementTarget = View
            };
            _resultWindow.ShowDialog();
        }

        /// <summary>
        /// Same flow as ShowGroupAtionsResult but shows the price-modification results.
        /// </summary>
        private void ShowGroupModifyAtionsResult(string message, OperationResult result)
        {
            if (result == OperationResult.Incomplete)
            {
                Dispatcher.BeginInvoke(new Action(ShowGroupModifyAtionsResult));
            }
            else
            {
                ShowMessage(message);
            }

            foreach (OrderDetails order in CheckedOrders)
            {
                order.IsChecked = false;
            }
            IsAllSelected = false;
        }

        private void ShowGroupModifyAtionsResult()
        {

            var view = new GroupActionsDialog { Window = Window, DataSource = GroupModifyOperationResults };

            _resultWindow = new FoxXPopup((string)CultureManager.GetResourceValueInternal(ResourceName, "OperationResult", new CultureInfo("ar")),
                (string)CultureManager.GetResourceValueInternal(ResourceName, "OperationResult", new CultureInfo("en")), new Size(view.Width, view.Height), PlacementMode.Center)
            {
                FoxXPopupContent = view,
                PlacementTarget = View
            };
            _resultWindow.ShowDialog();
        }

        /// <summary>
        /// An empty or null message shows nothing. Titles are read in English and Arabic up front
        /// and the box is posted to the dispatcher, since callers run on worker threads.
        /// </summary>
        private void ShowMessage(string message)
        {
            string messageTitle;
            string arMessageTitle;

            // Both language titles are passed so the message box can show the one matching the
            // active language.
            if (!string.IsNullOrEmpty(message))
            {
                messageTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "MessageTitle", "en");
                arMessageTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "MessageTitle", "ar");

                Dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        ShowCustomMessageBox(MessageBoxButton.OK, message, arMessageTitle, messageTitle, "", "");
                    }));
            }
        }

        /// <summary>
        /// Opens the price dialog for a group modify. The view is created with the result handler
        /// only once; when the popup already exists, the price is reset to zero before reopening.
        /// </summary>
        private void HandelModifyActionDialog()
        {
            if (_groupPriceModificationView == null)
            {
                _groupPriceModificationView = new GroupPriceModificationView(this);
                _groupPriceModificationView.DialogResultCreated += ModifyMultipleOrders;
            }

            if (_resultWindowModifyPrice == null)
            {
                _resultWindowModifyPrice = new FoxXPopup((string)CultureManager.GetResourceValueInternal(ResourceName, "Modify", new CultureInfo("ar")),
                    (string)CultureManager.GetResourceValueInternal(ResourceName, "Modify", new CultureInfo("en")),
                    new Size(_groupPriceModificationView.Width, _groupPriceModificationView.Height), PlacementMode.Center)
                {
                    FoxXPopupContent = _groupPriceModificationView,
                    PlacementTarget = View
                };
            }
            else
            {
                // Zero keeps the modify button disabled until a valid price is entered.
                Price = new decimal();
            }

            _resultWindowModifyPrice.ShowDialog();

        }

        /// <summary>
        /// Steps Price up or down by one tick of the range it falls in; nothing happens until
        /// CanExecuteGroupModify has set Symbol.
        /// </summary>
        public void SetNextPriceAccordingToTickValue(bool increment)
        {
            if (Symbol != null)
            {
                Price = GetNextPrice(Price.GetValueOrDefault(), Symbol.TickValue, increment);
            }
        }

        /// <summary>
        /// The tick formula is a ';'-separated list of "max,min,tick" ranges with "#" standing for
        /// decimal.MaxValue. The price is converted into the formula's units, stepped, and
        /// converted back. Ranges are scanned from the lowest maximum upward when incrementing and
        /// from the lowest upward when decrementing too, since the descending array is walked from
        /// its end.
        /// </summary>
        private decimal GetNextPrice(decimal currentPrice, string tickFormula, bool increment)
        {
            currentPrice = ConvertPrice(currentPrice);
            // Example: "10,0,0.01;50,10,0.05" parses to ranges [0,10) tick 0.01 and [10,50) tick
            // 0.05.
            var ranges = tickFormula.Replace("#", Decimal.MaxValue.ToString()).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                             .Select(tick => new { MaxValue = decimal.Parse(tick.Split(',')[0]),
                                                   MinValue = decimal.Parse(tick.Split(',')[1]),
                                                   TickValue = decimal.Parse(tick.Split(',')[2])}).ToArray();
            // Sorting by MaxValue makes the range order independent of how the formula lists them.
            ranges = increment ? ranges.OrderBy(range => range.MaxValue).ToArray() : ranges.OrderByDescending(range => range.MaxValue).ToArray();
            if (increment)
            {
                for (int i = 0; i < ranges.Count(); i++)
                {
                    var range = ranges[i];
                    // Increment uses min-inclusive, max-exclusive bounds. Example: price 5 in
                    // [0,10) is on tick (whole numbers pass ValidatePrice), so the result is 5.01.
                    if (currentPrice >= range.MinValue && currentPrice < range.MaxValue)
                    {
                        // An off-tick price is snapped to the next tick instead: 5.013 with tick
                        // 0.01 gives Floor(501.3)*0.01 + 0.01 = 5.02.
                        return ConvertPrice(ValidatePrice(currentPrice, tickFormula, false) ? currentPrice + range.TickValue :
                                            Math.Floor(currentPrice / range.TickValue) * range.TickValue + range.TickValue,
                                        false);
                    }

                    // A price below the first matching range's minimum jumps to that minimum.
                    if (currentPrice < range.MinValue)
                    {
                        return ConvertPrice(range.MinValue, false);
                    }
                }
            }
            else
            {
                // Walks the descending array from its end, so the range with the smallest maximum
                // is tested first.
                for (int i = ranges.Count() - 1; i >= 0; i--)
                {
                    var range = ranges[i];
                    // Decrement uses min-exclusive, max-inclusive bounds, so a boundary price
                    // steps by the lower range's tick. Example: 10 falls in [0,10] and becomes
                    // 9.99, not 9.95.
                    if (currentPrice > range.MinValue && currentPrice <= range.MaxValue)
                    {
                        // The result is never below zero; an off-tick price snaps down to the tick
                        // grid, e.g. 5.013 becomes 5.01.
                        return ConvertPrice(ValidatePrice(currentPrice, tickFormula, false) ?
                                        (currentPrice - range.TickValue > Decimal.Zero ? currentPrice - range.TickValue : Decimal.Zero) :
                                        Math.Floor(currentPrice / range.TickValue) * range.TickValue,
                                        false);
                    }

                    // For a price at or below this range's minimum, the maximum of the entry after
                    // it in the descending array is returned, unless the price is zero or there is
                    // no such entry.
                    if (currentPrice <= range.MinValue && (i + 1) < ranges.Count() && currentPrice != decimal.Zero)
                    {
                        return ConvertPrice(ranges[i + 1].MaxValue, false);
                    }
                }
            }

            return ConvertPrice(currentPrice, false);
        }

        #region PriceConversion

        /// <summary>
        /// Converts between the price as entered and the units of the market's tick formula, using
        /// the conversion whose currency matches the symbol's. Forward divides by the rate,
        /// backward multiplies, each rounded to BasicRound decimals. Example: rate 100 and 2
        /// decimals turn 250 into 2.50, and 2.51 back into 251. Without a symbol or a matching
        /// conversion the price is returned unchanged.
        /// </summary>
        private decimal ConvertPrice(decimal price, bool forwardConversion = true)
        {
            TradingPriceConversion exchangeRate;

            // Assigns exchangeRate inside the condition; the lookup runs only when a symbol and a
            // conversion list exist.
            if (Symbol == null || Symbol.Market.TradingPriceConversions == null ||
                (exchangeRate = Symbol.Market.TradingPriceConversions.FirstOrDefault(model => model.Currency.Equals(Symbol.Currency))) == null)
            {
                return price;
            }

            // Math.Round on decimal uses banker's rounding by default, so ties go to the even
            // digit.
            return Math.Round(forwardConversion ? price / exchangeRate.ExchangeRate : price * exchangeRate.ExchangeRate, exchangeRate.BasicRound);
        }

        /// <summary>
        /// Reports whether a price sits on the tick grid of the formula's ranges. Whole-number
        /// prices always pass, a price outside every tested range passes, and any parse or index
        /// error is reported through HandleException and returns false.
        /// </summary>
        private bool ValidatePrice(decimal price, string marketPriceTicker, bool convert = true)
        {
            if (convert)
            {
                price = ConvertPrice(price);
            }

            var mins = new List<string>();
            var maxes = new List<string>();
            var ticks = new List<string>();
            try
            {
                var marketPriceTickers = marketPriceTicker.Split(';');
                // Fractional part only, e.g. 12.35 gives 0.35; the casts to long mean only the
                // fraction is tested against the tick.
                decimal decimals = price - (long)price;  // just get decimals

                // Every whole number is treated as on-tick, before any range is parsed.
                if (decimals == 0)
                {
                    return true;
                }

                foreach (var tickerValues in marketPriceTickers)
                {
                    if (!string.IsNullOrEmpty(tickerValues))
                    {
                        var tickerHolder = tickerValues.Split(',');
                        mins.Add(tickerHolder[0]);
                        maxes.Add(tickerHolder[1]);
                        ticks.Add(tickerHolder[2]);
                    }
                }

                for (int i = 0; i < mins.Count; i++)
                {
                    // An entry whose first field is "#" is taken as the final range and decides
                    // the result without any bound checks.
                    if ("#".Equals(mins[i]))//its last position
                    {
                        var tick = ticks[i];
                        int tickIndex = tick.IndexOf(".");
                        decimal mod;

                        if (tickIndex != -1)
                        {
                            var tickValue = decimal.Parse(tick);
                            // Counts the tick's decimal places to scale both values to whole
                            // numbers, avoiding a remainder on fractions. Example: tick "0.05"
                            // gives 2 digits and a multiplier of 100; fraction 0.35 becomes 35,
                            // the tick 5, and 35 % 5 = 0 means on tick.
                            int AfterDotTickDigits = tick.Substring(tickIndex + 1).Length;
                            decimal multiplier = (decimal)Math.Pow(10, AfterDotTickDigits);
                            int priceMultiplied = (int)(multiplier * decimals);
                            int tickMultiplied = (int)(multiplier * tickValue);

                            // Scaling truncates with int casts, so digits of the price beyond the
                            // tick's precision are dropped before the remainder is taken.
                            mod = priceMultiplied % tickMultiplied;
                        }
                        else
                        {
                            mod = (decimals % decimal.Parse(ticks[i]));
                        }

                        // The first matching range decides; later ranges are not consulted.
                        return mod == 0;
                    }
                    else if (price >= decimal.Parse(maxes[i]) && price <= decimal.Parse(mins[i]))
                    {
                        var tick = ticks[i];
                        int tickIndex = tick.IndexOf(".");
                        decimal mod;

                        if (tickIndex != -1)
                        {
                            var tickValue = decimal.Parse(tick);                            
                            decimal valueRanageThatSholdBeDivisble = price - decimal.Parse(maxes[i]);
                            mod = valueRanageThatSholdBeDivisble % tickValue;
                        }
                        else
                        {
                            var priceRemain = price - Math.Truncate(price);
                            mod = (priceRemain % decimal.Parse(ticks[i]));
                        }

                        return mod == 0;
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return false;
            }
            // Reached when no range matched; the price is accepted.
            return true;
        }

        #endregion

        public DelegateCommand<object> SearchCommand { get; set; }
        #endregion

        #region Search Command

        /// <summary>
        /// Focus moves to the search button first, then any typed order number is cleared from the
        /// criteria before the worker queries with the rest of the criteria.
        /// </summary>
        private void SearchExecuteMethod(object obj)
        {
            View.SearchButton.Focus();
            if (_searchEnabling)
            {
                
                // The search query runs with no order number filter.
                SearchModel.OrderNumber = null;
                _worker.RunWorkerAsync();
                View.StartBusyTask();
            }
        }

        /// <summary>
        /// Disabled while a search is running or while the order number field holds an invalid
        /// value.
        /// </summary>
        private bool CanSearchExecuteMethod(object arg)
        {
            if (_worker.IsBusy || !_searchEnabling)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Reset Command

        public ICommand ResetUICommand
        {
            get
            {
                return _resetUICommand ??
                    (_resetUICommand = new DelegateCommand<object>(ExecuteResetCommand, CanExecuteResetCommand));
            }
        }

        private bool CanExecuteResetCommand(object orderDetailsModel)
        {
            return true;

        }

        /// <summary>
        /// Restores default criteria (which also switches to outstanding orders) and searches
        /// immediately.
        /// </summary>
        private void ExecuteResetCommand(object orderDetailsModel)
        {
            DefaultValues();
            Fillgrid();
        }

        #endregion

        #region Activate/Suspend Command
        /// <summary>
        /// Bare routed command with no binding in this class; the view is expected to route it.
        /// </summary>
        public RoutedCommand ActivateSuspendUICommand
        {
            get { return _activateSuspendUICommand ?? (_activateSuspendUICommand = new RoutedCommand()); }
        }

        public DelegateCommand<OrderDetails> ActivateCommand { get; set; }
        /// <summary>
        /// The parameter is ignored; the action always applies to the current grid row.
        /// </summary>
        private void ExcudeActivate(OrderDetails order)
        {
            if (CurrentOrder != null)
            {
                ActivateOrder();
            }
        }
        /// <summary>
        /// Enabled when the current order has a status that allows activation or suspension and its
        /// symbol is not deleted.
        /// </summary>
        private bool CanExcudeActivate(OrderDetails order)
        {
            if (CurrentOrder != null && CurrentOrder.OrderStatus != null &&
                CurrentOrder.OrderStatus.ActivationSuspensionEnablement && !CurrentOrder.Symbol.IsDeleted)
            {
                return true;

            }

            return false;
        }

        /// <summary>
        /// Asks for confirmation with a title chosen by the status's ActivationState, then sends
        /// "A" when the order moves to active or "S" otherwise. The warning state is not reset
        /// here, so it carries whatever the last activate/suspend flow left.
        /// </summary>
        public void ActivateOrder()
        {
            if (CurrentOrder != null && CurrentOrder.OrderStatus != null)
            {
                string title = CurrentOrder.OrderStatus.ActivationState.Equals(ActivationAction.MoveToActive) ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ActivateConfirmation") : InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "SuspendConfirmation");
                string message = CurrentOrder + "";
                // Modal Yes/No box; the order's string form is the message body.
                if (CustomMessageBox.ShowMessage(title, message, MessageBoxButton.YesNo, View) == MessageBoxResult.Yes)
                {
                    // Example: an order whose status has ActivationState MoveToActive sends "A";
                    // any other state sends "S".
                    string action = CurrentOrder.OrderStatus.ActivationState.Equals(ActivationAction.MoveToActive) ? "A" : "S";
                    ActivateOrderAsync(new { OrderNumber = CurrentOrder.OrderNumber, ClientId = CurrentOrder.ClientID, Password = "No Password needed to be removed", action });
                }
            }
        }

        /// <summary>
        /// Shows the busy indicator before starting; ActivateOrderWorkerCompleted always ends it.
        /// </summary>
        public void ActivateOrderAsync(object args)
        {
            View.StartBusyTask();

            _activateOrderWorker.RunAsync(ActivateSuspendOrder, args, ActivateOrderWorkerCompleted);
        }

        /// <summary>
        /// Runs on the worker and forwards the current acknowledgement code; exceptions are
        /// reported, the busy indicator is ended on the UI thread, and null is returned.
        /// </summary>
        private object ActivateSuspendOrder(object args)
        {
            try
            {
                var obj = Cast(new { OrderNumber = "", ClientId = "", Password = "", action = "" }, args);

                // The sample in Cast only gives the shape of the anonymous argument built by
                // ActivateOrder and HandelInsiderWarningConfirmation.
                return _tradingService.ActivateSuspendOrder(obj.OrderNumber, obj.ClientId, obj.Password,
                        obj.action, _statusWarnningConfirmation);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                Application.Current.Dispatcher.BeginInvoke((Action)View.EndBusyTask);
                return null;
            }
        }

        /// <summary>
        /// Handles the service reply. After the user declined an insider warning (state "0") the
        /// reply is dropped and the state reset. Otherwise the state is reset, and an "INSIDER"
        /// reply sets it to "2" and asks for acknowledgement; any other reply is shown as a
        /// message.
        /// </summary>
        private void ActivateOrderWorkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();

            // "0" is set only by HandelInsiderWarningConfirmation when the user declines, so this
            // branch ends that second round silently.
            if (_statusWarnningConfirmation == "0")
            {
                _statusWarnningConfirmation = null;
                return;
            }

            _statusWarnningConfirmation = null;

            // The result is the ResponseBase returned by ActivateSuspendOrder; it is null when
            // that call threw.
            ResponseBase responseBase = (ResponseBase)result;
            if (responseBase == null)
            {
                return;
            }
            // Example: a first attempt answered "INSIDER" sets the state to "2", shows the
            // warning, and on acceptance the order is sent again carrying "2".
            if ("INSIDER".Equals(responseBase.ReplayCode))
            {
                _statusWarnningConfirmation = "2";
                ShowInsiderWarnningConfirmation(responseBase.ReplayMessage);
            }
            else
            {
                CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmationMessage"), responseBase.ReplayMessage, MessageBoxButton.OK, View);
            }
        }

        /// <summary>
        /// Shows the service's insider message followed by the current order in a confirmation
        /// popup; the title matches the activate or suspend direction.
        /// </summary>
        private void ShowInsiderWarnningConfirmation(string message)
        {
            ConfirmationDialog dialog = new ConfirmationDialog
            {
                ConfirmationMessage = message + "\n" + CurrentOrder
            };
            string title = CurrentOrder.OrderStatus.ActivationState.Equals(ActivationAction.MoveToActive) ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ActivateConfirmation") : InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "SuspendConfirmation");
            dialog.DialogResultCreated += HandelInsiderWarningConfirmation;
            new FoxXPopup(title, title, new Size(dialog.Width, dialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = View
            }.ShowDialog();

        }

        /// <summary>
        /// Sends the order again whether the user accepts or declines; declining switches the state
        /// to "0", so the service receives that and the completion suppresses the reply.
        /// </summary>
        private void HandelInsiderWarningConfirmation(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog)
            {
                // Accepting keeps the "2" set by ActivateOrderWorkerCompleted.
                if (!((ConfirmationDialog)sender).Confirmed)
                {
                    _statusWarnningConfirmation = "0";
                }

                // Reuses the current grid row, so the order is the one still selected when the
                // user answers.
                string action = CurrentOrder.OrderStatus.ActivationState.Equals(ActivationAction.MoveToActive) ? "A" : "S";
                ActivateOrderAsync(new
                {
                    OrderNumber = CurrentOrder.OrderNumber,
                    ClientId = CurrentOrder.ClientID,
                    Password = "No Password needed to be removed",
                    action = action
                });
            }
        }
        #endregion

        #region Cancel Command

        public DelegateCommand<OrderDetails> CancelCommand { get; set; }

        /// <summary>
        /// Created on first read with the F9 key gesture and bound to the main view, so View must
        /// be set first; from then on F9 cancels the current row anywhere in the view.
        /// </summary>
        public ICommand CancelUICommand
        {
            get
            {
                if (_cancelUICommand == null)
                {
                    // Owner type is the runtime type of this view model.
                    _cancelUICommand = new RoutedUICommand("CancelOrder", "CancelOrder",
                                this.GetType(),
                                new InputGestureCollection { new KeyGesture(Key.F9) });

                    var cb = new CommandBinding(_cancelUICommand);

                    cb.CanExecute += CancelCmdBindingCanExecute;
                    cb.Executed += CancelCmdBindingExecuted;

                    View.CommandBindings.Add(cb);

                }
                return _cancelUICommand;
            }
        }

        /// <summary>
        /// Runs the cancel command on the current row, ignoring any routed parameter.
        /// </summary>
        private void CancelCmdBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            CancelCommand.Execute(CurrentOrder);
        }

        private void CancelCmdBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CancelCommand.CanExecute(CurrentOrder);
        }

        private void ExcudeCancel(OrderDetails order)
        {
            ShowCancelationDialog();
        }

        /// <summary>
        /// Enabled when the current order has an editable status, no portfolio or an active one,
        /// and a symbol that is not deleted.
        /// </summary>
        internal bool CanExcudeCancel(OrderDetails order)
        {
            if (CurrentOrder != null && CurrentOrder.OrderStatus != null &&
                (CurrentOrder.Portfolio == null || (CurrentOrder.Portfolio != null && CurrentOrder.Portfolio.IsActive)) &&
                CurrentOrder.OrderStatus.IsEditable && !CurrentOrder.Symbol.IsDeleted)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on the cancel worker. It reads the grid's current item on the grid's dispatcher
        /// because controls can only be touched on their own thread, sends the cancel with the
        /// stored password, and returns null when the view is closing or no order row is current.
        /// </summary>
        private TradingReponse CancelCurrentOrder(String statusWarningConfirmation)
        {
            TradingReponse response = null;
            object CurrentItem = null;

            // Invoke is synchronous, so CurrentItem is set before the next line reads it.
            View.MaintainOrderGrid.Dispatcher.Invoke(new Action(() =>
            {
                CurrentItem = this.View.MaintainOrderGrid.CurrentItem;
            }));

            if (CurrentItem is OrderDetails)
            {
                var currentOrder = (OrderDetails)CurrentItem;
                long? portfolioId = null;
                // The portfolio ID is sent as a number; an order without a portfolio ID sends
                // null.
                if (currentOrder.Portfolio != null && !string.IsNullOrEmpty(currentOrder.Portfolio.ID))
                {
                    portfolioId = Convert.ToInt64(currentOrder.Portfolio.ID);
                }
               response = _tradingService.CancelOrder(currentOrder.OrderNumber, currentOrder.ClientID, portfolioId,
                    statusWarningConfirmation, _password);
                // Set by ViewClosing; the reply of a cancel already sent is then ignored.
                if (_cancelOrderBackgroundWorker.CancellationPending)
                {                    
                    return null;
                }                
            }
            else
            {
                // A non-order current item (e.g. a group header or nothing) gets a "can't cancel"
                // message and no service call.
                _dispatcher.BeginInvoke(new Action(() =>
                {
                    CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "CancelOrder"), InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "CantCancelOrder"), MessageBoxButton.OK, View);
                }));
            }
            return response;
        }

        /// <summary>
        /// Cancel worker body. It sends the cancel with the current acknowledgement code, posts the
        /// reply to HandelCancelOrderResponse, and when the reply is a warning records the code and
        /// posts a confirmation prompt.
        /// </summary>
        private void CancelOrderAsync(object sender, DoWorkEventArgs e)
        {
            // Null on the first attempt, set by HandelCancelDialogAction; a code from a previous
            // warning on later attempts.
            var response = CancelCurrentOrder(_statusWarnningConfirmation);
            if(response == null)
            {
                return;
            }
            // Posted before the warning check; the response handler itself ignores warning
            // replies.
            _dispatcher.BeginInvoke(new Action(() => HandelCancelOrderResponse(response)));

            int code;
            // Non-numeric codes leave code at 0.
            Int32.TryParse(response.ReplyCode, out code);

            // Warning replies are "WP", "INSIDER" or any positive number.
            if ("WP".Equals(response.ReplyCode) || "INSIDER".Equals(response.ReplyCode) || code > 0)
            {
                if (code > 0)
                {
                    _statusWarnningConfirmation = response.ReplyCode;
                }
                else
                {
                    // Example: "WP" stores "1", "INSIDER" stores "2", and a reply of "3" stores
                    // "3".
                    _statusWarnningConfirmation = "WP".Equals(response.ReplyCode) ? "1" : "2";
                }
                _dispatcher.BeginInvoke(new Action(
                    () =>
                    {
                        ShowStatusWarnningConfirmation(response.ReplyMessage);
                    }));
            }
        }

        /// <summary>
        /// Shows the service warning followed by the current order; the popup's result drives
        /// HandelOrderStatusWarningConfirmation.
        /// </summary>
        private void ShowStatusWarnningConfirmation(string message)
        {
            ConfirmationDialog dialog = new ConfirmationDialog
            {
                ConfirmationMessage = message + "\n" + CurrentOrder
            };
            dialog.DialogResultCreated += HandelOrderStatusWarningConfirmation;
            new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmCancel", new CultureInfo("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmCancel", new CultureInfo("en")), new Size(dialog.Width, dialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = View
            }.ShowDialog();
        }

        /// <summary>
        /// Decides whether to resend the cancel after a warning. Accepting resends with the stored
        /// code. Declining a "WP" or "INSIDER" warning resends with "0". Declining a numeric
        /// warning stops without resending.
        /// </summary>
        private void HandelOrderStatusWarningConfirmation(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog)
            {                
                // Only a decline changes the state; an accepted warning keeps "1", "2" or the
                // numeric code.
                if (!((ConfirmationDialog)sender).Confirmed)
                {
                    int code;
                    Int32.TryParse(_statusWarnningConfirmation, out code);
                    // Example: a declined warning with code "3" returns here; a declined "1" or
                    // "2" becomes "0" and the cancel is sent once more.
                    if(code > 0)
                    {
                        return;
                    }
                    _statusWarnningConfirmation = "0";
                }
                
                // Starts the cancel worker before showing the busy indicator; the worker's
                // completion ends it.
                _cancelOrderBackgroundWorker.RunWorkerAsync();
                View.StartBusyTask();
            }
        }

        /// <summary>
        /// Result handler of the single-order cancel dialog. The typed password is kept even when
        /// the user declines; on confirm the warning state is reset and the cancel worker starts.
        /// </summary>
        private void HandelCancelDialogAction(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog)
            {
                ConfirmationDialog dialog = (ConfirmationDialog)sender;
                // Kept in _password so warning follow-ups send the same password without asking
                // again.
                _password = dialog.Password;

                if (((ConfirmationDialog)sender).Confirmed)
                {
                    // Resets the code so a new cancel never carries an acknowledgement from an
                    // earlier order.
                    _statusWarnningConfirmation = null;

                    _cancelOrderBackgroundWorker.RunWorkerAsync();
                    View.StartBusyTask();
                }
            }
            _isDisplayingCancelationDialog = false;
        }

        /// <summary>
        /// Shows the cancel confirmation for the current row, with a password field when the first
        /// ChannelSetup row requires one; nothing happens when there is no current order.
        /// </summary>
        public void ShowCancelationDialog()
        {
            if (CurrentOrder != null)
            {
                // Reads the first ChannelSetup row each time, so a change to that lookup applies
                // to the next dialog.
                ConfirmationDialog confirmationDialog = new ConfirmationDialog(((ChannelSetup)_tradingLookupsService.GetLookup<ChannelSetup>().FirstOrDefault()).RequirePassword)
                {
                    ConfirmationMessage = CurrentOrder + "",
                };
                confirmationDialog.DialogResultCreated += HandelCancelDialogAction;
                new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmCancel", new CultureInfo("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmCancel", new CultureInfo("en")), new Size(confirmationDialog.Width, confirmationDialog.Height), PlacementMode.Center)
                {
                    FoxXPopupContent = confirmationDialog,
                    PlacementTarget = View
                }.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the service's reply message for a cancel unless it was a warning handled elsewhere
        /// or the code "0".
        /// </summary>
        private void HandelCancelOrderResponse(TradingReponse response)
        {
            if (response == null)
            {
                return;
            }

            int code;
            Int32.TryParse(response.ReplyCode, out code);

            // Example: "WP", "INSIDER", "0" and "5" are suppressed; "-1" or a non-numeric code
            // other than these shows the message.
            if ("WP".Equals(response.ReplyCode) || "INSIDER".Equals(response.ReplyCode) || "0".Equals(response.ReplyCode) || code > 0)
            {
                return;
            }

            // Uses the order-cancel title and the raw reply text.
            CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "CancelOrder"), response.ReplyMessage, MessageBoxButton.OK, View);
        }

        #endregion

        /// <summary>
        /// Builds new arguments on every read with only the current order and its symbol; unlike
        /// CreateOrderEntryArgs it sets no client or portfolio.
        /// </summary>
        public OpenOrderEntryCommandArgs OpenOrderEntryCommandArgs
        {
            get
            {
                _openOrderEntryCommandArgs = new OpenOrderEntryCommandArgs();

                if (CurrentOrder != null)
                {
                    _openOrderEntryCommandArgs.CurrentOrder = CurrentOrder;
                    _openOrderEntryCommandArgs.Symbol = CurrentOrder.Symbol;
                }

                return _openOrderEntryCommandArgs;
            }
        }

        #region Command Dispatchers
        /// <summary>
        /// Supplies the data dictionary that context-menu commands expect for each function code:
        /// order-entry arguments for "FOXX20125" (chosen by mode), the current grid order number
        /// for "FOXX060206", and client plus portfolio for "FOXX20110". Unknown codes, unknown
        /// modes or "FOXX20110" without a current order return an empty dictionary.
        /// </summary>
        public Dictionary<string, object> FillParameters(string functionCode, string commandMode)
        {
            var Data = new Dictionary<string, object>();
            // Modify passes only order and symbol; the create modes also pass client and
            // portfolio.
            if (functionCode == "FOXX20125")
            {
                if (commandMode == "Modify")
                {
                    Data.Add("OrderEntryArgument", OpenOrderEntryCommandArgs);
                }
                else if (commandMode == "Create_Buy")
                {
                    Data.Add("OrderEntryArgument", OpenBuyOrderEntryEventArgs);
                }
                else if (commandMode == "Create_Sell")
                {
                    Data.Add("OrderEntryArgument", OpenSellOrderEntryEventArgs);
                }
            }
            else if (functionCode == "FOXX060206")
            {
                // OrderNumberArg comes from the grid's current item and may be null.
                Data.Add("OrderNumber", OrderNumberArg);
            }
            else if (functionCode == "FOXX20110" && CurrentOrder != null)
            {
                // Falls back to a Client resolved from the container; its ID is then set to the
                // order's client so the receiver sees the right client either way.
                Client client = ClientList.FirstOrDefault(c => c != null && c.ID == CurrentOrder.ClientID) ?? InfrastructureFacade.Instance.Container.Resolve<Client>();
                client.ID = CurrentOrder.ClientID;
                Data.Add(typeof(IClientProvider).Name, client);
                string portfolioId = CurrentOrder.Portfolio == null ? null : CurrentOrder.Portfolio.ID;
                // The key is spelled "ProtfolioID", so receivers must use that exact spelling.
                Data.Add("ProtfolioID", portfolioId);
            }
            return Data;
        }

        /// <summary>
        /// Opens order entry in modify mode for the current row, with the same data FillParameters
        /// gives for "FOXX20125"/"Modify".
        /// </summary>
        public void ExecuteModifyCommand()
        {
            var arguments = new GlobalCommandEventArgs
            {
                Data = new Dictionary<string, object>()
                {
                    {"OrderEntryArgument", OpenOrderEntryCommandArgs}
                },
                Window = View.Window
            };
            ContextMenuService.Execute(arguments, "FOXX20125", "Modify");
        }

        /// <summary>
        /// Opens transaction details for the grid's current order number, with the same data
        /// FillParameters gives for "FOXX060206".
        /// </summary>
        public void ExecuteTransactionDetailsCommand()
        {
            var arguments = new GlobalCommandEventArgs
            {
                Window = View.Window,
                Data = new Dictionary<string, object>() 
                {
                    { "OrderNumber", OrderNumberArg } 
                }
            };
            ContextMenuService.Execute(arguments, "FOXX060206");
        }

        #endregion

        #region Command Menus Customization
        /// <summary>
        /// Adds the injected order-entry, transaction and client commands plus this screen's cancel
        /// and activate/suspend items to the context menu.
        /// </summary>
        protected override void ConstructCustomContextMenuItems()
        {
            ContextMenuService.InjectCommands(this, "FOXX20125", "Modify");
            CommandMenuItems.Append(ConstructCancelOrderCommandMenu());
            ContextMenuService.InjectCommands(this, "FOXX20125", "Create_Buy", "Create_Sell");
            ContextMenuService.InjectCommands(this, "FOXX060206");
            ContextMenuService.InjectCommands(this, "FOXX20110");
            CommandMenuItems.Append(ConstructViewCommandMenuItems());
        }

        /// <summary>
        /// Returns an empty collection while View is null, since reading CancelUICommand binds to
        /// View; lookup failures are reported and also leave the collection empty.
        /// </summary>
        private IEnumerable<DataItem> ConstructCancelOrderCommandMenu()
        {
            var dataItems = new DataItemCollection();
            // The ID 3 item uses the F9-bound routed command, so its enabled state follows
            // CancelCmdBindingCanExecute.
            if (View != null)
            {
                try
                {
                    dataItems = new DataItemCollection
                {
                    new DataItem
                        {
                            ID = 3,
                            Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "CancelOrder"),
                            Command = this.CancelUICommand
                        }
                };
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
            return dataItems;
        }

        /// <summary>
        /// Same guard as the cancel item; the ID 4 item uses ActivateCommand directly.
        /// </summary>
        private IEnumerable<DataItem> ConstructViewCommandMenuItems()
        {
            var dataItems = new DataItemCollection();
            if (View != null)
            {
                try
                {
                    dataItems = new DataItemCollection
                    {
                        new DataItem
                            {
                                ID = 4,
                                Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Activate_Suspend"),
                                Command = this.ActivateCommand
                            }
                    };
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
            return dataItems;

        }

        #endregion

        #region Misc Properties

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

        /// <summary>
        /// Copies the colour into the shared ColorInfo and raises a change with an empty property
        /// name on every order, which WPF treats as all properties changed, so row colours are
        /// recalculated. Orders must not be null here.
        /// </summary>
        public Color BuyColor
        {
            get { return (Color)_buyColor; }
            set
            {
                _buyColor.FromColor(value);
                // Cost grows with the number of loaded orders, since each one raises a
                // notification.
                foreach (var orderDetailsModel in Orders)
                {
                    orderDetailsModel.RaisePropertyChange("");
                }
                OnPropertyChanged("BuyColor");
            }
        }

        public Color SellColor
        {
            get { return (Color)_sellColor; }
            set
            {
                _sellColor.FromColor(value);
                foreach (var orderDetailsModel in Orders)
                {
                    orderDetailsModel.RaisePropertyChange("");
                }
                OnPropertyChanged("SellColor");
            }
        }
        #endregion

        #region Methods
        internal void RegisterCommands()
        {

        }

        /// <summary>
        /// Runs a search unless one is already running; the busy indicator starts first and the
        /// worker's completion ends it.
        /// </summary>
        public void Fillgrid()
        {
            if (_worker.IsBusy)
            {
                return;
            }
            View.StartBusyTask();
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// With outstanding checked, the status group becomes the one with ID "99", dates span
        /// DateTime.MinValue to now and both status combos are disabled. Unchecked restores the
        /// first status group, today's date range, and enables the combos.
        /// </summary>
        public void ChkOutstandingOrdersClickedHandler()
        {
            if (SearchModel != null)
            {
                if (SearchModel.IsCheckedOustanding)
                {
                    // OrderStatusGroupList must be loaded here; FirstOrDefault yields null when no
                    // group has ID "99".
                    SearchModel.OrderStatusGroup = OrderStatusGroupList.FirstOrDefault(x => x.ID == "99");
                    SearchModel.FromDate = DateTime.MinValue;
                    SearchModel.ToDate = DateTime.Now;
                    // Disable the status combo boxes
                    View.StatusCombo.IsEnabled = false;
                    View.StatusCombo.SelectedIndex = 0;
                    View.comboOrderStatusgroup.IsEnabled = false;
                }
                else
                {
                    // The dates are reset to now rather than to the values held before outstanding
                    // was checked.
                    SearchModel.OrderStatusGroup = OrderStatusGroupList.FirstOrDefault();
                    SearchModel.FromDate = DateTime.Now;
                    SearchModel.ToDate = DateTime.Now;
                    // Enable the status combo boxes
                    View.StatusCombo.IsEnabled = true;
                    View.comboOrderStatusgroup.IsEnabled = true;
                }

                OnPropertyChanged("OutstandingVisibility");
            }
        }

        /// <summary>
        /// Called on the publisher's thread for each order event. An unknown order is inserted as a
        /// clone at the top only if it matches the last search; a known order is updated in place
        /// if it still matches, or removed if it no longer does.
        /// </summary>
        private void OrderMonitorEventHandler(OrderDetails orderDetailsModel)
        {
            try
            {
                // Any incoming event clears the select-all state.
                IsAllSelected = false;
                // Rows are matched by OrderNumber, not by ID.
                var existingOrderModel = Orders.FirstOrDefault(tempOrderModel => tempOrderModel.OrderNumber == orderDetailsModel.OrderNumber);
                var matchingModel = IsMatchingOder(orderDetailsModel);

                if (existingOrderModel == null)
                {
                    // Events for orders outside the last search's criteria are ignored.
                    if (!matchingModel) return;

                    // Invoke blocks the publisher until the UI thread has inserted the row; a
                    // clone is inserted so the grid does not share the event's object.
                    _uiDispatcher.Invoke((Action)(() => Orders.Insert(0, orderDetailsModel.Clone() as OrderDetails)));
                    OnPropertyChanged("Orders");
                }
                else
                {
                    // The row is looked up again on the UI thread, so the removal acts on the
                    // list that is current at that time.
                    _uiDispatcher.Invoke(matchingModel
                    ? (Action)(() => OrderDetails.CopyOrderDetails(orderDetailsModel, existingOrderModel))
                    : () => Orders.Remove(existingOrderModel));

                    OnPropertyChanged("Orders");
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Tests an order against _clonedSearchModel, the criteria of the last search. Each filter
        /// applies only when it is set, and the first failing filter returns false.
        /// </summary>
        private bool IsMatchingOder(OrderDetails orderModel)
        {
            // A null ClientId means all clients; an empty string is still treated as a filter.
            if (_clonedSearchModel.ClientId != null && !_clonedSearchModel.ClientId.Equals(orderModel.ClientID))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(_clonedSearchModel.OrderNumber) && !_clonedSearchModel.OrderNumber.Equals(orderModel.OrderNumber))
            {
                return false;
            }

            if (_clonedSearchModel.Symbol != null && !_clonedSearchModel.Symbol.Equals(orderModel.Symbol))
            {
                return false;
            }

            // A status or group whose ID is null, such as an "all" entry, does not filter.
            if (_clonedSearchModel.OrderStatus != null && _clonedSearchModel.OrderStatus.ID != null &&
                !_clonedSearchModel.OrderStatus.Equals(orderModel.OrderStatus))
            {
                return false;
            }

            // Group membership is tested by the order's status ID within the group's
            // OrderStatusList.
            if (_clonedSearchModel.OrderStatusGroup != null && _clonedSearchModel.OrderStatusGroup.ID != null &&
                !_clonedSearchModel.OrderStatusGroup.OrderStatusList.Contains(orderModel.OrderStatus.ID))
            {
                return false;
            }

            // The synthetic "B" and "S" types filter by side; any other type must equal the
            // order's type. Example: filter "S" rejects buy orders and keeps all sell types.
            if (_clonedSearchModel.OrderType != null && _clonedSearchModel.OrderType.ID != null)
            {
                if ((!_clonedSearchModel.OrderType.ID.Equals("S") && !_clonedSearchModel.OrderType.ID.Equals("B")
                     && !_clonedSearchModel.OrderType.Equals(orderModel.OrderType)) ||
                    ((_clonedSearchModel.OrderType.ID == "S" && orderModel.OrderType.IsBuy) ||
                     (_clonedSearchModel.OrderType.ID == "B" && orderModel.OrderType.IsSell)))
                {
                    return false;
                }
            }

            // A portfolio with ID "-1" is treated as no portfolio filter.
            if (_clonedSearchModel.Portfolio != null && _clonedSearchModel.Portfolio.ID != null &&
                _clonedSearchModel.Portfolio.ID != "-1" &&
                !_clonedSearchModel.Portfolio.Equals(orderModel.Portfolio))
            {
                return false;
            }

            // Orders without an execution date must have an order date inside the range. With an
            // execution date, either date inside the range is enough. Orders without an order date
            // pass the date filter.
            if (!orderModel.LastExecutionDate.HasValue)
            {
                if (orderModel.OrderDate.HasValue)
                {
                    if (_clonedSearchModel.FromDate.Date > orderModel.OrderDate.Value.Date ||
                     _clonedSearchModel.ToDate.Date < orderModel.OrderDate.Value.Date)
                    {
                        return false;
                    }
                }

            }
            else if (orderModel.OrderDate.HasValue)
            {
                // Only whole days are compared. Example: range today to today, order placed
                // yesterday and executed today is kept.
                if (_clonedSearchModel.FromDate.Date > orderModel.OrderDate.Value.Date ||
                    _clonedSearchModel.ToDate.Date < orderModel.OrderDate.Value.Date)
                {
                    // Reached only when the order date fell outside the range; the execution date
                    // gets a second chance.
                    if (_clonedSearchModel.FromDate.Date > orderModel.LastExecutionDate.Value.Date ||
                    _clonedSearchModel.ToDate.Date < orderModel.LastExecutionDate.Value.Date)
                    {
                        return false;
                    }
                }
            }

            if (_clonedSearchModel.Bank != null && _clonedSearchModel.Bank.ID != null &&
                !_clonedSearchModel.Bank.ID.Equals(orderModel.BankID))
            {
                return false;
            }

            if (_clonedSearchModel.Broker != null && _clonedSearchModel.Broker.ID != null &&
                !_clonedSearchModel.Broker.ID.Equals(orderModel.Broker.ID))
            {
                return false;
            }

            // Check matching market
            if (!string.IsNullOrEmpty(_clonedSearchModel.MarketId) &&
                !_clonedSearchModel.MarketId.Equals(orderModel.Market.ID))
            {
                return false;
            }
            // All set filters matched.
            return true;
        }

        /// <summary>
        /// Resets the criteria: no client when there are several clients, the only client when
        /// there is one, the first market, first entries of the type, status, group and portfolio
        /// lists, no symbol, bank or broker, and outstanding orders on.
        /// </summary>
        private void DefaultValues()
        {
            // With exactly one client the next block selects it, which also starts a background
            // refresh of its portfolios.
            if (ClientList != null && ClientList.Count > 1)
            {
                SearchModel.ClientId = null;
                SelectedClient = null;
            }

            // With an empty or null client list, the current client is left as it was.
            if (ClientList != null && ClientList.Count == 1)
            {
                SelectedClient = ClientList.FirstOrDefault();
            }

            if (AllMarkets != null && AllMarkets.Count > 0)
            {
                SearchModel.MarketModel = AllMarkets[0];
            }
            else
            {
                SearchModel.MarketModel = null;
            }

            try
            {
                OrderNumber = null;
                SearchModel.OrderType = OrderTypes != null ? OrderTypes.FirstOrDefault() : null;
                SearchModel.OrderStatusGroup = OrderStatusGroupList != null ? OrderStatusGroupList.FirstOrDefault() : null;
                SearchModel.OrderStatus = OrderStatusTypes != null ? OrderStatusTypes.FirstOrDefault() : null;
                // Uses the portfolios loaded so far; a refresh started by selecting the client may
                // replace this choice when it completes.
                SearchModel.Portfolio = Portfolios != null ? Portfolios.FirstOrDefault() : null;
                SearchModel.Symbol = null;
                SearchModel.Bank = null;
                SearchModel.Broker = null;

                SearchModel.ToDate = DateTime.Now;
                SearchModel.FromDate = DateTime.Now;

                // Switching outstanding on lets ChkOutstandingOrdersClickedHandler override the
                // status group and dates just set above.
                SearchModel.IsCheckedOustanding = true;

                ChkOutstandingOrdersClickedHandler();
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
        }

        /// <summary>
        /// Loads order types, statuses and status groups once the order-type lookup is available;
        /// statuses and groups include an "all" option from GetLookupWithAllOption.
        /// </summary>
        private void PopulateLookupsForMarket()
        {
            if (_tradingLookupsService.GetLookup<OrderType>() != null)
            {
                LoadOrderTypesLookup();

                OrderStatusTypes = new List<OrderStatus>(Array.ConvertAll(_tradingLookupsService.GetLookupWithAllOption<OrderStatus>().ToArray(), item => (OrderStatus)item));
                OrderStatusGroupList = new List<OrderStatusGroup>(Array.ConvertAll(_tradingLookupsService.GetLookupWithAllOption<OrderStatusGroup>().ToArray(), item => (OrderStatusGroup)item));
            }
        }

        /// <summary>
        /// Order types depend on the selected market. Without a market, the list is filtered with
        /// OrderType.FilterRealOrders across all markets.
        /// </summary>
        private void LoadOrderTypesLookup()
        {
            // special case : order types depends on market
            if (SearchModel != null && SearchModel.MarketModel != null)
            {
                OrderTypes = new List<OrderType>(Array.ConvertAll(_tradingLookupsService.GetLookupWithAllOption<OrderType>(SearchModel.MarketModel.ID).ToArray(), item => (OrderType)item)).ToList();
            }
            else
            {
                OrderTypes = new List<OrderType>(Array.ConvertAll(_tradingLookupsService.GetLookupWithAllOption<OrderType>("", new Filter(OrderType.FilterRealOrders)).ToArray(), item => (OrderType)item)).ToList();
            }
        }

        /// <summary>
        /// Each refresh re-reads its list after a language change and restores the previously
        /// selected index, so the same position stays selected with re-localized text.
        /// </summary>
        private void RefreshComboAllMarkets()
        {
            int index = View.MarketCombo.SelectedIndex;
            View.MarketCombo.SelectedItem = null;
            OnPropertyChanged("AllMarkets");
            View.MarketCombo.SelectedIndex = index;
        }

        private void RefreshComboPortfolios()
        {
            int index = View.PortfolioCombo.SelectedIndex;
            OnPropertyChanged("Portfolios");
            View.PortfolioCombo.Text = "";
            View.PortfolioCombo.SelectedIndex = index;
        }

        /// <summary>
        /// Always loads the list without a market, unlike LoadOrderTypesLookup.
        /// </summary>
        private void RefreshComboOrderTypes()
        {
            int index = View.OrderTypeCombo.SelectedIndex;
            View.OrderTypeCombo.Text = "";
            OrderTypes = new List<OrderType>(Array.ConvertAll(_tradingLookupsService.GetLookupWithAllOption<OrderType>("", new Filter(OrderType.FilterRealOrders)).ToArray(), item => (OrderType)item)).ToList();
            OnPropertyChanged("OrderTypes");
            View.OrderTypeCombo.SelectedIndex = index;
        }

        private void RefreshComboStatusTypes()
        {
            int index = View.StatusCombo.SelectedIndex;
            View.StatusCombo.SelectedItem = null;
            View.StatusCombo.Text = "";
            OrderStatusTypes = new List<OrderStatus>(Array.ConvertAll(_tradingLookupsService.GetLookupWithAllOption<OrderStatus>().ToArray(), item => (OrderStatus)item));
            View.StatusCombo.SelectedIndex = index;
        }

        private void RefreshComboOrderStatusGroupList()
        {
            int index = View.comboOrderStatusgroup.SelectedIndex;
            View.comboOrderStatusgroup.SelectedItem = null;
            View.comboOrderStatusgroup.Text = "";
            OrderStatusGroupList = new List<OrderStatusGroup>(Array.ConvertAll(_tradingLookupsService.GetLookupWithAllOption<OrderStatusGroup>().ToArray(), item => (OrderStatusGroup)item));
            View.comboOrderStatusgroup.SelectedIndex = index;
        }

        /// <summary>
        /// Search worker body on a background thread. It queries with the live criteria, replaces
        /// Orders, snapshots the criteria for live filtering, and renews the event subscription.
        /// Errors are reported and the old rows stay.
        /// </summary>
        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string message;
                // The service reads _searchModel while the UI thread can still change it.
                var dataSource = _tradingService.GetOrderMonitor(_searchModel, out message);

                // A cancelled search leaves the previous rows and criteria snapshot in place.
                if (_worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // A null result shows an empty grid; the change notification is raised from this
                // worker thread.
                Orders = new FoxBindingList<OrderDetails>(dataSource != null ? dataSource.ToList() : new List<OrderDetails>());

                IsAllSelected = false;

                // Taken after the query, so edits made while it ran are part of the live-event
                // filter.
                _clonedSearchModel = (OrderMonitor)_searchModel.Clone();

                // Re-subscribing with keepSubscriberReferenceAlive true makes Prism hold a strong
                // reference to the handler until ViewClosing unsubscribes.
                _eventAggregator.GetEvent<OrderMonitorEvent>().Unsubscribe(_subscriptionToken);
                _subscriptionToken = _eventAggregator.GetEvent<OrderMonitorEvent>().Subscribe(OrderMonitorEventHandler, ThreadOption.PublisherThread, true);

                if (SelectedClient != null)
                {
                    // Linked screens are told about the client only when one is selected, and on
                    // the UI thread.
                    Dispatcher.BeginInvoke(new Action(() => _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Client)));
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Every selection change tells linked screens to re-read the client, which follows the
        /// newly current order.
        /// </summary>
        private void MaintainOrderGrid_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Client);
        }
        #endregion

        #region Events Handlers
        /// <summary>
        /// Re-raises all localized texts, reloads every combo with the new language and restores
        /// their selections, rebuilds the cancellation dialog if one was flagged as open, and
        /// refits row heights.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("SelectedFont");
            OnPropertyChanged("SelectedFontSize");
            OnPropertyChanged("SelectionModeName");
            GroupHeader = Header;
            try
            {
                // Each refresh reaches into View, so a missing view makes these calls fail and be
                // reported by the catch.
                RefreshComboOrderTypes();
                RefreshComboStatusTypes();
                RefreshComboOrderStatusGroupList();
                RefreshComboPortfolios();
                RefreshComboAllMarkets();

                // The open dialog is removed and recreated because its texts were resolved when it
                // was built.
                if (_isDisplayingCancelationDialog)
                {
                    for (int i = 0; i < View.dialogContainer.Children.Count; i++)
                    {
                        if (View.dialogContainer.Children[i] is ConfirmationDialog)
                        {
                            View.dialogContainer.Children.Remove(View.dialogContainer.Children[i]);
                        }
                    }
                    ShowCancelationDialog();
                }
                
                // Re-fits row heights, since the new language's texts can wrap differently.
                if(View != null)
                {
                    View.MaintainOrderGrid.RowAutoFit();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            OnPropertyChanged("DisplayName");
            GroupHeader = Header;
        }

        /// <summary>
        /// Localized screen title; raised again on each language change.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "MaintainOrder");
            }
        }

        /// <summary>
        /// Detaches grid and model handlers, asks the cancel worker to stop, and unsubscribes from
        /// order events before base cleanup.
        /// </summary>
        public override void ViewClosing()
        {
            View.MaintainOrderGrid.SelectionChanged -= MaintainOrderGrid_SelectionChanged;
            // Only requests cancellation; a cancel already sent still runs, but its reply is
            // discarded.
            _cancelOrderBackgroundWorker.CancelAsync();

            ReleaseHandlers();
            // Unsubscribing stops live events from keeping this view model alive.
            _eventAggregator.GetEvent<OrderMonitorEvent>().Unsubscribe(_subscriptionToken);
            _searchModel.PropertyChanged -= SearchModelPropertyChanged;
            base.ViewClosing();
        }
        #endregion

        #region Stat Handeling
        /// <summary>
        /// Snapshot of the screen for saving: expander states, colours, grid layout, group header,
        /// font, link context and a clone of the criteria. Errors are reported and null is
        /// returned.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                // The criteria are cloned so later edits do not change the saved state.
                return new Dictionary<string, object>
{
    { View.expander1.Name , View.expander1.IsExpanded },
    { View.settingexpander.Name, View.settingexpander.IsExpanded },
    { "buyColor", new ColorInfo(BuyColor) },
    { "sellColor", new ColorInfo(SellColor) },
    { "gridState", XceedGridHelper.SaveXceedGridSettings(View.MaintainOrderGrid) },
    { "GroupHeaderVisibility", View.MaintainOrderGrid.GroupByHeaderExpanded },
    { "SelectedFont", SelectedFont?.ToString()??""},
    { "SelectedFontSize", SelectedFontSize },
    { "SelectedLinkContext", this.SelectedLinkContext },
   { "SearchModel", SearchModel == null ? null : SearchModel.Clone() }
};


            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// Restores a saved screen in this order: grid layout, group header, expanders, font,
        /// criteria, font size, colours, link context, and finally a search. Any missing key or bad
        /// cast stops the restore at that point and is reported.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    // Grid layout is restored first so columns exist before later settings apply.
                    object treeState = stateObjetct["gridState"];
                    XceedGridHelper.LoadXceedGridSettings(View.MaintainOrderGrid, treeState);

                    // The header is only toggled when it differs from the saved state.
                    bool currentGroupHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                    if (View.MaintainOrderGrid.GroupByHeaderExpanded != currentGroupHeaderVisibility)
                    {
                        View.MaintainOrderGrid.ToggleGroupByHeader();
                    }

                    // Provisional value; the saved expander1 state is applied again further down.
                    View.expander1.IsExpanded = View.MaintainOrderGrid.GroupByHeaderExpanded;
                    View.settingexpander.IsExpanded = (bool)stateObjetct[View.settingexpander.Name];
                    // A saved font name not found among the system fonts sets SelectedFont to
                    // null.
                    if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                    {
                        SelectedFont =
                            Fonts.SystemFontFamilies.SingleOrDefault(
                                f => f.Source == (string)stateObjetct["SelectedFont"]);
                    }

                    // Missing or unreadable criteria fall back to a fresh model with defaults;
                    // saved criteria get their dates moved relative to now through
                    // SetFromAndToDates.
                    if (stateObjetct.ContainsKey("SearchModel"))
                    {
                        SearchModel = stateObjetct["SearchModel"] as OrderMonitor;

                        // The SearchModel setter has already run for the null value, so a new
                        // model is assigned and defaults applied.
                        if(SearchModel == null)
                        {
                            SearchModel = new OrderMonitor { ToDate = DateTime.Now, FromDate = DateTime.Now };
                            DefaultValues();       
                        }
                        else
                        {
                            // Saved dates are not restored as they were; SetFromAndToDates bases
                            // them on the current time.
                            SearchModel.SetFromAndToDates(DateTime.Now);
                        }
                                                
                    }
                    SelectedFontSize = (double)stateObjetct["SelectedFontSize"];
                    OnPropertyChanged("SelectedFont");
                    OnPropertyChanged("SelectedFontSize");

                    ColorInfo buyColorInfo = (ColorInfo)stateObjetct["buyColor"];
                    ColorInfo sellColorInfo = (ColorInfo)stateObjetct["sellColor"];
                    // Colours that fail to convert fall back to the theme defaults.
                    try
                    {
                        BuyColor = (Color)buyColorInfo;
                        SellColor = (Color)sellColorInfo;
                    }
                    catch
                    {
                        InitializeScreenColors();
                    }
                    
                    // Applied again after the colours so the saved expander states win over the
                    // provisional value above.
                    View.settingexpander.IsExpanded = (bool)stateObjetct[View.settingexpander.Name];
                    View.expander1.IsExpanded = (bool)stateObjetct[View.expander1.Name];

                    // Link context is restored only when opening a favourite screen, followed by a
                    // notification to linked screens.
                    if (populateStateMode.Equals(PopulateStateMode.FavoriteScreen))
                    {
                        SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                        _linkingManager.NotifyLinkContextChange(this);
                    }

                    // Every restore ends with a new search using the restored criteria.
                    Fillgrid();
                }
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
        }

        /// <summary>
        /// Theme default colours; setting them refreshes every loaded row.
        /// </summary>
        private void InitializeScreenColors()
        {
            BuyColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_BuyDefaultColor"));
            SellColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_SellDefaultColor"));
        }

        /// <summary>
        /// Taken from the view's attached metadata; null before a view with metadata is attached.
        /// InitSearchModel uses it to find the open-view record.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    object viewMetaData = View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData != null)
                        return (viewMetaData as WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData).ID;
                }

                return null;
            }
        }

        /// <summary>
        /// Reports whether the current screen still matches a saved state: grid layout, group
        /// header, font, font size, criteria, colours, link context and settings expander. The
        /// first difference returns false, and any error counts as unchanged.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                #region GridState
                // Layout comparison is left to XceedGridHelper.
                var gridState = stateObjetct["gridState"];
                var currentGridState = XceedGridHelper.SaveXceedGridSettings(View.MaintainOrderGrid);

                if (!XceedGridHelper.XceedGridSettingsEquals(currentGridState, gridState))
                {
                    return false;
                }
                #endregion

                #region GroupHeaderVisibility
                var lastGroupHeaderState = (bool)stateObjetct["GroupHeaderVisibility"];
                var currentGroupHeaderState = View.MaintainOrderGrid.GroupByHeaderExpanded;

                if (lastGroupHeaderState != currentGroupHeaderState)
                {
                    return false;
                }
                #endregion

                // The font is compared only when the saved name matches a system font.
                var font = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);

                if(font != null)
                {
                    if (!font.Equals(SelectedFont))
                        return false;
                }

                if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
                {
                    return false;                    
                }



                // Criteria are compared only when the state holds an OrderMonitor.
                var searchModel = (stateObjetct["SearchModel"] as OrderMonitor);
                
                if(searchModel != null)
                {
                    if (!searchModel.Equals(SearchModel))
                        return false;
                }

                #region BuyColor
                var lastBuyColor = (ColorInfo)stateObjetct["buyColor"];
                var currentBuyColor = new ColorInfo(BuyColor);
                if (!lastBuyColor.Equals(currentBuyColor))
                {
                    return false;
                }
                #endregion

                #region SellColor
                var lastSellColor = (ColorInfo)stateObjetct["sellColor"];
                var currentSellColor = new ColorInfo(SellColor);
                if (!lastSellColor.Equals(currentSellColor))
                {
                    return false;
                }
                #endregion

                #region SelectedLinkContext
                // Compared by reference, so an equal but different LinkContext object counts as a
                // change.
                var linkContext = (stateObjetct["SelectedLinkContext"] as LinkContext);
                if ((object)linkContext != SelectedLinkContext)
                {
                    return false;
                }
                #endregion

                #region ExpanderState
                // Only settingexpander is compared; expander1 is not part of the check.
                var lastExpontder = (bool)stateObjetct[View.settingexpander.Name];
                var currentExpander = View.settingexpander.IsExpanded;
                return lastExpontder == currentExpander;
                #endregion
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                // Returning false on error treats the screen as changed.
                return false;
            }
        }

        /// <summary>
        /// A theme change resets buy and sell colours to the theme defaults, replacing any custom
        /// colours.
        /// </summary>
        public override void ApplicationThemeChangedEventHandler(object obj)
        {
            base.ApplicationThemeChangedEventHandler(obj);
            InitializeScreenColors();
        }
        #endregion

        #region IDataError Members
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Validation hook queried by WPF for each bound property. Every query first re-enables
        /// search; an order number that is non-empty and not numeric gets an error and disables
        /// search. Example: "12A" gives the error, while "" and "1234" give none.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string error = null;
                // Reset on each query of any property, so the last validated property decides
                // whether search is enabled.
                _searchEnabling = true;
                decimal temp;
                // decimal.TryParse accepts forms such as "12.5" or " 12", so those pass as valid
                // order numbers.
                if (propertyName == "OrderNumber" && !decimal.TryParse(SearchModel.OrderNumber, out temp) && !string.IsNullOrEmpty(OrderNumber))
                {
                    _searchEnabling = false;
                    SearchCommand.RaiseCanExecuteChanged();
                    error = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Please_enter_a_valid_OrderNo");
                }

                SearchCommand.RaiseCanExecuteChanged();
                return error;
            }
        }
        #endregion

        #region ILinAble Members
        /// <summary>
        /// Incoming link objects are ignored; this screen only publishes links.
        /// </summary>
        public BaseModel LinkingObject { set { } }

        /// <summary>
        /// Only Client is announced to the linking manager, though GetLinkingObjectByType also
        /// answers Order.
        /// </summary>
        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return new BindingList<LinkIdentifiers>
            {
                LinkIdentifiers.Client
            };
        }

        /// <summary>
        /// For Client it returns a new Client holding only the current order's client ID, or
        /// SelectedClient when no order is current. For Order it returns the current order, and
        /// null for other identifiers.
        /// </summary>
        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            switch (objectType)
            {
                case LinkIdentifiers.Client:
                    // With an empty grid, the selected client is offered instead.
                    if (CurrentOrder == null)
                    {
                        return SelectedClient;
                    }
                    var client = new Client();
                    client.ID = CurrentOrder.ClientID;
                    return client;
                case LinkIdentifiers.Order:
                    return CurrentOrder;
                default:
                    return null;
            }
        }

        #endregion

        /// <summary>
        /// Explicit ILinkable implementation that forwards to the base SelectedLinkContext.
        /// </summary>
        LinkContext ILinkable.SelectedLinkContext
        {
            get
            {
                return this.SelectedLinkContext;
            }

            set
            {
                this.SelectedLinkContext = value;
            }
        }

    }
}

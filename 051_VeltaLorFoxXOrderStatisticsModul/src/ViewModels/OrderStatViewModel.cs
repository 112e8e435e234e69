/*
 * Drives an order-statistics screen. It holds the filter selections (client, portfolio, broker,
 * market, symbol, order type, status group, date range), runs the statistics query on a
 * BackgroundWorker through the trading service, and exposes the rows to the view. Several lookup
 * getters also reset their matching selection each time they are read, so binding and rebinding
 * change the defaults. Picking a client starts a client-data refresh on a queued worker, and its
 * callback picks the client's first portfolio. Symbol and client choices are published through the
 * linking manager and can also arrive from it. Grid layout, expander states, font and buy/sell
 * colours are saved to and restored from a string-keyed dictionary, and most of these paths read
 * View directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderStatisticsModule.Properties;
using VeltaLor.FoxX.OrderStatisticsModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.OrderStatisticsModule.ViewModels
{
    /// <summary>
    /// Order staticstic view model.
    /// </summary>
    public class OrderStatViewModel : VeltaLor.Infrastructure.PrismExtensions.SavableViewModel<Dictionary<string, object>>, IDataErrorInfo, ILinkable
    {
        #region Private members
        /// <summary>
        /// Injected by the constructor. The trading service supplies the client list, client data
        /// and the statistics query, and the lookups service supplies the broker, order type and
        /// order status lists.
        /// </summary>
        private readonly ITradingService _tradingService;
        private readonly IMarketStructure _marketStructureService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private readonly ILinkingManager _linkingmanager;
        private readonly ILookupsService _tradingLookupsService;

        /// <summary>
        /// Used only to resolve a Client for the same-shaped template objects that are handed to
        /// Cast in the client-update callbacks.
        /// </summary>
        private readonly IUnityContainer _container;

        private OrderStatView _view;
        private string _groupHeader;
        private FoxBindingList<OrderStatistics> _orders;
        private Client _selectedClient;
        private ObservableCollection<BaseModel> _brokerList;
        private BaseModel _selectedBroker;
        private Portfolio _selectedPortfolio;
        private MarketModel _selectedMarket;
        private ObservableCollection<Symbol> _symbols;
        private Symbol _selectedSymbol;
        private bool _allProducts;
        private OrderType _selectedOrderType;
        private OrderStatusGroup _selectedOrderStatus;
        private DateTime? _fromDate;
        private DateTime? _toDate;
        private Visibility _statusBarVisibility;
        private string _statusBarMessage;
        /// <summary>
        /// Cleared by the IDataErrorInfo indexer when the broker ID does not parse as a number. It
        /// gates both SearchExecuteMethod and CanSearchExecuteMethod.
        /// </summary>
        private bool searchEnabling = true;
        #endregion

        /// <summary>
        /// Receives the same instance as _marketStructureService in the constructor.
        /// </summary>
        public IMarketStructure MarketStructureService { get; set; }

        public DelegateCommand<object> SearchCommand { get; set; }

        /// <summary>
        /// Runs the statistics query. Only one run is allowed at a time: GetOrdersData checks
        /// IsBusy, and the search command reports it cannot execute while the worker is busy.
        /// </summary>
        private readonly BackgroundWorker _worker = new BackgroundWorker
        {
            WorkerSupportsCancellation = true
        };
        /// <summary>
        /// A separate queue for client-data refreshes and client lookups by ID, so these never
        /// compete with the search worker.
        /// </summary>
        private readonly QueuedBackgroundWorker _updateDataWorker = new QueuedBackgroundWorker();

        /// <summary>
        /// The colour is kept as a ColorInfo so it can be stored in the saved state. The property
        /// converts to and from Color on every access.
        /// </summary>
        private readonly ColorInfo _buyColor = new ColorInfo();
        public Color BuyColor
        {
            get { return (Color)_buyColor; }
            set { _buyColor.FromColor(value); OnPropertyChanged("BuyColor"); }
        }

       
        private readonly ColorInfo _sellColor = new ColorInfo();
        public Color SellColor
        {
            get { return (Color)_sellColor; }
            set { _sellColor.FromColor(value); OnPropertyChanged("SellColor"); }
        }
        /// <summary>
        /// Reads the localized text on every access, so reading it after a language change returns
        /// the new text. LocalizationPropertyChanged copies it into GroupHeader.
        /// </summary>
        public string Header
        {
            get
            {
                return
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>
                        ("VeltaLor.FoxX.OrderStatisticsModule.Properties.Resources", "gridviewheader", null);
            }
        }
        #region Query Members
        public string GroupHeader { get { return _groupHeader; } set { _groupHeader = value; OnPropertyChanged("GroupHeader"); } }

        private System.Windows.Media.FontFamily _selectedFont = new System.Windows.Media.FontFamily("Segoe UI");
        public System.Windows.Media.FontFamily SelectedFont { get { return _selectedFont; } set { _selectedFont = value; OnPropertyChanged("SelectedFont"); } }
        private double _selectedFontSize = 12;
        public double SelectedFontSize { get { return _selectedFontSize; } set { _selectedFontSize = value; OnPropertyChanged("SelectedFontSize"); } }
        /// <summary>
        /// Reading Orders refreshes the status bar first. For example, a search that returns no
        /// rows sets an empty list, the next read shows the "no orders" message, and a later
        /// non-empty result hides it again.
        /// </summary>
        public FoxBindingList<OrderStatistics> Orders
        {
            get
            {
                ShowWarningMsgs();
                return _orders;
            }
            set { _orders = value; OnPropertyChanged("Orders"); }
        }
        /// <summary>
        /// Besides working out visibility, this getter selects the first portfolio of the selected
        /// client when exactly one client exists. Visibility itself depends only on the current
        /// user's ShowClientSearch flag.
        /// </summary>
        public Visibility ClientBoxVisibility
        {
            get
            {
                if (ClientList != null && ClientList.Count == 1 && SelectedClient != null)
                {
                    SelectedPortfolio = SelectedClient.PortfoliosLookup.FirstOrDefault();
                }
                return _logInStateManagerService.CurrentUser.ShowClientSearch
                           ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public FoxObservableCollection<Client> ClientList
        {
            get { return _tradingService.ClientsList; }
        }

        /// <summary>
        /// This setter publishes the change to linked views. LinkingObject writes through
        /// SetClientBackingField directly, so a change that arrives from a link is not broadcast
        /// again.
        /// </summary>
        public Client SelectedClient
        {
            get { return _selectedClient; }
            set
            {
                SetClientBackingField(value);

                // Notify link change.
                _linkingmanager.NotifyLinkObjectChange(this, LinkIdentifiers.Client);
            }
        }

        /// <summary>
        /// Built once on first read and then cached, so later lookup changes are not picked up.
        /// Brokers are cast to BaseModel for the combo and for the ID check in the indexer.
        /// </summary>
        public ObservableCollection<BaseModel> BrokerList
        {
            get
            {
                return _brokerList ??
                       (_brokerList =
                        new ObservableCollection<BaseModel>(
                            Array.ConvertAll(_tradingLookupsService.GetLookup<Broker>("").ToArray(),
                                             item => (BaseModel) item)));
            }
        }

        public BaseModel SelectedBroker
        {
            get { return _selectedBroker; }
            set
            {
                _selectedBroker = value;
                OnPropertyChanged("SelectedBroker");
            }
        }
        public Portfolio SelectedPortfolio
        {
            get
            {
                return _selectedPortfolio;
            }
            set
            {
                _selectedPortfolio = value;
                OnPropertyChanged("SelectedPortfolio");
            }
        }
        /// <summary>
        /// Builds a fresh list on every read and selects its first market. Through SelectedMarket
        /// this also replaces Symbols and clears SelectedSymbol, so every rebinding resets market
        /// and symbol.
        /// </summary>
        public List<MarketModel> Markets
        {
            get
            {
                var markets = _marketStructureService.TradingMarketsLookup.ToList();
                SelectedMarket = markets.FirstOrDefault();
                return markets;
            }
        }
        public MarketModel SelectedMarket
        {
            get { return _selectedMarket; }
            set
            {
                _selectedMarket = value;
                OnPropertyChanged("SelectedMarket");
                // A market narrows the symbols to that market. A null market shows all trading
                // symbols. Assigning Symbols clears SelectedSymbol, which also notifies linked
                // views.
                Symbols = (value != null) ? new ObservableCollection<Symbol>(_selectedMarket.Symbols) : new ObservableCollection<Symbol>(_marketStructureService.TradingSymbols);
            }
        }
        public ObservableCollection<Symbol> Symbols
        {
            get { return _symbols; }
            set
            {
                _symbols = value;
                // The old selection is cleared because it may not belong to the new symbol list.
                SelectedSymbol = null;
                OnPropertyChanged("Symbols");
            }
        }
        public Symbol SelectedSymbol
        {
            get { return _selectedSymbol; }
            set
            {
                SetSymbolBackingField(value);
                // Notify link change.
                _linkingmanager.NotifyLinkObjectChange(this, LinkIdentifiers.Symbol);
            }
        }
        /// <summary>
        /// Returns null when the order type lookup is null. Otherwise it builds the list with an
        /// "all" option, filtered by FilterRealOrders, and selects its first item. An empty list
        /// would make list[0] throw.
        /// </summary>
        public List<OrderType> OrderTypeList
        {
            get
            {
                if (_tradingLookupsService.GetLookup<OrderType>("") != null)
                {
                    var list =
                        new List<OrderType>(
                            Array.ConvertAll(
                                _tradingLookupsService.GetLookupWithAllOption<OrderType>("",
                                                                                         OrderType.
                                                                                             FilterRealOrders).
                                    ToArray(), item => (OrderType) item)).ToList();
                    SelectedOrderType = list[0];
                    return list;
                }
                return null;
            }
        }
        /// <summary>
        /// Checking "all products" clears the symbol and disables the symbol box. The flag is also
        /// passed as the last query argument.
        /// </summary>
        public bool AllProducts
        {
            get { return _allProducts; }
            set
            {
                _allProducts = value;
                SelectedSymbol = null;
                OnPropertyChanged("AllProducts");
                OnPropertyChanged("IsSymbolEnabled");
                OnPropertyChanged("SelectedSymbol");
            }
        }

        public bool IsSymbolEnabled
        {
            get { return !AllProducts; }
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
        /// <summary>
        /// Works like OrderTypeList, without a filter: a null lookup gives null, otherwise the
        /// first item, normally the "all" option, is selected on every read.
        /// </summary>
        public List<OrderStatusGroup> OrderStatusList
        {
            get
            {
                if (_tradingLookupsService.GetLookup<OrderStatusGroup>("") != null)
                {
                    var list = new List<OrderStatusGroup>(Array.ConvertAll(_tradingLookupsService.GetLookupWithAllOption<OrderStatusGroup>("", null).ToArray(), item => (OrderStatusGroup)item)).ToList();
                    SelectedOrderStatus = list[0];
                    return list;
                }
                return null;
            }
        }
        public OrderStatusGroup SelectedOrderStatus
        {
            get { return _selectedOrderStatus; }
            set
            {
                _selectedOrderStatus = value;
                OnPropertyChanged("SelectedOrderStatus");
            }
        }
        /// <summary>
        /// The value is kept only if it is not later than midnight today and not later than ToDate;
        /// otherwise FromDate takes ToDate. For example, 09:00 today fails the first test and
        /// becomes ToDate. Lifted comparisons with null are false, so a null ToDate makes FromDate
        /// null.
        /// </summary>
        public DateTime? FromDate
        {
            get { return _fromDate; }
            set
            {
                if (value <= DateTime.Now.Date && value <= ToDate)
                    _fromDate = value;
                else
                    _fromDate = ToDate;
                OnPropertyChanged("FromDate");
            }
        }
        /// <summary>
        /// The value is kept only if it is not before FromDate and not after now; otherwise it
        /// becomes the current time. While FromDate is null, any value fails the first test and
        /// ToDate becomes now.
        /// </summary>
        public DateTime? ToDate
        {
            get { return _toDate; }
            set
            {
                if (value >= FromDate && value <= DateTime.Now)
                    _toDate = value;
                else
                    _toDate = DateTime.Now;
                OnPropertyChanged("ToDate");
            }
        }
        public Visibility StatusBarVisibility { get { return _statusBarVisibility; } set { _statusBarVisibility = value; OnPropertyChanged("StatusBarVisibility"); } }
        public string StatusBarMessage { get { return _statusBarMessage; } set { _statusBarMessage = value; OnPropertyChanged("StatusBarMessage"); } }

      #endregion

        #region Constructor
        /// <summary>
        /// Services are stored before any property is set, because the setters and the colour setup
        /// use them.
        /// </summary>
        public OrderStatViewModel(IUnityContainer container, ILookupsService lookupsService, ITradingService tradingService, IMarketStructure marketStructureService, ILinkingManager linkingmanager, ILogInStateManagerService logInStateManagerService)
        {
            MarketStructureService = marketStructureService;
            // Layout hints for the hosting region: bottom placement at 1050×460.
            LogicalRegion = LogicalRegion.Bottom;
            PreferdWidth = 1050;
            PreferdHeight = 460;
             
            _container = container;
            _tradingService = tradingService;
            _marketStructureService = marketStructureService;
            _logInStateManagerService = logInStateManagerService;
            _linkingmanager = linkingmanager;
            _tradingLookupsService = lookupsService;
                
            // ToDate must be set before FromDate. If FromDate came first, its comparison with a
            // null ToDate would fail and it would become null. In this order, Today passes both
            // FromDate checks.
            ToDate = DateTime.Now;
            FromDate = DateTime.Today;
            StatusBarVisibility = Visibility.Collapsed;
            // The command's availability is refreshed whenever the IDataErrorInfo indexer runs.
            SearchCommand = new DelegateCommand<object>(SearchExecuteMethod, CanSearchExecuteMethod);

            InitializeScreenColors();

            GroupHeader = Header;

            // Handlers are attached once, here. The worker is reused for every search.
            _worker.DoWork += _worker_DoWork;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;

        }
        #endregion

        #region Properies

        /// <summary>
        /// Assigning the view auto-selects a sole client. That path calls View.Dispatcher, so _view
        /// is stored before HandelClient runs.
        /// </summary>
        public OrderStatView View
        {
            get { return _view; }
            set
            {
                _view = value;
                HandelClient();
            }
        }
        #endregion

        #region Private Methods

        private void InitializeScreenColors()
        {

            // Theme default colours. They are also reapplied on a theme change and when restored
            // colours fail to convert.
            BuyColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_BuyDefaultColor"));
            SellColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_SellDefaultColor"));
        }

        private void HandelClient()
        {
            // Auto-selects only when there is exactly one client. The setter then starts the data
            // refresh and publishes the link.
            if (ClientList != null && ClientList.Count == 1)
            {
                SelectedClient = ClientList.FirstOrDefault();
            }
        }

        /// <summary>
        /// No IsBusy check here. The command's can-execute check keeps a second RunWorkerAsync,
        /// which would throw while busy, from being reached through the command.
        /// </summary>
        private void SearchExecuteMethod(object obj)
        {
            if (searchEnabling)
            {
                _worker.RunWorkerAsync();
                View.StartBusyTask();
            }

        }

        /// <summary>
        /// Reports false while a search is running or while the broker entry is invalid.
        /// </summary>
        bool CanSearchExecuteMethod(object arg)
        {
            if (_worker.IsBusy || !searchEnabling)
                return false;

            return true;
        }
        /// <summary>
        /// Runs off the UI thread and reads the current selections directly. Exceptions, including
        /// parse failures of non-numeric IDs, go to HandleException and leave Orders unchanged.
        /// </summary>
        private void _worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {

                long? portfolioID = null;
                // An ID of "-1" marks the "all" entry, so it is sent as null or empty instead of
                // as a filter.
                if (SelectedPortfolio != null && SelectedPortfolio.ID != "-1")
                {
                    portfolioID = long.Parse(SelectedPortfolio.ID);
                }
                int? marketID = null;
                // The market ID comes from the selected market, or else from the selected symbol's
                // market. For example, market "-1" with a symbol whose MarketID is "5" gives
                // marketID 5.
                if (SelectedMarket != null && SelectedMarket.ID != "-1" && SelectedMarket.ID != null)
                {
                    marketID = int.Parse(SelectedMarket.ID);
                }
                else if (SelectedSymbol != null)
                {
                    marketID = int.Parse(SelectedSymbol.MarketID);
                }
                string clientID = string.Empty;
                if (SelectedClient != null)
                {
                    clientID = SelectedClient.ID;
                }
                string brokerID = string.Empty;
                if (SelectedBroker != null && SelectedBroker.ID != null && SelectedBroker.ID != "-1")
                {
                    brokerID = SelectedBroker.ID;
                }
                string orderStatusID = string.Empty;
                if (SelectedOrderStatus != null && SelectedOrderStatus.ID != "-1" && SelectedOrderStatus.ID != null)
                {
                    orderStatusID = SelectedOrderStatus.ID;
                }
                string orderTypeID = string.Empty;
                if (SelectedOrderType != null && SelectedOrderType.ID != "-1" && SelectedOrderType.ID != null)
                {
                    orderTypeID = SelectedOrderType.ID;
                }
                string symbol = string.Empty;
                if (SelectedSymbol != null)
                {
                    symbol = SelectedSymbol.ID;
                }

                // The fifth argument is always an empty string.
                var list = _tradingService.GetOrderStatistics(portfolioID, marketID, clientID, brokerID, string.Empty, FromDate, orderStatusID, orderTypeID, symbol, ToDate, AllProducts);

                // If cancellation was requested while the query ran, the result is dropped and
                // Orders keeps its previous list.
                if (_worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // A null result becomes an empty list, so the Orders getter shows the "no orders"
                // message instead of working with null.
                if (list != null)
                {
                    Orders = new FoxBindingList<OrderStatistics>(list);
                }
                else
                {
                    Orders = new FoxBindingList<OrderStatistics>();
                }

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

        }

        /// <summary>
        /// Runs after every search, cancelled or not, so the busy indicator always ends. DoWork
        /// catches its own exceptions.
        /// </summary>
        void _worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            View.EndBusyTask();
        }

        private void ShowWarningMsgs()
        {
            // Only one warning exists, and it applies when the list is null or empty. Any other
            // case hides the status bar.
            var statusMsg = string.Empty;

            if (_orders == null || _orders.Count == 0)
            {
                statusMsg = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderStatisticsModule.Properties.Resources", "Msg_NoOrders", null);
            }

            if (!string.IsNullOrEmpty(statusMsg))
            {
                StatusBarVisibility = Visibility.Visible;
                StatusBarMessage = statusMsg;
            }
            else
                StatusBarVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Set the client field.
        /// </summary>
        /// <param name="value"></param>
        private void SetClientBackingField(Client value)
        {
            // For a non-null client, PropertyChanged for SelectedClient is not raised here but in
            // the refresh callback, after the client data has been updated.
            _selectedClient = value;
            if (_selectedClient != null)
            {
                // Refresh options for UpdateClientData: cache use is kept and the portfolio
                // products are not updated.
                var parameters = new { Client = _selectedClient, NeglectCache = false, UpdatePortofolioProduct = false };

                // BeginInvoke queues StartBusyTask on the view's dispatcher, so this works
                // whichever thread sets the client. It needs View to be non-null.
                View.Dispatcher.BeginInvoke(new Action(() => { View.StartBusyTask(); }));
                // UpdateClientDataAsync does the work, and UpdateClientDataWorkerComleted ends the
                // busy indicator and picks a portfolio.
                _updateDataWorker.RunAsync<dynamic, object>(UpdateClientDataAsync, parameters, UpdateClientDataWorkerComleted);
            }
            else
            {
                // Clearing the client also clears the portfolio, because a portfolio belongs to a
                // client.
                SelectedPortfolio = null;
                OnPropertyChanged("SelectedClient");
            }
        }
        private object UpdateClientDataAsync(object arg)
        {
            // This anonymous object only gives Cast a shape with typed members. The resolved
            // Client is the template's value, and the call uses whatever Cast returns.
            var parameters = new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = false };
            parameters = Cast(parameters, arg);
            _tradingService.UpdateClientData(parameters.Client, parameters.NeglectCache, parameters.UpdatePortofolioProduct);
            return parameters;
        }

        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            // Ends the busy indicator that SetClientBackingField started, then raises the delayed
            // SelectedClient notification.
            View.EndBusyTask();
            OnPropertyChanged("SelectedClient");

            var parameters = new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = false };
            parameters = Cast(parameters, result);
            // The first portfolio is selected only when the refreshed client has at least one.
            // Otherwise the previous portfolio selection remains.
            if (parameters != null && parameters.Client != null && parameters.Client.PortfoliosLookup != null && parameters.Client.PortfoliosLookup.Count > 0)
            {
                SelectedPortfolio = parameters.Client.PortfoliosLookup.FirstOrDefault();
            }
        }

        public void GetClientIdAsync(string clientId)
        {
            // Queued with no completion callback. The result goes through the SelectedClient
            // setter, so the refresh and the link notification both follow.
            _updateDataWorker.RunAsync<string, object>(GetClientId, clientId);
        }

        public object GetClientId(string clientId)
        {
            // Looks the client up through the global container's trading service and assigns it
            // through the public setter.
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId);
            return null;
        }

        /// <summary>
        /// Raises the change notification without calling the linking manager. LinkingObject relies
        /// on this so incoming symbol links are not broadcast back.
        /// </summary>
        private void SetSymbolBackingField(Symbol value)
        {
            _selectedSymbol = value;
            OnPropertyChanged("SelectedSymbol");
        }

        private void DefaultValues()
        {
            // The client is cleared only when there are several clients, so a user with one client
            // keeps it.
            if (ClientList != null && ClientList.Count > 1)
            {
                SelectedClient = null;
            }
            // Any exception is swallowed, and the remaining resets are skipped. For example, a
            // null OrderStatusList makes FirstOrDefault throw, and the dates are not reset.
            try
            {
                if (SelectedClient != null)
                {
                    SelectedPortfolio = SelectedClient.PortfoliosLookup.FirstOrDefault();
                }
                // Reading Markets already selects the first market and resets Symbols and
                // SelectedSymbol. The assignment repeats the same choice.
                SelectedMarket = Markets.FirstOrDefault();
                SelectedSymbol = null;
                SelectedBroker = null;
                // Reading each lookup list already selects its first item, so these lines confirm
                // that choice.
                SelectedOrderStatus = OrderStatusList.FirstOrDefault();
                SelectedOrderType = OrderTypeList.FirstOrDefault();
                // ToDate is set before FromDate so the new FromDate is validated against the fresh
                // upper bound.
                ToDate = DateTime.Now;
                FromDate = DateTime.Today;
                AllProducts = false;
                if (View != null)
                {
                    // Clears the typed text in the symbol and client autocomplete boxes along with
                    // the selections.
                    View.AutoCompleteBoxUserSymbolName.Text = string.Empty;
                    View.AutoCompleteBoxUserSymbolNameClient.Text = string.Empty;
                }
            }
            catch
            {
            }

        }

        #endregion

        #region Methods

        internal void GetOrdersData()
        {
            // Does nothing without a view. If a search is already running, this request is
            // dropped, not queued.
            if (View == null)
                return;
            if (!_worker.IsBusy)
            {
                View.StartBusyTask();
                _worker.RunWorkerAsync();
            }
        }

        
        internal void ResetUI()
        {
            // The search is rerun with the default filters just applied.
            DefaultValues();
            GetOrdersData();
        }

        #endregion

        #region ViewModelBase Overrides

        public override void ApplicationThemeChangedEventHandler(object obj)
        {
            base.ApplicationThemeChangedEventHandler(obj);
            // A theme change replaces the buy and sell colours with the theme defaults, including
            // any the user chose.
            InitializeScreenColors();
        }

        public override string DisplayName
        {
            get
            {
                return
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>
                        ("VeltaLor.FoxX.OrderStatisticsModule.Properties.Resources", "orderstat", null);
            }
        }
  
        public override string ViewID
        {
            get
            {
                // Returns null when there is no view or no metadata. GetViewId returns an empty
                // string instead and needs View to be set.
                if (View != null)
                {
                    var metaData = View.GetValue(VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                    if (metaData == null)
                        return null;

                    return (metaData as VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData).ID;
                }
                return null;
            }
        }

        public override string GetViewId()
        {
            var metaData = (VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData)View.GetValue(VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);

            if (metaData == null)
                return string.Empty;

            return metaData.ID;
        }

        /// <summary>
        /// Updates the Active view state to save layout states.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, object> GetStatObject()
        {
            try
            {
                // These keys must match the ones read by PopulateStateObject and IsSameState. The
                // colours are copied into new ColorInfo objects, and a null font is stored as an
                // empty string.
                return new Dictionary<string, object>() {
                    { "gridState", XceedGridHelper.SaveXceedGridSettings(View.Grid_OrderStat) },
                    { "GroupHeaderVisibility", View.Grid_OrderStat.GroupByHeaderExpanded },
                    { "SettingVisibility", View.settings_expander.IsExpanded },
                    { "SelectedFont", SelectedFont?.ToString() ?? "" },
                    { "SelectedFontSize", SelectedFontSize },
                    { "buyColor", new ColorInfo(BuyColor) },
                    { "sellColor", new ColorInfo(SellColor) },
                };
            }
            catch (Exception ex)
            {
                // On failure, null is returned, which PopulateStateObject treats as nothing to
                // restore.
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Updates the Active view state to save layout states.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                // Keys read with the indexer must be present; only SettingVisibility and
                // SelectedLinkContext are optional. A missing key or a failed cast stops the rest
                // of the restore and goes to HandleException.
                if (stateObjetct != null)
                {
                    var state = stateObjetct["gridState"];
                    XceedGridHelper.LoadXceedGridSettings(View.Grid_OrderStat, state);

                    bool groupheaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                    // ToggleGroupByHeader flips the pane, so it is called only when the current
                    // state differs from the saved one.
                    if (View.Grid_OrderStat.GroupByHeaderExpanded != groupheaderVisibility)// change the visibility of column manager pane
                    {
                        View.Grid_OrderStat.ToggleGroupByHeader();
                    }
                    // The filter expander takes the same saved value as the group-by header.
                    View.filter_expander.IsExpanded = groupheaderVisibility;
                    if (stateObjetct.ContainsKey("SettingVisibility") == true)
                    {
                        View.settings_expander.IsExpanded = (bool)stateObjetct["SettingVisibility"];
                    }

                    // The link context is restored and announced to the linking manager only in
                    // Default mode.
                    if (populateStateMode == PopulateStateMode.Default && stateObjetct.ContainsKey("SelectedLinkContext"))
                    {
                        SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                        _linkingmanager.NotifyLinkContextChange(this);
                    }
                    // The saved name is matched by Source against installed system fonts. A font
                    // that is not installed gives null, and an empty name keeps the current font.
                    if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                    {
                        SelectedFont = System.Windows.Media.Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                    }

                    // Unboxing needs the stored value to be a double, which GetStatObject writes.
                    SelectedFontSize = (double)stateObjetct["SelectedFontSize"];
                    OnPropertyChanged("SelectedFont");
                    OnPropertyChanged("SelectedFontSize");

                    var buyColor = (ColorInfo)stateObjetct["buyColor"];
                    var sellColor = (ColorInfo)stateObjetct["sellColor"];
                    // If the stored colours cannot be converted, both fall back to the theme
                    // defaults.
                    try
                    {
                        BuyColor = (Color)buyColor;
                        SellColor = (Color)sellColor;
                    }
                    catch
                    {
                        InitializeScreenColors();
                    }

                }

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

        }

        /// <summary>
        /// Check if the current status is as it is.
        /// </summary>
        /// <param name="stateObjetct"></param>
        /// <returns></returns>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                // Compares the same keys as PopulateStateObject restores and returns false at the
                // first difference.
                var temp = XceedGridHelper.SaveXceedGridSettings(View.Grid_OrderStat);
                var state = stateObjetct["gridState"];
                if (!XceedGridHelper.XceedGridSettingsEquals(temp, state))
                    return false;


                bool groupheaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                bool groupheaderViewVisibility = View.Grid_OrderStat.GroupByHeaderExpanded;
                if (groupheaderVisibility != groupheaderViewVisibility)
                    return false;

                if (stateObjetct.ContainsKey("SettingVisibility"))
                {
                    bool settingsExpanderVisible = (bool)stateObjetct["SettingVisibility"];
                    bool settingsExpanderViewVisible = View.settings_expander.IsExpanded;
                    if (settingsExpanderVisible != settingsExpanderViewVisible)
                        return false;
                }

                // The link context is compared only when the saved state has one.
                if (stateObjetct.ContainsKey("SelectedLinkContext"))
                {
                    LinkContext linkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                    if (linkContext != SelectedLinkContext)
                        return false;
                }

                // Only a saved font that is installed and differs counts as a change. An empty or
                // unknown saved name is treated as unchanged.
                var currentFont = System.Windows.Media.Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                if (currentFont != null && !currentFont.Equals(SelectedFont))
                    return false;

                if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
                    return false;

                var buyColor = (ColorInfo)stateObjetct["buyColor"];
                ColorInfo buyColorCurrent = new ColorInfo(BuyColor);
                if (!buyColor.Equals(buyColorCurrent))
                    return false;

                var sellColor = (ColorInfo)stateObjetct["sellColor"];
                ColorInfo sellColorCurrent = new ColorInfo(SellColor);
                if (!sellColor.Equals(sellColorCurrent))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                // Any exception counts as "same state", so a failure here does not report a
                // change.
                return true;
            }
        }

        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            // Repeated notifications make bindings re-read the font and header after a language
            // change.
            OnPropertyChanged("SelectedFont");
            OnPropertyChanged("SelectedFontSize");
            GroupHeader = Header;

            // Update comboboxes.
            var selectedIndex = View.PortfolioCombo.SelectedIndex;
            OnPropertyChanged("SelectedClient");
            View.PortfolioCombo.SelectedIndex = selectedIndex;

            // Saved before reading Markets, because that read resets the market and clears
            // SelectedSymbol. The symbol is found again afterwards by ID and market ID.
            var selectedSymbolID = SelectedSymbol != null ? SelectedSymbol.ID : null;
            var SelectedSymbolMarketID = SelectedSymbol != null ? SelectedSymbol.MarketID : null;
            selectedIndex = View.comboMarkets.SelectedIndex;
            // Setting ItemsSource to null and back makes the combos show the freshly localized
            // lists. The index restore assumes each list keeps its order.
            View.comboMarkets.ItemsSource = null;
            View.comboMarkets.ItemsSource = Markets;
            View.comboMarkets.SelectedIndex = selectedIndex;

            selectedIndex = View.comboOrderType.SelectedIndex;
            View.comboOrderType.ItemsSource = null;
            // Reading OrderTypeList and OrderStatusList resets their selections to the first item,
            // and the index restore puts the combos back.
            View.comboOrderType.ItemsSource = OrderTypeList;
            View.comboOrderType.SelectedIndex = selectedIndex;

            selectedIndex = View.comboOrderStatus.SelectedIndex;
            View.comboOrderStatus.ItemsSource = null;
            View.comboOrderStatus.ItemsSource = OrderStatusList;
            View.comboOrderStatus.SelectedIndex = selectedIndex;

            // Restores the symbol only if an entry with the same ID and market exists in the
            // current Symbols.
            if (selectedSymbolID != null && SelectedSymbolMarketID != null && Symbols != null)
                SelectedSymbol = Symbols.FirstOrDefault(s => s.ID == selectedSymbolID && s.MarketID == SelectedSymbolMarketID);


            OnPropertyChanged("FromDate");
            OnPropertyChanged("ToDate");

            GroupHeader = Header;

            if (View != null)
            {
                View.Grid_OrderStat.RowAutoFit();
            }
        }

        #endregion

        #region ILinkable Members

        /// <summary>
        /// Answers only for the two identifiers in GetLinkIdentifiers. Any other type gives null.
        /// </summary>
        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            if (objectType == LinkIdentifiers.Symbol)
                return SelectedSymbol;
            if (objectType == LinkIdentifiers.Client)
                return SelectedClient;
            return null;
        }

        public BaseModel LinkingObject
        {
            set
            {
                // Incoming links bypass the public setters, so they are not broadcast again. A
                // client still triggers the data refresh, and any other type is ignored.
                if (value is Symbol)
                    SetSymbolBackingField(value as Symbol);
                else if (value is Client)
                    SetClientBackingField(value as Client);
            }
        }

        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            // Must stay in step with the types handled by GetLinkingObjectByType and
            // LinkingObject.
            return new BindingList<LinkIdentifiers> { LinkIdentifiers.Symbol, LinkIdentifiers.Client };
        }

        #endregion

        #region IDataErrorInfo
        public string this[string propertyName]
        {
            get
            {
                string result = null;
                // Search is re-enabled at the start of every validation call, including calls for
                // other properties. Only a broker check can turn it off again.
                searchEnabling = true;
                decimal temp;
                if (propertyName == "SelectedBroker")
                {
                    // The broker ID must parse as a decimal. For example, "12" passes, while "abc"
                    // returns the localized message and disables search.
                    if (SelectedBroker != null && !Decimal.TryParse(SelectedBroker.ID, out temp))
                    {
                        searchEnabling = false;
                        SearchCommand.RaiseCanExecuteChanged();
                        result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>
                            ("VeltaLor.FoxX.OrderStatisticsModule.Properties.Resources", "Please_enter_a_valid_Brokerno", null);

                    }
                }
                // Always raised, so the search button follows searchEnabling after each
                // validation.
                SearchCommand.RaiseCanExecuteChanged();
                return result;
            }
            
        }
        public string Error
        {
            // No object-level error. Validation is per property through the indexer.
            get { return null; }
        }
        #endregion
    }
}

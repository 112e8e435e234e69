/*
 * Drives a WPF order-entry screen in detailed mode: it holds the order being edited, the selected
 * client, lookup lists and the optional conditional-order settings. The constructor takes its
 * services from the Unity container and wires background workers for order calculation,
 * simulation, placement, contract retrieval and basket saving. Each worker's completion handler
 * runs on the UI thread and ends the owner view's busy indicator. After an order is placed, feed
 * messages collected for that order fill the response area. Prism delegate commands and lazily
 * built routed commands open the confirmation-slip report, the add-condition screen and the symbol
 * filter through ContextMenuService, each under its own function code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class DetailedOrderEntryViewModel : SavableViewModel<DetailedOrderEntryPresistance>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
        private Label Or_lbl;
        private FoxXPopup confirmDialog;
        private readonly IUnityContainer _container;
        private readonly ITradingService _tradingService;
        private readonly IMarketStructure _marketStructureService;
        private ILookupsService _tradingLookupsService;
        private readonly ILinkingManager _linkingManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private readonly Dispatcher _dispatcher;
        private readonly QueuedBackgroundWorker _updateDataWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _updateClientDataWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _getOrderDetailsWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _retrieveCoreBankingInfoWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _retrieveSharesInfoWorker = new QueuedBackgroundWorker();
        private OrderDetails _orderDetails;
        private COSaveConditionalOrderModel _saveConditionalDetails;
        private OrderDetails _beforeConfirmationOrderDetails;
        private Client _selectedClient;
        private List<OrderType> _orderTypes = new List<OrderType>();
        private BindingList<OrderType> _filteredOrderTypes = new BindingList<OrderType>();
        private BindingList<OrderPeriod> _orderPeriods = new BindingList<OrderPeriod>();
        private BindingList<OrderFillTerm> _fillTerms = new BindingList<OrderFillTerm>();
        private BindingList<Custodian> _custodians = new BindingList<Custodian>();
        private BindingList<CashAccount> _cashAccounts = new BindingList<CashAccount>();
        private SecureString _password;
        private string _statusWarnningConfirmation;
        private bool _isFromClientPortfolioCached;
        private bool _fromProductFilterBox;
        private bool _isfromloclizationchanged;
        private bool _qtyChanged;
        private bool _orderAmountChanged;
        private bool _priceChanged;
        private bool _isSettingOrderDetails;
        private OrderDetails _tempBasketOrderDetails;
        private SubscriptionToken _subscriptionToken;
        private RoutedCommand _placeNewOrderUICommand;
        private DelegateCommand<OrderDetails> _placeNewOrderCommand;
        private RoutedCommand _simulateUICommand;
        private DelegateCommand<OrderDetails> _simulateCommand;
        private RoutedCommand _orderCalculatorUICommand;
        private DelegateCommand<OrderDetails> _orderCalculatorCommand;
        private readonly DelegateCommand _clearCommand;
        private RoutedCommand _retrieveCoreBankingInfoUICommand;
        private DelegateCommand<OrderDetails> _retrieveCoreBankingInfoCommand;
        private bool _isQouteSectionExpanded = true;
        private DelegateCommand _quoteExpanderCommand;
        private bool _isPositionSectionExpanded = true;
        private DelegateCommand _positionExpanderCommand;
        private bool _isDetailedSectionExpanded = true;
        private DelegateCommand _detailsExpanderCommand;
        private readonly DelegateCommand _bestPriceCommand;
        private DelegateCommand _viewSymbolFilterCommand;
        private DelegateCommand<GlobalCommandEventArgs> _viewAddConditionalCommand;

        /// <summary>
        /// Starting state for a new screen: a buy order in simple mode until the user or saved
        /// settings change it.
        /// </summary>
        private VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide _orderSide = VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide.Buy;
        private VeltaLor.FoxX.TradingModelInfrastructure.Enums.ScreenMode _screenMode = VeltaLor.FoxX.TradingModelInfrastructure.Enums.ScreenMode.Simple;


        private RoutedCommand _reportUICommand;
        private readonly DelegateCommand<OrderDetails> _reportCommand;


        /// <summary>
        /// These three workers are the in-flight operations checked by ReportCmdCanExecute. While
        /// any of them is busy, the confirmation-slip report cannot run.
        /// </summary>
        readonly BackgroundWorker _orderCalculatorBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _simulateOrderBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _placeOrderBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _retrieveContractsBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        /// <summary>
        /// Unlike the four workers above, the basket-saving worker does not support cancellation.
        /// </summary>
        private readonly BackgroundWorker _savetoBasketOrdersWorker = new BackgroundWorker();
        private System.Windows.Controls.Image Btn_EditCondition;
        private System.Windows.Controls.Image Btn_RemoveCondition;
        private StackPanel conditionsContainer;

        private ObservableCollection<string> _expirationTypes;
        private ObservableCollection<string> _ConditionStatuses;
        private string _expirationTypeEntry;
        private string _validityPeriod;
        private string _ValidityDate;
        private DateTime? _expiryDateCO;
        private string _SelectedConditionStatus;
        private Visibility _IsConditionExpirationSectionVisible;
        private Visibility _IsValidatyPeriodVisible;
        private Visibility _IsValidatyDateVisible;
        private ObservableCollection<Symbol> _allSymbols;
        /// <summary>
        /// Fixed lists of quote field names, one for products and one for indexes. Because they are
        /// public arrays, callers can overwrite their elements even though the references never
        /// change.
        /// </summary>
        public string[] ProductCOFeeds = new string[] {"HighPrice", "LowPrice", "TotalVolumeTraded", "NetChangeDirection", "ChangePercentage", "NetChange",
                                                       "OfferPrice", "OfferQuantity", "OpenPrice", "ClosePrice"};

        public string[] IndexCOFeeds = new string[] {"IndexCurrentValue", "HighPrice", "LowPrice", "PreviouslyClosed", "ChangePercent", "TotalValue",
                                                     "TotalVolume", "InitialOpenValue"};

        const string ViewPortofolio = "2";
        const string ViewShares = "1";

        private List<OrderOriginatorDomainLookup> _orderOriginatorField;


        private const string OrderEntryModuleResourceName = "VeltaLor.FoxX.OrderEntryModule.Properties.Resources";
        private const string DigitFormat = "{0:n0}";

        public const string PortfolioScreenFunctionCode = "FOXX20110";
        public const string ClientInfoScreenFunctionCode = "FOXX30110";
        private OrderDetails _currentOrder;
        private COSaveConditionalOrderModel _currentConditionalOrder;
        private ObservableCollection<OrderContract> _orderContracts;
        private SharesModel _shares;
        private PortfolioPositionModel _position;
        private const string Bond_Product = "B";
        private List<double> _quantityValuesList;
        private string _dateText;
        private bool _IsAddConditionEnabled;
        private string _lastModeName;

        private decimal? _vatAmount;
        private decimal _inVatAmount;
        private decimal _outVatAmount;
        private bool isPlacingOrder;

        private DetailedOrderEntrySettingsModel _settingsModel;
        private DetailedOrderEntrySettingsModel _fieldsPlacementSettings;
        private DetailedOrderEntrySettingsModel _panelsOrder;
        private ObservableCollection<COGlobalConditionModel> _globalConditionsDectionary;
        /// <summary>
        /// A plain pass-through with no change notification, so a binding sees a replaced
        /// collection only when it reads the property again. Adds and removes inside the collection
        /// still notify through ObservableCollection.
        /// </summary>
        public ObservableCollection<COGlobalConditionModel> GlobalConditionsDectionary
        {
            get
            {
                return _globalConditionsDectionary;
            }
            set
            {
                _globalConditionsDectionary = value;
            }
        }






        /// <summary>
        /// Collects order messages as they arrive. FetchFromOrdersFeedList reads this list after a
        /// placement completes and then empties it.
        /// </summary>
        private List<VeltaLor.FoxX.TradingModelInfrastructure.Models.Order.OrderDetails> FeedRecievedOrdersList;
        private string _orderFeedStatus = string.Empty;
        private string _orderFeedTransactionType;
        private string _orderFeedExecutedQty;
        private string _orderFeedRemainingQty;
        private string _responseText = string.Empty;
        /// <summary>
        /// Private auto-property, so it is not reachable from XAML bindings.
        /// </summary>
        private bool isConditionalOrder { get; set; }


        /// <summary>
        /// The constructor only wires things up. Command CanExecute checks and the place-order
        /// completion handler later use OwnerView, View and SettingsModel, which are not set here.
        /// </summary>
        public DetailedOrderEntryViewModel(IUnityContainer container,
            LocalizationService localizationService,
            ITradingService tradingService, IMarketStructure marketStructureService,
            ILookupsService lookupsService, ILinkingManager linkingManager,
            ILogInStateManagerService logInStateManagerService, IEventAggregator eventAggregator)
        {
            // Captures the dispatcher of the constructing thread, so the view model must be
            // created on the UI thread for later marshalling to reach the view.
            _dispatcher = Dispatcher.CurrentDispatcher;
            this.LogicalRegion = LogicalRegion.ThirdPaneRegion;
            PreferdWidth = 760;

            _container = container;
            LocalizationService = localizationService;
            _tradingService = tradingService;
            _linkingManager = linkingManager;
            _logInStateManagerService = logInStateManagerService;
            _marketStructureService = marketStructureService;
            TradingLookupsService = lookupsService;
            _eventAggregator = eventAggregator;
            // The initial order is resolved from the Unity container rather than created with new,
            // so any constructor dependencies it has are supplied by the container.
            _orderDetails = _container.Resolve<OrderDetails>();
            FeedRecievedOrdersList = new List<OrderDetails>();
            // Subscribed for the whole lifetime of the view model, so the localization service
            // keeps a reference to this instance.
            LocalizationService.PropertyChanged += LocalizationServicePropertyChanged;
            _orderCalculatorBackgroundWorker.DoWork += CallOrderCalculator;
            _orderCalculatorBackgroundWorker.RunWorkerCompleted += OrderCalculatorCompleted;

            _simulateOrderBackgroundWorker.DoWork += SimulateOrder;
            // Simulation completion only clears the busy indicator. Anything else a simulation
            // produces has to be handled inside SimulateOrder.
            _simulateOrderBackgroundWorker.RunWorkerCompleted += (o, args) =>
            {
                OwnerView.EndBusyTask();
            };

            _placeOrderBackgroundWorker.DoWork += PlaceOrderAsync;
            // The order of steps matters: the busy indicator is cleared first, then
            // FetchFromOrdersFeedList shows any feed messages that arrived during the call, then
            // focus moves. When ClearOderAfterPlacement is false the entered values stay, so focus
            // goes to the clear button. When the setting is true, or SettingsModel is null, focus
            // goes back to the place button.
            _placeOrderBackgroundWorker.RunWorkerCompleted += (o, args) =>
            {
                OwnerView.EndBusyTask();
                FetchFromOrdersFeedList();
                if (SettingsModel != null && !SettingsModel.ClearOderAfterPlacement)
                {
                    View.clearButton.Focus();
                }
                else
                {
                    View.placeButton.Focus();
                }
            };
     
            _retrieveContractsBackgroundWorker.DoWork += RetriveContractsAsync;
            // After contracts load, the first one is preselected. A null or empty OrderContracts
            // leaves SelectedOrderContract as it was.
            _retrieveContractsBackgroundWorker.RunWorkerCompleted += (o, args) =>
            {
                OwnerView.EndBusyTask();
                if (OrderContracts != null && OrderContracts.Count > 0)
                {
                    SelectedOrderContract = OrderContracts[0];
                }
            };

            _savetoBasketOrdersWorker.DoWork += SaveBasketOrdersWorkerDoWork;
            _savetoBasketOrdersWorker.RunWorkerCompleted += _savetoBasketOrdersWorker_RunWorkerCompleted;
            // Each command pairs an execute method with a predicate. Buttons bound to a command
            // stay disabled until its predicate returns true.
            _reportCommand = new DelegateCommand<OrderDetails>(ExecuteReportCommand, CanExecuteReportCommand);
            _placeNewOrderCommand = new DelegateCommand<OrderDetails>(ExecutePlaceNewOrderCommand, CanExecutePlaceNewOrderCommand);
            _simulateCommand = new DelegateCommand<OrderDetails>(ExecuteSimulateCommand, CanExecuteSimulateCommand);
            _orderCalculatorCommand = new DelegateCommand<OrderDetails>(ExecuteOrderCalculatorCommand, CanExecuteOrderCalculatorCommand);
            _clearCommand = new DelegateCommand(ClearCommandExecuted, ClearCommandCanExecute);
            _bestPriceCommand = new DelegateCommand(BestPriceCommandExecuted, BestPriceCommandCanExecute);

            _viewAddConditionalCommand = new DelegateCommand<GlobalCommandEventArgs>(ExecuteAddConditionalCommand, CanExecuteAddConditionalCommand);

            _viewSymbolFilterCommand = new DelegateCommand(ExecuteViewSymbolFilter, CanViewSymbolFilter);


            // Runs last, so NonNotifiedLinkingScreens is filled before the instance is handed out.
            LoadNonNotifiedLinkingScreen();
        }
        /// <summary>
        /// Replaces NonNotifiedLinkingScreens with a new list holding one screen code on every
        /// call, discarding any earlier entries instead of appending to them.
        /// </summary>
        public void LoadNonNotifiedLinkingScreen()
        {

            //adding new linking screen

            NonNotifiedLinkingScreens = new List<string>();
            NonNotifiedLinkingScreens.Add("FOXX20115");


        }
        /// <summary>
        /// Matches feed messages to the order by OrderNumber. LastOrDefault makes the newest
        /// message win: if the list holds two messages for the same order, only the second fills
        /// the response area. The list is cleared whether or not a match is found, so messages for
        /// other orders are dropped too.
        /// </summary>
        private void FetchFromOrdersFeedList()
        {
            var orderDetail = FeedRecievedOrdersList.LastOrDefault(x => x.OrderNumber.Equals(OrderDetails.OrderNumber));
            if (orderDetail != null)
            {
                PopulateResponseAreaFields(orderDetail);
            }
            FeedRecievedOrdersList.Clear();
        }

        #region Report Handler

        /// <summary>
        /// Built lazily on first read: the routed command and its binding are created, the binding
        /// is added to OwnerView.CommandBindings, and the command is cached. OwnerView must
        /// therefore exist before the first read, and later reads return the same command without
        /// adding another binding.
        /// </summary>
        public RoutedCommand ReportUICommand
        {
            get
            {
                if (_reportUICommand == null)
                {
                    var uiCommand = new RoutedCommand("ReportCommand", typeof(OrderEntryViewModel));
                    var reportCommandBinding = new CommandBinding(uiCommand);

                    reportCommandBinding.CanExecute += ReportCmdCanExecute;
                    reportCommandBinding.Executed += ReportCmdExecuted;

                    OwnerView.CommandBindings.Add(reportCommandBinding);

                    return _reportUICommand = uiCommand;
                }

                return _reportUICommand;
            }
        }

        /// <summary>
        /// Ignores the routed parameter and always reports on the current OrderDetails.
        /// </summary>
        private void ReportCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (_reportCommand != null)
            {
                _reportCommand.Execute(OrderDetails);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The checks run in this order: a disabled owner view or any running calculate, simulate
        /// or place worker blocks the report, so the slip cannot be printed while the order is
        /// changing. Otherwise the answer comes from the delegate command's predicate. e.Handled is
        /// set only on that last path.
        /// </summary>
        private void ReportCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!OwnerView.IsEnabled)
            {
                e.CanExecute = false;
                return;
            }
            else if (_orderCalculatorBackgroundWorker.IsBusy || _simulateOrderBackgroundWorker.IsBusy || _placeOrderBackgroundWorker.IsBusy)
            {
                e.CanExecute = false;
                return;
            }
            if (_reportCommand != null)
            {
                e.CanExecute = _reportCommand.CanExecute(this.OrderDetails);
                e.Handled = true;
            }
            else
            {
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
        /// Works on the OrderDetails property rather than arg. It writes the selected client's
        /// Arabic and English names onto the current order, so SelectedClient must not be null. It
        /// looks up the Sell or Buy label in both Arabic and English cultures whatever the current
        /// UI language. The report arguments are then passed to ContextMenuService in a dictionary
        /// under OrderEntrySlipReportArgs.
        /// </summary>
        public void ExecuteReportCommand(OrderDetails arg)
        {
            var reportData = new OpenOrderEntryConfirmationSlipReportCommandArgs();
            OrderDetails.ArabicClientName = SelectedClient.ArabicFullName;
            OrderDetails.LatinClientName = SelectedClient.EnglishFullName;
            reportData.Order = OrderDetails;
            reportData.OrderMode_ar = LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, OrderSide == VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide.Sell ? "Sell" : "Buy", new CultureInfo("ar"), null);
            reportData.OrderMode_en = LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, OrderSide == VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide.Sell ? "Sell" : "Buy", new CultureInfo("en"), null);

            var initialArgs = new GlobalCommandEventArgs()
            {
                Data = new Dictionary<string, object>()
                {
                    { "OrderEntrySlipReportArgs", reportData }
                },
                Window = OwnerView.Window
            };
            ContextMenuService.Execute(initialArgs, "FOXX40140");
        }


        /// <summary>
        /// Needs both an order and an owner view, then valid required fields. The limit price is
        /// checked against the symbol tick value only for non-market orders, and a null Price is
        /// checked as 0 through GetValueOrDefault. The stop trigger price is checked only for stop
        /// orders. For example, a market stop order checks only its trigger price, and a limit
        /// order that is not a stop checks only its price.
        /// </summary>
        private bool CanExecuteReportCommand(OrderDetails obj)
        {
            if (OrderDetails == null || OwnerView == null)
            {
                return false;
            }

            return ValidateRequiredFields(obj)
                   && (OrderType.IsMarketOrder || ValidatePrice(Price.GetValueOrDefault(), OrderDetails.Symbol.TickValue, true))
                   && (!OrderType.IsStopOrder || ValidatePrice(StopLossTriggerPrice, OrderDetails.Symbol.TickValue, true));
        }

      
        #endregion

        #region Add Conditional Handler

        /// <summary>
        /// Availability follows the IsAddConditionEnabled flag alone.
        /// </summary>
        private bool CanExecuteAddConditionalCommand(GlobalCommandEventArgs args)
        {
            return IsAddConditionEnabled;
        }
        /// <summary>
        /// The caller's args.Data must contain the keys mode and SourceWindow. The dictionary
        /// indexer throws KeyNotFoundException if either key is missing. This view model itself is
        /// passed to the opened screen under AddConditionalOrderArgs.
        /// </summary>
        private void ExecuteAddConditionalCommand(GlobalCommandEventArgs args)
        {
            var initialArgs = new GlobalCommandEventArgs()
            {
                Data = new Dictionary<string, object>(),
                Window = View.Window
            };
            
            initialArgs.Data.Add("AddConditionalOrderArgs", this);
            initialArgs.Data.Add("Mode", args.Data["mode"]);
            initialArgs.Data.Add("Originator", args.Data["SourceWindow"]);
            ContextMenuService.Execute(initialArgs, "AddCoFunctionCode");
        }

        public ICommand OpenAddConditionalOrder
        {
            get
            {
                return _viewAddConditionalCommand;
            }
        }
        #endregion

        #region Symbol Filter binding
        /// <summary>
        /// Always available, so the symbol filter can open in any state.
        /// </summary>
        private bool CanViewSymbolFilter()
        {
            return true;
        }

        /// <summary>
        /// Passes this view model itself under SymbolFilterArgs, so the filter screen receives the
        /// live instance rather than a copy of its values.
        /// </summary>
        private void ExecuteViewSymbolFilter()
        {
            var initialArgs = new GlobalCommandEventArgs()
            {
                Data = new Dictionary<string, object>(),
                Window = View.Window
            };

            initialArgs.Data.Add("SymbolFilterArgs", this);
            ContextMenuService.Execute(initialArgs, "FOXX20226");
        }

        #endregion




        #region Dynmaic Condition
        public VeltaLor.FoxX.TradingLookupsInfrastructure.Models.COGlobalConditionModel selectedCondition { get; set; }
        public int selectedConditionIndex { get; set; }
        public int selectedDeleteIndex { get; set; }
        public bool IsFollowConditionalOrder { get; set; }
        public ObservableCollection<string> ExpirationTypes
        {
            get
            {
                return _expirationTypes;
            }
            set
            {
                _expirationTypes = value;
                OnPropertyChanged("ExpirationTypes");
            }
        }

        public ObservableCollection<string> ConditionStatuses
        {
            get
            {
                return _ConditionStatuses;
            }
            set
            {
                _ConditionStatuses = value;
                OnPropertyChanged("ConditionStatuses");
            }
        }

        public string ExpirationTypeEntry
        {
            get
            {
                return _expirationTypeEntry;
            }
            set
            {
                _expirationTypeEntry = value;
                OnPropertyChanged("ExpirationTypeEntry");
                // OnChangeExpirtaionType runs after the change notification, so it already sees
                // the new expiration type.
                OnChangeExpirtaionType();
            }
        }
        public string ValidityPeriod
        {
            get
            {
                return _validityPeriod;
            }
            set
            {
                _validityPeriod = value;
                OnPropertyChanged("ValidityPeriod");
            }
        }
        public string ValidityDate
        {
            get
            {
                return _ValidityDate;
            }
            set
            {
                _ValidityDate = value;
                OnPropertyChanged("ValidityDate");
            }
        }
        public DateTime? ExpiryDateCO
        {
            get
            {
                return _expiryDateCO;
            }
            set
            {
                _expiryDateCO = value;
                // A date in the past is replaced by the current time. For example, setting
                // yesterday stores DateTime.Now, while null and future dates are kept as given.
                // The notification fires in every case, so a bound picker redisplays the clamped
                // value.
                if(_expiryDateCO != null && DateTime.Compare((DateTime)_expiryDateCO, DateTime.Now) < 0)
                {
                    _expiryDateCO = DateTime.Now;
                }
                    OnPropertyChanged("ExpiryDateCO");
            }
        }
        public string SelectedConditionStatus
        {
            get
            {
                return _SelectedConditionStatus;
            }
            set
            {
                _SelectedConditionStatus = value;
                OnPropertyChanged("SelectedConditionStatus");
            }
        }
        public Visibility IsConditionExpirationSectionVisible
        {
            get
            {
                // Visibility is derived from the conditions container, not from the stored field:
                // it is Visible only when the container exists and has at least one child. Calling
                // the setter still raises the notification, which makes bindings read this getter
                // again.
                if(conditionsContainer != null && conditionsContainer.Children.Count > 0)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
            set
            {
                _IsConditionExpirationSectionVisible = value;
                OnPropertyChanged("IsConditionExpirationSectionVisible");
            }
        }
        public Visibility IsValidatyPeriodVisible
        {
            get
            {
                return _IsValidatyPeriodVisible;
            }
            set
            {
                _IsValidatyPeriodVisible = value;
                OnPropertyChanged("IsValidatyPeriodVisible");
            }
        }
        public Visibility IsValidatyDateVisible
        {
            get
            {
                return _IsValidatyDateVisible;
            }
            set
            {
                _IsValidatyDateVisible = value;
                OnPropertyChanged("IsValidatyDateVisible");
            }
        }


        #endregion
        /// <summary>
        /// Static, so the same cached order is shared by every instance of this view model.
        /// </summary>
        public static OrderDetails CachedOrderDetails
        {
            get
            {
                return _cachedOrderDetails;
            }
        }
        public ObservableCollection<Symbol> AllSymbols
        {
            // Filled on first read from the market structure service's current online symbols.
            // Later changes to that source do not reach this collection.
            get { return _allSymbols ?? (_allSymbols = new ObservableCollection<Symbol>(_marketStructureService.TradingOnlineSymbols)); }
        }

        public IList<StopLossDirection> StopLosDirections
        {
            // Builds a new list from the lookup service on every read, casting each item to
            // StopLossDirection. Nothing is cached.
            get { return _tradingLookupsService.GetLookup<StopLossDirection>().ToArray().Select(item => (StopLossDirection)item).ToList(); }
        }

        public bool IsOrderOriginatorMandatory
        {
            get
            {
                // True when at least one ControlOrderOriginator lookup item has IsMandatory set.
                // It is evaluated again on every read.
                return _tradingLookupsService.GetLookup<ControlOrderOriginator>().FirstOrDefault(x => ((ControlOrderOriginator)x).IsMandatory) != null;
            }
        }
        public Visibility OrderOriginatorVisibility
        {
            get
            {
                // The originator field is shown only to users whose login type is Maker. Every
                // other login type collapses it.
                if (!_logInStateManagerService.CurrentUser.LoginType.Equals(LogInInfrastructure.Models.UserType.Maker))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

    }
}

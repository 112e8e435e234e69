/*
 * Backs the order entry screen. It exposes lookup lists from the trading lookups service, filtered
 * by the current order side, and holds the order, VAT and client account state the view binds to.
 * Setting CurrentOrder or CurrentConditionalOrder loads order details: a regular or basket order
 * is fetched through the view's long-running call, and its completion replaces OrderDetails.
 * Setting SelectedClient clears contract data when the client changes. A non-null client starts a
 * background client-data update; a null client instead notifies the linking manager about funds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models;
using ILogger = VeltaLor.Infrastructure.Logging.ILogger;
using VeltaLor.FoxX.TradingModelInfrastructure;
using OrderSide = VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide;
using Symbol = VeltaLor.FoxX.PricingModelInfrastructure.Models.Symbol;
using Custodian = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Custodian;
using CashAccount = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.CashAccount;
using VeltaLor.FoxX.OrderEntryModule.Model;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class OrderEntryViewModel : SavableViewModel<OrderEntryPersistenceObject>, IDataErrorInfo,ILinkable, IOrderCalculator
    {
        private Label Or_lbl;
        #region fields

        private IUnityContainer _container;
        LocalizationService _localizationService;
        /// <summary>
        /// Supplies the shared client list and the regular and saved (basket) order detail lookups
        /// used when CurrentOrder is set.
        /// </summary>
        private readonly ITradingService _tradingService;
        private IMarketStructure _marketStructureService;
        private ILookupsService _tradingLookupsService;
        private ILinkingManager _linkingManager;
        
        private readonly ILogInStateManagerService _logInStateManagerService;
        #endregion

        #region Properties
        private OrderDetails _orderDetails;

        private OrderDetails _beforeConfirmationOrderDetails;

        private COSaveConditionalOrderModel _saveConditionalDetails;

        #endregion
        private string _responseText;
        private Client _selectedClient;
        private SecureString _password;
        private string _statusWarnningConfirmation;
        /// <summary>
        /// In this file it is raised only for the duration of the automatic selection in
        /// HandleClient, so code running during that SetClient call can tell the selection was not
        /// made by the user.
        /// </summary>
        private bool _isFromClientPortfolioCached;

        private const string VIEW_PORTOFOLIO = "2";
        private const string VIEW_SHARES = "1";

        private bool _fromProductFilterBox;

        private bool _isfromloclizationchanged;

        #region METAData
        private WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData _viewMetaData;
        #endregion


        /// <summary>
        /// This represent the order model that may be simulated several times 
        /// before we sent it, so we save this original model.
        /// </summary>
        private OrderDetails _tempBasketOrderDetails;

        #region Screen mode constants
        private const string Bond_Product = "B";
        #endregion

        private const string OrderEntryModuleResourceName = "VeltaLor.FoxX.OrderEntryModule.Properties.Resources";

        #region Screens Function codes
        /// <summary>
        /// Holds the current port folio function code
        /// </summary>
        public const string PortfolioScreenFunctionCode = "FOXX20110";
        /// <summary>
        /// Holds the CIF function code
        /// </summary>
        public const string ClientInfoScreenFunctionCode = "FOXX30110";
        #endregion

        #region Commands

        private RoutedCommand _placeNewOrderUICommand;

        private DelegateCommand<OrderDetails> _placeNewOrderCommand;

        private RoutedCommand _simulateUICommand;

        private DelegateCommand<OrderDetails> _simulateCommand;

        private RoutedCommand _calculateHitTakeUICommand;

        private DelegateCommand<OrderDetails> _calculateHitTakeCommand;

        private RoutedCommand _clearUICommand;

        private RoutedCommand _retrieveCoreBankingInfoUICommand;

        private DelegateCommand<OrderDetails> _retrieveCoreBankingInfoCommand;

        private DelegateCommand _viewOrderCalculatorCommand;

        private DelegateCommand _viewSymbolFilterCommand;

        private DelegateCommand<GlobalCommandEventArgs> _viewAddConditionalCommand;

        #endregion

        private Dispatcher _dispatcher;
        private decimal? _vatAmount;
        private decimal _inVatAmount;
        private decimal _outVatAmount;
        private ObservableCollection<Symbol> _allSymbols;
        private List<OrderOriginatorDomainLookup> _orderOriginatorField;
        private OrderDetails _currentOrder;
        private COSaveConditionalOrderModel _currentConditionalOrder;
        private ObservableCollection<OrderContract> _orderContracts;
        private int? _availableShares;
        private int? _outstandingShares;
        private decimal? _purchasePower;
        private decimal? _blockedAmount;
        private decimal? _outstandingBuyAmount;
        private string _dateText;
        private bool _IsAddConditionEnabled;
        /// <summary>
        /// The setter writes through to OrderDetails.VatAmount, so OrderDetails must already be
        /// non-null when this is assigned, or a NullReferenceException is thrown before
        /// PropertyChanged is raised.
        /// </summary>
        public decimal? VatAmount
        {
            get { return _vatAmount; }
            set
            {
                _vatAmount = value;
                OrderDetails.VatAmount = value;
                OnPropertyChanged("VatAmount");
            }
        }
        /// <summary>
        /// Unlike VatAmount, this value stays in the view model and is not copied into
        /// OrderDetails.
        /// </summary>
        public decimal InVatAmount
        {
            get { return _inVatAmount; }
            set
            {
                _inVatAmount = value;
                OnPropertyChanged("InVatAmount");
            }
        }
        public decimal OutVatAmount
        {
            get { return _outVatAmount; }
            set
            {
                _outVatAmount = value;
                OnPropertyChanged("OutVatAmount");
            }
        }

        private OrderEntryView _view;

        private string _lastModeName;

        /// <summary>
        /// Static, so every OrderEntryViewModel instance reads the same cached order; nothing in
        /// this file assigns it.
        /// </summary>
        public static OrderDetails CachedOrderDetails
        {
            get { return _cachedOrderDetails; }
        }

        private Visibility _iSDisplayingOrderExtraDetails;
        private Image Btn_EditCondition;
        private Image Btn_RemoveCondition;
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
        private RoutedCommand _reportUICommand;
        private DelegateCommand<OrderDetails> _reportCommand;
        private OrderEntrySettingsModel _settingsModel;

        /// <summary>
        /// Built once, on the first read, from a ToList snapshot of the market structure's online
        /// symbols; symbols added to that source later do not appear here until the field is reset.
        /// </summary>
        public ObservableCollection<Symbol> AllSymbols
        {
            get
            {
                return _allSymbols ?? (_allSymbols = new FoxObservableCollection<Symbol>(_marketStructureService.TradingOnlineSymbols.ToList()));
            }
        }


        /// <summary>
        /// A new list is built on every read, and each lookup item is cast to StopLossDirection, so
        /// an item of any other type would throw InvalidCastException.
        /// </summary>
        public IList<StopLossDirection> StopLosDirections
        {
            get
            {
                return new List<StopLossDirection>(Array.ConvertAll(_tradingLookupsService.GetLookup<StopLossDirection>(string.Empty).ToArray(), item => (StopLossDirection)item));
            }
        }

        /// <summary>
        /// True as soon as any ControlOrderOriginator lookup entry has IsMandatory set; with no
        /// such entry it is false.
        /// </summary>
        public bool IsOrderOriginatorMandatory
        {
            get
            {
                return _tradingLookupsService.GetLookup<ControlOrderOriginator>(string.Empty).
                                FirstOrDefault(x => ((ControlOrderOriginator)x).IsMandatory) != null;
            }
        }

        /// <summary>
        /// Only users whose LoginType equals UserType.Admin see the originator field; for every
        /// other user type it is collapsed.
        /// </summary>
        public Visibility OrderOriginatorVisibility
        {
            get
            {
                if (!_logInStateManagerService.CurrentUser.LoginType.Equals(UserType.Admin))
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The originator can be chosen only while the screen is in New mode; in any other mode the
        /// field is read-only.
        /// </summary>
        public bool OrderOriginatorEnabled
        {
            get
            {
                return _screenMode == ScreenMode.New;
            }
        }

        /// <summary>
        /// Filled on first read and then cached, so a later change to IsOrderOriginatorMandatory or
        /// to the lookup does not rebuild this list.
        /// </summary>
        public List<OrderOriginatorDomainLookup> OrderOriginatorField
        {
            get
            {
                return _orderOriginatorField ?? (_orderOriginatorField = GetOrderOriginatorLookups());
            }
        }

        /// <summary>
        /// Returns null when the lookup itself is null. For example, three originator entries and
        /// no mandatory flag give a list of four, with a blank entry with a null ID at index 0 so
        /// the user can leave the field empty. If any entry is mandatory, the list holds only the
        /// three real entries.
        /// </summary>
        public List<OrderOriginatorDomainLookup> GetOrderOriginatorLookups()
        {
            if (_tradingLookupsService.GetLookup<OrderOriginatorDomainLookup>(string.Empty) == null)
            {
                return null;
            }

            var lookups = new List<OrderOriginatorDomainLookup>(Array.ConvertAll(_tradingLookupsService.GetLookup<OrderOriginatorDomainLookup>(string.Empty).ToArray(), item => (OrderOriginatorDomainLookup)item));

            if (!IsOrderOriginatorMandatory)
            {
                lookups.Insert(0,
                    new OrderOriginatorDomainLookup
                    {
                        ID = null,
                        ArabicFullName = string.Empty,
                        EnglishFullName = string.Empty
                    });
            }

            return lookups;
        }

        /// <summary>
        /// Rebuilt on every read and filtered by the current OrderSide. On the buy side it keeps
        /// fields with IsBuy; on the sell side it keeps fields with Isell. A field with both flags
        /// appears on either side. Any other side yields an empty list.
        /// </summary>
        public BindingList<StopLossOrderField> StopLossOrderFields
        {
            get
            {
                if (_tradingLookupsService.GetLookup<StopLossOrderField>(string.Empty) == null)
                {
                    return null;
                }

                return new BindingList<StopLossOrderField>(new BindingList<StopLossOrderField>(Array.ConvertAll(_tradingLookupsService.GetLookup<StopLossOrderField>(string.Empty).ToArray(), item => (StopLossOrderField)item))
                    .Where(filed => (((filed.IsBuy && OrderSide.Equals(OrderSide.Buy)) || (filed.Isell && OrderSide.Equals(OrderSide.Sell))))).ToList());
            }
        }

        /// <summary>
        /// Assigning a new list also re-runs FilterOrderTypes, so FilteredOrderTypes must already
        /// hold a non-null list when this setter is used.
        /// </summary>
        public List<OrderType> OrderTypes
        {
            get
            {
                return _orderTypes;
            }
            set
            {
                _orderTypes = value;
                OnPropertyChanged("OrderTypes");
                FilterOrderTypes();
            }
        }

        /// <summary>
        /// Gets all the order sides.
        /// </summary>
        public IList<OrderSideModel> OrderSides
        {
            get
            {
                return new List<OrderSideModel>(Array.ConvertAll(_tradingLookupsService.GetLookup<OrderSideModel>(string.Empty).ToArray(), item => (OrderSideModel)item));
            }
        }

        public BindingList<OrderType> FilteredOrderTypes
        {
            get { return _filteredOrderTypes; }
            set { _filteredOrderTypes = value; OnPropertyChanged("FilteredOrderTypes"); }
        }

        /// <summary>
        /// Filters the order types according to the current order side (buy or sell)
        /// </summary>
        private void FilterOrderTypes()
        {
            // The existing list is cleared and refilled in place, so controls already bound to it
            // follow the change without a new instance being assigned.
            FilteredOrderTypes.Clear();
            // Any state where IsBuy is false takes the sell branch, so only types flagged IsSell
            // are kept there.
            if (IsBuy)
            {
                foreach (OrderType orderType in OrderTypes)
                {
                    if (orderType.IsBuy)
                    {
                        FilteredOrderTypes.Add(orderType);
                    }
                }
            }
            else
            {
                foreach (OrderType orderType in OrderTypes)
                {
                    if (orderType.IsSell)
                    {
                        FilteredOrderTypes.Add(orderType);
                    }
                }
            }

            // Raised after the refill so bindings re-read the property as a whole, on top of the
            // per-item notifications the list raises.
            OnPropertyChanged("FilteredOrderTypes");
        }

        public BindingList<OrderPeriod> OrderPeriods
        {
            get { return _orderPeriods; }
            set { _orderPeriods = value; OnPropertyChanged("OrderPeriods"); }
        }

        public BindingList<OrderFillTerm> FillTerms
        {
            get { return _fillTerms; }
            set { _fillTerms = value; OnPropertyChanged("FillTerms"); }
        }

        public BindingList<Custodian> Custodians
        {
            get { return _custodians; }
            set { _custodians = value; OnPropertyChanged("Custodians"); }
        }

        public BindingList<CashAccount> CashAccounts
        {
            get { return _cashAccounts; }
            set { _cashAccounts = value; OnPropertyChanged("CashAccounts"); }
        }

        /// <summary>
        /// The filter button shows only when the logged-in user's function codes contain this exact
        /// code; otherwise it is collapsed.
        /// </summary>
        public Visibility CanOpenSymbolFilter
        {
            get
            {
                if (!_logInStateManagerService.GetUserFunctionCodes().Any(x => x.Code == "FOXX20226"))
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns the trading service's collection directly, so every screen using that service
        /// sees the same client list.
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
                // Always routed with fromLinking false. For a non-null client, SetClient returns
                // before raising PropertyChanged here.
                SetClient(value, false);
            }
        }

        public OrderDetails CurrentOrder
        {
            get { return _currentOrder; }
            set
            {
                // Assigning starts an asynchronous load of the order's details; the backing field
                // changes at once, but OrderDetails is replaced only when the load completes.
                SetOrderDetailsModel(value);
            }
        }


        public COSaveConditionalOrderModel CurrentConditionalOrder
        {
            get { return _currentConditionalOrder; }
            set
            {
                SetConditionalOrderDetailsModel(value);
            }
        }

        /// <summary>
        /// These dictionaries and AllExpressionTypes are static, so they are shared by all
        /// instances of the view model.
        /// </summary>
        public static Dictionary<String, ObservableCollection<COExpressionOperatorsModel>> OpsDectionary { get; set; }
        public static Dictionary<String, ObservableCollection<COExpressionVariablesModel>> VarsDectionary { get; set; }

        public static ObservableCollection<COExpressionTypeModel> AllExpressionTypes { get; set; }
        public ObservableCollection<COGlobalConditionModel> GlobalConditionsDectionary { get; set; }
        private bool isConditionalOrder { get; set; }




        private void SetConditionalOrderDetailsModel(COSaveConditionalOrderModel value)
        {
            // The busy indicator is ended before anything else, so it is cleared even if the
            // assignment below throws.
            View.EndBusyTask();
            InfrastructureFacade.Instance.Logger.Log("[CO] Modify CO Before binding Details", Category.Info, Priority.High, "log.log");
            // Any exception is logged and swallowed. A null value, for example, sets the field to
            // null and sets isConditionalOrder, then fails at the OrderDetails read; OrderDetails
            // keeps its previous value while the flag stays true.
            try
            {
                _currentConditionalOrder = value;
                isConditionalOrder = true;
                OrderDetails = _currentConditionalOrder.OrderDetails;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] SetConditionalOrderDetailsModel :" + ex.Message, Category.Exception, Priority.High, "exceptions.log");
            }

        }



        private void SetOrderDetailsModel(OrderDetails value)
        {
            _currentOrder = value;
            // Both OrderNumber and ClientID must be non-empty for the regular order path. An order
            // with an empty OrderNumber and IsBasketOrder true takes the basket path instead. When
            // neither holds, no load starts and OrderDetails is left unchanged.
            if (_currentOrder != null
                && !string.IsNullOrEmpty(_currentOrder.OrderNumber)
                && !string.IsNullOrEmpty(_currentOrder.ClientID))
            {
                // The anonymous type built here must keep the same property names, types and order
                // as the template in GetOrderDetailsAsync. C# treats two anonymous types as the
                // same type only when all three agree, so the Cast call relies on that match.
                var getOrderDetailsArgs = new { ClientId = _currentOrder.ClientID, OrderNumber = _currentOrder.OrderNumber, Password = "ANY THING TO PASS PASSOWRD VALIDATION" };
                View.CallLongRunningMethod(() => View.CallLongRunningMethod(GetOrderDetailsAsync, getOrderDetailsArgs,
                    GetOrderDetailsCompleted));

            }
            else if (_currentOrder != null && _currentOrder.IsBasketOrder)
            {
                // Only the basket number is passed; the template in GetBasketOrderDetailsAsync
                // must have the same single string property.
                var getOrderDetailsArgs = new { BasketOrderNumber = _currentOrder.BasketOrderNumber };
                View.CallLongRunningMethod(() => View.CallLongRunningMethod(GetBasketOrderDetailsAsync, getOrderDetailsArgs,
                    GetOrderDetailsCompleted));
            }
        }
        /// <summary>
        /// Shared completion for both the regular and basket loads; it ends the busy state first so
        /// the screen is released on every path.
        /// </summary>
        private void GetOrderDetailsCompleted(object result, Exception error)
        {
            View.EndBusyTask();

            // On error the message is logged and shown, and OrderDetails keeps whatever it held
            // before the load.
            if (error != null)
            {
                InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] GetOrderDetailsCompleted :" + error.Message, Category.Exception, Priority.High, "exceptions.log");
                MessageBox.Show(error.Message);
                return;
            }

            // The is check already excludes null, so an empty or differently typed result leaves
            // the screen unchanged without a message.
            if (result != null && result is OrderDetails)
            {
                OrderDetails = result as OrderDetails;
                OnPropertyChanged("OrderDetails");
            }
        }

        /// <summary>
        /// Runs through View.CallLongRunningMethod. The service's out message is not used; only the
        /// returned object reaches GetOrderDetailsCompleted.
        /// </summary>
        private object GetOrderDetailsAsync(object arg)
        {
            string message;
            var getOrderDetailsArgs = Cast(new { ClientId = "", OrderNumber = "", Password = "" }, arg);
            return _tradingService.GetOrderDetails(getOrderDetailsArgs.ClientId, getOrderDetailsArgs.OrderNumber, getOrderDetailsArgs.Password, out message);
        }

        /// <summary>
        /// Reads a saved basket order by number; as with the regular path, the service message is
        /// not passed on.
        /// </summary>
        private object GetBasketOrderDetailsAsync(object arg)
        {
            string message;
            var getOrderDetailsArgs = Cast(new { BasketOrderNumber = "" }, arg);
            return _tradingService.GetSavedOrderDetails(getOrderDetailsArgs.BasketOrderNumber, out message);
        }


        /// <summary>
        /// The getter builds a new OrderContract carrying only the ID on each read, and returns
        /// null when OrderDetails has no contract number. The setter stores just the ID, or null
        /// when the value is null.
        /// </summary>
        public OrderContract SelectedOrderContract
        {
            get
            {
                if (!string.IsNullOrEmpty(OrderDetails.ContractNumber))
                {
                    return new OrderContract() { ID = OrderDetails.ContractNumber };
                }

                return null;
            }
            set
            {
                OrderDetails.ContractNumber = value == null ? null : value.ID;
                OnPropertyChanged("SelectedOrderContract");
            }
        }

        public ObservableCollection<OrderContract> OrderContracts
        {
            // Lazily created as an empty collection so bindings get a list on first read;
            // assigning null through the setter still makes the next read create a new empty one.
            get { return _orderContracts ?? (_orderContracts = new ObservableCollection<OrderContract>()); }

            set
            {
                _orderContracts = value;
                OnPropertyChanged("OrderContracts");
            }
        }

        /// <summary>
        /// A client is picked automatically only when the list holds exactly one; with zero or
        /// several clients the current selection is kept.
        /// </summary>
        private void HandleClient()
        {
            if (ClientList != null && ClientList.Count == 1)
            {
                _isFromClientPortfolioCached = true;
                SelectedClient = ClientList.FirstOrDefault();
                _isFromClientPortfolioCached = false;
            }
        }

        /// <summary>
        /// Sets the client value.
        /// </summary>
        /// <param name="value">The client to set.</param>
        /// <param name="fromLinking">Indicate that the client is set from
        /// linking</param>
        private void SetClient(Client value, bool fromLinking)
        {

            // When tracing is on, the old and new client, a stack trace and the current order
            // details are written to the client-change log before anything changes.
            if (Infrastructure.Constants.Constants.TracingMode)
            {
                InfrastructureFacade.Instance.Logger.Log("Client Will Change for ViewID " + ViewID + " From : " + _selectedClient + " To : " + value
                                                              + " \n " + InfrastructureFacade.Instance.GetStackTrace(), Category.Info,
                                                         Priority.High, "Client_Change.LOG");
                InfrastructureFacade.Instance.Logger.Log("Current Order Details = " + OrderDetails , Category.Info,
                                                        Priority.High, "Client_Change.LOG");
            }
            // Contract data is kept only when the same client is set again; a null value or any
            // client that is not Equal to the current one clears it first.
            if (value == null || !value.Equals(_selectedClient))
            {
                ClearContractsData();
            }

            // Stored before the worker starts, because the worker parameters are built from
            // SelectedClient, which reads this field.
            _selectedClient = value;

            if (value != null)
            {
                // The wrapper carries the client and the linking flag together, because RunAsync
                // passes the worker a single parameter object.
                var workerParams = new ResultWrapper<Client, bool>(SelectedClient, fromLinking);

                _updateClientDataWorker.RunAsync(UpdateClientDataAsync, workerParams,
                                                 UpdateClientDataWorkerComleted);
                // Returns without raising PropertyChanged here for a non-null client; the
                // notification is left to the worker's completion path.
                return;
            }
            else
            {
                // notify the linking manager about the funds
                if (!fromLinking)
                    _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Funds);
            }

            // Reached only when the client is null, after the funds notification has been sent for
            // a non-linking change.
            OnPropertyChanged("SelectedClient");
        }
    }
}

/*
 * Keeps a filtered list of executed orders for a grid and keeps it current from two sources.
 * Incoming OrderMonitorEvent orders that pass ApplyFilter are inserted at the top of the list. Any
 * filter change rebuilds the whole list from CashedOrdersService.ExecutedOrders through the same
 * ApplyFilter predicate. Choosing a client first refreshes that client's data on a background
 * worker, then selects its first active portfolio and refilters. Buy and sell colours, font, grid
 * layout and expander states are saved to and restored from a string-keyed dictionary. View must
 * be assigned before client selection, transaction-type changes or any state call, because those
 * paths dereference it without checking.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VeltaLor.FoxX.ExecutionTickerModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Settings;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.ExecutionTickerModule.ViewModels
{
    public class ExecutionTickerViewModel : SavableViewModel<Dictionary<string, object>>, IOrderRowColored
    {
        #region Properties

        /// <summary>
        /// One row of the transaction-type checklist. It pairs a lookup value with the check state
        /// the user toggles in the view.
        /// </summary>
        public class TransactionTypeListItem
        {
            #region Public Properties

            public TransactionType TransactionType { get; set; }

            public Boolean IsChecked { get; set; }

            #endregion Public Properties
        }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Function code under which the "Duplicate" command is injected into the context menu.
        /// FillParameters also matches on it to decide when to supply the duplicate-order argument.
        /// </summary>
        private const String OrderEntryFunctionCode = "FOXX20125";
        /// <summary>
        /// Function code passed to ContextMenuService.Execute when opening order transaction
        /// details.
        /// </summary>
        private const String OrderTransactionDetailsFunctionCode = "FOXX060206";
        /// <summary>
        /// Resource base name used for every localized lookup in this class, including the "All"
        /// text that ApplyFilter compares against.
        /// </summary>
        private const String ResourcesName = "VeltaLor.FoxX.ExecutionTickerModule.Properties.Resources";
        FontFamily _selectedFont = new FontFamily("Segoe UI");
        double _selectedFontSize = 12d;

        private readonly ILogInStateManagerService _logInStateManagerService;
        private readonly ITradingService _tradingService;
        private readonly ICashedOrdersService _cashedOrdersService;
        private readonly ILookupsService _tradingLookupsService;
        /// <summary>
        /// Both colour holders are readonly and mutated in place through FromColor. Their identity
        /// therefore never changes, and saved state stores copies rather than these instances.
        /// </summary>
        private readonly ColorInfo _buyColor = new ColorInfo();
        private readonly ColorInfo _sellColor = new ColorInfo();

        /// <summary>
        /// Uses TransactionTypeEqualityComparer rather than reference equality. TransactionTypes
        /// builds new list items on every read, so Contains must match types that are equal but are
        /// different objects.
        /// </summary>
        private readonly HashSet<TransactionType> _selectedTransactionsTypes = new HashSet<TransactionType>(new TransactionTypeEqualityComparer());
        private FoxBindingList<OrderDetails> _orderExecutionModelsCollection;
        private readonly IMarketStructure _marketStructure;
        private readonly SubscriptionToken _subscriptionToken;
        private readonly IEventAggregator _eventAggregator;
        private ExecutionTickerView _view;
        /// <summary>
        /// Shared by the client-data refresh and by GetClientIdAsync, so both kinds of work go
        /// through the same worker.
        /// </summary>
        private readonly QueuedBackgroundWorker _updateDataWorker = new QueuedBackgroundWorker();

        private Client _selectedClient;
        private List<Bank> _BankList = new List<Bank>();
        private Portfolio _selectedPortfolio;
        private ObservableCollection<BaseModel> _brokerList = null;
        private BaseModel _selectedBroker;
        private ObservableCollection<Symbol> _symbols;
        private Symbol _selectedSymbol;
        private Boolean _showRejectedTransactions;
        private Bank _SelectedBank;
        private Boolean _IsChecked;
        private List<OrderSideModel> _OrderSides = new List<OrderSideModel>();
        private OrderSideModel _SelectedOrderSide;
        private OrderDetails _selectedExecutedOrder;
        private OpenOrderEntryCommandArgs _openDuplicateOrderCommandArgument;
        private string _groupHeader;


        #endregion

        public FontFamily SelectedFont
        {
            get => _selectedFont;
            set
            {
                _selectedFont = value;
                OnPropertyChanged("SelectedFont");
            }
        }

        public double SelectedFontSize
        {
            get => _selectedFontSize;
            set
            {
                _selectedFontSize = value;
                OnPropertyChanged("SelectedFontSize");
            }
        }

        #region Properties

        /// <summary>
        /// The setter writes into the existing ColorInfo and then raises "OrderType" on every
        /// loaded order. This makes any binding on OrderType re-read, so rows shown with the old
        /// colour can pick up the new one. OrderExecutionModelsCollection must already exist when
        /// this runs.
        /// </summary>
        public Color BuyColor
        {
            get => (Color)_buyColor;
            set
            {
                _buyColor.FromColor(value);
                OnPropertyChanged("BuyColor");
                foreach (OrderDetails order in OrderExecutionModelsCollection)
                    order.RaisePropertyChange("OrderType");
            }
        }

        public Color SellColor
        {
            get => (Color)_sellColor;
            set
            {
                _sellColor.FromColor(value);
                OnPropertyChanged("SellColor");
                foreach (OrderDetails order in OrderExecutionModelsCollection)
                    order.RaisePropertyChange("OrderType");
            }
        }

        public FoxBindingList<OrderDetails> OrderExecutionModelsCollection
        {
            get => _orderExecutionModelsCollection;
            set
            {
                _orderExecutionModelsCollection = value;
                OnPropertyChanged("OrderExecutionModelsCollection");
            }
        }

        public IMarketStructure MarketStructureModel => _marketStructure;

        /// <summary>
        /// Assigning the view immediately rebuilds the selected transaction-type set from the
        /// view's checklist and refilters. Every type is checked by default, because
        /// TransactionTypes marks all items checked while View is null.
        /// </summary>
        public ExecutionTickerView View
        {
            get => _view;
            set
            {
                _view = value;
                TransactionTypesListSelectionChanged();
            }
        }



        /// <summary>
        /// Re-evaluated on every read from the current user's ShowClientSearch flag. Nothing here
        /// raises a change notification, so the binding only updates when it is read again.
        /// </summary>
        public Visibility ClientBoxVisibility
        {
            get
            {
                if (_logInStateManagerService.CurrentUser.ShowClientSearch)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        public FoxObservableCollection<Client> ClientList
        {
            get { return _tradingService.ClientsList; }
        }

        public Client SelectedClient
        {
            get { return _selectedClient; }
            // The client change goes through SetClientBackingField. For a non-null client, the
            // change notification is deferred until the background refresh finishes.
            set { SetClientBackingField(value); }
        }

        /// <summary>
        /// Setting the portfolio raises a notification only; it does not refilter here. The new
        /// value applies on the next FilterOrders call or incoming event.
        /// </summary>
        public Portfolio SelectedPortfolio
        {
            get { return _selectedPortfolio; }
            set
            {
                _selectedPortfolio = value;
                OnPropertyChanged("SelectedPortfolio");
            }
        }

        public ObservableCollection<BaseModel> BrokerList
        {
            get
            {
                // Built once, on first read, from the Broker lookup with each item viewed as
                // BaseModel. Later lookup changes are not reflected.
                return _brokerList ?? (_brokerList = new ObservableCollection<BaseModel>(
                    Array.ConvertAll(_tradingLookupsService.GetLookup<Broker>().ToArray(),
                        item => item as BaseModel)));
            }
        }

        public BaseModel SelectedBroker
        {
            get { return _selectedBroker; }
            set
            {
                _selectedBroker = value;
                OnPropertyChanged("SelectedBroker");
                FilterOrders();
            }
        }

        public ObservableCollection<Symbol> Symbols
        {
            // Copies MarketStructureModel.TradingSymbols on first read and keeps that copy
            // afterwards.
            get { return _symbols ?? (_symbols = new ObservableCollection<Symbol>(MarketStructureModel.TradingSymbols)); }
        }

        public Symbol SelectedSymbol
        {
            get { return _selectedSymbol; }
            set
            {
                _selectedSymbol = value;
                OnPropertyChanged("SelectedSymbol");
                // Broker, symbol and the rejected-transactions flag each refilter immediately when
                // set.
                FilterOrders();
            }
        }

        public Boolean ShowRejectedTransactions
        {
            get { return _showRejectedTransactions; }
            set
            {
                _showRejectedTransactions = value;
                OnPropertyChanged("ShowRejectedTransactions");
                FilterOrders();
            }
        }

        #endregion

        #region Bank, own orders and order side filters
        public List<Bank> BankList //Produces the List that will show in the CombBox
        {
            get
            {
                // A new list is built on every read, and an "All" entry with ID "-1" is put first.
                // ApplyFilter treats ID "-1" as no bank filter, so picking "All" shows orders from
                // every bank.
                _BankList.Clear();
                _BankList = new List<Bank>(
                       Array.ConvertAll(_tradingLookupsService.GetLookup<Bank>().ToArray(),
                       item => (Bank)item));
                _BankList.Insert(0, new Bank { ID = "-1", EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourcesName, "All") ,ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourcesName, "All") });

                return _BankList;
            }
        }

        public Bank SelectedBank //Produces the value which the combBox holds
        {
            get { return _SelectedBank; }
            // Like IsChecked below, setting the bank only raises a notification. The filter picks
            // it up on the next rebuild or incoming order.
            set
            {
                _SelectedBank = value;
                OnPropertyChanged("SelectedBank");
            }
        }

        /// <summary>
        /// When true, ApplyFilter keeps only orders whose CreatedByID equals the current user's
        /// LoginID.
        /// </summary>
        public Boolean IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public List<OrderSideModel> OrderSides //Produces the List that will show in the CombBox
        {
            get
            {
                // Rebuilt on every read. The "All" entry leaves Side unset and is recognised in
                // ApplyFilter only by its localized English name, so it must match the "All"
                // resource read there.
                _OrderSides.Clear();
                _OrderSides = new List<OrderSideModel>(
                       Array.ConvertAll(_tradingLookupsService.GetLookup<OrderSideModel>().ToArray(),
                       item => (OrderSideModel)item));
                _OrderSides.Insert(0, new OrderSideModel { EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourcesName, "All"), ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourcesName, "All") });

                return _OrderSides;
            }
        }

        public OrderSideModel SelectedOrderSide //Produces the value which the combBox holds
        {
            get { return _SelectedOrderSide; }
            set
            {
                // A null value keeps the previous selection, but the change notification is still
                // raised so the combo box re-reads the kept value.
                if (value != null)
                {
                    _SelectedOrderSide = value;
                }
                OnPropertyChanged("SelectedOrderSide");
            }
        }
        #endregion

        #region Ctor

        public ExecutionTickerViewModel(IMarketStructure marketStructure, ITradingService tradingService,
            IUnityContainer container, IEventAggregator eventAggregator, ICashedOrdersService cashedOrdersService,
            ILookupsService lookupsService, ILogInStateManagerService logInStateManagerService)
        {
            // Places the view in the document region with a preferred size of 860 by 400.
            LogicalRegion = LogicalRegion.DocumentRegion;
            PreferdWidth = 860;
            PreferdHeight = 400;

            _marketStructure = marketStructure;
            _eventAggregator = eventAggregator;
            _cashedOrdersService = cashedOrdersService;
            _tradingLookupsService = lookupsService;
            _tradingService = tradingService;
            _logInStateManagerService = logInStateManagerService;
            GroupHeader = Header;
            // The collection must exist before InitializeScreenColors, because the BuyColor and
            // SellColor setters loop over it.
            _orderExecutionModelsCollection = new FoxBindingList<OrderDetails>();
            InitializeScreenColors();
            // Prism subscription: the handler runs on the publishing thread, the subscriber is
            // kept strongly referenced (the true argument), and ApplyFilter screens each published
            // order. Because the reference is strong, ViewClosing must unsubscribe with this
            // token.
            _subscriptionToken = _eventAggregator.GetEvent<OrderMonitorEvent>()
                .Subscribe(OrderEventHandler, ThreadOption.PublisherThread, true, ApplyFilter);
        }

        private void InitializeScreenColors()
        {
            // Theme resources are cast to Color and routed through ColorInfo before reaching the
            // setters. The setters then refresh every row.
            BuyColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_BuyDefaultColor"));
            SellColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_SellDefaultColor"));
        }

        private void OrderEventHandler(OrderDetails order)
        {
            try
            {
                // New executions go to index 0 so the newest appear first. Failures are reported
                // through HandleException instead of propagating to the publisher.
                OrderExecutionModelsCollection.Insert(0, order);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        #endregion

        #region Commands
        public ICashedOrdersService CashedOrdersService => _cashedOrdersService;

        /// <summary>
        /// A new list is built on each read. While View is null every type is checked; afterwards
        /// each check mirrors _selectedTransactionsTypes. Example: if only "Buy"-type entries were
        /// checked before a language change, the rebuilt list keeps just those checked.
        /// </summary>
        public BindingList<TransactionTypeListItem> TransactionTypes => new BindingList<TransactionTypeListItem>(_tradingLookupsService.GetLookup<TransactionType>().Select(transactionType => new TransactionTypeListItem { IsChecked = View == null || _selectedTransactionsTypes.Contains((TransactionType)transactionType), TransactionType = (TransactionType)transactionType, }).ToList());

        public OrderDetails SelectedExecutedOrder
        {
            get => _selectedExecutedOrder;
            set
            {
                _selectedExecutedOrder = value;
                OnPropertyChanged("SelectedExecutedOrder");
            }
        }

        public OpenOrderEntryCommandArgs OpenDuplicateOrderCommandArgument
        {
            get
            {
                // A new argument object is created on every read. When no order is selected,
                // CurrentOrder stays unset.
                _openDuplicateOrderCommandArgument = new OpenOrderEntryCommandArgs();

                if (SelectedExecutedOrder != null)
                {
                    _openDuplicateOrderCommandArgument.CurrentOrder = SelectedExecutedOrder;
                }
                return _openDuplicateOrderCommandArgument;
            }
        }

        protected override void ConstructCustomContextMenuItems()
        {
            // Adds the "Duplicate" item from the order-entry function to this view's context menu.
            ContextMenuService.InjectCommands(this, OrderEntryFunctionCode, "Duplicate");
        }

        public override Dictionary<string, object> FillParameters(string functionCode, string commandMode)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();

            // Only the Duplicate command of the order-entry function receives data. Any other
            // combination gets an empty dictionary.
            if (functionCode == OrderEntryFunctionCode && commandMode == "Duplicate")
            {
                data.Add("OrderEntryArgument", OpenDuplicateOrderCommandArgument);
            }

            return data;
        }

        public void ExecuteOrderTransactionDetails(string orderNumber)
        {
            // The order number travels in Data under "OrderNumber", and the view's window is
            // passed along as the owner context.
            GlobalCommandEventArgs eventArgs = new GlobalCommandEventArgs
            {
                Data = new Dictionary<string, object>(),
                Window = View.Window
            };

            eventArgs.Data.Add("OrderNumber", orderNumber);

            ContextMenuService.Execute(eventArgs, OrderTransactionDetailsFunctionCode, null);
        }

        public void DataGridCollectionViewSource_AutoFilterValuesChanged(object sender, AutoFilterValuesChangedEventArgs e)
        {

        }

        public void TransactionTypesListSelectionChanged()
        {
            // Cleared first so unchecked types drop out, then refilled from the view's current
            // check states before refiltering.
            _selectedTransactionsTypes.Clear();

            foreach (TransactionTypeListItem item in View.transactionTypesList.Items)
            {
                if (item.IsChecked)
                {
                    _selectedTransactionsTypes.Add(item.TransactionType);
                }
            }
            FilterOrders();
        }

        private Boolean ApplyFilter(OrderDetails order)
        {
            // Localized "All" text, used only to recognise the order-side "All" entry.
            String All = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourcesName, "All");
            // All conditions must hold, checked in nesting order: transaction type selected; if
            // ShowRejectedTransactions is on, a non-empty LastRejectionReason; then broker,
            // symbol, client, bank, own orders, side and portfolio. Each of these passes when its
            // filter is null or "All". An order with a null TransactionType is always rejected.
            if (order.TransactionType != null && _selectedTransactionsTypes.Contains(order.TransactionType))
            {
                // With the flag off every order passes this step. With it on, only orders carrying
                // a rejection reason do. Example: flag on and LastRejectionReason "" means the
                // order is filtered out.
                if (!ShowRejectedTransactions || ShowRejectedTransactions && !string.IsNullOrEmpty(order.LastRejectionReason))
                {
                    if (SelectedBroker == null || order.Broker.ID == SelectedBroker.ID)
                    {
                        if (SelectedSymbol == null || order.Symbol.ID == SelectedSymbol.ID)
                        {
                            if (SelectedClient == null || order.ClientID == SelectedClient.ID)
                            {
                                // Passes when no bank is chosen or the chosen bank has the "All"
                                // ID "-1"; otherwise the order's BankID must equal the bank's ID.
                                if (SelectedBank == null || !(SelectedBank.ID != "-1") || order.BankID == SelectedBank.ID)

                                    if (!IsChecked || order.CreatedByID == _logInStateManagerService.CurrentUser.LoginID)
                                        if (SelectedOrderSide == null || SelectedOrderSide.EnglishFullName == All || (SelectedOrderSide.Side.ToString().Equals(OrderSide.Buy.ToString()) ? order.OrderType.IsBuy : order.OrderType.IsSell))
                                        {
                                            if (SelectedPortfolio == null || order.Portfolio.ID == SelectedPortfolio.ID)
                                            {
                                                return true;
                                            }

                                        }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public void FilterOrders()
        {
            try { 
                // Replaces the collection instance rather than editing it, so the setter's
                // notification makes the grid rebind. Errors are reported and the previous list
                // stays.
                OrderExecutionModelsCollection = new FoxBindingList<OrderDetails>(
                    CashedOrdersService.ExecutedOrders.Where(ApplyFilter));
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private void SetClientBackingField(Client value)
        {
            // The field is set before the refresh, so ApplyFilter and the completion callback see
            // the new client at once.
            _selectedClient = value;
            if (value != null)
            {
                // This anonymous type's property names, types and order must stay identical to the
                // templates given to Cast in UpdateClientDataAsync and
                // UpdateClientDataWorkerComleted. C# treats matching anonymous types in one
                // assembly as the same type, which is what lets the worker object be read back.
                var args = new
                {
                    Client = _selectedClient,
                    NeglectCache = false,
                    UpdatePortofolioProduct = false,
                };

                // Starts the busy indicator through the view's dispatcher. EndBusyTask in the
                // completion callback stops it.
                View.Dispatcher.BeginInvoke(new Action(() => { View.StartBusyTask(); }));

                _updateDataWorker.RunAsync(UpdateClientDataAsync, args, UpdateClientDataWorkerComleted);
            }
            else
            {
                // Clearing the client also clears the portfolio and notifies at once; no
                // background work is queued.
                SelectedPortfolio = null;
                OnPropertyChanged("SelectedClient");
            }
        }

        private object UpdateClientDataAsync(object arg)
        {
            // The template's values only give its type. Its Client is resolved from the container
            // just to build it, and its UpdatePortofolioProduct value does not affect the data
            // read from arg.
            var args = Cast(new
            {
                Client = InfrastructureFacade.Instance.Container.Resolve<Client>(),
                NeglectCache = false,
                UpdatePortofolioProduct = true
            }, arg);

            // Refreshes the client's data using the flags passed in. SetClientBackingField sends
            // NeglectCache false and UpdatePortofolioProduct false.
            _tradingService.UpdateClientData(args.Client, args.NeglectCache, args.UpdatePortofolioProduct);
            return args;
        }

        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            // Ends the busy state and notifies SelectedClient before checking for errors, so the
            // UI settles even when the refresh failed. After an error, no portfolio is chosen and
            // no refilter runs.
            View.EndBusyTask();
            OnPropertyChanged("SelectedClient");
            if (error != null)
            {
                InfrastructureFacade.Instance.HandleException(error);
                return;
            }
            var args = Cast(new { Client = InfrastructureFacade.Instance.Container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = true }, result);
            // Compares references, so the portfolio is taken only if the client that was refreshed
            // is still the selection. FirstOrDefault yields null when the client has no active
            // portfolios.
            if (SelectedClient != null && args.Client == SelectedClient)
                SelectedPortfolio = SelectedClient.ActivePortfolios.FirstOrDefault();

            FilterOrders();
        }

        public void GetClientIdAsync(string clientId)
        {
            // Queues the lookup on the same worker used for client refreshes.
            _updateDataWorker.RunAsync(GetClientId, clientId);
        }

        public object GetClientId(string clientId)
        {
            // Assigning SelectedClient goes through SetClientBackingField, which queues a
            // client-data refresh. The method returns null because no result is consumed.
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId);

            return null;
        }
        #endregion

        #region Localization

        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            // Re-raising TransactionTypes rebuilds the checklist with the new language's names
            // while keeping the current checks.
            OnPropertyChanged("TransactionTypes");
            OnPropertyChanged("SelectedFont");
            OnPropertyChanged("SelectedFontSize");
            try
            {
                OnPropertyChanged("DisplayName");
                // The header is re-read from resources so the group header follows the new
                // language.
                GroupHeader = Header;

                if (View != null)
                {
                    // Row auto-fit and a layout pass let the grid adjust to the width of the
                    // relabelled text.
                    View.gridExecutionTicker.RowAutoFit();
                    View.gridExecutionTicker.UpdateLayout();
                }

                OnPropertyChanged("OrderExecutionModelsCollection");
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
        #endregion

        #region GroupHeader

        public string GroupHeader
        {
            get { return _groupHeader; }
            set
            {
                _groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }
        }

        public string Header => InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourcesName, "gridviewheader");

        public override string DisplayName => InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourcesName, "ExecutionTicker");

        public override void ViewClosing()
        {
            // Required because the subscription holds a strong reference to this view model. It is
            // done before the base closing logic runs.
            _eventAggregator.GetEvent<OrderMonitorEvent>().Unsubscribe(_subscriptionToken);
            base.ViewClosing();
        }

        #endregion

        #region SaveStateBehavior

        public override string GetViewId()
        {
            // Reads the layout metadata attached to the view; an absent value gives an empty
            // string. ViewID below returns null in the same situation.
            var viewMetaData = (WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData)
                View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);

            if (viewMetaData == null)
                return string.Empty;
            return viewMetaData.ID;
        }

        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                // Copies of the colours are saved so that later edits to the live ColorInfo fields
                // do not alter a stored state.
                ColorInfo buyColorClone = new ColorInfo(BuyColor);
                ColorInfo sellColorClone = new ColorInfo(SellColor);

                // The grid state and GroupHeaderVisibility keys written here are read with the
                // indexer by PopulateStateObject and IsSameState, so both must always be present.
                // A null font is saved as "".
                return new Dictionary<string, object>
                {
                    {"gridState", XceedGridHelper.SaveXceedGridSettings(View.gridExecutionTicker)},
                    {"GroupHeaderVisibility", View.gridExecutionTicker.GroupByHeaderExpanded},
                    {"SettingVisibility" ,  View.settings_expander.IsExpanded},
                    {"SelectedFont", SelectedFont?.ToString() ?? ""},
                    {"SelectedFontSize", SelectedFontSize},
                    {"buyColor", buyColorClone},
                    {"sellColor", sellColorClone}
                };
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                // A failure is reported and yields null instead of a partial dictionary.
                return null;
            }
        }

        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    // Missing gridState or GroupHeaderVisibility keys throw, and the outer catch
                    // then skips every later restore step. SettingVisibility is optional.
                    object gridState = stateObjetct["gridState"];

                    XceedGridHelper.LoadXceedGridSettings(View.gridExecutionTicker, gridState);

                    object savedGroupHeaderVisibility = stateObjetct["GroupHeaderVisibility"];
                    // ToggleGroupByHeader flips the state, so it is called only when the current
                    // state differs from the saved one.
                    if (View.gridExecutionTicker.GroupByHeaderExpanded != (bool)savedGroupHeaderVisibility)
                    {
                        View.gridExecutionTicker.ToggleGroupByHeader();
                    }

                    if (stateObjetct.ContainsKey("SettingVisibility"))
                    {
                        View.settings_expander.IsExpanded = (bool)stateObjetct["SettingVisibility"];
                    }

                    if (!string.IsNullOrEmpty(((string)stateObjetct["SelectedFont"])))
                    {
                        // Matches the saved name against installed system fonts by Source. If no
                        // font matches, SelectedFont becomes null.
                        SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                    }
                    SelectedFontSize = (double)stateObjetct["SelectedFontSize"];
                    OnPropertyChanged("SelectedFont");
                    OnPropertyChanged("SelectedFontSize");

                    ColorInfo savedBuyColor = (ColorInfo)stateObjetct["buyColor"];
                    ColorInfo savedSellColor = (ColorInfo)stateObjetct["sellColor"];
                    // If a saved colour cannot be applied, both colours fall back to the theme
                    // defaults.
                    try
                    {
                        BuyColor = (Color)savedBuyColor;
                        SellColor = (Color)savedSellColor;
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

        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                // Compares the current state with the saved one in the same order as GetStatObject
                // writes it, and returns false at the first difference. Any exception, such as a
                // missing key, also counts as a difference.
                Object gridState = XceedGridHelper.SaveXceedGridSettings(View.gridExecutionTicker);
                Object savedGridState = stateObjetct["gridState"];
                bool areGridSettingsEqual = XceedGridHelper.XceedGridSettingsEquals(gridState, savedGridState);
                if (!areGridSettingsEqual)
                {
                    return false;
                }

                bool savedGroupHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                bool actualGroupHeaderVisibility = View.gridExecutionTicker.GroupByHeaderExpanded;
                if (savedGroupHeaderVisibility != actualGroupHeaderVisibility)
                {
                    return false;
                }

                if (stateObjetct.ContainsKey("SettingVisibility"))
                {
                    bool savedSettingExpanded = (bool)stateObjetct["SettingVisibility"];
                    bool actualSettingExpanded = View.settings_expander.IsExpanded;
                    if (savedSettingExpanded != actualSettingExpanded)
                    {
                        return false;
                    }
                }

                // If the saved font name matches no installed font, the font comparison is skipped
                // rather than reported as a difference.
                FontFamily savedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == ((string)stateObjetct["SelectedFont"]));
                if (savedFont != null)
                {
                    if (!savedFont.Equals(SelectedFont))
                    {
                        return false;
                    }
                }

                if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
                {
                    return false;
                }

                // Colours are compared as Color values, so two different ColorInfo instances
                // holding the same colour count as equal.
                Color savedBuyColor = ((ColorInfo)stateObjetct["buyColor"]).GetColor();

                if (!(savedBuyColor.Equals(BuyColor)))
                {
                    return false;
                }

                Color savedSellColor = ((ColorInfo)stateObjetct["sellColor"]).GetColor();

                if (!(savedSellColor.Equals(SellColor)))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return false;
            }
        }

        public override string ViewID
        {
            get
            {
                // Returns null when there is no view or no metadata. GetViewId returns an empty
                // string instead.
                if (View != null)
                {
                    var lvm = View
                        .GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.
                            ViewsAttachedProperties.ViewMetaDataProperty);


                    if (lvm != null)
                    {
                        return (((lvm)) as WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData).ID;
                    }
                }
                return null;
            }
        }
        #endregion

        #region ApplicationThemeChangedEventHandler

        public override void ApplicationThemeChangedEventHandler(Object obj)
        {
            base.ApplicationThemeChangedEventHandler(obj);
            // A theme change resets both colours to the new theme's defaults and discards any
            // colours the user chose.
            InitializeScreenColors();
        }

        #endregion
    }
}

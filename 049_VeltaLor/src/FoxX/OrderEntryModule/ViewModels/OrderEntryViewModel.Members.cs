using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using OrderSide = VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide;
using OrderType = VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType;
using OrderPeriod = VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod;
using Symbol = VeltaLor.FoxX.PricingModelInfrastructure.Models.Symbol;
using Custodian = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Custodian;
using CashAccount = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.CashAccount;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class OrderEntryViewModel : SavableViewModel<OrderEntryPersistenceObject>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
        #region Fields

        private ScreenMode _screenMode = ScreenMode.New;
        private OrderSide _orderSide = OrderSide.Buy;
        private OrderSideModel _selectedOrderSide;
        private List<OrderType> _orderTypes = new List<OrderType>();
        private BindingList<OrderType> _filteredOrderTypes = new BindingList<OrderType>();
        private BindingList<OrderPeriod> _orderPeriods = new BindingList<OrderPeriod>();
        private BindingList<OrderFillTerm> _fillTerms = new BindingList<OrderFillTerm>();
        private BindingList<Custodian> _custodians = new BindingList<Custodian>();
        private BindingList<CashAccount> _cashAccounts = new BindingList<CashAccount>();
        private readonly BackgroundWorker _placeOrderBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _simulateOrderBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _calculateHitTakeBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _retrieveContractsBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly QueuedBackgroundWorker _updateDataWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _updateClientDataWorker = new QueuedBackgroundWorker();
        private bool _canValidate;
        private bool _isClientSearchBoxEnabled = true;
        private bool _isDiscVolumeEnabled;

        #endregion

        public OrderEntryViewModel(IUnityContainer container,
            LocalizationService localizationService,
            ITradingService tradingService, IMarketStructure marketStructureService,
            ILookupsService lookupsService, ILinkingManager linkingManager,
            ILogInStateManagerService logInStateManagerService)
        {
            _dispatcher = Dispatcher.CurrentDispatcher;
            _container = container;
            _localizationService = localizationService;
            _tradingService = tradingService;
            _marketStructureService = marketStructureService;
            _tradingLookupsService = lookupsService;
            _linkingManager = linkingManager;
            _logInStateManagerService = logInStateManagerService;
            _orderDetails = _container.Resolve<OrderDetails>();

            _simulateOrderBackgroundWorker.DoWork += SimulateOrder;
            _simulateOrderBackgroundWorker.RunWorkerCompleted += (o, args) => View.EndBusyTask();
            _calculateHitTakeBackgroundWorker.DoWork += CalculateHitTake;
            _calculateHitTakeBackgroundWorker.RunWorkerCompleted += (o, args) => View.EndBusyTask();
            _placeOrderBackgroundWorker.DoWork += PlaceOrderAsync;
            _placeOrderBackgroundWorker.RunWorkerCompleted += (o, args) => View.EndBusyTask();
            _retrieveContractsBackgroundWorker.DoWork += RetriveContractsAsync;
            _retrieveContractsBackgroundWorker.RunWorkerCompleted += (o, args) =>
            {
                View.EndBusyTask();
                if (OrderContracts != null && OrderContracts.Count > 0)
                {
                    SelectedOrderContract = OrderContracts[0];
                }
            };

            _placeNewOrderCommand = new DelegateCommand<OrderDetails>(ExecutePlaceNewOrderCommand, CanExecutePlaceNewOrderCommand);
            _simulateCommand = new DelegateCommand<OrderDetails>(ExecuteSimulateCommand, CanExecuteSimulateCommand);
            _calculateHitTakeCommand = new DelegateCommand<OrderDetails>(ExecuteCalculateHitTakeCommand, CanExecutelculateHitTakeCommand);
            _retrieveCoreBankingInfoCommand = new DelegateCommand<OrderDetails>(ExecuteRetrieveCoreBankingInfoCommand, CanExecuteRetrieveCoreBankingInfoCommand);
            _reportCommand = new DelegateCommand<OrderDetails>(ExecuteReportCommand, CanExecuteReportCommand);
            _viewOrderCalculatorCommand = new DelegateCommand(ExecuteViewOrderCalculator, CanViewOrderCalculator);
            _viewSymbolFilterCommand = new DelegateCommand(ExecuteViewSymbolFilter, CanViewSymbolFilter);
            _viewAddConditionalCommand = new DelegateCommand<GlobalCommandEventArgs>(ExecuteAddConditionalCommand, CanExecuteAddConditionalCommand);
        }

        #region Services and view

        public OrderEntryView View
        {
            get { return _view; }
            set { _view = value; }
        }

        public LocalizationService LocalizationService
        {
            get { return _localizationService; }
        }

        public ILookupsService TradingLookupsService
        {
            get { return _tradingLookupsService; }
        }

        #endregion

        #region Mode and side

        public ScreenMode ScreenMode
        {
            get { return _screenMode; }
            set
            {
                _screenMode = value;
                OnPropertyChanged("ScreenMode");
            }
        }

        public OrderSide OrderSide
        {
            get { return _orderSide; }
            set
            {
                _orderSide = value;
                OnPropertyChanged("OrderSide");
                OnPropertyChanged("IsBuy");
                OnPropertyChanged("IsSell");
                OnPropertyChanged("StopLossOrderFields");
                FilterOrderTypes();
            }
        }

        public bool IsBuy
        {
            get { return OrderSide == OrderSide.Buy; }
        }

        public bool IsSell
        {
            get { return OrderSide == OrderSide.Sell; }
        }

        public OrderSideModel SelectedOrderSide
        {
            get { return _selectedOrderSide ?? OrderSides.FirstOrDefault(side => side.IsBuy == IsBuy); }
            set
            {
                _selectedOrderSide = value;
                if (value != null)
                {
                    OrderSide = value.IsBuy ? OrderSide.Buy : OrderSide.Sell;
                }
                OnPropertyChanged("SelectedOrderSide");
            }
        }

        public bool IsDuplicatedOrder { get; set; }

        public bool IsFollowConditionalOrder { get; set; }

        public OrderDetails OriginalOrderDetails { get; set; }

        #endregion

        #region Order fields

        public decimal? Price
        {
            get { return OrderDetails.Price; }
            set
            {
                if (OrderDetails.Price == value)
                {
                    return;
                }
                FeesAmount = 0.0m;
                OrderAmount = 0.0m;
                VatAmount = 0.0m;
                InVatAmount = 0.0m;
                OutVatAmount = 0.0m;
                OrderDetails.Price = value;
                OnPropertyChanged("Price");
                OnPropertyChanged("TradingAmount");
                UpdateNatMidValues();
            }
        }

        public long? Quantity
        {
            get { return OrderDetails.Quantity; }
            set
            {
                if (value.GetValueOrDefault() > 999999999L || OrderDetails.Quantity == value)
                {
                    return;
                }
                FeesAmount = 0.0m;
                OrderAmount = 0.0m;
                VatAmount = 0.0m;
                InVatAmount = 0.0m;
                OutVatAmount = 0.0m;
                OrderDetails.Quantity = value.GetValueOrDefault();
                OnPropertyChanged("Quantity");
                OnPropertyChanged("TradingAmount");
            }
        }

        public decimal FeesAmount
        {
            get { return OrderDetails.FeesAmount; }
            set
            {
                OrderDetails.FeesAmount = value;
                OnPropertyChanged("FeesAmount");
            }
        }

        public decimal OrderAmount
        {
            get { return OrderDetails.OrderAmount; }
            set
            {
                OrderDetails.OrderAmount = value;
                OnPropertyChanged("OrderAmount");
            }
        }

        public long DiscVolume
        {
            get { return OrderDetails.DiscVolume; }
            set
            {
                OrderDetails.DiscVolume = value;
                OnPropertyChanged("DiscVolume");
            }
        }

        public long MinQuantity
        {
            get { return OrderDetails.MinQuantity; }
            set
            {
                OrderDetails.MinQuantity = value;
                OnPropertyChanged("MinQuantity");
            }
        }

        public OrderFillTerm FillTerm
        {
            get { return OrderDetails.FillTerm; }
            set
            {
                OrderDetails.FillTerm = value;
                OnPropertyChanged("FillTerm");
            }
        }

        public OrderPeriod TimeToInforce
        {
            get { return OrderDetails.TimeToInforce; }
            set
            {
                OrderDetails.TimeToInforce = value;
                OnPropertyChanged("TimeToInforce");
                OnPropertyChanged("ValidExpiryDate");
            }
        }

        public DateTime? ExpiryDate
        {
            get { return OrderDetails.ExpiryDate; }
            set
            {
                OrderDetails.ExpiryDate = value;
                OnPropertyChanged("ExpiryDate");
                OnPropertyChanged("ValidExpiryDate");
            }
        }

        public string DateText
        {
            get { return _dateText; }
            set
            {
                _dateText = value;
                OnPropertyChanged("DateText");
            }
        }

        public decimal? TradingAmount
        {
            get { return OrderDetails.TradingAmount; }
            set
            {
                OrderDetails.TradingAmount = value.GetValueOrDefault();
                OnPropertyChanged("TradingAmount");
            }
        }

        public decimal StopLossTriggerPrice
        {
            get { return OrderDetails.TriggerPrice; }
            set
            {
                OrderDetails.TriggerPrice = value;
                OnPropertyChanged("StopLossTriggerPrice");
            }
        }

        public bool ValidExpiryDate
        {
            get { return ExpiryDate.HasValue; }
        }

        /// <summary>
        /// Account balance is attached to an order where no verification protocol offers core banking.
        /// </summary>
        public bool AttachAccountBalance
        {
            get
            {
                return !_tradingLookupsService.GetLookup<CustomerVerificationProtocol>(string.Empty)
                    .Cast<CustomerVerificationProtocol>().Any(protocol => protocol.IsCoreBankAvailable);
            }
        }

        #endregion

        #region Messages

        public string ResponseText
        {
            get { return _responseText; }
            set
            {
                _responseText = value;
                OnPropertyChanged("ResponseText");
            }
        }

        public string PlacementMessage { get; set; }

        public OperationResult SavedOrderResult { get; set; }

        public string SaveBasketOrderMessage { get; set; }

        #endregion

        #region Screen state

        public bool CanValidate
        {
            get { return _canValidate; }
            set
            {
                _canValidate = value;
                OnPropertyChanged("CanValidate");
            }
        }

        public bool IsClientSearchBoxEnabled
        {
            get { return _isClientSearchBoxEnabled; }
            set
            {
                _isClientSearchBoxEnabled = value;
                OnPropertyChanged("IsClientSearchBoxEnabled");
            }
        }

        /// <summary>
        /// A contract is searched for once the client, portfolio and product are chosen.
        /// </summary>
        public bool IsContractSearchBoxEnabled
        {
            get { return SelectedClient != null && Portfolio != null && Symbol != null; }
        }

        public bool IsDiscVolumeEnabled
        {
            get { return _isDiscVolumeEnabled; }
            set
            {
                _isDiscVolumeEnabled = value;
                OnPropertyChanged("IsDiscVolumeEnabled");
            }
        }

        /// <summary>
        /// Conditions are added once the product and portfolio are chosen (both notify this property).
        /// </summary>
        public bool IsAddConditionEnabled
        {
            get { return Symbol != null && Portfolio != null; }
        }

        public Visibility ISDisplayingOrderExtraDetails
        {
            get { return _iSDisplayingOrderExtraDetails; }
            set
            {
                _iSDisplayingOrderExtraDetails = value;
                OnPropertyChanged("ISDisplayingOrderExtraDetails");
            }
        }

        #endregion

        #region Conditional order

        public COGlobalConditionModel selectedCondition { get; set; }
        public int selectedConditionIndex { get; set; }
        public int selectedDeleteIndex { get; set; }

        public ObservableCollection<string> ExpirationTypes
        {
            get { return _expirationTypes; }
            set
            {
                _expirationTypes = value;
                OnPropertyChanged("ExpirationTypes");
            }
        }

        public ObservableCollection<string> ConditionStatuses
        {
            get { return _ConditionStatuses; }
            set
            {
                _ConditionStatuses = value;
                OnPropertyChanged("ConditionStatuses");
            }
        }

        public string ExpirationTypeEntry
        {
            get { return _expirationTypeEntry; }
            set
            {
                _expirationTypeEntry = value;
                OnPropertyChanged("ExpirationTypeEntry");
                OnChangeExpirtaionType();
            }
        }

        public string ValidityPeriod
        {
            get { return _validityPeriod; }
            set
            {
                _validityPeriod = value;
                OnPropertyChanged("ValidityPeriod");
            }
        }

        public string ValidityDate
        {
            get { return _ValidityDate; }
            set
            {
                _ValidityDate = value;
                OnPropertyChanged("ValidityDate");
            }
        }

        public DateTime? ExpiryDateCO
        {
            get { return _expiryDateCO; }
            set
            {
                _expiryDateCO = value;
                if (_expiryDateCO != null && DateTime.Compare((DateTime)_expiryDateCO, DateTime.Now) < 0)
                {
                    _expiryDateCO = DateTime.Now;
                }
                ValidityDate = _expiryDateCO == null ? null : _expiryDateCO.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                OnPropertyChanged("ExpiryDateCO");
            }
        }

        public string SelectedConditionStatus
        {
            get { return _SelectedConditionStatus; }
            set
            {
                _SelectedConditionStatus = value;
                OnPropertyChanged("SelectedConditionStatus");
            }
        }

        public Visibility IsValidatyPeriodVisible
        {
            get { return _IsValidatyPeriodVisible; }
            set
            {
                _IsValidatyPeriodVisible = value;
                OnPropertyChanged("IsValidatyPeriodVisible");
            }
        }

        public Visibility IsValidatyDateVisible
        {
            get { return _IsValidatyDateVisible; }
            set
            {
                _IsValidatyDateVisible = value;
                OnPropertyChanged("IsValidatyDateVisible");
            }
        }

        #endregion

        #region Commands

        public RoutedCommand PlaceNewOrderUICommand
        {
            get { return _placeNewOrderUICommand ?? (_placeNewOrderUICommand = new RoutedCommand("PlaceNewOrderCommand", typeof(OrderEntryViewModel))); }
        }

        public ICommand PlaceNewOrderCommand
        {
            get { return _placeNewOrderCommand; }
        }

        public RoutedCommand SimulateUICommand
        {
            get { return _simulateUICommand ?? (_simulateUICommand = new RoutedCommand("SimulateCommand", typeof(OrderEntryViewModel))); }
        }

        public ICommand SimulateCommand
        {
            get { return _simulateCommand; }
        }

        public RoutedCommand CalculateHitTakeUICommand
        {
            get { return _calculateHitTakeUICommand ?? (_calculateHitTakeUICommand = new RoutedCommand("CalculateHitTakeCommand", typeof(OrderEntryViewModel))); }
        }

        public ICommand CalculateHitTakeCommand
        {
            get { return _calculateHitTakeCommand; }
        }

        public RoutedCommand ClearUICommand
        {
            get { return _clearUICommand ?? (_clearUICommand = new RoutedCommand("ClearCommand", typeof(OrderEntryViewModel))); }
        }

        public RoutedCommand RetrieveCoreBankingInfoUICommand
        {
            get { return _retrieveCoreBankingInfoUICommand ?? (_retrieveCoreBankingInfoUICommand = new RoutedCommand("RetrieveCoreBankingInfoCommand", typeof(OrderEntryViewModel))); }
        }

        public ICommand RetrieveCoreBankingInfoCommand
        {
            get { return _retrieveCoreBankingInfoCommand; }
        }

        public ICommand OpenOrderCalculator
        {
            get { return _viewOrderCalculatorCommand; }
        }

        public ICommand OpenSymbolFilter
        {
            get { return _viewSymbolFilterCommand; }
        }

        public ICommand OpenAddConditionalOrder
        {
            get { return _viewAddConditionalCommand; }
        }

        #endregion

        #region Nat / mid progress bar

        public string NatMidProgressBarLeftLabel
        {
            get { return LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, IsBuy ? "MID" : "NAT"); }
        }

        public string NatMidProgressBarRightLabel
        {
            get { return LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, IsBuy ? "NAT" : "MID"); }
        }

        public decimal NatMidProgressBarMinValue
        {
            get
            {
                if (Symbol == null || Symbol.PriceFeedModel.BidPrice == null || Symbol.PriceFeedModel.OfferPrice == null)
                {
                    return 0m;
                }
                return IsBuy ? (Symbol.PriceFeedModel.BidPrice.Value + Symbol.PriceFeedModel.OfferPrice.Value) / 2m : Symbol.PriceFeedModel.BidPrice.Value;
            }
        }

        public decimal NatMidProgressBarMaxValue
        {
            get
            {
                if (Symbol == null || Symbol.PriceFeedModel.BidPrice == null || Symbol.PriceFeedModel.OfferPrice == null)
                {
                    return 0m;
                }
                return IsBuy ? Symbol.PriceFeedModel.OfferPrice.Value : (Symbol.PriceFeedModel.BidPrice.Value + Symbol.PriceFeedModel.OfferPrice.Value) / 2m;
            }
        }

        public void SetNatMidValues()
        {
            if (View == null || View.NatMidProgressBar == null)
            {
                return;
            }
            View.NatMidProgressBar.MyValue = (double)Price.GetValueOrDefault();
            View.NatMidProgressBar.Value1 = NatMidProgressBarRightLabel;
            View.NatMidProgressBar.Value2 = NatMidProgressBarLeftLabel;
            View.NatMidProgressBar.MyMax = (double)NatMidProgressBarMaxValue;
            View.NatMidProgressBar.MyMin = (double)NatMidProgressBarMinValue;
        }

        private void UpdateNatMidValues()
        {
            if (View == null)
            {
                return;
            }
            if (View.Dispatcher.CheckAccess())
            {
                SetNatMidValues();
                return;
            }
            View.Dispatcher.Invoke(new Action(SetNatMidValues));
        }

        #endregion

        #region Price ticks

        public void SetNextPriceAccordingToTickValue(bool increment)
        {
            if (Symbol != null)
            {
                Price = GetNextPrice(Price.GetValueOrDefault(), Symbol.TickValue, increment);
            }
        }

        public void SetNextTriggerPriceAccordingToTickValue(bool increment)
        {
            if (Symbol != null)
            {
                StopLossTriggerPrice = GetNextPrice(StopLossTriggerPrice, Symbol.TickValue, increment);
            }
        }

        #endregion

        #region Market order price feed

        private void RegisterInMarketOrderPriceFeed()
        {
            if (OrderDetails == null || OrderDetails.Symbol == null)
            {
                return;
            }
            UnRegisterFromMarketOrderPriceFeed();
            OrderDetails.Symbol.PriceFeedModel.PropertyChanged += MarketOrderPricePropertyChanged;
            if (OrderType != null && OrderType.IsMarketOrder)
            {
                Price = OrderDetails.Symbol.Market.MarketOrderEvaluationPrice == null
                    ? 0m
                    : (decimal?)typeof(SymbolPriceFeedModel).GetProperty(OrderDetails.Symbol.Market.MarketOrderEvaluationPrice).GetValue(OrderDetails.Symbol.PriceFeedModel, null);
            }
        }

        protected internal void UnRegisterFromMarketOrderPriceFeed()
        {
            if (Symbol != null && Symbol.PriceFeedModel != null)
            {
                Symbol.PriceFeedModel.PropertyChanged -= MarketOrderPricePropertyChanged;
            }
        }

        private void MarketOrderPricePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (OrderDetails.Symbol == null)
            {
                return;
            }
            if (OrderType != null && OrderType.IsMarketOrder && e.PropertyName.Equals(OrderDetails.Symbol.Market.MarketOrderEvaluationPrice))
            {
                Price = (decimal?)typeof(SymbolPriceFeedModel).GetProperty(OrderDetails.Symbol.Market.MarketOrderEvaluationPrice).GetValue(OrderDetails.Symbol.PriceFeedModel, null);
                return;
            }
            if ("BidPrice".Equals(e.PropertyName) || "OfferPrice".Equals(e.PropertyName))
            {
                OnPropertyChanged("NatMidProgressBarMaxValue");
                OnPropertyChanged("NatMidProgressBarMinValue");
                UpdateNatMidValues();
            }
        }

        #endregion

        #region Contracts, cache and same day

        private void RetriveContractsAsync(object sender, DoWorkEventArgs e)
        {
            string portfolioStatus;
            var newOrderContracts = new ObservableCollection<OrderContract>(
                _tradingService.GetClientContracts(SelectedClient.ID, Portfolio.ID, Symbol, out portfolioStatus).Where(contract => contract.RemainingQuantity > 0).ToList());

            View.Dispatcher.BeginInvoke(new Action(() => OrderContracts = newOrderContracts));
        }

        public void RetriveUserContracts()
        {
            View.StartBusyTask();
            _retrieveContractsBackgroundWorker.RunWorkerAsync();
        }

        public void LoadCachedOrderDetails()
        {
            if (ScreenMode != ScreenMode.New || SettingsModel == null || CachedOrderDetails == null)
            {
                return;
            }

            if (SettingsModel.IsCachingClients)
            {
                _isFromClientPortfolioCached = true;
                SelectedClient = ClientList.FirstOrDefault(x => x.ID == CachedOrderDetails.ClientID);
                _isFromClientPortfolioCached = false;
            }
            else
            {
                CachedOrderDetails.ClientID = null;
            }

            if (SettingsModel.IsCachingPortfolios)
            {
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

        /// <summary>
        /// A new order starts as same day where its market allows same-day orders.
        /// </summary>
        private bool GetSameDayInitialChecking()
        {
            return Symbol != null && Symbol.Market != null && Symbol.Market.IsSameDayEnabled;
        }

        #endregion

        #region Confirmations

        private void ShowOrderConfirmationDialog()
        {
            // The place sends the order as it stood when confirmed, simulated before or not.
            _beforeConfirmationOrderDetails = OrderDetails.Clone() as OrderDetails;
            if (isConditionalOrder)
            {
                _saveConditionalDetails = new COSaveConditionalOrderModel { OrderDetails = _beforeConfirmationOrderDetails, conditionsListModel = GlobalConditionsDectionary, isActive = SelectedConditionStatus == "Active" ? "true" : "false", itemExpiryDate = ValidityDate, validityPeriod = ValidityPeriod };
            }
            ShowConfirmationDialog(ScreenMode == ScreenMode.New ? "placementmsg" : "modmsg", HandelOrderConfirmation);
        }

        private void ShowMarginPortfolioConfirmationDialog()
        {
            ShowConfirmationDialog("marginportfolio", HandelMarginPortfolioConfirmation);
        }

        private void HandelMarginPortfolioConfirmation(object sender, EventArgs e)
        {
            var confirmationDialog = sender as IConfirmationDialog;
            if (confirmationDialog != null && confirmationDialog.Confirmed)
            {
                ShowOrderConfirmationDialog();
            }
        }

        private void ShowConfirmationDialog(string messageKey, EventHandler resultHandler)
        {
            string message = LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, messageKey);

            if (View.IsAutoHidden)
            {
                var confirmationDialog = new InternalConfirmationDialog(true, message, View) { ConfirmationMessage = message, Width = 400, Height = 100 };
                confirmationDialog.DialogResultCreated += resultHandler;
                View.ShowConfirmation(confirmationDialog);
            }
            else
            {
                var confirmationDialog = new ConfirmationDialog { ConfirmationMessage = message, Width = 400 };
                confirmationDialog.DialogResultCreated += resultHandler;

                var popUp = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, messageKey, new CultureInfo("ar")),
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, messageKey, new CultureInfo("en")),
                    new Size(confirmationDialog.Width, confirmationDialog.Height), PlacementMode.Center) { FoxXPopupContent = confirmationDialog, PlacementTarget = View };

                popUp.ShowDialog();
            }
        }

        #endregion

        #region Hit / take

        /// <summary>
        /// Asks the trading service for the quantity and price of a hit or take order of the current trading
        /// amount and puts them on the order; a refusal shows its message.
        /// </summary>
        private void CalculateHitTake(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            string message;
            try
            {
                var criteria = new CalculateHitTakeQuantityCriteria
                {
                    ClientID = SelectedClient == null ? null : SelectedClient.ID,
                    CustodianID = Custodian == null ? null : Custodian.ID,
                    CashAccountNumber = CashAccount == null ? null : CashAccount.ID,
                    Market = Symbol == null ? null : Symbol.Market,
                    OrderAmount = TradingAmount,
                    OrderType = OrderSide,
                    Symbol = Symbol
                };
                var hitTakeQuantity = _tradingService.CalculateHitTakeAmount(criteria, out message);
                if (_calculateHitTakeBackgroundWorker.CancellationPending && doWorkEventArgs != null)
                {
                    doWorkEventArgs.Cancel = true;
                    return;
                }
                if (hitTakeQuantity != null && hitTakeQuantity.OperationResult == OperationResult.OK)
                {
                    Price = hitTakeQuantity.Price;
                    Quantity = hitTakeQuantity.Quantity;
                    FeesAmount = hitTakeQuantity.Fees.GetValueOrDefault();
                    VatAmount = hitTakeQuantity.VatAmount;
                    OrderAmount = hitTakeQuantity.OrderAmount.GetValueOrDefault();
                    ResponseText = string.Empty;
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

        #endregion
    }
}

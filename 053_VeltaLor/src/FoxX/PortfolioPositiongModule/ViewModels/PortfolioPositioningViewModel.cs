#region Using directives

using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using VeltaLor.FoxX.AuditingInfrastrucure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.PortfolioPositiongModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.TradingInfrastructure.Events;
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
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LogInInfrastructure.Services;
using Xceed.Wpf.DataGrid;
using FontFamily = System.Windows.Media.FontFamily;

#endregion Using directives



namespace VeltaLor.FoxX.PortfolioPositiongModule.ViewModels
{
    /// <summary>
    /// Acts as the screen's view model, a link participant exchanging the selected client, a symbol
    /// source for the context menu, and the owner of its own context menu commands.
    /// </summary>
    public class PortfolioPositioningViewModel : SavableViewModel<Dictionary<string,object>>, ILinkable, ISymbolProvider, IContextMenuViewer
    {
        /// <summary>
        /// Set true only when LoadCashPosition finishes; each portfolio reload resets it to false
        /// when AttachAccountBalance is false, so in that mode cash details must be loaded again
        /// after every reload.
        /// </summary>
        private bool _iscashdetailsenabled;
        #region Fields

        private readonly ILogInStateManagerService _authorizationService;
        private readonly IMarketStructure _marketStructureService;
        private readonly ITradingService _tradingService;
        private Currency _portfolioBaseCurrency;
        /// <summary>
        /// Always assigned a clone of a portfolio balance, never the service's own instance,
        /// because the Balance setter and AdjustPrices change it.
        /// </summary>
        private PortfolioBalance _balance;
        private bool _isCoreBankingConnected;
        /// <summary>
        /// These font defaults stay until PopulateStateObject restores saved values.
        /// </summary>
        FontFamily _selectedFont = new FontFamily("Segoe UI");
        private double _selectedFontSize = 12.0;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILinkingManager _linkingManager;
        private readonly ILookupsService _lookupsService;
        private IAuditingServiceConnector _auditingConnector;
        /// <summary>
        /// Collapsed until LoadPortfolioBalance runs, and collapsed again when the client is
        /// cleared.
        /// </summary>
        Visibility _showCoreBanksStatusLabel = Visibility.Collapsed;
        #endregion Fields

        #region Properties
        
        public FontFamily SelectedFont
        {
            get { return _selectedFont; }
            set
            {
                _selectedFont = value;
                OnPropertyChanged("SelectedFont");
            }
        }
        public double SelectedFontSize
        {
            get { return _selectedFontSize; }
            set
            {
                _selectedFontSize = value;
                OnPropertyChanged("SelectedFontSize");
            }
        }
        /// <summary>
        /// Returns the trading service's own collection, so changes made by that service show up
        /// here without a copy or refresh.
        /// </summary>
        public FoxObservableCollection<Client> ClientList
        {
            get { return _tradingService.ClientsList; }
        }

        private Client _selectedClient;
        public Client SelectedClient
        {
            get { return _selectedClient; }
            // Assigning a client does not only store it; SetClientBackingField also starts loading
            // that client's data and portfolios.
            set { SetClientBackingField(value); }
        }

        private BindingList<Portfolio> _portfolios;
        public BindingList<Portfolio> Portfolios
        {
            get
            {
                return _portfolios;
            }

            set
            {
                // A null value becomes an empty list, so once this setter has run the getter never
                // returns null.
                if(value == null)
                {
                    _portfolios = new BindingList<Portfolio>();
                }
                else
                {
                    // Keeps only portfolios that are not null and have at least one cash account;
                    // the result is a new list, so later changes to the source collection are not
                    // reflected.
                    _portfolios = new BindingList<Portfolio>(value.Where(x => x != null && x.CashAccounts.Any()).ToList());
                }
                OnPropertyChanged("Portfolios");
            }
        }
        

        private Portfolio _portfolioDetails;
        public Portfolio PortfolioDetails
        {
            get
            {
                return _portfolioDetails;
            }
            set
            {
                // Runs before the field changes because it reads PortfolioDetails to find the
                // handlers of the portfolio being replaced.
                UnRegisterInEvaluationPriceFeed();

                _portfolioDetails = value;
                OnPropertyChanged("PortfolioDetails");
                // A null value falls back to the client's first portfolio, taken from the client's
                // unfiltered list, so it can be one that the Portfolios filter dropped; observers
                // were already told about null, and LoadPortfolioPositioning raises the change
                // again later.
                if (value == null && _selectedClient != null && _selectedClient.Portfolios != null)
                {
                    _portfolioDetails = _selectedClient.Portfolios.FirstOrDefault();
                }
                // Starts the background reload for the new portfolio; it does nothing while View
                // is null.
                UpdatePortfolioDetails();
            }
        }

        /// <summary>
        /// Passes the current portfolio's holdings straight through; it returns null when there is
        /// no portfolio or it has no holdings.
        /// </summary>
        public FoxBindingList<PortfolioHoldingDetail> PortfolioHoldingDetails
        {
            get
            {
                if (PortfolioDetails != null && PortfolioDetails.PortfolioHoldingDetails != null)
                    return PortfolioDetails.PortfolioHoldingDetails;

                return null;
            }
        }

        /// <summary>
        /// Read live from the grid's selection and never cached, so it raises no change
        /// notification; callers read it when they need it.
        /// </summary>
        public PortfolioHoldingDetail SelectedPortfolioHolding
        {
            get
            {
                if (View != null && View.portfolioHoldingDetailsGrid != null && View.portfolioHoldingDetailsGrid.SelectedItem is PortfolioHoldingDetail)
                    return View.portfolioHoldingDetailsGrid.SelectedItem as PortfolioHoldingDetail;

                return null;
            }
        }

        /// <summary>
        /// This total and the two feed totals below are base-currency figures kept on the portfolio
        /// model, and each falls back to 0 while no portfolio is loaded; NotifyTotalsChange
        /// refreshes all three.
        /// </summary>
        public decimal TotalStockCost
        {
            get
            {
                if (_portfolioDetails == null)
                    return 0.0M;

                return _portfolioDetails.TotalBaseCurrencyStockCost;
            }
        }

        public decimal FeedTotalMarketValue
        {
            get
            {
                if (_portfolioDetails == null)
                    return 0.0M;

                return _portfolioDetails.FeedTotalBaseCurrencyMarketValue;
            }
        }

        public decimal FeedTotalGainLoss
        {
            get
            {
                if (_portfolioDetails == null)
                    return 0.0M;

                return _portfolioDetails.FeedTotalBaseCurrencyGainloss;
            }
        }

        /// <summary>
        /// Recomputed each time Balance is assigned.
        /// </summary>
        public bool LtvParameter { get; set; }
        public PortfolioBalance Balance
        {
            get
            {
                return _balance;
            }
            set
            {
                _balance = value;
                // True when any LtvVisibilityParameter lookup entry has Isavailable set; when none
                // does, the LTV of the balance is forced to 0, which is why callers pass in a
                // clone.
                LtvParameter = _lookupsService.GetLookup<LtvVisibilityParameter>().FirstOrDefault(config => ((LtvVisibilityParameter)config).Isavailable) == null ? false : true;
                if (!LtvParameter && _balance != null)
                    _balance.LTV = 0;

                if (value != null && !string.IsNullOrEmpty(value.LinkStatus))
                    IsCoreBankingConnected = value.LinkStatus.ToLower() == "up" ? true : false;
                OnPropertyChanged("Balance");
            }
        }

        public bool IsCoreBankingConnected
        {
            get
            {
                return _isCoreBankingConnected;
            }
            set
            {
                _isCoreBankingConnected = value;
                OnPropertyChanged("IsCoreBankingConnected");
            }
        }

        private ObservableCollection<Currency> _currencies;

        public ObservableCollection<Currency> Currencies
        {
            get { return _currencies; }
            set
            {
                _currencies = value;
                OnPropertyChanged("Currencies");
            }
        }

        public Currency PortfolioBaseCurrency
        {
            get
            {
                return _portfolioBaseCurrency;
            }
            set
            {
                _portfolioBaseCurrency = value;
                // The condition reduces to _iscashdetailsenabled or AttachAccountBalance: for
                // example, with no core bank lookup entry available the balance is recomputed on
                // every currency change, otherwise only after LoadCashPosition has enabled cash
                // details.
                if ((_iscashdetailsenabled && !AttachAccountBalance) || AttachAccountBalance)
                    AdjustBalancePrices();
                OnPropertyChanged("PortfolioBaseCurrency");
            }
        }

        public CashDetails CashDetailsDialog { get; set; }
        public DetailsDialog DetailsDialog { get; set; }

        /// <summary>
        /// Follows the grid's current selection; this class raises its change notification only in
        /// LocalizationPropertyChanged.
        /// </summary>
        public FoxBindingList<CustodianHoldingDetail> SelectedCustodianHoldingDetail
        {
            get
            {
                if (SelectedPortfolioHolding == null)
                    return null;

                return SelectedPortfolioHolding.CustodianHoldingDetails;
            }
        }
        public bool AttachAccountBalance
        {
            get
            {
                // True when no CustomerVerificationProtocol lookup entry has IsCoreBankAvailable
                // set, including when the lookup is empty; for example, two entries with one
                // available gives false. The lookup is read again on every access.
                return new List<CustomerVerificationProtocol>(Array.ConvertAll(_lookupsService.GetLookup<CustomerVerificationProtocol>().ToArray(), item => (CustomerVerificationProtocol)item)).Where(i => i.IsCoreBankAvailable == true).Count().Equals(0);
            }
        }

        public bool CashButtonEnabled
        {
            // Requires a portfolio with at least one cash account detail, plus either cash details
            // already loaded or AttachAccountBalance.
            get { return PortfolioDetails != null && PortfolioDetails.CashAccountDetails != null && PortfolioDetails.CashAccountDetails.Count > 0 && (_iscashdetailsenabled || AttachAccountBalance); }
        }

        public Visibility ClientBoxVisibility
        {
            get
            {
                // Shown or hidden per the logged-in user's ShowClientSearch flag.
                if (!_authorizationService.CurrentUser.ShowClientSearch)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public Visibility LoadCoreBanksVisibility
        {
            get
            {
                // The load button shows exactly when balances are not attached automatically, the
                // inverse of AttachAccountBalance.
                if (!AttachAccountBalance)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        public Visibility ShowCoreBanksStatusLabel
        {
            get { return _showCoreBanksStatusLabel; }
            set { _showCoreBanksStatusLabel = value; OnPropertyChanged(nameof(ShowCoreBanksStatusLabel)); }
        }
        /// <summary>
        /// used by the portfolio selector
        /// </summary>
        public string PortfolioIdArgs { get; set; }
        
        public string MainColumnWidth { get; set; }
        private string _groupHeader;
        public string GroupHeader
        {
            get
            {
                return _groupHeader;
            }
            set
            {
                _groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }
        }
        public string Header
        {
            get
            {
                // Read from localization on each access; LocalizationPropertyChanged copies it
                // into GroupHeader after a language change.
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketSummaryModule.Properties.Resources", "gridviewheader");
            }
        }

        public string PositionQytDigitsFormat
        {
            get
            {
                int intPositionQytDigitsFormat;
                int.TryParse(VeltaLor.Infrastructure.Constants.Constants.PositionQytDigitsFormat,out intPositionQytDigitsFormat);

                // Caps the configured digit count at 6: "8" becomes "6" and "3" stays "3"; text
                // that does not parse leaves the number at 0, so the original string is returned
                // unchanged.
                return intPositionQytDigitsFormat > 6 ? "6"  : VeltaLor.Infrastructure.Constants.Constants.PositionQytDigitsFormat;
            }
        }

        /// <summary>
        /// Assigned from outside; most loading methods and the layout methods use it and need it
        /// present.
        /// </summary>
        public PortfolioPositioning View
        {
            get;
            set;
        }
        #endregion Properties
        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="linkingManager"></param>
        /// <param name="tradingService"></param>
        /// <param name="lookupsService"></param>
        /// <param name="marketStructure"></param>
        /// <param name="logger"></param>
        /// <param name="container"></param>
        /// <param name="authorizationService"></param>
        /// <param name="loginService"></param>
        /// <param name="eventAggregator"></param>
        /// <param name="auditingConnector"></param>
        public PortfolioPositioningViewModel(ILinkingManager linkingManager, ITradingService tradingService, ILookupsService lookupsService, IMarketStructure marketStructure, ILoggerFacade logger,
        IUnityContainer container, ILogInStateManagerService authorizationService, ILogInStateManagerService loginService, IEventAggregator eventAggregator
        , IAuditingServiceConnector auditingConnector)
        {
            _auditingConnector = auditingConnector;
            // Places the view in the east navigation region with a preferred size of 1000 by 600.
            LogicalRegion = LogicalRegion.EastNavigation;
            PreferdWidth = 1000;
            PreferdHeight = 600;

            _tradingService = tradingService;
            _lookupsService = lookupsService;
            _authorizationService = authorizationService;
            _marketStructureService = marketStructure;
            _linkingManager = linkingManager;
            _eventAggregator = eventAggregator;
            // Takes the market structure service's currency collection; it is taken again after a
            // language change.
            Currencies = _marketStructureService.Currencies;
            GroupHeader = Header;
        }

        /// <summary>
        /// Sends the current client and portfolio IDs to the auditing connector as search criteria,
        /// and does nothing when either is missing; it runs on the UI thread after each portfolio
        /// reload.
        /// </summary>
        private object WorkerAuditingDoWork(object sender)
        {
            if (SelectedClient != null && PortfolioDetails != null)
            {
                string details = "Client ID = " + SelectedClient.ID + ", Portfolio ID = " + PortfolioDetails.ID;
                _auditingConnector.LogSearchCriteria("Portoflio Position Screen ", details, "FOXX20110");
            }
            return null;
        }
        #endregion Constructors

        #region Methods

        public void InitialState()
        {
            // Selects the client automatically only when none is selected and the list holds
            // exactly one.
            if (SelectedClient == null && ClientList != null && ClientList.Count == 1)
            {
                this.SelectedClient = ClientList[0];
            }
        }

        /// <summary>
        /// Loads the balance in the background, then on the UI thread turns on cash details and
        /// refreshes CashButtonEnabled; it does nothing while View is null.
        /// </summary>
        public void LoadCashPosition()
        {
            if (View == null)
                return;

            View.CallLongRunningMethod(() =>
            {
                LoadPortfolioBalance(null);
                this.View.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _iscashdetailsenabled = true;
                    this.OnPropertyChanged("CashButtonEnabled");
                }));
            });
        }

        /// <summary>
        /// This method is called when symbol in same portfolio is modified due to buy order or sell order.
        /// </summary>
        internal void RefreshPortfolio()
        {
            // Reloads the current portfolio without changing the selection or price feed handlers.
            UpdatePortfolioDetails();
        }

        /// <summary>
        /// Raises the three total notifications only while a portfolio is loaded.
        /// </summary>
        public void NotifyTotalsChange()
        {
            if (_portfolioDetails != null)
            {
                OnPropertyChanged("TotalStockCost");
                OnPropertyChanged("FeedTotalMarketValue");
                OnPropertyChanged("FeedTotalGainLoss");
            }
        }

        /// <summary>
        /// Subscribed on the publisher's thread, so all work on the view and models is queued onto
        /// the dispatcher.
        /// </summary>
        public void CheckPortfolioUpdates(OrderDetails orderDetails)
        {
            try
            {
                this.View.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // for updating settled/not settled quantity in portfolio screen..
                    if (orderDetails != null && orderDetails.TransactionType != null)
                    {
                        // Applies only to an order for the shown client and portfolio; the
                        // matching holding, found by symbol ID and market ID, is flagged outdated
                        // and a refresh message is shown, with no reload at this point.
                        if (SelectedClient != null && orderDetails.ClientID == SelectedClient.ID && orderDetails.Symbol != null && PortfolioDetails != null && PortfolioDetails.PortfolioHoldingDetails != null && orderDetails.Portfolio.ID == PortfolioDetails.ID)
                        {
                            var holdingDetail = PortfolioDetails.PortfolioHoldingDetails.FirstOrDefault(p => p != null && p.Symbol != null && p.Symbol.ID == orderDetails.Symbol.ID && p.Symbol.MarketID == orderDetails.Symbol.MarketID);
                            if (holdingDetail != null) holdingDetail.IsOutdated = true;
                            View.txtRefreshMessage.Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources", "Refresh");
                        }
                    }
                    // in case I have only one client in the portfolio screen and a sell order is made to this client I should refresh screen to dissable orderentry
                    else if (orderDetails != null && SelectedClient != null && orderDetails.Symbol != null && orderDetails.ClientID == SelectedClient.ID && PortfolioDetails != null && PortfolioDetails.PortfolioHoldingDetails != null && orderDetails.Portfolio.ID == PortfolioDetails.ID && orderDetails.OrderType != null && orderDetails.OrderType.IsSell)
                    {
                        // Reached only when the order has no TransactionType; then only a sell
                        // order for the shown client and portfolio flags the holding outdated and
                        // shows the refresh message.
                        var holdingDetail = PortfolioDetails.PortfolioHoldingDetails.FirstOrDefault(p => p != null && p.Symbol != null && p.Symbol.ID == orderDetails.Symbol.ID && p.Symbol.MarketID == orderDetails.Symbol.MarketID);
                        if (holdingDetail != null) holdingDetail.IsOutdated = true;
                        View.txtRefreshMessage.Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources", "Refresh");
                    }
                }));
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

        }


        private object LoadPortfolioBalance(object ob)
        {
            // Without a portfolio or a base currency the balance is cleared and the service is not
            // called.
            if (PortfolioDetails == null || PortfolioBaseCurrency == null)
            {
                this.Balance = null;
                return null;
            }

            this.ShowCoreBanksStatusLabel = Visibility.Visible;
            string msg;

            Currency from = PortfolioDetails.Currency;
            Currency to = PortfolioBaseCurrency;

            if (from != null && to != null)
            {
                // Converts from the portfolio's currency to the selected base currency, and the
                // rate is fetched before the balance request.
                decimal exchangeRate = _lookupsService.GetExchangeRate(from.ID, to.ID);

                // The service's message is discarded; when it returns no portfolio or no balance,
                // the previous Balance stays.
                Portfolio p = _tradingService.getPortfolioBalance(SelectedClient, PortfolioDetails, out msg);
                if (p != null && p.PortfolioBalance != null)
                {
                    // We clone the model instance to avoid altering the one provided by the
                    // TradingService since it are cached and accessible by other classes.
                    this.Balance = (PortfolioBalance)p.PortfolioBalance.Clone();
                    // Adjusting after assignment means the LTV reset and link status in the
                    // Balance setter act on the unconverted clone first.
                    this.Balance.AdjustPrices(exchangeRate);
                }
            }

            return null;
        }

        private void UpdatePortfolioDetails()
        {
            // Without a view nothing reloads, so portfolio changes made before View is set are not
            // loaded.
            if (View == null) return;

            View.CallLongRunningMethod(() =>
        {
            LoadPortfolioPositioning(null);
            
            this.View.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Clears the outdated message, disables cash details again unless balances are
                // attached automatically, then audits the search.
                View.txtRefreshMessage.Text = string.Empty;

                if (!AttachAccountBalance)
                    _iscashdetailsenabled = false;

                WorkerAuditingDoWork(null);

            }));

        });

        }

        /// <summary>
        /// This method is called when user select client to build specific portfoli report according to client
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private object LoadPortfolioPositioning(object arg)
        {
            // Clears the balance first so the previous portfolio's figures are not shown during
            // the reload.
            this.Balance = null;
            // Assigns the refreshed portfolio to the field directly, because the PortfolioDetails
            // setter would start another reload.
            _portfolioDetails = _tradingService.UpdatePortfolioData(SelectedClient, _portfolioDetails, true, AttachAccountBalance);
            if (_portfolioDetails != null)
            {
                // The base currency setter may already recompute the balance; with
                // AttachAccountBalance true the next line recomputes it a second time.
                PortfolioBaseCurrency = _portfolioDetails.Currency;
                if (AttachAccountBalance) AdjustBalancePrices();
                RegisterInEvaluationPriceFeed();
                // Unsubscribing before subscribing leaves exactly one subscription across reloads;
                // the final true keeps a strong reference, so the subscription lasts until
                // ViewClosing removes it.
                _eventAggregator.GetEvent<OrderMonitorEvent>().Unsubscribe(CheckPortfolioUpdates);
                _eventAggregator.GetEvent<OrderMonitorEvent>().Subscribe(CheckPortfolioUpdates, ThreadOption.PublisherThread, true);

                if (_portfolioDetails.PortfolioHoldingDetails != null)
                {
                    // Removes the handler from every holding before adding it, so a reload never
                    // leaves two handlers on the same holding.
                    foreach (PortfolioHoldingDetail phd in _portfolioDetails.PortfolioHoldingDetails)
                        phd.PropertyChanged -= phd_PropertyChanged;

                    foreach (PortfolioHoldingDetail phd in _portfolioDetails.PortfolioHoldingDetails)
                        phd.PropertyChanged += phd_PropertyChanged;
                }
            }

            // Raised even when the service returned no portfolio, so the bindings clear.
            OnPropertyChanged("PortfolioDetails");
            OnPropertyChanged("PortfolioHoldingDetails");
            OnPropertyChanged("CashButtonEnabled");
            NotifyTotalsChange();

            return null;
        }

        /// <summary>
        /// Works like LoadPortfolioBalance but converts the balance already cached on the portfolio
        /// instead of asking the trading service.
        /// </summary>
        private void AdjustBalancePrices()
        {
            if (PortfolioDetails == null || PortfolioBaseCurrency == null)
            {
                this.Balance = null;
                return;

            }

            Currency from = PortfolioDetails.Currency;
            Currency to = PortfolioBaseCurrency;

            if (from != null && to != null)
            {
                decimal exchangeRate = _lookupsService.GetExchangeRate(from.ID, to.ID);

                // Cloned so that the LTV reset and price adjustment never change the portfolio's
                // own balance.
                this.Balance = (PortfolioBalance)_portfolioDetails.PortfolioBalance.Clone();
                this.Balance?.AdjustPrices(exchangeRate);
            }
        }


        private void UnRegisterInEvaluationPriceFeed()
        {
            if (PortfolioDetails != null)
            {
                // Removes both the price feed handler and the holding change handler; this must
                // happen while PortfolioDetails still points at the old portfolio.
                foreach (PortfolioHoldingDetail phd in PortfolioDetails.PortfolioHoldingDetails)
                {
                    if (phd.Symbol != null && phd.Symbol.PriceFeedModel != null)
                        phd.Symbol.PriceFeedModel.PropertyChanged -= HandlePortfolioEvaluationPriceChange; ;
                }

                foreach (PortfolioHoldingDetail phd in _portfolioDetails.PortfolioHoldingDetails)
                    phd.PropertyChanged -= phd_PropertyChanged;
            }
        }

        private void RegisterInEvaluationPriceFeed()
        {
            // Holdings are converted into the portfolio's own currency, not the selected base
            // currency.
            Currency toCurr = PortfolioDetails.Currency;

            foreach (PortfolioHoldingDetail phd in PortfolioDetails.PortfolioHoldingDetails)
            {
                if (phd.Symbol != null)
                {
                    Currency fromCurr = phd.Symbol.Currency;

                    // Stays 0 when either currency is missing; the holding then keeps its previous
                    // ExchangeRate, but its custodian details still receive 0.
                    decimal rate = 0.0M;

                    if (fromCurr != null && toCurr != null)
                    {
                        rate = _lookupsService.GetExchangeRate(fromCurr.ID, toCurr.ID);
                        phd.ExchangeRate = rate;
                    }

                    // Adds the handler without removing an earlier one; the PortfolioDetails
                    // setter removes handlers first.
                    if (phd.Symbol.PriceFeedModel != null)
                        phd.Symbol.PriceFeedModel.PropertyChanged += HandlePortfolioEvaluationPriceChange;

                    // inform all CustodianHoldingDetail about changed exchange rate and feed price

                    foreach (CustodianHoldingDetail chd in phd.CustodianHoldingDetails)
                    {
                        chd.ExchangeRate = rate;
                        // Copies the holding's feed price as it is now; later feed updates in
                        // HandlePortfolioEvaluationPriceChange change only the holding.
                        chd.FeedEvaluationPrice = phd.FeedEvaluationPrice;
                    }
                }
            }
        }

        private void SetClientBackingField(Client value)
        {
            // Stored before any loading, so the background work and its completion read this
            // client.
            _selectedClient = value;
            if (value != null)
            {
                // A client missing from ClientList is fetched by ID; that fetch assigns
                // SelectedClient again, so this method runs a second time with the fetched client.
                if (!ClientList.Select(x => x.ID).Contains(value.ID))
                    GetClientIdAsync(value.ID);
                else
                {
                    // invoke method
                    var updateClientDataArgs = new { Client = this.SelectedClient, NeglectCache = false, UpdatePortofolioProduct = true };
                    this.View.CallLongRunningMethod(() =>
                    {
                        object result = UpdateClientDataAsync(updateClientDataArgs);
                        this.View.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            UpdateClientDataWorkerComleted(result, null);
                        }));
                    });
                }

                InfrastructureFacade.Instance.Logger.Log("SetClientBackingField set portfolios to null for client id: " + _selectedClient.ID + "\n",
                  Category.Debug, Priority.High, "Portfolio Positioning.log");

            }
            else
            {
                // Portfolios becomes an empty list; PortfolioDetails null removes the old
                // handlers, finds no fallback because the client is null, and still starts a
                // reload when View is set.
                Portfolios = null;
                PortfolioDetails = null;

                ShowCoreBanksStatusLabel = Visibility.Collapsed;
                this.OnPropertyChanged("Portfolios");
                this.OnPropertyChanged("PortfolioDetails");
                this.OnPropertyChanged("SelectedClient");
            }
        }

        public void GetClientIdAsync(string clientId)
        {
            // Runs the lookup in the background, so the resulting client assignment and its
            // loading start from that thread.
            View.CallLongRunningMethod(() =>
            {
                GetClientId(clientId);
            });
        }

        public object GetClientId(string clientId)
        {
            // Resolves the trading service from the container instead of using the injected one.
            ITradingService tradingService = InfrastructureFacade.Instance.Container.Resolve<ITradingService>();
            SelectedClient = tradingService.GetClientData(clientId, false, null);
            return null;
        }

        private object UpdateClientDataAsync(object arg)
        {
            // Runs in the background; the service updates the client in place, and the same
            // argument object is returned for the completion step.
            var temp = Cast(new { Client = InfrastructureFacade.Instance.Container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = false }, arg);

            _tradingService.UpdateClientData(temp.Client, temp.NeglectCache, temp.UpdatePortofolioProduct, null);
            return temp;
        }

        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            // Ends the busy indicator first so the view is usable even if a later step throws.
            View.EndBusyTask();
            this.OnPropertyChanged("SelectedClient");
            var temp = Cast(new { Client = InfrastructureFacade.Instance.Container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = false }, result);

            if (temp != null && temp.Client != null)
            {
                // Replaces the list with the client's portfolios, filtered by the Portfolios
                // setter.
                Portfolios = temp.Client.Portfolios;

                // Picks a portfolio only when none is selected: a pending PortfolioIdArgs is used
                // once and cleared, so with P1 and P2 and an argument of P2, P2 is chosen; an
                // unknown ID yields null, and the setter then falls back to the client's first
                // portfolio.
                if (_portfolios != null && _portfolios.Count > 0 && PortfolioDetails == null)
                {
                    if (!string.IsNullOrEmpty(PortfolioIdArgs))
                    {
                        PortfolioDetails = this.Portfolios.FirstOrDefault(p => p.ID.Equals(PortfolioIdArgs));
                        PortfolioIdArgs = null;
                    }
                    else
                        PortfolioDetails = this._portfolios.FirstOrDefault();
                }
            }

            // Freshly loaded holdings are no longer outdated, so their flags and the refresh
            // message are cleared.
            if (PortfolioDetails != null && PortfolioDetails.PortfolioHoldingDetails != null)
            {
                foreach (PortfolioHoldingDetail holdingDetail in PortfolioDetails.PortfolioHoldingDetails)
                {
                    holdingDetail.IsOutdated = false;
                }
            }
            if (View != null)
                View.txtRefreshMessage.Text = string.Empty;

            // Tells linked views that the client changed.
            _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.ClientObj);
            this.OnPropertyChanged("Portfolios");
        }

        /// <summary>
        /// Any change on any subscribed feed rescans every holding, not only the sender's.
        /// </summary>
        public void HandlePortfolioEvaluationPriceChange(object sender, PropertyChangedEventArgs e)
        {
            if (PortfolioDetails != null)
            {
                foreach (PortfolioHoldingDetail phd in PortfolioDetails.PortfolioHoldingDetails)
                {
                    // Market.PortfolioEvaluationPrice names a property of SymbolPriceFeedModel
                    // read by reflection, which must hold a decimal for the cast; for example,
                    // when that value moves from 10.5 to 10.7, FeedEvaluationPrice becomes 10.7
                    // and the holding's market value is notified.
                    if (phd.Symbol != null
                        && phd.Symbol.PriceFeedModel != null
                        && phd.Symbol.Market.PortfolioEvaluationPrice != null
                        && typeof(SymbolPriceFeedModel).GetProperty(phd.Symbol.Market.PortfolioEvaluationPrice).GetValue(phd.Symbol.PriceFeedModel, null) != null
                        && phd.FeedEvaluationPrice != (decimal)typeof(SymbolPriceFeedModel).GetProperty(phd.Symbol.Market.PortfolioEvaluationPrice).GetValue(phd.Symbol.PriceFeedModel, null))
                    {
                        phd.FeedEvaluationPrice = (decimal)typeof(SymbolPriceFeedModel).GetProperty(phd.Symbol.Market.PortfolioEvaluationPrice).GetValue(phd.Symbol.PriceFeedModel, null);
                        phd.OnPropertyChanged(new PropertyChangedEventArgs("FeedBaseCurrencyMarketValue"));
                    }
                }

                OnPropertyChanged("FeedTotalMarketValue");
                OnPropertyChanged("FeedTotalGainLoss");
            }
        }

        /// <summary>
        /// Any change on a holding refreshes the three totals.
        /// </summary>
        private void phd_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyTotalsChange();
        }


        #endregion Methods

        #region Override Methods

        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // After a language change the bindings are rebuilt so that lists and selections pick
            // up localized text.
            base.LocalizationPropertyChanged(sender, e);

            this.OnPropertyChanged("SelectedFont");
            this.OnPropertyChanged("SelectedFontSize");
            this.OnPropertyChanged("IsCoreBankingConnected");
            try
            {
                this.OnPropertyChanged("SelectedCustodianHoldingDetail");
                // IDs are saved first because selections are found again by ID after the
                // collections are assigned anew.
                string tempPortfolioID = string.Empty;
                if (PortfolioDetails != null && !string.IsNullOrEmpty(PortfolioDetails.ID))
                    tempPortfolioID = PortfolioDetails.ID;

                string tempCurrencyID = string.Empty;
                if (PortfolioBaseCurrency != null && !string.IsNullOrEmpty(PortfolioBaseCurrency.ID))
                    tempCurrencyID = PortfolioBaseCurrency.ID;

                Currencies = _marketStructureService.Currencies;

                Portfolio tempPortfolio = PortfolioDetails;
                var tempPortfolios = Portfolios;
                // Setting null and then the old list builds a new filtered BindingList, forcing
                // the bound lists to refresh.
                Portfolios = null;
                Portfolios = tempPortfolios;
                // Assigning the old portfolio and then the one matched by ID each pass through the
                // setter, so each starts a reload.
                PortfolioDetails = tempPortfolio;
                if (Portfolios != null && tempPortfolioID != string.Empty)
                    PortfolioDetails = Portfolios.FirstOrDefault(p => p.ID == tempPortfolioID);

                // Clearing and then matching by ID selects the entry from the new Currencies
                // collection; both assignments can recompute the balance through the setter's
                // condition.
                PortfolioBaseCurrency = null;
                OnPropertyChanged("PortfolioBaseCurrency");
                if (Currencies != null && tempCurrencyID != string.Empty)
                    PortfolioBaseCurrency = Currencies.FirstOrDefault(c => c.ID == tempCurrencyID);

                GroupHeader = Header;
                if (DetailsDialog != null)
                {
                    DetailsDialog.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
                    DetailsDialog.detailsDialog.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
                    // The title gets the selected holding's symbol when there is one.
                    if (SelectedPortfolioHolding != null && SelectedPortfolioHolding.Symbol != null)
                        DetailsDialog.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources", "CustodianDetails") + " - " + SelectedPortfolioHolding.Symbol;
                    else
                        DetailsDialog.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources", "CustodianDetails");
                }
                if (View != null)
                    View.portfolioHoldingDetailsGrid.RowAutoFit();

            }

            catch (Exception e2)
            {
                InfrastructureFacade.Instance.HandleException(e2);
            }
        }

        public object GetSymbol()
        {
            // Returns the selected holding's symbol, or null when no portfolio is loaded or
            // nothing is selected.
            if (PortfolioDetails != null)
            {
                if (SelectedPortfolioHolding != null && SelectedPortfolioHolding.Symbol != null)
                {
                    return SelectedPortfolioHolding.Symbol;
                }
            }

            return null;
        }

        public OpenOrderEntryCommandArgs OpenBuyOrderCommandArgument
        {
            get
            {
                // Buy and sell requests build identical arguments; only the command mode in
                // FillParameters tells them apart.
                return CreateOrderEntryCommandArgs();
            }
        }

        public OpenOrderEntryCommandArgs OpenSellOrderCommandArgument
        {
            get
            {
                return CreateOrderEntryCommandArgs();
            }
        }

        private OpenOrderEntryCommandArgs CreateOrderEntryCommandArgs()
        {
            // An inactive portfolio gives null; an active or missing portfolio gives arguments
            // only while a holding with a symbol is selected.
            if (PortfolioDetails == null || (PortfolioDetails != null && PortfolioDetails.IsActive))
            {
                if (SelectedPortfolioHolding != null && SelectedPortfolioHolding.Symbol != null)
                {
                    return new OpenOrderEntryCommandArgs
                    {
                        SelectedRecord = SelectedClient,
                        PortfolioID = PortfolioDetails.ID,
                        Symbol = SelectedPortfolioHolding.Symbol
                    };
                }
            }
            return null;
        }
        public Dictionary<string, object> FillParameters(string functionCode, string commandMode)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();

            // Only this function code and these two modes add an entry; any other input returns an
            // empty dictionary.
            if (functionCode == "FOXX20125")
            {
                if (commandMode == "Create_Buy")
                {
                    parameters.Add("OrderEntryArgument", OpenBuyOrderCommandArgument);
                }
                if (commandMode == "Create_Sell")
                {
                    parameters.Add("OrderEntryArgument", OpenSellOrderCommandArgument);
                }
            }
            return parameters;
        }
        protected override void ConstructCustomContextMenuItems()
        {
            // Registers the buy and sell commands under the same function code that FillParameters
            // checks.
            ContextMenuService.InjectCommands(this, "FOXX20125", new string[] { "Create_Buy", "Create_Sell" });
        }
        public object GetContextParameterValue(Type commandType)
        {
            // IsAssignableFrom is true when commandType is ISymbolProvider or a type it derives
            // from, such as object.
            if (commandType.IsAssignableFrom(typeof(ISymbolProvider)))
            {
                return GetSymbol();
            }
            return null;
        }
        public string GetContextViewerFunctionCode()
        {
            // The same code is passed to the auditing connector in WorkerAuditingDoWork.
            return "FOXX20110";
        }
        public override string DisplayName
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources", "PortfolioPositiong"); }
        }

        public override string GetViewId()
        {
            var metaData = View.GetValue(VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty) as VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData;
            // Returns an empty string when metadata is missing, while ViewID returns null in that
            // case.
            if (metaData == null) return string.Empty;
            return metaData.ID;
        }

        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    var viewMetaData = View.GetValue(VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData != null)
                    {
                        return (viewMetaData as VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData).ID;
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// This method is called when save layout is perfomed
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                // Keys written here are read back by PopulateStateObject and IsSameState; the font
                // is saved as text and later matched against system font family Source values. Any
                // failure returns null.
                Dictionary<string, object> sateObject = new Dictionary<string, object>();
                sateObject.Add("gridState", XceedGridHelper.SaveXceedGridSettings(View.portfolioHoldingDetailsGrid));
                sateObject.Add("ExpandedState", View.portfolioHoldingDetailsGrid.GroupByHeaderExpanded);
                sateObject.Add("SettingVisibility", View.settings_expander.IsExpanded);
                sateObject.Add("SelectedFont", SelectedFont?.ToString() ?? "");
                sateObject.Add("SelectedFontSize", SelectedFontSize);

                sateObject.Add("SelectedLinkContext", SelectedLinkContext);
                return sateObject;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;

            }

        }

        /// <summary>       
        /// This method is called when layout is changed or restore layout is perfomed
        /// </summary>
        /// <param name="stateObjetct" type="Dictionary(SateObjkey, object)"></param>
        /// <returns></returns>

        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    // SettingVisibility is optional, while the other keys are read directly, so a
                    // missing key throws and the remaining steps are skipped.
                    if (stateObjetct.ContainsKey("SettingVisibility"))
                    {
                        View.settings_expander.IsExpanded = (bool)stateObjetct["SettingVisibility"];
                    }                    
                    // The group header is toggled only when its state differs from the saved one;
                    // a value that is not a bool expands it.
                    if (stateObjetct["ExpandedState"] is bool)
                    {
                        if ((bool)stateObjetct["ExpandedState"])
                        {
                            if (!View.portfolioHoldingDetailsGrid.GroupByHeaderExpanded)
                            {
                                View.portfolioHoldingDetailsGrid.ToggleGroupByHeader();
                                View.expander1.IsExpanded = true;
                            }
                        }
                        else if (View.portfolioHoldingDetailsGrid.GroupByHeaderExpanded)
                        {
                            View.portfolioHoldingDetailsGrid.ToggleGroupByHeader();
                            View.expander1.IsExpanded = false;
                        }
                    }
                    else if(!View.portfolioHoldingDetailsGrid.GroupByHeaderExpanded){

                        View.portfolioHoldingDetailsGrid.ToggleGroupByHeader();
                        View.expander1.IsExpanded = true;
                    }

                    if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                    {
                        // A font that is not installed yields null.
                        SelectedFont = System.Windows.Media.Fonts.SystemFontFamilies.SingleOrDefault(f=>f.Source== ((string)stateObjetct["SelectedFont"]));
                    }

                    SelectedFontSize = (double)stateObjetct["SelectedFontSize"];

                    OnPropertyChanged("SelectedFont");
                    OnPropertyChanged("SelectedFontSize");

                    // The link context is restored only for layout export and import.
                    if (populateStateMode == PopulateStateMode.LayoutExportImport)
                    {
                        SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                        _linkingManager.NotifyLinkContextChange(this);
                    }

                    object gridSetting = stateObjetct["gridState"];

                    // Grid settings are applied last, after the fonts and group header.
                    XceedGridHelper.LoadXceedGridSettings(View.portfolioHoldingDetailsGrid, gridSetting);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// This method is called when save layout is perfomed
        /// </summary>
        /// <param name="stateObjetct" type="Dictionary(SateObjkey, object)"></param>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                object gridState = XceedGridHelper.SaveXceedGridSettings(View.portfolioHoldingDetailsGrid);

                // A saved font that is not among the system fonts makes the null-conditional give
                // null, and null != false counts as a match; a missing SettingVisibility key also
                // counts as a match.
                return XceedGridHelper.XceedGridSettingsEquals(stateObjetct["gridState"], gridState)
                    && Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == ((string)stateObjetct["SelectedFont"]))?.Equals(SelectedFont) != false
                    && (double)stateObjetct["SelectedFontSize"] == SelectedFontSize
                    && (!stateObjetct.ContainsKey("SettingVisibility") || (bool)stateObjetct["SettingVisibility"] == View.settings_expander.IsExpanded)
                    && View.portfolioHoldingDetailsGrid.GroupByHeaderExpanded == (bool)stateObjetct["ExpandedState"];
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                // After an exception the state is reported as unchanged.
                return true;
            }

        }

        public override void ViewClosing()
        {
            base.ViewClosing();
            // Removes the strongly held order subscription and the feed handlers so they stop
            // updating this instance.
            _eventAggregator.GetEvent<OrderMonitorEvent>().Unsubscribe(CheckPortfolioUpdates);
            UnRegisterInEvaluationPriceFeed();
        }

        public VeltaLor.Infrastructure.Models.BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            // Always returns the selected client, whatever objectType is requested.
            return SelectedClient;
        }

        public VeltaLor.Infrastructure.Models.BaseModel LinkingObject
        {
            set
            {
                // Only Client values are used, and they go through the same loading path as the
                // SelectedClient setter.
                if (value is Client)
                    SetClientBackingField(value as Client);
            }
        }

        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            // The client is the only object this view exchanges through linking.
            return new BindingList<LinkIdentifiers> { LinkIdentifiers.ClientObj };
        }

        #endregion Override Methods

        /// <summary>
        /// Explicit implementation that forwards to the base class property.
        /// </summary>
        LinkContext ILinkable.SelectedLinkContext
        {
            get
            {
                return base.SelectedLinkContext;
            }
            set
            {
                base.SelectedLinkContext = value;
            }
        }
    }
}

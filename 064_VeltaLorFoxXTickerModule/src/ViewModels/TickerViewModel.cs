namespace VeltaLor.FoxX.TickerModule.ViewModels
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using Infrastructure;
    using Infrastructure.Models;
    using Infrastructure.PrismExtensions;
    using Infrastructure.Utilities;
    using MarketStructureInfrastructure.Services;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Unity;
    using PricingInfrastructure.Services;
    using PricingModelInfrastructure.Models;
    using PricingModelInfrastructure.Models.Feed;
    using PricingModelInfrastructure.Models.Feed.Events;
    using TradingInfrastructure.Services;
    using TradingLookupsInfrastructure.Services;
    using TradingModelInfrastructure.Models.Portofolio;
    using ZenroLix.TickerInfrastructure.Controls.TickerControl;

    #endregion

    /// <summary>
    /// The model of the pricing, trading and announcements tickers: the ticker's settings (template,
    /// speed, queue delay), its filters (market, trading session, sector, symbol, watch list,
    /// client portfolio, news sources and languages) and the items the ticker shows.
    /// </summary>
    public class TickerViewModel : SavableViewModel<Dictionary<string, object>>
    {
        #region Fields
        private const string ResourcesName = "VeltaLor.FoxX.TickerModule.Properties.Resources";

        private readonly QueuedBackgroundWorker _updateDataWorker = new QueuedBackgroundWorker();
        private readonly HashSet<string> _selectedSources = new HashSet<string>();
        private ObservableCollection<BaseModel> _dataSource = new ObservableCollection<BaseModel>();
        private SubscriptionToken _feedToken;
        private TickerType _tickerType;
        private string _tickerTemplateName = string.Empty;
        private double _tickerSpeed = 50;
        private int _maxQueueDelayTimeInSecs;
        private MarketModel _selectedMarket;
        private TradingSession _selectedTradingSession;
        private Sector _selectedSector;
        private Symbol _selectedSymbol;
        private object _selectedWatchList;
        private Client _selectedClient;
        private Portfolio _selectedPortfolio;
        private bool _showArabicNews = true;
        private bool _showEnglishNews = true;
        #endregion // Fields

        #region Properties
        public FoxViewBase View { get; set; }

        public TickerType TickerType
        {
            get { return _tickerType; }
        }

        public string TickerTemplateName
        {
            get { return _tickerTemplateName; }
            set
            {
                _tickerTemplateName = value;
                OnPropertyChanged("TickerTemplateName");
            }
        }

        public double TickerSpeed
        {
            get { return _tickerSpeed; }
            set
            {
                _tickerSpeed = value;
                OnPropertyChanged("TickerSpeed");
            }
        }

        public int MaxQueueDelayTimeInSecs
        {
            get { return _maxQueueDelayTimeInSecs; }
            set
            {
                _maxQueueDelayTimeInSecs = value;
                OnPropertyChanged("MaxQueueDelayTimeInSecs");
            }
        }

        public IEnumerable<BaseModel> DataSource
        {
            get { return _dataSource; }
        }

        public IEnumerable<MarketModel> Markets
        {
            get
            {
                var marketStructure = Resolve<IMarketStructure>();
                return marketStructure == null ? null : marketStructure.MarketModels;
            }
        }

        public MarketModel SelectedMarket
        {
            get { return _selectedMarket; }
            set
            {
                _selectedMarket = value;
                _selectedTradingSession = null;
                OnPropertyChanged("SelectedMarket");
                OnPropertyChanged("TradingSessions");
                OnPropertyChanged("SelectedTradingSession");
                RefreshDataSource();
            }
        }

        public IEnumerable<TradingSession> TradingSessions
        {
            get { return SelectedMarket == null ? null : SelectedMarket.TradingSessions; }
        }

        public TradingSession SelectedTradingSession
        {
            get { return _selectedTradingSession; }
            set
            {
                _selectedTradingSession = value;
                OnPropertyChanged("SelectedTradingSession");
                RefreshDataSource();
            }
        }

        public IEnumerable<Sector> Sectors
        {
            get
            {
                var marketStructure = Resolve<IMarketStructure>();
                return marketStructure == null ? null : marketStructure.Sectors;
            }
        }

        public Sector SelectedSector
        {
            get { return _selectedSector; }
            set
            {
                _selectedSector = value;
                OnPropertyChanged("SelectedSector");
                RefreshDataSource();
            }
        }

        public Symbol SelectedSymbol
        {
            get { return _selectedSymbol; }
            set
            {
                _selectedSymbol = value;
                OnPropertyChanged("SelectedSymbol");
                RefreshDataSource();
            }
        }

        public IEnumerable<object> WatchLists
        {
            get
            {
                var watchListService = Resolve<IWatchListService>();
                return watchListService == null ? null : watchListService.WatchListsIDs;
            }
        }

        public object SelectedWatchList
        {
            get { return _selectedWatchList; }
            set
            {
                _selectedWatchList = value;
                OnPropertyChanged("SelectedWatchList");
                RefreshDataSource();
            }
        }

        public Client SelectedClient
        {
            get { return _selectedClient; }
            set
            {
                _selectedClient = value;
                OnPropertyChanged("SelectedClient");
                OnPropertyChanged("Portfolios");
                SelectedPortfolio = value == null || value.ActivePortfolios == null ? null : value.ActivePortfolios.FirstOrDefault();
            }
        }

        public IEnumerable<Portfolio> Portfolios
        {
            get { return SelectedClient == null ? null : SelectedClient.ActivePortfolios; }
        }

        public Portfolio SelectedPortfolio
        {
            get { return _selectedPortfolio; }
            set
            {
                _selectedPortfolio = value;
                OnPropertyChanged("SelectedPortfolio");
                RefreshDataSource();
            }
        }

        public IEnumerable<string> NewsSources
        {
            get
            {
                var lookupsService = Resolve<ILookupsService>();
                return lookupsService == null ? null : lookupsService.GetLookup<NewsSource>().Select(source => source.ID).ToList();
            }
        }

        public bool ShowArabicNews
        {
            get { return _showArabicNews; }
            set
            {
                _showArabicNews = value;
                OnPropertyChanged("ShowArabicNews");
                RefreshDataSource();
            }
        }

        public bool ShowEnglishNews
        {
            get { return _showEnglishNews; }
            set
            {
                _showEnglishNews = value;
                OnPropertyChanged("ShowEnglishNews");
                RefreshDataSource();
            }
        }

        public override string DisplayName
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesName, _tickerType + "Ticker"); }
            set { }
        }
        #endregion // Properties

        #region Public Methods
        /// <summary>
        /// Chooses the ticker's template and starts following the feed the ticker type shows.
        /// </summary>
        public void SetTickerType(TickerType tickerType)
        {
            _tickerType = tickerType;
            TickerTemplateName = tickerType + "TickerTemplate";

            var eventAggregator = InfrastructureFacade.Instance.EventAggregatorService;
            switch (tickerType)
            {
                case TickerType.Trading:
                    _feedToken = eventAggregator.GetEvent<TradeModelUpdatedEvent>().Subscribe(OnTradeReceived, ThreadOption.UIThread, true);
                    break;
                case TickerType.Announcements:
                    _feedToken = eventAggregator.GetEvent<NewsReceivedEvent>().Subscribe(OnNewsReceived, ThreadOption.UIThread, true);
                    break;
            }
            RefreshDataSource();
        }

        /// <summary>
        /// Shows only the news of the checked sources; with none checked every source is shown.
        /// </summary>
        public void SetSourceValue(string source, bool isChecked)
        {
            if (isChecked)
                _selectedSources.Add(source);
            else
                _selectedSources.Remove(source);
            RefreshDataSource();
        }

        public void GetClientIdAsync(string clientId)
        {
            _updateDataWorker.RunAsync<string, Client>(GetClientId, clientId, GetClientIdCompleted);
        }

        public Client GetClientId(string clientId)
        {
            return Resolve<ITradingService>().GetClientData(clientId);
        }

        /// <summary>
        /// True when the trade or news item passes the ticker's filters.
        /// </summary>
        public bool IsAccepted(BaseModel item)
        {
            var trade = item as TradeFeedModel;
            if (trade != null)
                return IsSymbolAccepted(trade.Symbol, trade.MarketID);

            var news = item as NewsFeedModel;
            if (news != null)
                return (_selectedSources.Count == 0 || _selectedSources.Contains(news.Source))
                       && (ShowArabicNews || news.LanguageAsString != "ar")
                       && (ShowEnglishNews || news.LanguageAsString != "en")
                       && (SelectedMarket == null || SelectedMarket.ID == news.MarketID);

            return IsSymbolAccepted(item as Symbol, null);
        }
        #endregion // Public Methods

        #region Private Methods
        private void GetClientIdCompleted(Client client, Exception error)
        {
            if (error != null)
            {
                InfrastructureFacade.Instance.HandleException(error);
                return;
            }
            SelectedClient = client;
        }

        private bool IsSymbolAccepted(Symbol symbol, string marketId)
        {
            if (symbol == null)
                return SelectedSymbol == null && SelectedSector == null && SelectedTradingSession == null && SelectedPortfolio == null
                       && (SelectedMarket == null || SelectedMarket.ID == marketId);

            return (SelectedMarket == null || SelectedMarket.ID == symbol.MarketID)
                   && (SelectedTradingSession == null || (symbol.TradingSession != null && symbol.TradingSession.ID == SelectedTradingSession.ID))
                   && (SelectedSector == null || (symbol.Sector != null && symbol.Sector.ID == SelectedSector.ID))
                   && (SelectedSymbol == null || SelectedSymbol.Equals(symbol))
                   && (SelectedPortfolio == null || (SelectedPortfolio.PortfolioSymbols != null && SelectedPortfolio.PortfolioSymbols.Contains(symbol)));
        }

        private void AddFeedItem(BaseModel item)
        {
            if (item == null || !IsAccepted(item))
                return;

            // The latest items come first, so a reloaded trading ticker starts with them
            _dataSource.Insert(0, item);
            if (_tickerType == TickerType.Trading && _dataSource.Count > TradingTicker.TRADING_TICKER_INITAL_ITEMS_COUNT)
                _dataSource.RemoveAt(_dataSource.Count - 1);
        }

        private void OnTradeReceived(TradeFeedModel item)
        {
            AddFeedItem(item);
        }

        private void OnNewsReceived(NewsFeedModel item)
        {
            AddFeedItem(item);
        }

        /// <summary>
        /// Rebuilds the ticker's items under the current filters: the pricing ticker shows the
        /// symbols of the chosen watch list, or else of the market structure; the trading and
        /// announcements tickers keep the feed items that still pass.
        /// </summary>
        private void RefreshDataSource()
        {
            IEnumerable<BaseModel> items;
            if (_tickerType == TickerType.Pricing)
            {
                IEnumerable<Symbol> symbols = null;
                var watchListService = Resolve<IWatchListService>();
                var marketStructure = Resolve<IMarketStructure>();
                if (SelectedWatchList != null && watchListService != null)
                    symbols = watchListService.GetFilteredSymbols(SelectedWatchList.ToString());
                else if (SelectedPortfolio != null)
                    symbols = SelectedPortfolio.PortfolioSymbols;
                else if (marketStructure != null && marketStructure.MarketModels != null)
                    symbols = marketStructure.MarketModels.Where(market => market.Symbols != null).SelectMany(market => market.Symbols);
                items = symbols == null ? Enumerable.Empty<BaseModel>() : symbols.Where(IsAccepted).Cast<BaseModel>();
            }
            else
                items = _dataSource.Where(IsAccepted);

            _dataSource = new ObservableCollection<BaseModel>(items.ToList());
            OnPropertyChanged("DataSource");
        }

        private static T Resolve<T>() where T : class
        {
            var container = InfrastructureFacade.Instance.Container;
            return container != null && container.IsRegistered<T>() ? container.Resolve<T>() : null;
        }
        #endregion // Private Methods

        #region SavableViewModel
        public override string GetViewName()
        {
            return _tickerType + "Ticker";
        }

        public override Dictionary<string, object> GetStatObject()
        {
            return new Dictionary<string, object>
                {
                    { "TickerSpeed", TickerSpeed },
                    { "MaxQueueDelayTimeInSecs", MaxQueueDelayTimeInSecs },
                    { "MarketID", SelectedMarket == null ? null : SelectedMarket.ID },
                    { "TradingSessionID", SelectedTradingSession == null ? null : SelectedTradingSession.ID },
                    { "SectorID", SelectedSector == null ? null : SelectedSector.ID },
                    { "WatchList", SelectedWatchList == null ? null : SelectedWatchList.ToString() },
                    { "Sources", _selectedSources.ToArray() },
                    { "ShowArabicNews", ShowArabicNews },
                    { "ShowEnglishNews", ShowEnglishNews }
                };
        }

        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            if (stateObjetct == null)
                return;

            TickerSpeed = (double)stateObjetct["TickerSpeed"];
            MaxQueueDelayTimeInSecs = (int)stateObjetct["MaxQueueDelayTimeInSecs"];
            var marketId = (string)stateObjetct["MarketID"];
            _selectedMarket = Markets == null || marketId == null ? null : Markets.FirstOrDefault(market => market.ID == marketId);
            var sessionId = (string)stateObjetct["TradingSessionID"];
            _selectedTradingSession = TradingSessions == null || sessionId == null ? null : TradingSessions.FirstOrDefault(session => session.ID == sessionId);
            var sectorId = (string)stateObjetct["SectorID"];
            _selectedSector = Sectors == null || sectorId == null ? null : Sectors.FirstOrDefault(sector => sector.ID == sectorId);
            _selectedWatchList = stateObjetct["WatchList"];
            _selectedSources.Clear();
            _selectedSources.UnionWith((string[])stateObjetct["Sources"]);
            _showArabicNews = (bool)stateObjetct["ShowArabicNews"];
            _showEnglishNews = (bool)stateObjetct["ShowEnglishNews"];

            foreach (var name in new[] { "SelectedMarket", "TradingSessions", "SelectedTradingSession", "SelectedSector", "SelectedWatchList", "ShowArabicNews", "ShowEnglishNews" })
                OnPropertyChanged(name);
            RefreshDataSource();
        }

        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            var current = GetStatObject();
            return stateObjetct != null && current.All(pair => stateObjetct.ContainsKey(pair.Key)
                && (pair.Value is string[] ? ((string[])pair.Value).SequenceEqual((string[])stateObjetct[pair.Key]) : Equals(pair.Value, stateObjetct[pair.Key])));
        }

        public override void ViewClosing()
        {
            base.ViewClosing();
            if (_feedToken == null)
                return;
            var eventAggregator = InfrastructureFacade.Instance.EventAggregatorService;
            if (_tickerType == TickerType.Trading)
                eventAggregator.GetEvent<TradeModelUpdatedEvent>().Unsubscribe(_feedToken);
            else
                eventAggregator.GetEvent<NewsReceivedEvent>().Unsubscribe(_feedToken);
        }
        #endregion // SavableViewModel
    }
}

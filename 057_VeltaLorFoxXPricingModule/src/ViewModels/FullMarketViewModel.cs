/*
 * Drives a full-market price grid. It starts from every security-feed symbol's price model and
 * narrows that list by watchlist, sector, client portfolio, market and trading session, rebuilding
 * from the full feed each time one filter changes. The row selected in the grid feeds the context
 * menu's watchlist and buy/sell order-entry arguments, and is published as the linked symbol
 * through the linking manager. A dispatcher timer can step the selection down the grid
 * automatically. Filters, colours, font, expanders, auto-scroll and Xceed grid settings are saved
 * to a dictionary, compared against one, and restored from one.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.Grid;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.PricingInfrastructure;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.PricingInfrastructure.Services;
using VeltaLor.FoxX.PricingInfrastructure.SymbolSpecification;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModule.Views.FullMarket;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Specification;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using Xceed.Wpf.DataGrid;
using VeltaLor.Infrastructure.Persistence.Helpers;

namespace VeltaLor.FoxX.PricingModule.ViewModels
{
    public class FullMarketViewModel : SavableViewModel<Dictionary<string, object>>, ILinkable,
            ISymbolProvider, IContextMenuViewer
    {
        #region Members
        /// <summary>
        /// Function code used in three places: it is injected into the context menu with the
        /// Create_Buy and Create_Sell modes, FillParameters checks it, and the CommandExecuted
        /// handler uses it to reset the cell-click flags.
        /// </summary>
        private const string OrderEntryFunctionCode = "FOXX20125";
        private readonly ILogInStateManagerService _authorizationService;
        private ViewMetaData _viewMetaData;
        private readonly ITradingService _tradingService;
        private readonly IUnityContainer _container;
        private readonly ILoggerFacade _logger;
        private readonly IMarketStructure _marketStructure;
        private readonly ILinkingManager _linkingManager;
        private FullMarketView _view;
        /// <summary>
        /// Runs client-data and portfolio-product refreshes through RunAsync; each call passes a
        /// work method, its argument object and a completion callback that then updates filtering
        /// and portfolios.
        /// </summary>
        private readonly QueuedBackgroundWorker _updateDataWorker;
        private SymbolPriceFeedModel _currentSymbol;
        /// <summary>
        /// Bid and offer colours are kept as ColorInfo holders that are updated in place with
        /// FromColor, so the readonly references never change; the Color properties convert them
        /// back with an explicit cast.
        /// </summary>
        private readonly ColorInfo _bidColor = new ColorInfo();
        private readonly ColorInfo _offerColor = new ColorInfo();

        /// <summary>
        /// Starts as an empty array, so LinkedViews never reads as null before something assigns
        /// it.
        /// </summary>
        private FoxViewBase[] _linkedViews = new FoxViewBase[0];
        private string _marketID;
        private string _symbolID;
        private string _groupHeader;
        /// <summary>
        /// Current, already filtered row list. Every filter step replaces it with a new BindingList
        /// instead of editing it, so the cached collection view has to be rebuilt after filtering.
        /// </summary>
        private BindingList<SymbolPriceFeedModel> _modelSource;
        /// <summary>
        /// Lazily built view over _modelSource; FilteringUpdate sets it back to null so the next
        /// read wraps the newest list.
        /// </summary>
        private DataGridCollectionView _collectionView;
        private bool _autoScroll;
        private WatchListItem _selectedWatchlist;
        private Sector _selectedSector;
        private Client _selectedClient;
        private Portfolio _selectedPortfolio;
        private BindingList<Portfolio> _portfolios;
        private MarketModel _selectedMarket;
        private TradingSession _tradingSession;
        private BindingList<TradingSession> _tradingSessions;
        private WatchListItem _watchListObject;
        private OpenWatchListCommandArgs _openWatchListCommandArgument;
        private OpenOrderEntryCommandArgs _openBuyOrderCommandArgument;
        private OpenOrderEntryCommandArgs _openSellOrderCommandArgument;
        private Dictionary<Symbol, HashSet<string>> _updatedSymbols = new Dictionary<Symbol, HashSet<string>>();
        private readonly object _refreshWatchListsLockObj = new object();

        /// <summary>
        /// Default font and size (12) used until a saved state sets them.
        /// </summary>
        private FontFamily _selectedFont = new FontFamily("Segoe UI");
        private double _selectedFontSize = 12;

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
        #endregion


        #region Constructor
        /// <summary>
        /// Dependencies come from the Unity container. The screen colours are set up first; that
        /// step only reads theme resources and raises change notifications, so it does not need the
        /// injected services.
        /// </summary>
        public FullMarketViewModel(
            IUnityContainer container, IMarketStructure marketStructure, ILoggerFacade logger,
            ITradingService tradingService, ILinkingManager linkingManager, ILogInStateManagerService authorizationService)
            : base()
        {
            LogicalRegion = LogicalRegion.LeftBottom;
            PreferdWidth = 820;
            PreferdHeight = 650;

            InitializeScreenColors();
            _tradingService = tradingService;
            _authorizationService = authorizationService;
            _container = container;
            _marketStructure = marketStructure;
            _linkingManager = linkingManager;
            _logger = logger;
            // Group header starts as the localized grid header text and is set again when the
            // language changes.
            GroupHeader = Header;
            // Initial rows are every security-feed symbol's price model with no filter applied;
            // later filtering always starts again from this same full set.
            _modelSource =
                new BindingList<SymbolPriceFeedModel>(
                    _marketStructure.GetFeedSymbols(FeedMessageTypes.Security).Select(s => s.PriceFeedModel).ToList());
            _updateDataWorker = new QueuedBackgroundWorker();
            // Subscribed here and removed in ViewClosing, so the handler lives exactly as long as
            // the view.
            CommandExecuted += FullMarketViewModelCommandExecuted;
        }

        #endregion

        /// <summary>
        /// Setting the symbol first stores it and runs the selection logic (argument refresh, ID
        /// updates), and only then tells the linking manager, so linked views read the updated
        /// symbol through GetLinkingObjectByType.
        /// </summary>
        public SymbolPriceFeedModel CurrentSymbol
        {
            get => _currentSymbol;
            set
            {
                SetCurrentSymbolBackingField(value);
                _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Symbol);
            }
        }

        /// <summary>
        /// Getter converts the held ColorInfo to a Color; the setter copies the new value into the
        /// same holder and raises the change.
        /// </summary>
        public Color BidColor
        {
            get => (Color)_bidColor;
            set
            {
                _bidColor.FromColor(value);
                OnPropertyChanged("BidColor");
            }
        }

        public Color OfferColor
        {
            get => (Color)_offerColor;
            set
            {
                _offerColor.FromColor(value);
                OnPropertyChanged("OfferColor");
            }
        }

        public string MarketID
        {
            get => _marketID;
            set
            {
                _marketID = value;
                OnPropertyChanged("MarketID");
            }
        }

        public string SymbolID
        {
            get => _symbolID;
            set
            {
                _symbolID = value;
                OnPropertyChanged("SymbolID");
            }
        }

        /// <summary>
        /// Reads the grid directly, so View must already be attached. A price is returned only when
        /// exactly one row is selected and that row has a bid; two selected rows, a non-price row
        /// or a missing bid all give 0.
        /// </summary>
        public decimal CurrentSelectedSymbolBidPrice
        {
            get
            {
                var selectedItems = View.SymbolFullMarketView.Grid.SelectedItems;
                var selectedItem = View.SymbolFullMarketView.Grid.SelectedItem;
                var priceFeedModel = selectedItem as SymbolPriceFeedModel;
                bool res = priceFeedModel != null && priceFeedModel.BidPrice != null;

                if (selectedItems?.Count == 1 &&
                    res)
                {
                    return ((SymbolPriceFeedModel)View.SymbolFullMarketView.Grid.SelectedItem).BidPrice.Value;
                }
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Same single-selection rule as the bid price: the bid quantity of the one selected row,
        /// otherwise 0.
        /// </summary>
        public long CurrentSelectedSymbolBidQuantity
        {
            get
            {
                var selectedItems = View.SymbolFullMarketView.Grid.SelectedItems;
                var selectedItem = View.SymbolFullMarketView.Grid.SelectedItem;
                var priceFeedModel = selectedItem as SymbolPriceFeedModel;

                bool res = priceFeedModel != null && priceFeedModel.BidQuantity != null;
                if (selectedItems?.Count == 1 &&
                    res)
                {
                    return ((SymbolPriceFeedModel)View.SymbolFullMarketView.Grid.SelectedItem).BidQuantity.Value;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the selected price row only when exactly one row is selected; with no selection,
        /// several rows or a non-price item it returns null. Order arguments and GetSymbol rely on
        /// this rule.
        /// </summary>
        public SymbolPriceFeedModel CurrentSelectedSymbol
        {
            get
            {
                var selectedItems = View.SymbolFullMarketView.Grid.SelectedItems;
                if (selectedItems?.Count == 1)
                {
                    return View.SymbolFullMarketView.Grid.SelectedItem as SymbolPriceFeedModel;
                }
                return null;
            }
        }

        /// <summary>
        /// Offer-side twin of the bid price: the offer of the single selected row, otherwise 0.
        /// </summary>
        public decimal CurrentSelectedSymbolOfferPrice
        {
            get
            {
                var selectedItems = View.SymbolFullMarketView.Grid.SelectedItems;
                var selectedItem = View.SymbolFullMarketView.Grid.SelectedItem;
                var priceFeedModel = selectedItem as SymbolPriceFeedModel;
                bool res = priceFeedModel != null && priceFeedModel.OfferPrice != null;

                if (selectedItems?.Count == 1 &&
                    res)
                {
                    return ((SymbolPriceFeedModel)View.SymbolFullMarketView.Grid.SelectedItem).OfferPrice.Value;
                }
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Offer quantity of the single selected row; 0 when the selection isn't exactly one row
        /// with an offer quantity.
        /// </summary>
        public long CurrentSelectedSymbolOfferQuantity
        {
            get
            {
                var selectedItems = View.SymbolFullMarketView.Grid.SelectedItems;
                var selectedItem = View.SymbolFullMarketView.Grid.SelectedItem;
                var priceFeedModel = selectedItem as SymbolPriceFeedModel;
                bool res = priceFeedModel != null && priceFeedModel.OfferQuantity != null;
                if (selectedItems?.Count == 1 &&
                    res)
                {
                    return ((SymbolPriceFeedModel)View.SymbolFullMarketView.Grid.SelectedItem).OfferQuantity.Value;
                }
                return 0;
            }
        }

        public string GroupHeader
        {
            get => _groupHeader;
            set
            {
                _groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }
        }

        /// <summary>
        /// Resolved from the localized resources on every read, so a language change is picked up
        /// without caching.
        /// </summary>
        public string Header => InfrastructureFacade.Instance.Localization.
            GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "gridviewheader");


        /// <summary>
        /// The grid binds here. Once FilteringUpdate clears the cached view and raises this
        /// property name, the binding reads again and gets a new view over the filtered list.
        /// </summary>
        public DataGridCollectionView SymbolPriceFeedModel
        {
            get
            {
                if (_collectionView == null)
                {
                    _collectionView = new DataGridCollectionView(_modelSource);
                }
                return _collectionView;
            }
        }

        /// <summary>
        /// Portfolio ID waiting to be selected while a client's data is still loading in the
        /// background; the client-data completion applies it and then clears it.
        /// </summary>
        public string SelectedPortfolioID { get; set; }

        /// <summary>
        /// Turning on selects the first row, shows it and starts the timer with an interval of
        /// AutoScrollSpeed seconds (0.5 gives 500 ms). Turning off detaches the tick handler and
        /// stops the timer.
        /// </summary>
        public bool AutoScroll
        {
            get => _autoScroll;
            set
            {
                _autoScroll = value;
                if (_autoScroll)
                {
                    View.SymbolFullMarketView.Grid.SelectedIndex = 0;

                    // Removing before adding keeps exactly one tick handler attached even when
                    // AutoScroll is set to true several times in a row.
                    _AutoScrollTimer.Tick -= _AutoScrollTimer_Tick;
                    _AutoScrollTimer.Tick += _AutoScrollTimer_Tick;
                    View.SymbolFullMarketView.Grid.BringItemIntoView(View.SymbolFullMarketView.Grid.SelectedItem);
                    _AutoScrollTimer.Interval = TimeSpan.FromMilliseconds(AutoScrollSpeed * 1000);
                    _AutoScrollTimer.Start();

                }
                else
                {
                    _AutoScrollTimer.Tick -= _AutoScrollTimer_Tick;
                    _AutoScrollTimer.Stop();
                }
                OnPropertyChanged("AutoScroll");
            }
        }

        /// <summary>
        /// A DispatcherTimer raises Tick on the UI thread, which is why the tick handler can move
        /// the grid's selection directly.
        /// </summary>
        private readonly System.Windows.Threading.DispatcherTimer _AutoScrollTimer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Seconds between auto-scroll steps; it is multiplied by 1000 to get the timer interval in
        /// milliseconds.
        /// </summary>
        private double _autoScrollSpeed = 0.5;
        /// <summary>
        /// The value is always stored, but the timer restarts with the new interval, and the change
        /// notification is raised, only while auto-scroll is on.
        /// </summary>
        public double AutoScrollSpeed
        {
            get => _autoScrollSpeed;
            set
            {
                _autoScrollSpeed = value;
                if (AutoScroll)
                {
                    _AutoScrollTimer.Stop();
                    _AutoScrollTimer.Interval = TimeSpan.FromMilliseconds(AutoScrollSpeed * 1000);
                    _AutoScrollTimer.Start();
                    OnPropertyChanged("AutoScrollSpeed");
                }
            }
        }

        /// <summary>
        /// Moves the selection one row down and wraps at the end: with 10 rows and index 9
        /// selected, 9 + 1 equals the count 10, so the selection goes back to row 0. The new row is
        /// then scrolled into view.
        /// </summary>
        private void _AutoScrollTimer_Tick(object sender, EventArgs e)
        {
            if (View.SymbolFullMarketView.Grid.SelectedIndex + 1 ==
                View.SymbolFullMarketView.Grid.Items.Count)
            {
                View.SymbolFullMarketView.Grid.SelectedIndex = 0;
            }
            else
            {
                View.SymbolFullMarketView.Grid.SelectedIndex +=
                    1;
            }

            View.SymbolFullMarketView.Grid.BringItemIntoView(View.SymbolFullMarketView.Grid.SelectedItem);
            if (AutoScroll)
            {
                _AutoScrollTimer.Start();
            }
        }

        /// <summary>
        /// Null is replaced by the first watchlist from the watchlist service, so the selection
        /// only ends up null when there are no lookups. Every assignment refilters the grid.
        /// </summary>
        public WatchListItem SelectedWatchlist
        {
            get => _selectedWatchlist;
            set
            {
                _selectedWatchlist = value ?? _container.Resolve<IWatchListService>().WatchListLookups.FirstOrDefault();
                FilteringUpdate("Watchlist");
                OnPropertyChanged("SelectedWatchlist");
            }
        }

        /// <summary>
        /// Reading the list also selects its first entry when nothing is selected yet, which in
        /// turn runs the watchlist filter.
        /// </summary>
        public BindingList<WatchListItem> WatchLists
        {
            get
            {
                var watchLists = _container.Resolve<IWatchListService>().WatchListLookups;
                if (SelectedWatchlist == null)
                {
                    SelectedWatchlist = watchLists.FirstOrDefault();
                }

                return watchLists;
            }
        }

        /// <summary>
        /// Every assignment refilters with the sector as the changed filter, then raises the
        /// change.
        /// </summary>
        public Sector SelectedSector
        {
            get => _selectedSector;
            set
            {
                _selectedSector = value;
                FilteringUpdate("Sector");
                OnPropertyChanged("SelectedSector");
            }
        }

        /// <summary>
        /// A new list is built on every read, with an "&lt;All&gt;" sector at index 0 that gets no
        /// ID here; FilteringBySector skips any sector whose ID is null. Because the "&lt;All&gt;"
        /// entry is a new object on each read, a selection from an earlier read is not an element
        /// of a later list.
        /// </summary>
        public BindingList<Sector> Sectors
        {
            get
            {
                var sectors = new BindingList<Sector>(_marketStructure.Sectors);
                sectors.Insert(0, new Sector { EnglishFullName = "<All>", ArabicFullName = "<الكل>" });

                if (SelectedSector == null)
                {
                    SelectedSector = sectors[0];
                    OnPropertyChanged("SelectedSector");
                }

                return sectors;
            }
        }

        /// <summary>
        /// Passes through the trading service's client collection; HandleClient and state loading
        /// both pick clients from it.
        /// </summary>
        public FoxObservableCollection<Client> ClientList => _tradingService.ClientsList;

        /// <summary>
        /// The setter hands off to SetClientBackingField, which may load the client's data in the
        /// background before filtering and raising the change.
        /// </summary>
        public Client SelectedClient
        {
            get => _selectedClient;
            set => SetClientBackingField(value);

        }

        /// <summary>
        /// The getter has a side effect: when there is exactly one client and it is selected, it
        /// raises a Portfolios change. The visibility itself comes only from the current user's
        /// client-search flag.
        /// </summary>
        public Visibility ClientBoxVisibility
        {
            get
            {
                if (ClientList != null && ClientList.Count == 1 && SelectedClient != null)
                {
                    OnPropertyChanged("Portfolios");
                }

                if (!_authorizationService.CurrentUser.ShowClientSearch)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// When a client is selected, a new portfolio triggers a background refresh of portfolio
        /// products, and the grid is refiltered only when that finishes. With no client selected,
        /// no refilter starts from here.
        /// </summary>
        public Portfolio SelectedPortfolio
        {
            get => _selectedPortfolio;
            set
            {
                _selectedPortfolio = value;
                OnPropertyChanged("SelectedPortfolio");
                if (_selectedClient != null)
                {
                    // Arguments travel as an anonymous object; the worker methods rebuild its
                    // typed form with Cast from a prototype of the same property names, types and
                    // order.
                    var updatePortofolioProductArgs =
                           new { Client = _selectedClient, NeglectCache = false, UpdatePortofolioProduct = true };
                    _updateDataWorker.RunAsync(UpdatePortfoliosProductsAsync,
                        updatePortofolioProductArgs,
                        UpdatePortfoliosProductsWorkerComleted);
                }
            }

        }

        /// <summary>
        /// Runs on the background worker. The prototype passed to Cast only supplies the anonymous
        /// type's shape; the resolved Client in it is never used. The product update goes through
        /// the view's long-running call, and the method returns null.
        /// </summary>
        private object UpdatePortfoliosProductsAsync(object arg)
        {
            var updateportfolioProductArgs = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = true }, arg);
            View.CallLongRunningMethod(() => _tradingService.UpdatePortfoliosProducts(
                       updateportfolioProductArgs.Client,
                       updateportfolioProductArgs.NeglectCache,
                       updateportfolioProductArgs.UpdatePortofolioProduct));
            return null;
        }

        /// <summary>
        /// Completion: ends the view's busy indicator, then refilters with the portfolio as the
        /// changed filter, so the result reflects the refreshed products.
        /// </summary>
        private void UpdatePortfoliosProductsWorkerComleted(object result, Exception error)
        {
            View.EndBusyTask();
            FilteringUpdate("Portfolio");
        }

        /// <summary>
        /// On a non-null list, a "&lt;None&gt;" portfolio with ID "-2" is inserted at index 0 of
        /// the assigned list itself, and becomes the selection if none exists. That selection
        /// starts a product refresh when a client is chosen.
        /// </summary>
        public BindingList<Portfolio> Portfolios
        {
            get => _portfolios;
            set
            {
                _portfolios = value;
                OnPropertyChanged("Portfolios");
                if (value != null)
                {
                    Portfolio portfolio = _container.Resolve<Portfolio>();
                    portfolio.ID = "-2";
                    portfolio.EnglishFullName = "<None>";
                    portfolio.ArabicFullName = "<لا شئ>";
                    _portfolios.Insert(0, portfolio);
                    if (SelectedPortfolio == null)
                    {
                        SelectedPortfolio = _portfolios.FirstOrDefault();
                    }
                }
            }
        }

        /// <summary>
        /// The market filter runs at once. A market with a null ID disables and clears the session
        /// combo, and filtering runs again with no session. Otherwise its sessions are loaded, and
        /// the TradingSessions setter selects the first one and refilters.
        /// </summary>
        public MarketModel SelectedMarket
        {
            get => _selectedMarket;
            set
            {
                _selectedMarket = value;
                OnPropertyChanged("SelectedMarket");
                FilteringUpdate("Market");
                if (_selectedMarket != null)
                {
                    if (_selectedMarket.ID == null)
                    {
                        View.comboBoxtradingsessions.IsEnabled = false;
                        View.comboBoxtradingsessions.Text = string.Empty;
                        // Setting a null session makes its setter skip filtering, so the second
                        // market refilter below is the one that drops the earlier session's
                        // restriction.
                        SelectedTradingSession = null;
                        FilteringUpdate("Market");
                    }
                    else
                    {
                        View.comboBoxtradingsessions.IsEnabled = true;
                        TradingSessions = new BindingList<TradingSession>(SelectedMarket.TradingSessionsLookup);
                    }
                }
            }
        }

        /// <summary>
        /// Built new on every read from the feed's market lookup; when no market is selected it
        /// picks the first, which runs the market setter and its filtering.
        /// </summary>
        public BindingList<MarketModel> Markets
        {
            get
            {
                var markets = new BindingList<MarketModel>(_marketStructure.GetFeedMarketsLookup(FeedMessageTypes.Security));
                if (SelectedMarket == null)
                {
                    SelectedMarket = markets.FirstOrDefault();
                }

                return markets;
            }
        }

        /// <summary>
        /// Every assignment raises the change and refilters with the session as the changed filter;
        /// a null session leaves the rows as they were.
        /// </summary>
        public TradingSession SelectedTradingSession
        {
            get => _tradingSession;
            set
            {
                _tradingSession = value;
                OnPropertyChanged("SelectedTradingSession");
                FilteringUpdate("TradingSession");
            }
        }

        /// <summary>
        /// A non-null list also selects its first session, which refilters; a null list leaves the
        /// current session as it is.
        /// </summary>
        public BindingList<TradingSession> TradingSessions
        {
            get => _tradingSessions;
            set
            {
                _tradingSessions = value;
                if (value != null)
                {
                    SelectedTradingSession = _tradingSessions.FirstOrDefault();
                }
                OnPropertyChanged("TradingSessions");
            }
        }

        /// <summary>
        /// Skipped when no portfolio or "&lt;None&gt;" ("-2") is selected. ID "-1" gathers the
        /// symbols of every portfolio of the selected client, so that case needs _selectedClient
        /// set; any other ID uses that portfolio's symbols. A specification search then keeps only
        /// the current rows whose symbols are in that set.
        /// </summary>
        private void FilteringByPortfolio()
        {
            if (SelectedPortfolio != null && SelectedPortfolio.ID != "-2")
            {
                List<Symbol> symbolList = new List<Symbol>();
                if (SelectedPortfolio.ID != "-1")
                {
                    symbolList.AddRange(SelectedPortfolio.PortfolioSymbols.ToList());
                }
                else
                {
                    foreach (var portfolioSymbols in _selectedClient.Portfolios.Select(c => c.PortfolioSymbols))
                    {
                        symbolList.AddRange(portfolioSymbols.ToList());
                    }
                }

                // The search runs on Symbol objects, so the rows are mapped to SymbolModel first
                // and mapped back to their PriceFeedModel afterwards.
                var symbolInPortfolioHoldingSpecification = new SymbolInPortfolioHoldingSpecification(symbolList);
                var searchManager = new SpecificationCollectionSearchManager<Symbol>(
                    new BindingList<Symbol>(_modelSource.Select(s => s.SymbolModel).ToList()),
                    symbolInPortfolioHoldingSpecification);

                _modelSource = new BindingList<SymbolPriceFeedModel>(
                    searchManager.GetFilteredList().Select(s => s.PriceFeedModel).ToList());

            }
        }

        /// <summary>
        /// Keeps only rows whose symbol's sector ID equals the selected one; a missing sector or
        /// one with a null ID (the "&lt;All&gt;" entry) leaves the list unchanged.
        /// </summary>
        private void FilteringBySector()
        {
            if (SelectedSector != null && SelectedSector.ID != null)
            {
                var searchResult = _modelSource.Where(symbolPriceFeedModel => symbolPriceFeedModel.SymbolModel.Sector.ID == SelectedSector.ID);
                _modelSource = new BindingList<SymbolPriceFeedModel>(searchResult.ToList());
            }
        }

        /// <summary>
        /// Skipped when the selected watchlist's name equals the localized "all" text. Otherwise
        /// the rows kept are the watchlist's own price models that are also among the current rows;
        /// Intersect keeps the watchlist's order and drops duplicates, using the models' default
        /// equality.
        /// </summary>
        private void FilteringByWatchList()
        {
            if (SelectedWatchlist != null && SelectedWatchlist.Name != InfrastructureFacade.Instance.Localization.
                    GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "all"))
            {
                var filteredSymbols = _container.Resolve<IWatchListService>().GetFilteredSymbols(SelectedWatchlist.Name);
                _modelSource = new BindingList<SymbolPriceFeedModel>(filteredSymbols.Select(s => s.PriceFeedModel).ToList().Intersect(_modelSource).ToList());
            }
        }

        /// <summary>
        /// Keeps rows whose MarketID equals the selected market's ID; a null market or null ID
        /// skips the filter.
        /// </summary>
        private void FilteringByMarket()
        {
            if (SelectedMarket != null && SelectedMarket.ID != null)
            {
                var result = _modelSource.Where(priceFeedModel =>
                    priceFeedModel.MarketID == SelectedMarket.ID);
                _modelSource = new BindingList<SymbolPriceFeedModel>(result.ToList());
            }
        }

        /// <summary>
        /// Keeps rows whose symbol is in the selected trading session; a null session or ID "-1"
        /// skips the filter.
        /// </summary>
        private void FilteringByTradingSession()
        {
            if (SelectedTradingSession != null && SelectedTradingSession.ID != "-1")
            {
                var searchResult = _modelSource.Where(symbolPriceFeedModel => symbolPriceFeedModel.SymbolModel.TradingSession.ID == SelectedTradingSession.ID);
                _modelSource = new BindingList<SymbolPriceFeedModel>(searchResult.ToList());
            }
        }

        /// <summary>
        /// Each branch reloads the full security list and applies the other filters, then applies
        /// the changed filter last, behind its own all/none check. For example, choosing a sector
        /// applies watchlist, portfolio, market and session, then sector. An unknown filter type or
        /// a null selection only resets the view and notifies the link.
        /// </summary>
        private void FilteringUpdate(string filterType)
        {
            if (filterType == "Watchlist" && SelectedWatchlist != null)
            {
                _modelSource =
                    new BindingList<SymbolPriceFeedModel>(
                            _marketStructure.GetFeedSymbols(FeedMessageTypes.Security).Select(s => s.PriceFeedModel).ToList());
                FilteringBySector();
                FilteringByPortfolio();
                FilteringByMarket();
                FilteringByTradingSession();

                // The watchlist branch checks the literal "<All>" name, while FilteringByWatchList
                // itself checks the localized "all" resource text.
                if (SelectedWatchlist.Name != "<All>")
                {
                    FilteringByWatchList();
                }

            }

            if (filterType == "Sector" && SelectedSector != null)
            {
                _modelSource =
                    new BindingList<SymbolPriceFeedModel>(
                            _marketStructure.GetFeedSymbols(FeedMessageTypes.Security).Select(s => s.PriceFeedModel).ToList());
                FilteringByWatchList();
                FilteringByPortfolio();
                FilteringByMarket();
                FilteringByTradingSession();
                if (SelectedSector.ID != "-1")
                {
                    FilteringBySector();
                }
            }

            if (filterType == "Portfolio" && SelectedPortfolio != null)
            {
                _modelSource =
                    new BindingList<SymbolPriceFeedModel>(
                            _marketStructure.GetFeedSymbols(FeedMessageTypes.Security).Select(s => s.PriceFeedModel).ToList());
                FilteringByWatchList();
                FilteringBySector();
                FilteringByMarket();
                FilteringByTradingSession();
                if (SelectedPortfolio.ID != "-2")
                {
                    FilteringByPortfolio();
                }
            }

            if (filterType == "Market" && SelectedMarket != null)
            {
                _modelSource =
                    new BindingList<SymbolPriceFeedModel>(
                            _marketStructure.GetFeedSymbols(FeedMessageTypes.Security).Select(s => s.PriceFeedModel).ToList());
                FilteringByWatchList();
                FilteringBySector();
                FilteringByPortfolio();
                FilteringByTradingSession();
                if (SelectedMarket.ID != null)
                {
                    FilteringByMarket();
                }
            }

            if (filterType == "TradingSession" && SelectedTradingSession != null)
            {
                _modelSource =
                    new BindingList<SymbolPriceFeedModel>(
                            _marketStructure.GetFeedSymbols(FeedMessageTypes.Security).Select(s => s.PriceFeedModel).ToList());
                FilteringByWatchList();
                FilteringBySector();
                FilteringByPortfolio();
                FilteringByMarket();
                if (SelectedTradingSession.ID != "-1")
                {
                    FilteringByTradingSession();
                }
            }

            if (filterType == "SelectedClient")
            {
                _modelSource =
                    new BindingList<SymbolPriceFeedModel>(
                            _marketStructure.GetFeedSymbols(FeedMessageTypes.Security).Select(s => s.PriceFeedModel).ToList());
                FilteringByWatchList();
                FilteringBySector();
                FilteringByMarket();
                FilteringByTradingSession();
                if (SelectedClient != null)
                {
                    FilteringByPortfolio();
                }
            }

            // The current symbol is read before the grid source is replaced. After the view is
            // reset, the linking manager is notified again so linked views line up with the symbol
            // after filtering.
            var linkingSymbol = GetLinkingObjectByType(LinkIdentifiers.Symbol);
            _collectionView = null;
            OnPropertyChanged("SymbolPriceFeedModel");

            if (linkingSymbol != null)
            {
                LinkingObject = linkingSymbol;
                _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Symbol);
            }
        }

        /// <summary>
        /// Gets the symbol.
        /// </summary>
        public object GetSymbol()
        {
            // Returns the symbol model only when exactly one price row is selected, following
            // CurrentSelectedSymbol's rule; otherwise null. Context-menu commands get this through
            // GetContextParameterValue.
            if (CurrentSelectedSymbol != null)
            {
                return CurrentSelectedSymbol.SymbolModel;
            }
            return null;
        }

        /// <summary>
        /// Created on first read and reused afterwards. Its name is the localized watchlist prefix
        /// plus the current time, with spaces and slashes turned into underscores. Its source
        /// symbols are the grid selection at creation, and Grid_SelectionChanged refreshes them.
        /// </summary>
        public WatchListItem WatchListObject
        {
            get
            {
                if (_watchListObject == null)
                {
                    _watchListObject = new WatchListItem
                    {
                        Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>
                                        ("VeltaLor.FoxX.PricingModule.Properties.Resources", "watchlistnaming").Replace(" ", "_") +
                                "_" + DateTime.Now.ToString().Replace(" ", "_").Replace("/", "_"),
                        ListSource = WatchListSource.FullMarketChecking,
                        UserName = Constants.LogedInUserName,
                        SourceSymbols = SelectedSymbols
                    };
                }

                return _watchListObject;
            }
        }

        /// <summary>
        /// Gets the selected symbols.
        /// </summary>
        /// <value>The selected symbols.</value>
        public BindingList<Symbol> SelectedSymbols
        {
            // Null until the view, inner grid view, grid and selection collection all exist.
            // Otherwise a new list of the SymbolModel of each selected price row; items of other
            // types are skipped by OfType.
            get
            {
                if ((View != null) && (View.SymbolFullMarketView != null) &&
                    (View.SymbolFullMarketView.Grid != null) && (View.SymbolFullMarketView.Grid.SelectedItems != null))
                {
                    BindingList<Symbol> symbols = new BindingList<Symbol>();
                    foreach (SymbolPriceFeedModel symbol in View.SymbolFullMarketView.Grid.SelectedItems.OfType<SymbolPriceFeedModel>())
                    {
                        symbols.Add(symbol.SymbolModel);
                    }
                    return symbols;
                }

                return null;
            }
        }

        /// <summary>
        /// Built once ViewMetaData is available and then reused; every read assigns the cached
        /// watchlist object again, so the argument always carries it.
        /// </summary>
        public OpenWatchListCommandArgs OpenWatchListCommandArgument
        {
            get
            {
                if (ViewMetaData != null && _openWatchListCommandArgument == null)
                {
                    _openWatchListCommandArgument = new OpenWatchListCommandArgs
                    {
                        WatchListObject = WatchListObject
                    };
                }
                if (_openWatchListCommandArgument != null)
                {
                    _openWatchListCommandArgument.WatchListObject = WatchListObject;
                }
                return _openWatchListCommandArgument;
            }
        }

        /// <summary>
        /// After an order-entry command runs, both cell-click flags are cleared, so the next order
        /// opened from the menu is not priced from an earlier bid or offer click.
        /// </summary>
        private void FullMarketViewModelCommandExecuted(object sender, CommandExecutedEventArgs e)
        {
            if (e.FunctionCode == OrderEntryFunctionCode)
            {
                //Reset values from buy sell menu items
                View.SymbolFullMarketView.BidCellClicked = false;
                View.SymbolFullMarketView.OfferCellClicked = false;
            }
        }
        /// <summary>
        /// Rebuilt from the offer side on each read while one row is selected, because a buy takes
        /// the offer. Unless the offer cell was clicked, price and quantity are set to 0. Example:
        /// offer 10.5 × 200 gives 10.5 and 200 after an offer-cell click, and 0 and 0 otherwise.
        /// With no single selection, the last built argument is returned.
        /// </summary>
        public OpenOrderEntryCommandArgs OpenBuyOrderCommandArgument
        {
            get
            {
                if (ViewMetaData != null && CurrentSelectedSymbol != null)
                {
                    _openBuyOrderCommandArgument = new OpenOrderEntryCommandArgs
                    {
                        Quantity = CurrentSelectedSymbolOfferQuantity,
                        Price = CurrentSelectedSymbolOfferPrice,
                        Symbol = _marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID)
                    };
                }
                if (!View.SymbolFullMarketView.OfferCellClicked && _openBuyOrderCommandArgument != null)
                {
                    _openBuyOrderCommandArgument.Quantity = 0;
                    _openBuyOrderCommandArgument.Price = decimal.Zero;
                }
                return _openBuyOrderCommandArgument;
            }
        }

        /// <summary>
        /// Sell twin of the buy argument, built from the bid side; price and quantity are set to 0
        /// unless the bid cell was clicked, and the last built argument is kept when no single row
        /// is selected.
        /// </summary>
        public OpenOrderEntryCommandArgs OpenSellOrderCommandArgument
        {
            get
            {
                if (ViewMetaData != null && CurrentSelectedSymbol != null)
                {
                    _openSellOrderCommandArgument = new OpenOrderEntryCommandArgs
                    {
                        Price = CurrentSelectedSymbolBidPrice,
                        Quantity = CurrentSelectedSymbolBidQuantity,
                        Symbol = _marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID)
                    };
                }
                if (!View.SymbolFullMarketView.BidCellClicked && _openSellOrderCommandArgument != null)
                {
                    _openSellOrderCommandArgument.Quantity = 0;
                    _openSellOrderCommandArgument.Price = decimal.Zero;
                }
                return _openSellOrderCommandArgument;
            }
        }

        /// <summary>
        /// Turns a context-menu function code and mode into command parameters. "FOXX10705" adds
        /// the watchlist object; the order-entry code adds the buy or sell argument by mode; any
        /// other code gives an empty dictionary.
        /// </summary>
        public Dictionary<string, object> FillParameters(string functionCode, string commandMode)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            if (functionCode == "FOXX10705")
            {
                parameters.Add("WatchList", WatchListObject);
            }
            if (functionCode == OrderEntryFunctionCode)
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

        /// <summary>
        /// The modes injected here ("Create_Buy", "Create_Sell") are the strings FillParameters
        /// checks, so the two must stay in step.
        /// </summary>
        protected override void ConstructCustomContextMenuItems()
        {
            ContextMenuService.InjectCommands(this, "FOXX10705", new string[0]);
            ContextMenuService.InjectCommands(this, OrderEntryFunctionCode, "Create_Buy", "Create_Sell");
        }

        /// <summary>
        /// True only when commandType is ISymbolProvider itself or a type ISymbolProvider can be
        /// assigned to (an interface it extends, or object); then the selected symbol model is
        /// returned, otherwise null.
        /// </summary>
        public object GetContextParameterValue(Type commandType)
        {
            if (commandType.IsAssignableFrom(typeof(ISymbolProvider)))
            {
                return GetSymbol();
            }
            return null;
        }

        /// <summary>
        /// Called from the CurrentSymbol setter. With a symbol it copies the IDs, refreshes the
        /// watchlist's source symbols and the buy/sell arguments, and raises CommandMenuItems so
        /// the menu rebuilds. Without a symbol it disables the arguments. Exceptions are reported
        /// and logged instead of propagating to the setter.
        /// </summary>
        private void Grid_SelectionChanged()
        {
            try
            {
                if (CurrentSymbol != null)
                {
                    SymbolID = CurrentSymbol.ID;
                    MarketID = CurrentSymbol.MarketID;
                    if (OpenWatchListCommandArgument != null)
                    {
                        if (OpenWatchListCommandArgument.WatchListObject != null)
                        {
                            OpenWatchListCommandArgument.WatchListObject.SourceSymbols = SelectedSymbols;
                        }
                    }
                    UpdateBuySellCommandArguments();
                    OnPropertyChanged("SymbolID");
                    OnPropertyChanged("MarketID");
                    OnPropertyChanged("CommandMenuItems");
                }
                else
                {
                    DisableArgs();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                _logger.Log("Menu Exception FM/WL: " + ex, Category.Exception, Priority.High);
            }
        }

        /// <summary>
        /// Reading the argument getters can rebuild them first; each existing argument is then
        /// marked disabled, and the menu items are raised so the menu reflects this.
        /// </summary>
        public void DisableArgs()
        {
            if (OpenBuyOrderCommandArgument != null)
            {
                OpenBuyOrderCommandArgument.Disabled = true;
            }
            if (OpenSellOrderCommandArgument != null)
            {
                OpenSellOrderCommandArgument.Disabled = true;
            }
            OnPropertyChanged("CommandMenuItems");
        }

        /// <summary>
        /// Rebinds each combo so localized names refresh. The selected index is saved before
        /// ItemsSource is set to null and put back afterwards, because clearing the source loses
        /// the selection.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("SelectedFont");
            OnPropertyChanged("SelectedFontSize");

            try
            {
                if (View != null)
                {
                    var watchlistIndex = View.comboBoxwatchlists.SelectedIndex;
                    
                    View.comboBoxwatchlists.ItemsSource = null;
                    View.comboBoxwatchlists.ItemsSource = WatchLists;
                    View.comboBoxwatchlists.SelectedIndex = watchlistIndex;

                    var clientIndex = View.comboBoxportofolios.SelectedIndex;
                    OnPropertyChanged("SelectedClient");
                    View.comboBoxportofolios.SelectedIndex = clientIndex;

                    // The trading session is captured before the market combo is rebound and
                    // assigned back after it, so the session chosen before the language change is
                    // the one left selected.
                    var selectedTradingSession = SelectedTradingSession;
                    var markIndex = View.comboMarkets.SelectedIndex;
                    View.comboMarkets.ItemsSource = null;
                    View.comboMarkets.ItemsSource = Markets;
                    View.comboMarkets.SelectedIndex = markIndex;
                    SelectedTradingSession = selectedTradingSession;

                    var SectorsIndex = View.comboBoxsectors.SelectedIndex;
                    View.comboBoxsectors.ItemsSource = null;
                    View.comboBoxsectors.ItemsSource = Sectors;
                    View.comboBoxsectors.SelectedIndex = SectorsIndex;
                }

                // The display name and group header are refreshed, and the grid rows are refit,
                // since localized text can change their widths.
                OnPropertyChanged("DisplayName");
                GroupHeader = Header;
                if (View != null)
                {
                    View.SymbolFullMarketView.Grid.RowAutoFit();
                }

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// When the trading service lists exactly one client, that client is selected
        /// automatically; with none or several, the user must choose.
        /// </summary>
        private void HandleClient()
        {
            if (ClientList != null &&
                ClientList.Count == 1)
            {
                SelectedClient = ClientList.FirstOrDefault();
            }
        }

        /// <summary>
        /// Stores the symbol, raises its change and runs the selection logic; the linking
        /// notification is left to the public setter.
        /// </summary>
        private void SetCurrentSymbolBackingField(SymbolPriceFeedModel value)
        {
            _currentSymbol = value;
            OnPropertyChanged("CurrentSymbol");
            Grid_SelectionChanged();
        }

        /// <summary>
        /// When a client is set and the connection is online, its data loads in the background and
        /// the completion handles filtering and portfolios. Otherwise portfolios and portfolio are
        /// cleared and the grid is refiltered at once.
        /// </summary>
        private void SetClientBackingField(Client value)
        {
            _selectedClient = value;
            if (value != null && InfrastructureFacade.Instance.ConnectionStateManager.IsOnline)
            {
                // update Portofolio is -> because we need to know the count of Portofolios
                var updateClientDataArgs = new { Client = value, NeglectCache = false, UpdatePortofolioProduct = true };
                _updateDataWorker.RunAsync(UpdateClientDataAsync,
                    updateClientDataArgs,
                    UpdateClientDataWorkerComleted);
            }
            else
            {
                Portfolios = null;
                SelectedPortfolio = null;
                UpdateSelectedClient();
            }
        }

        /// <summary>
        /// Refilters with the client as the changed filter; the client change is raised only here,
        /// after any background load has finished.
        /// </summary>
        private void UpdateSelectedClient()
        {
            FilteringUpdate("SelectedClient");
            OnPropertyChanged("SelectedClient");
        }
        /// <summary>
        /// Runs on the worker thread. On failure it reports the exception and ends the busy
        /// indicator through the view's dispatcher, since the view must be touched on its own
        /// thread. It returns the arguments either way, so the completion still receives a non-null
        /// result.
        /// </summary>
        private object UpdateClientDataAsync(object arg)
        {
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = true }, arg);
            try
            {
                View.CallLongRunningMethod(() => _tradingService.UpdateClientData(
                              updateClientDataArgs.Client,
                              updateClientDataArgs.NeglectCache,
                              updateClientDataArgs.UpdatePortofolioProduct));
                return updateClientDataArgs;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                View.Dispatcher.BeginInvoke(new Action(() => View.EndBusyTask()));
                return updateClientDataArgs;
            }


        }

        /// <summary>
        /// Ends the busy indicator and refilters. While a client is selected, it loads that
        /// client's portfolio lookup (adding "&lt;None&gt;"), then applies a pending portfolio ID.
        /// Example: restored ID "P7" selects that portfolio if it is present, otherwise null. The
        /// pending ID is cleared in every case.
        /// </summary>
        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            View.EndBusyTask();
            UpdateSelectedClient();

            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = true }, result);
            if (updateClientDataArgs != null && _selectedClient != null)
            {
                Portfolios = updateClientDataArgs.Client != null
                    ? _selectedClient.PortfoliosLookup
                    : null;
            }
            if (SelectedPortfolioID != null && Portfolios != null)
            {
                SelectedPortfolio = Portfolios.FirstOrDefault(p => p.ID == SelectedPortfolioID);
            }

            SelectedPortfolioID = null;
        }

        /// <summary>
        /// Looks up the client on the worker; the lookup sets SelectedClient, which may queue a
        /// further client-data load. The completion then raises ClientList.
        /// </summary>
        public void GetClientIdAsync(string clientId)
        {
            _updateDataWorker.RunAsync(GetClientId, clientId, GetClientIdCompleted);
        }

        private void GetClientIdCompleted(object result, Exception error)
        {
            OnPropertyChanged("ClientList");
        }

        /// <summary>
        /// Resolves the trading service from the facade's container rather than the injected field,
        /// and assigns the fetched client through SelectedClient; the result returned to the worker
        /// is always null.
        /// </summary>
        public object GetClientId(string clientId)
        {
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId, false);
            return null;
        }

        /// <summary>
        /// Default bid and offer colours come from theme resources that must be SolidColorBrushes;
        /// a resource of another type throws on the cast. Used at construction, on theme change,
        /// and as a fallback when restoring saved colours fails.
        /// </summary>
        private void InitializeScreenColors()
        {
            var green = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_BidDefaultColor");
            var red = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_OfferDefaultColor");
            BidColor = (Color)new ColorInfo(green.Color);
            OfferColor = (Color)new ColorInfo(red.Color);
        }

        /// <summary>
        /// For each side, the branches choose -1 for price or quantity when the row has no value on
        /// that side, 0 when the matching cell wasn't clicked, and the live value when it was.
        /// Example: a row without a bid gives -1 for the sell price. Each argument is also pointed
        /// at the symbol and re-enabled.
        /// </summary>
        public void UpdateBuySellCommandArguments()
        {
            if (OpenBuyOrderCommandArgument != null && CurrentSelectedSymbol != null)
            {
                OpenBuyOrderCommandArgument.Symbol = _marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID);
                OpenBuyOrderCommandArgument.Disabled = false;
                if (CurrentSelectedSymbol.OfferPrice != null)
                {
                    if (View.SymbolFullMarketView.OfferCellClicked)
                    {
                        OpenBuyOrderCommandArgument.Price = CurrentSelectedSymbol.OfferPrice.Value;
                    }
                    else
                    {
                        OpenBuyOrderCommandArgument.Price = decimal.Zero;
                    }
                }
                else
                {
                    OpenBuyOrderCommandArgument.Price = -1;
                }
                if (CurrentSelectedSymbol.OfferQuantity != null)
                {
                    if (CurrentSelectedSymbol.OfferQuantity != null)
                    {
                        if (View.SymbolFullMarketView.OfferCellClicked)
                        {
                            OpenBuyOrderCommandArgument.Quantity = (long)CurrentSelectedSymbol.OfferQuantity;
                        }
                        else
                        {
                            OpenBuyOrderCommandArgument.Quantity = 0;
                        }
                    }
                }
                else
                {
                    OpenBuyOrderCommandArgument.Quantity = -1;
                }
            }
            if (OpenSellOrderCommandArgument != null && CurrentSelectedSymbol != null)
            {
                OpenSellOrderCommandArgument.Symbol = _marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID);
                OpenSellOrderCommandArgument.Disabled = false;
                if (CurrentSelectedSymbol.BidPrice != null)
                {
                    if (View.SymbolFullMarketView.BidCellClicked)
                    {
                        OpenSellOrderCommandArgument.Price = CurrentSelectedSymbol.BidPrice.Value;
                    }
                    else
                    {
                        OpenSellOrderCommandArgument.Price = decimal.Zero;
                    }
                }
                else
                {
                    OpenSellOrderCommandArgument.Price = -1;
                }
                if (CurrentSelectedSymbol.BidQuantity != null)
                {
                    if (CurrentSelectedSymbol.BidQuantity != null)
                    {
                        if (View.SymbolFullMarketView.BidCellClicked)
                        {
                            OpenSellOrderCommandArgument.Quantity = (long)CurrentSelectedSymbol.BidQuantity;
                        }
                        else
                        {
                            OpenSellOrderCommandArgument.Quantity = 0;
                        }
                    }
                }
                else
                {
                    OpenSellOrderCommandArgument.Quantity = -1;
                }
            }
        }

        /// <summary>
        /// True when the lookups service returns at least one price-loss notification entry for an
        /// empty key.
        /// </summary>
        public bool GetLossNotificationValue()
        {
            return _container.Resolve<ILookupsService>().
                            GetLookup<PriceLossNotificationLookup>("").Count >= 1;
        }
        #region Overrides of ViewModelBase

        public override string DisplayName => InfrastructureFacade.Instance.Localization.
            GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "fullmarket");
        #endregion

        public FoxViewBase[] LinkedViews
        {
            get => _linkedViews;
            set => _linkedViews = value;
        }

        #region IDisposable Members

        /// <summary>
        /// Detaches the command handler and stops the auto-scroll timer before the inner grid view
        /// and the base class close.
        /// </summary>
        public override void ViewClosing()
        {
            CommandExecuted -= FullMarketViewModelCommandExecuted;
            _AutoScrollTimer.Stop();

            View.SymbolFullMarketView.ViewClosing();
            base.ViewClosing();
        }

        #endregion

        #region ISavableViewModel<Dictionary<string,object>> Members

        /// <summary>
        /// Every selection key is always written, with null when nothing is selected, so readers
        /// can index those keys directly. The font is stored as its string form, which restore
        /// matches against FontFamily.Source. Any exception is reported and null is returned.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                var stateObject = new Dictionary<string, object>();

                if (SelectedClient != null)
                {
                    stateObject.Add("SelectedClientID", SelectedClient.ID);
                }
                else
                {
                    stateObject.Add("SelectedClientID", null);
                }

                if (SelectedMarket != null)
                {
                    stateObject.Add("SelectedMarketID", SelectedMarket.ID);
                }
                else
                {
                    stateObject.Add("SelectedMarketID", null);
                }

                if (SelectedSector != null)
                {
                    stateObject.Add("SelectedSectorID", SelectedSector.ID);
                }
                else
                {
                    stateObject.Add("SelectedSectorID", null);
                }

                if (SelectedPortfolio != null)
                {
                    stateObject.Add("SelectedPortfolioID", SelectedPortfolio.ID);
                }
                else
                {
                    stateObject.Add("SelectedPortfolioID", null);
                }

                if (SelectedTradingSession != null)
                {
                    stateObject.Add("SelectedTradingSessionsID", SelectedTradingSession.ID);
                }
                else
                {
                    stateObject.Add("SelectedTradingSessionsID", null);
                }

                if (SelectedWatchlist != null)
                {
                    stateObject.Add("SelectedWatchlistName", SelectedWatchlist.Name);
                }
                else
                {
                    stateObject.Add("SelectedWatchlistName", null);
                }

                // Grid group-by header state, settings expander, colours, link context, font,
                // auto-scroll and Xceed grid settings are saved next to the filters; IsSameState
                // compares the same keys.
                stateObject.Add("GroupHeaderVisibility", View.SymbolFullMarketView.Grid.GroupByHeaderExpanded);
                stateObject.Add("SettingVisibility", View.settingexpander.IsExpanded);
                stateObject.Add("BidColor", new ColorInfo(BidColor));
                stateObject.Add("OfferColor", new ColorInfo(OfferColor));
                stateObject.Add("SelectedLinkContext", SelectedLinkContext);
                if (SelectedFont != null)
                {
                    stateObject.Add("SelectedFont", SelectedFont?.ToString() ?? "");
                }
                else
                {
                    stateObject.Add("SelectedFont", null);
                }
                stateObject.Add("SelectedFontSize", SelectedFontSize);

                // Store Auto-Scroll settings
                stateObject.Add("AutoScroll", AutoScroll);
                stateObject.Add("AutoScrollSpeed", AutoScrollSpeed);

                // add the grid state
                stateObject.Add("gridState", View.SymbolFullMarketView.Grid.SaveXceedGridSettings());
                return stateObject;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Grid settings and loss-notification column come first, then market, expanders, colours,
        /// font and auto-scroll. The other selections and the link context are applied only in Load
        /// mode. A required key that is missing throws, and the outer catch stops the restore at
        /// that point.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    var gridState = stateObjetct["gridState"];

                    View.SymbolFullMarketView.Grid.LoadXceedGridSettings(gridState);
                    View.ChangePriceLossNotificationColumnVisiblity();
                    string selectedMarketID = (string)stateObjetct["SelectedMarketID"];


                    // Reading Markets may already select the first market before this assignment
                    // replaces it with the saved one, or null if that ID is no longer in the
                    // lookup.
                    SelectedMarket = Markets.FirstOrDefault(m => m.ID == selectedMarketID);

                    bool groupHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                    // ToggleGroupByHeader flips the header, so it is called only when the current
                    // state differs from the saved one; the filtering expander takes the same
                    // saved flag.
                    if (View.SymbolFullMarketView.Grid.GroupByHeaderExpanded != groupHeaderVisibility)
                        View.SymbolFullMarketView.Grid.ToggleGroupByHeader();
                    View.filteringexpander.IsExpanded = groupHeaderVisibility;

                    // Settings, auto-scroll and speed keys are optional, so states saved without
                    // them still load.
                    if (stateObjetct.ContainsKey("SettingVisibility"))
                    {
                        View.settingexpander.IsExpanded = (bool)stateObjetct["SettingVisibility"];
                    }
                    
                    ColorInfo bidColorInfo = (ColorInfo)stateObjetct["BidColor"];
                    ColorInfo offerColorInfo = (ColorInfo)stateObjetct["OfferColor"];
                    // If the saved colours can't be applied, the theme defaults are used instead
                    // of leaving the colours half set.
                    try
                    {
                        BidColor = (Color)bidColorInfo;
                        OfferColor = (Color)offerColorInfo;
                    }
                    catch
                    {
                        InitializeScreenColors();
                    }


                    // Matched by font source name; no match gives a null font, and more than one
                    // match would throw from SingleOrDefault.
                    if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                    {
                        SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault((FontFamily f) => f.Source == (string)stateObjetct["SelectedFont"]);
                    }

                    SelectedFontSize = (double)stateObjetct["SelectedFontSize"];

                    // Restore Auto-Scroll settings
                    if (stateObjetct.ContainsKey("AutoScroll"))
                    {
                        AutoScroll = (bool)stateObjetct["AutoScroll"];
                    }
                    if (stateObjetct.ContainsKey("AutoScrollSpeed"))
                    {
                        AutoScrollSpeed = (double)stateObjetct["AutoScrollSpeed"];
                    }

                    if (populateStateMode == PopulateStateMode.Load)
                    {
                        // The client is selected before its portfolio. When the client's data
                        // loads in the background, Portfolios may still be stale here, so the
                        // saved ID is also kept in SelectedPortfolioID for the load completion to
                        // apply.
                        string selectedClientID = stateObjetct["SelectedClientID"] as string;
                        SelectedClient = ClientList.FirstOrDefault(c => c.ID == selectedClientID);

                        SelectedPortfolioID = stateObjetct["SelectedPortfolioID"] as string;
                        if (Portfolios != null)
                        {
                            SelectedPortfolio = Portfolios.FirstOrDefault(p => p.ID == SelectedPortfolioID);
                        }

                        var SelectedSectorID = (string)stateObjetct["SelectedSectorID"];
                        if (Sectors != null)
                        {
                            SelectedSector = Sectors.FirstOrDefault(m => m.ID == SelectedSectorID);
                        }

                        var SelectedTradingSessionsID = (string)stateObjetct["SelectedTradingSessionsID"];
                        if (TradingSessions != null)
                        {
                            SelectedTradingSession = TradingSessions.FirstOrDefault(t => t.ID == SelectedTradingSessionsID);
                        }

                        var SelectedWatchlistName = (string)stateObjetct["SelectedWatchlistName"];
                        if (WatchLists != null)
                        {
                            SelectedWatchlist = WatchLists.FirstOrDefault(w => w.Name == SelectedWatchlistName);
                        }

                        // The link context is restored last and the linking manager is told, so
                        // linked views regroup with this one.
                        SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                        _linkingManager.NotifyLinkContextChange(this);
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Compares the saved dictionary with the live view and returns false at the first
        /// difference: filter IDs, watchlist name, expanders, colours, link context, auto-scroll,
        /// font and size, then grid settings. A saved null matches only a null selection. Any
        /// exception reports the error and returns true.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                string selectedMarketId = (string)stateObjetct["SelectedMarketID"];

                if (SelectedMarket != null)
                {
                    if (SelectedMarket.ID != selectedMarketId)
                        return false;
                }
                else if (selectedMarketId != null)
                    return false;

                var selectedSectorId = (string)stateObjetct["SelectedSectorID"];
                if (SelectedSector != null)
                {
                    if (SelectedSector.ID != selectedSectorId)
                        return false;
                }
                else if (selectedSectorId != null)
                    return false;

                var selectedPortfolioId = (string)stateObjetct["SelectedPortfolioID"];
                if (SelectedPortfolio != null)
                {
                    if (SelectedPortfolio.ID != selectedPortfolioId)
                        return false;
                }
                else if (selectedPortfolioId != null)
                    return false;

                var selectedTradingSessionsId = (string)stateObjetct["SelectedTradingSessionsID"];
                if (SelectedTradingSession != null)
                {
                    if (SelectedTradingSession.ID != selectedTradingSessionsId)
                        return false;
                }
                else if (selectedTradingSessionsId != null)
                    return false;

                var selectedWachListName = (string)stateObjetct["SelectedWatchlistName"];
                if (SelectedWatchlist != null)
                {
                    if (SelectedWatchlist.Name != selectedWachListName)
                        return false;
                }
                else if (selectedWachListName != null)
                    return false;


                // The live grid settings are captured here but compared only at the end, after the
                // cheaper checks have passed.
                var gridState = View.SymbolFullMarketView.Grid.SaveXceedGridSettings();

                bool groupHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                bool viewGroupHeaderVisibility = View.SymbolFullMarketView.Grid.GroupByHeaderExpanded;
                if (groupHeaderVisibility != viewGroupHeaderVisibility)
                    return false;

                if (stateObjetct.ContainsKey("SettingVisibility"))
                {
                    bool settingVisibility = (bool)stateObjetct["SettingVisibility"];
                    bool viewSettingVisibility = View.settingexpander.IsExpanded;
                    if (settingVisibility != viewSettingVisibility)
                        return false;
                }

                // check background brushes
                ColorInfo columnColorBid = (ColorInfo)stateObjetct["BidColor"];
                ColorInfo existBid = new ColorInfo(BidColor);
                if (!columnColorBid.Equals(existBid))
                {
                    return false;
                }

                ColorInfo columnColorOffer = (ColorInfo)stateObjetct["OfferColor"];
                ColorInfo existOffer = new ColorInfo(OfferColor);
                if (!columnColorOffer.Equals(existOffer))
                {
                    return false;
                }


                if ((stateObjetct["SelectedLinkContext"] as LinkContext) != SelectedLinkContext)
                {
                    return false;
                }


                // Auto-scroll keys are compared only when present, matching their optional
                // handling in PopulateStateObject.
                if (stateObjetct.ContainsKey("AutoScroll") && (bool)stateObjetct["AutoScroll"] != AutoScroll)
                {
                    return false;
                }


                if (stateObjetct.ContainsKey("AutoScrollSpeed") && (double)stateObjetct["AutoScrollSpeed"] != AutoScrollSpeed)
                {
                    return false;
                }

                // The font is compared only when the saved name resolves to an installed font
                // family; an unknown saved font never makes the states differ.
                if (Fonts.SystemFontFamilies.SingleOrDefault((FontFamily f) => f.Source == (string)stateObjetct["SelectedFont"]) != null)
                {
                    if (!Fonts.SystemFontFamilies.SingleOrDefault((FontFamily f) => f.Source == (string)stateObjetct["SelectedFont"]).Equals(SelectedFont))
                    {
                        return false;
                    }
                }

                if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
                {
                    return false;
                }

                var congigState = stateObjetct["gridState"];

                // this may have problems in the future if Xceed changes the order in which they store
                // columns on the GridSettingsSerialazationInfo class
                if (!gridState.XceedGridSettingsEquals(congigState))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return true;
            }
        }

        #endregion

        #region Overrides of PrismViewAwareViewModel

        /// <summary>
        /// Reads the view's metadata attached property; null when no view is attached or it has no
        /// metadata.
        /// </summary>
        public override string ViewID => ((ViewMetaData)View?.GetValue(ViewsAttachedProperties.ViewMetaDataProperty))?.ID;

        /// <summary>
        /// Attaching the view runs HandleClient, so a lone client is selected only once grid and
        /// dispatcher exist for its background load.
        /// </summary>
        public FullMarketView View
        {
            get => _view;
            set
            {
                _view = value;
                HandleClient();
            }
        }

        #endregion
        #region Overrides of PrismViewAwareViewModel

        /// <summary>
        /// A theme change resets both colours to the new theme's defaults, replacing any custom or
        /// restored colours.
        /// </summary>
        public override void ApplicationThemeChangedEventHandler(object obj)
        {
            base.ApplicationThemeChangedEventHandler(obj);
            InitializeScreenColors();
        }
        #endregion
        #region ILinkable Members

        /// <summary>
        /// The requested identifier is not checked: the current symbol's model is returned for any
        /// type, or null when no symbol is set.
        /// </summary>
        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            return CurrentSymbol?.SymbolModel;
        }

        /// <summary>
        /// Incoming linked objects are discarded; this view only publishes its symbol to others.
        /// </summary>
        public BaseModel LinkingObject { set { } }

        #endregion

        #region ICustomCMenu Members
        /// <summary>
        /// Read from the view's attached property once and cached, so View must be set before the
        /// first read.
        /// </summary>
        public ViewMetaData ViewMetaData => _viewMetaData ?? (_viewMetaData = (ViewMetaData)View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty));

        #endregion

        #region ILinkable Members

        /// <summary>
        /// Symbol is the only link identifier offered to the linking manager.
        /// </summary>
        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return new BindingList<LinkIdentifiers>() { LinkIdentifiers.Symbol};
        }

        /// <summary>
        /// Explicit interface member that forwards to the base SelectedLinkContext, so both routes
        /// read and write the same value.
        /// </summary>
        LinkContext ILinkable.SelectedLinkContext
        {
            get => SelectedLinkContext;

            set => SelectedLinkContext = value;
        }

        #endregion
    }
}

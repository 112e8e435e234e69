/*
 * Ranks the instruments of one selected market by traded volume, traded value, percentage change
 * or net change, and shows the top rows in a grid, either from the live feed (Regular) or from a
 * historical summary over a date range (Historical). Setters for market, row count, ranking index
 * and dates call ApplyFilterCount, which calls Resort. Resort starts a BackgroundWorker whose
 * DoWork ranks _sortedList and applies the result to the displayed collection through the view's
 * dispatcher. If another request arrives during a run, _isneedupdates makes RunWorkerCompleted
 * start one more run. In Regular mode, property changes on the feed models reach ResortCurrent and
 * trigger reranking; the class also saves and restores its layout, links the selected symbol to
 * other views and builds order-entry and watch-list arguments for the context menu.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModule.Views.TopSymbols;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.FoxX.PricingModule.ViewModels
{
    /// <summary>
    /// Nearly every member reads View.TopSymbols.Grid, so most of this class needs View to be
    /// assigned first; Resort and SelectFirstRow are the members that check for a null view.
    /// </summary>
    public class TopSymbolsViewModel : SavableViewModel<Dictionary<string, Object>>, ILinkable, ISymbolProvider, IContextMenuViewer
    {
        #region Constructor

        /// <summary>
        /// Order matters here. ToDate is set before FromDate because the FromDate setter replaces
        /// any value later than ToDate with ToDate. In the other order ToDate would still be
        /// DateTime.MinValue, and FromDate would collapse to it. Both Resort calls in the
        /// constructor return at once because View and SelectedMarket are still null.
        /// ApplyFilterCount still leaves _isneedupdates true.
        /// </summary>
        public TopSymbolsViewModel(MarketStructureInfrastructure.Services.IMarketStructure marketStructure, ILoggerFacade logger, ILinkingManager linkingManager, IHistoricalDataService historicalDataService)
        {
            LogicalRegion = LogicalRegion.Pricing;
            PreferdWidth = 900;
            PreferdHeight = 600;
            InitializeScreenColors();
            _marketStructure = marketStructure;
            _linkingManager = linkingManager;
            _historicalDataService = historicalDataService;
            _logger = logger;
            TopFilters = CreateTopSymbolsFilters();
            // Starts with every feed instrument from all markets; SwitchingByMarket narrows this
            // to one market once a market is selected.
            _sortedList = new List<SymbolPriceFeedModel>(_marketStructure.GetFeedSymbols(FeedMessageTypes.INSTRUMENTS_MESSAGE).Select(s => s.PriceFeedModel));
            ToDate = DateTime.Now;
            FromDate = DateTime.Now.Date;
            Resort();
            // Kept as a delegate so ResortCurrent can marshal Resort onto the view's dispatcher.
            _valueChangedAction = Resort;
            ApplyFilterCount();
            _worker.DoWork += _worker_DoWork;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
        }

        #endregion Constructor

        #region public Properties


        /// <summary>
        /// Persisted by GetStatObject as its string form and restored by matching it against the
        /// installed system font families.
        /// </summary>
        public System.Windows.Media.FontFamily SelectedFont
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
        /// The getter reads the localized resource on every call, and LocalizationPropertyChanged
        /// raises a change for this property so bound headers pick up a new language.
        /// </summary>
        public string GroupHeader
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources",
                "gridviewheader");
            }

            set
            {
                _groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }
        }
        /// <summary>
        /// Number of rows DoWork keeps with Take, default 10; zero or a negative value gives an
        /// empty ranking. Setting it reranks at once.
        /// </summary>
        public int FilterCount
        {
            get { return _filterCount; }
            set
            {
                _filterCount = value;
                ApplyFilterCount();
                OnPropertyChanged("FilterCount");
            }
        }

        /// <summary>
        /// Sets the pending flag before calling Resort. If the worker is busy, the flag makes
        /// RunWorkerCompleted start another run. Otherwise Resort clears the flag and starts the
        /// run itself.
        /// </summary>
        public void ApplyFilterCount()
        {
            _isneedupdates = true;
            Resort();
        }

        /// <summary>
        /// Chooses one of the six rankings in _worker_DoWork. Cases 0 to 5 follow the order of the
        /// entries built by CreateTopSymbolsFilters. Any other value leaves the result null, so the
        /// displayed rows stay as they are.
        /// </summary>
        public int SearchIndex
        {
            get { return _searchIndex; }
            set
            {
                _searchIndex = value;
                OnPropertyChanged("SearchIndex");
                ApplyFilterCount();
            }
        }
        /// <summary>
        /// Number of symbols in the selected market, or 0 with no market. SelectedMarket raises a
        /// change for it whenever the market changes.
        /// </summary>
        public int MaxValue
        {
            get
            {
                if (SelectedMarket != null)
                {
                    return SelectedMarket.Symbols.Count();
                }
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Attaching the view subscribes to grid selection and sets SearchIndex to 0, which goes
        /// through ApplyFilterCount. This is the first point where Resort can actually start work,
        /// provided a market is already selected.
        /// </summary>
        public TopSymbolsView View
        {
            get { return _view; }
            set
            {
                _view = value;
                if (_view != null)
                {
                    _view.TopSymbols.Grid.SelectionChanged += Grid_SelectionChanged;
                    SearchIndex = 0;
                }
            }
        }

        /// <summary>
        /// _columns keeps the distinct column names. The six built-in entries use only four names,
        /// because the gainer and loser entries share ChangePercentage and NetChange.
        /// </summary>
        public List<ColumnComboItem> TopFilters
        {
            get { return _topFilters; }
            set
            {
                _topFilters = value;

                OnPropertyChanged("TopFilters");

                if (value != null)
                {
                    _columns = value.Select(c => c.ColumnName).Distinct().ToArray();
                }
            }
        }

        /// <summary>
        /// ResortCurrent compares changed feed properties against this item's
        /// CoumnNameShortProperty. With no selected filter, live updates never trigger reranking.
        /// </summary>
        public ColumnComboItem SelectedFilter
        {
            get { return _selectedFilter; }
            set
            {
                _selectedFilter = value;

                if (View != null)
                {
                    View.TopSymbols.Grid.SelectedItems.Clear();
                    SelectFirstRow();
                }
                OnPropertyChanged("SelectedFilter");
            }
        }

        /// <summary>
        /// The backing ColorInfo is a readonly instance that is updated in place through FromColor,
        /// and the getter converts it back to a WPF Color.
        /// </summary>
        public System.Windows.Media.Color ViewColor
        {
            get { return (System.Windows.Media.Color)_viewColor; }
            set
            {
                _viewColor.FromColor(value);
                OnPropertyChanged("ViewColor");
            }
        }

        /// <summary>
        /// Gives 0 when no single row is selected or the feed has no bid; it is used for the sell
        /// order argument.
        /// </summary>
        public decimal CurrentSelectedSymbolBidPrice
        {
            get
            {
                if (CurrentSelectedSymbol != null)
                {
                    if (CurrentSelectedSymbol.PriceFeedModel.BidPrice.HasValue)
                    {
                        return CurrentSelectedSymbol.PriceFeedModel.BidPrice.Value;
                    }
                }
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Uses the same single-selection test as CurrentSelectedSymbol, so it returns 0 for no
        /// selection or for several selected rows.
        /// </summary>
        public long CurrentSelectedSymbolBidQuantity
        {
            get
            {
                if (View.TopSymbols.Grid.SelectedItems != null && View.TopSymbols.Grid.SelectedItems.Count == 1)
                {
                    if (CurrentSelectedSymbol.PriceFeedModel.BidQuantity.HasValue)
                    {
                        return CurrentSelectedSymbol.PriceFeedModel.BidQuantity.Value;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Resolves the symbol only when exactly one row is selected. If that row is not a
        /// SymbolPriceFeedModel, the previously cached symbol is returned unchanged. For zero or
        /// several rows the cache is cleared to null.
        /// </summary>
        public Symbol CurrentSelectedSymbol
        {
            get
            {
                if (View.TopSymbols.Grid.SelectedItems != null && View.TopSymbols.Grid.SelectedItems.Count == 1)
                {
                    if (View.TopSymbols.Grid.SelectedItem is SymbolPriceFeedModel)
                    {
                        _currentSelectedSymbol = (View.TopSymbols.Grid.SelectedItem as SymbolPriceFeedModel).SymbolModel;
                    }
                }
                else
                {
                    _currentSelectedSymbol = null;
                }

                return _currentSelectedSymbol;
            }
        }

        public decimal CurrentSelectedSymbolOfferPrice
        {
            get
            {
                if (CurrentSelectedSymbol != null)
                {
                    if (CurrentSelectedSymbol.PriceFeedModel.OfferPrice.HasValue)
                    {
                        return CurrentSelectedSymbol.PriceFeedModel.OfferPrice.Value;
                    }
                }
                return decimal.Zero;
            }
        }

        public long CurrentSelectedSymbolOfferQuantity
        {
            get
            {
                if (CurrentSelectedSymbol != null)
                {
                    if (CurrentSelectedSymbol.PriceFeedModel.OfferQuantity.HasValue)
                    {
                        return CurrentSelectedSymbol.PriceFeedModel.OfferQuantity.Value;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Sorting is turned off on every column because row order comes from the chosen ranking,
        /// not from the grid. Columns outside the fixed list are hidden; names are compared in
        /// lower case, so "NetChange" and "netchange" match. In Historical mode the hidden columns
        /// also leave the column chooser, and the date fields are shown. The setter needs View to
        /// be non-null.
        /// </summary>
        public TopSymbolsTypes TopSymbolsType
        {
            get { return _topSymbolsType; }
            set
            {
                _topSymbolsType = value;

                if (_topSymbolsType == TopSymbolsTypes.Historical)
                {
                    View.historicalFields.Visibility = Visibility.Visible;
                }

                foreach (var c in View.TopSymbols.Grid.Columns)
                {
                    c.AllowSort = false;

                    if (c.FieldName.ToLower() != "MarketFullName".ToLower() &&
                        c.FieldName.ToLower() != "MarketShortName".ToLower() &&
                        c.FieldName.ToLower() != "SymbolFullName".ToLower() &&
                        c.FieldName.ToLower() != "SymbolShortName".ToLower() &&
                        c.FieldName.ToLower() != "ID".ToLower() &&
                        c.FieldName.ToLower() != "CurrencyShortName".ToLower() &&
                        c.FieldName.ToLower() != "LastPrice".ToLower() &&
                        c.FieldName.ToLower() != "netchangedirection".ToLower() &&
                        c.FieldName.ToLower() != "totalvolumetraded".ToLower() &&
                        c.FieldName.ToLower() != "totaltradevalue".ToLower() &&
                        c.FieldName.ToLower() != "changepercentage".ToLower() &&
                        c.FieldName.ToLower() != "netchange".ToLower() &&
                        c.FieldName.ToLower() != "IndicativePrice".ToLower() &&
                        c.FieldName.ToLower() != "IndicativeVolume".ToLower())
                    {
                        c.Visible = false;
                        if (_topSymbolsType == TopSymbolsTypes.Historical)
                        {
                            c.ShowInColumnChooser = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null value is only stored and announced; LocalizationPropertyChanged relies on this to
        /// clear the market briefly. For a real market, SwitchingByMarket must run before
        /// RegisterInFeedUpdates, because the latter copies _sortedList into the live feed list.
        /// ApplyFilterCount then reranks.
        /// </summary>
        public MarketModel SelectedMarket
        {
            get
            {
                return _selectedMarket;
            }
            set
            {
                _selectedMarket = value;
                OnPropertyChanged("SelectedMarket");
                if (value != null)
                {
                    if (View != null)
                    {
                        View.TopSymbols.Grid.SelectedItems.Clear();
                        SelectFirstRow();
                    }
                    OnPropertyChanged("MaxValue");
                    SwitchingByMarket();
                    if (TopSymbolsType == TopSymbolsTypes.Regular)
                    {
                        RegisterInFeedUpdates();
                    }
                    ApplyFilterCount();
                }
            }
        }

        /// <summary>
        /// Builds a fresh list on every read. As a side effect it selects the first market when
        /// none is selected, so an empty market list makes marketModels[0] throw.
        /// </summary>
        public BindingList<MarketModel> Markets
        {
            get
            {
                BindingList<MarketModel> marketModels = new BindingList<MarketModel>(_marketStructure.GetFeedMarkets(FeedMessageTypes.INSTRUMENTS_MESSAGE));
                if (SelectedMarket == null)
                {
                    SelectedMarket = marketModels[0];
                }
                OnPropertyChanged("SelectedMarket");
                return marketModels;
            }
        }

        /// <summary>
        /// The null branch assigns the first market. That assignment goes back through the
        /// SelectedMarket setter, which calls this method again with a market set.
        /// </summary>
        private void SwitchingByMarket()
        {
            if (SelectedMarket == null)
            {
                SelectedMarket = Markets[0];
                return;
            }
            // Filters the feed instruments by market ID. For example, with markets A and B,
            // picking B leaves only symbols whose Market.ID equals B's ID.
            IEnumerable<SymbolPriceFeedModel> symbols = _marketStructure.GetFeedSymbols(FeedMessageTypes.INSTRUMENTS_MESSAGE).Where
                    (
                    symbol => symbol.Market.ID == SelectedMarket.ID
                    )
                    .Select(s => s.PriceFeedModel);
            _sortedList = new List<SymbolPriceFeedModel>(symbols.ToList());
            // Raises a change for the displayed collection so bindings re-read it. That read can
            // also select the first row once.
            OnPropertyChanged("SymbolPriceFeedModel");
        }

        /// <summary>
        /// Any failure from the historical service or from the summarizing step becomes an
        /// exception with a fixed message, which the catch in _worker_DoWork passes to the global
        /// exception handler.
        /// </summary>
        private List<SymbolPriceFeedModel> GetHistoricalData()
        {
            try
            {
                return GetSymbolsHistoricalSummary(SelectedMarket, FromDate, ToDate);
            }
            catch
            {
                throw new Exception("Problem arised when trying to show the history of some symbols");
            }
        }
        /// <summary>
        /// Runs on the worker thread, and the Synchronized attribute locks on this instance for the
        /// whole call. In Historical mode it first rebuilds _sortedList from the service. The
        /// ranking is a lazy LINQ query that is only enumerated inside UpdateDisplayedSymbols on
        /// the UI thread. Dispatcher.Invoke blocks the worker until that update finishes, so
        /// RunWorkerCompleted fires only after the grid has been refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (TopSymbolsType == TopSymbolsTypes.Historical)
                {
                    _sortedList = GetHistoricalData();
                }
                if (_sortedList == null) return;

                IEnumerable<SymbolPriceFeedModel> result = null;

                // Cases 0 to 3 rank descending (volume, value, gainers by percentage, gainers by
                // net change), and cases 4 and 5 rank ascending (losers). A missing value counts
                // as zero. For example, with FilterCount 3 and volumes 500, null, 800, 200, case 0
                // yields 800, 500, 200.
                switch (SearchIndex)
                {
                    case 0:
                        result = _sortedList.OrderByDescending(tempSymbol => tempSymbol.TotalVolumeTraded.GetValueOrDefault()).Take(FilterCount);
                        break;
                    case 1:
                        result = _sortedList.OrderByDescending(tempSymbol => tempSymbol.TotalTradeValue.GetValueOrDefault()).Take(FilterCount);
                        break;
                    case 2:
                        result = _sortedList.OrderByDescending(tempSymbol => tempSymbol.ChangePercentage.GetValueOrDefault()).Take(FilterCount);
                        break;
                    case 3:
                        result = _sortedList.OrderByDescending(tempSymbol => tempSymbol.NetChange.GetValueOrDefault()).Take(FilterCount);
                        break;
                    case 4:
                        result = _sortedList.OrderBy(tempSymbol => tempSymbol.ChangePercentage.GetValueOrDefault()).Take(FilterCount);
                        break;
                    case 5:
                        result = _sortedList.OrderBy(tempSymbol => tempSymbol.NetChange.GetValueOrDefault()).Take(FilterCount);
                        break;

                }

                View.Dispatcher.Invoke(() =>
                {
                    UpdateDisplayedSymbols(result);
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Updates the bound ObservableCollection without rebinding the grid. Each Count, ElementAt
        /// and Contains call on the lazy result enumerates the sort again.
        /// </summary>
        private void UpdateDisplayedSymbols(IEnumerable<SymbolPriceFeedModel> result)
        {
            if (result == null) return;

            if (TopSymbolsType == TopSymbolsTypes.Regular)
            {
                // An empty display takes the whole ranking as it is.
                if (_symbolPriceFeedModel.Count == 0)
                {
                    result.ForEach(item =>
                    {
                        _symbolPriceFeedModel.Add(item);
                    });
                }
                else
                {
                    // When the new ranking is not longer than the display, the collection is
                    // rebuilt in ranked order. The removal loop that follows finds nothing to
                    // remove, because every item now comes from result; the --j keeps the index on
                    // the element that slides into a removed slot.
                    if (result.Count() <= _symbolPriceFeedModel.Count)
                    {
                        _symbolPriceFeedModel.Clear();

                        int resultCount = result.Count();
                        for (int i = 0; i < resultCount; i++)
                        {
                            var symbol = result.ElementAt(i);
                            _symbolPriceFeedModel.Add(symbol);
                        }
                        for (int j = 0; j < _symbolPriceFeedModel.Count; j++)
                        {
                            var symbol = _symbolPriceFeedModel[j];
                            if (!result.Contains(symbol))
                            {
                                _symbolPriceFeedModel.Remove(symbol);
                                --j;
                            }
                        }
                    }
                    else
                    {
                        // When the ranking is longer, existing positions are overwritten by
                        // reference only where the item differs, and the remaining items are
                        // appended. For example, a display of A, B, C with result B, A, D, E, F
                        // becomes B, A, D after the loop, then E and F are added.
                        for (int i = 0; i < _symbolPriceFeedModel.Count; i++)
                        {
                            SymbolPriceFeedModel newItem = result.ElementAt(i);
                            if (!ReferenceEquals(newItem, _symbolPriceFeedModel[i]))
                            {
                                _symbolPriceFeedModel[i] = newItem;
                            }
                        }
                        foreach (SymbolPriceFeedModel item in result)
                        {
                            if (!_symbolPriceFeedModel.Contains(item))
                            {
                                _symbolPriceFeedModel.Add(item);
                            }
                        }
                    }
                }
            }
            // Historical results are static snapshots, so the collection is simply cleared and
            // refilled in ranked order.
            if (TopSymbolsType == TopSymbolsTypes.Historical)
            {
                _symbolPriceFeedModel.Clear();
                result.ForEach(s =>
                {
                    _symbolPriceFeedModel.Add(s);
                });
            }
        }

        /// <summary>
        /// EndBusyTask pairs with the StartBusyTask that Resort calls in Historical mode. If
        /// settings changed while the worker ran, the request set aside in _isneedupdates is
        /// replayed here.
        /// </summary>
        void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            View.EndBusyTask();
            if (_isneedupdates)
            {
                Resort();
            }
        }

        /// <summary>
        /// Splits the service rows into runs of consecutive rows with the same ID, so a single
        /// symbol's rows must be adjacent to form one group. For example, IDs X, X, Y, X give [X,
        /// X], [Y], [X]; empty input gives an empty list.
        /// </summary>
        private List<List<SymbolPriceFeedModel>> GetSymbolsLists(List<SymbolPriceFeedModel> allSymbolsData)
        {
            var result = new List<List<SymbolPriceFeedModel>>();

            SymbolPriceFeedModel oldDataItem = null;

            var dataItems = new List<SymbolPriceFeedModel>();

            foreach (SymbolPriceFeedModel item in allSymbolsData)
            {
                if ((oldDataItem == null) || item.ID != oldDataItem.ID)
                {
                    if (dataItems.Count > 0)
                    {
                        result.Add(dataItems);
                    }

                    dataItems = new List<SymbolPriceFeedModel>();
                }

                oldDataItem = item;

                dataItems.Add(oldDataItem);
            }

            if (dataItems.Count > 0)
            {
                result.Add(dataItems);
            }

            return result;
        }

        /// <summary>
        /// Fetches the market's rows for the range, groups them by symbol and summarizes each group
        /// in parallel. The cancellation checks return an empty list as soon as ViewClosing cancels
        /// the worker.
        /// </summary>
        private List<SymbolPriceFeedModel> GetSymbolsHistoricalSummary(MarketModel market, DateTime fromDate, DateTime toDate)
        {
            var symbolsHistoricalData = _historicalDataService.GetTopSymbols(RequestType.GetSymbolsSummary, SortType.SortDescending, fromDate, toDate, market.ID);

            if (_worker.CancellationPending)
                return new List<SymbolPriceFeedModel>();
            var symbolDataLists = GetSymbolsLists(symbolsHistoricalData);
            if (_worker.CancellationPending)
                return new List<SymbolPriceFeedModel>();

            var symbolsAggregatedHistoricalDataModels = new List<SymbolPriceFeedModel>(symbolDataLists.Count);

            // Groups for which no summary could be built are dropped. The lock is needed because
            // List<T> is not thread-safe for concurrent Add. Output order depends on thread
            // timing, but DoWork sorts the list again afterwards.
            Parallel.ForEach(symbolDataLists, symbolDataList =>
            {
                if (_worker.CancellationPending)
                    return;
                var symbolAggregatedHistoricalDataModel = GetTopSymbolsHistoricalSummary(symbolDataList);
                if (symbolAggregatedHistoricalDataModel != null)
                {
                    lock (symbolsAggregatedHistoricalDataModels)
                    {
                        symbolsAggregatedHistoricalDataModels.Add(symbolAggregatedHistoricalDataModel);
                    }
                }
            });
            return symbolsAggregatedHistoricalDataModels;
        }
        /// <summary>
        /// Builds one summary row from a symbol's rows. The first row supplies the opening price
        /// and the indicative values. The last row supplies the last price and the total trade
        /// value, which is taken as it stands rather than summed. Traded volume is summed over all
        /// rows. It returns null for an empty group or for a symbol the market structure does not
        /// know.
        /// </summary>
        private SymbolPriceFeedModel GetTopSymbolsHistoricalSummary(List<SymbolPriceFeedModel> symbolHistoricalData)
        {
            if (symbolHistoricalData.Count == 0)
                return null;
            Symbol symbol = _marketStructure.GetSymbol(symbolHistoricalData[0].ID,
                symbolHistoricalData[0].MarketID);
            if (symbol == null)
                return null;
            var topSymbolModel = new SymbolPriceFeedModel()
            {
                MarketID = symbol.Market.ID,
                ID = symbol.ID,
            };

            //get Open Price
            decimal openPrice = symbolHistoricalData[0].OpenPrice.GetValueOrDefault();

            //get Last Traded Price
            decimal lastValue = symbolHistoricalData[symbolHistoricalData.Count - 1].LastPrice.GetValueOrDefault();

            //get Net Change
            decimal netChange = lastValue - openPrice;

            //get total Trade Value
            decimal totalTradeValueresult = symbolHistoricalData[symbolHistoricalData.Count - 1].TotalTradeValue.GetValueOrDefault();

            //get total traded quantity 
            long totalVolumeTradedresult =
                symbolHistoricalData.Sum(
                    symbolPriceModel => symbolPriceModel.TotalVolumeTraded.GetValueOrDefault());


            // For example, an open of 50 and a last price of 55 give a net change of 5 and a
            // percentage of 5 / 50 * 100 = 10. A zero open forces the percentage to 0 to avoid
            // dividing by zero.
            decimal tempChangePercentage;
            if (openPrice != decimal.Zero)
            {
                tempChangePercentage = (netChange / openPrice) * 100;
            }
            else
            {
                tempChangePercentage = decimal.Zero;
            }

            // The direction follows the percentage, not the net change. With a zero open price the
            // sign is therefore "=" even when the net change is not zero.
            if (tempChangePercentage == decimal.Zero)
            {
                topSymbolModel.NetChangeDirection = "=";
            }
            else if (tempChangePercentage > decimal.Zero)
            {
                topSymbolModel.NetChangeDirection = "+";

            }
            else
            {
                topSymbolModel.NetChangeDirection = "-";
            }
            topSymbolModel.ColoredLastPrice = new ColoredItem { Value = lastValue };
            topSymbolModel.TotalVolumeTraded = totalVolumeTradedresult;
            topSymbolModel.TotalTradeValue = totalTradeValueresult;
            topSymbolModel.ChangePercentage = tempChangePercentage;
            topSymbolModel.NetChange = netChange;

            topSymbolModel.SymbolModel =
                _marketStructure.GetSymbol(topSymbolModel.ID, topSymbolModel.MarketID);


            topSymbolModel._indicativePrice = symbolHistoricalData[0]._indicativePrice.GetValueOrDefault();
            topSymbolModel._indicativeVolume = symbolHistoricalData[0]._indicativeVolume.GetValueOrDefault();

            return topSymbolModel;
        }

        #endregion  public Properties

        #region historical fields

        /// <summary>
        /// Values below DataMinDate become DataMinDate. A value between FromDate and the current
        /// time is kept. Anything else, such as a value earlier than FromDate or in the future,
        /// becomes the current time. FromDate is never moved by this setter.
        /// </summary>
        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                if (value < Constants.DataMinDate)
                {
                    _toDate = Constants.DataMinDate;
                }
                else if (value >= FromDate && value <= DateTime.Now)
                {
                    _toDate = value;
                }
                else
                {
                    _toDate = DateTime.Now;
                }

                OnPropertyChanged("ToDate");
                ApplyFilterCount();
            }
        }



        /// <summary>
        /// A value that is too early, later than ToDate or in the future is replaced by ToDate,
        /// which leaves a range with a single instant. Restoring state sets FromDate before ToDate,
        /// so the saved FromDate is checked against the ToDate that is current at that moment.
        /// </summary>
        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                if (value < Constants.DataMinDate || value > ToDate || value > DateTime.Now)
                {
                    _fromDate = ToDate;
                }
                else
                {
                    _fromDate = value;
                }

                OnPropertyChanged("FromDate");
                ApplyFilterCount();
            }
        }

        /// <summary>
        /// The first read that finds rows selects the first one. After that, the counter stops this
        /// from happening again for the life of the view model.
        /// </summary>
        public ObservableCollection<SymbolPriceFeedModel> SymbolPriceFeedModel
        {
            get
            {
                if (_symbolPriceFeedModel.Count != 0 && _selectFirstRowFlag == 0)
                {
                    SelectFirstRow();
                    _selectFirstRowFlag++;
                }

                return _symbolPriceFeedModel;
            }
        }

        #endregion historical fields

        #region Linking   

        /// <summary>
        /// Filled from the grid selection in Grid_SelectionChanged for linked views to read.
        /// </summary>
        public string MarketID
        {
            get { return _marketID; }
            set
            {
                _marketID = value;
                OnPropertyChanged("MarketID");
            }
        }

        public string SymbolID
        {
            get { return _symbolID; }
            set
            {
                _symbolID = value;
                OnPropertyChanged("SymbolID");
            }
        }

        /// <summary>
        /// With exactly one selected row, the handler publishes the symbol to linked views, stores
        /// its IDs, refreshes the order arguments and raises a change for the context menu. With no
        /// row, or several rows, it disables the order arguments instead. Exceptions are passed to
        /// the global handler and logged with high priority.
        /// </summary>
        private void Grid_SelectionChanged(object sender, Xceed.Wpf.DataGrid.DataGridSelectionChangedEventArgs e)
        {
            try
            {
                if (CurrentSelectedSymbol != null)
                {
                    _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Symbol);

                    SymbolID = CurrentSelectedSymbol.ID;
                    MarketID = CurrentSelectedSymbol.MarketID;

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
            catch (Exception ee)
            {
                InfrastructureFacade.Instance.HandleException(ee);
                _logger.Log("Menu Exception FM/WL: " + ee.ToString(), Category.Exception, Priority.High);
            }
        }

        /// <summary>
        /// Without a selection the getters return the last cached arguments, or null if none were
        /// ever built, so this marks any previous buy or sell argument as disabled.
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
        #endregion

        #region Localization

        /// <summary>
        /// Clearing the market and setting it again forces the market combo to rebind to freshly
        /// built, localized market models. Reading Markets while the market is null briefly selects
        /// the first market, which runs one extra ranking before the saved market is put back. The
        /// ranking index is saved, reset to 0 and then restored around rebuilding TopFilters, so
        /// the filter combo shows the new titles with the same choice.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("GroupHeader");
            try
            {

                MarketModel selectedMarket = SelectedMarket;
                SelectedMarket = null;
                View.comboMarkets.ItemsSource = null;
                View.comboMarkets.ItemsSource = Markets;
                SelectedMarket = selectedMarket;

                int selectedFilter = SearchIndex;
                SearchIndex = 0;
                TopFilters = null;
                TopFilters = CreateTopSymbolsFilters();

                SearchIndex = selectedFilter;

                if (View != null)
                {
                    View.TopSymbols.Grid.RowAutoFit();
                }
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
            }
        }


        /// <summary>
        /// The title comes from one of two localized resources, depending on whether the view is
        /// historical or live.
        /// </summary>
        public override string DisplayName
        {
            get { return TopSymbolsType == TopSymbolsTypes.Historical ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "historicalTopSymbols") : InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "topSymbols"); }
        }

        #endregion

        #region Public Functions        
        /// <summary>
        /// The worker handlers are removed before CancelAsync, so a run already in progress neither
        /// updates the grid nor starts another run. Cancellation is only checked inside the
        /// historical summary steps. In Regular mode the live list is unsubscribed, emptied and
        /// dropped.
        /// </summary>
        public override void ViewClosing()
        {
            _worker.DoWork -= _worker_DoWork;
            _worker.RunWorkerCompleted -= _worker_RunWorkerCompleted;
            _worker.CancelAsync();

            View.TopSymbols.Grid.SelectionChanged -= Grid_SelectionChanged;


            View.TopSymbols.ViewClosing();

            if (TopSymbolsType != TopSymbolsTypes.Historical)
            {
                SymbolPriceFeedModels.ListChanged -= ResortCurrent;
                SymbolPriceFeedModels.Clear();
                SymbolPriceFeedModels = null;
            }

            base.ViewClosing();
        }

        /// <summary>
        /// Returns an empty string when the view has no metadata, whereas ViewID returns null in
        /// that case.
        /// </summary>
        public override string GetViewId()
        {
            var viewMetaData = (ViewMetaData)View.GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);

            if (viewMetaData == null)
                return string.Empty;

            return viewMetaData.ID;
        }

        /// <summary>
        /// The type selects the layout name; any other type value gives an empty name.
        /// </summary>
        public override string GetViewName()
        {
            switch (TopSymbolsType)
            {
                case TopSymbolsTypes.Regular:
                    return "TopSymbolsView";
                case TopSymbolsTypes.Historical:
                    return "HistoricalTopSymbolsView";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The two expanders are stored under their control names. Dates are saved only in
        /// Historical mode, and a missing font is saved as an empty string. Any failure is passed
        /// to the global handler and gives null instead of a partial state.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                var dic = new Dictionary<string, object>
                              {
                                  {"gridState", XceedGridHelper.SaveXceedGridSettings(View.TopSymbols.Grid)},
                                  {"GroupHeaderVisibility", View.TopSymbols.Grid.GroupByHeaderExpanded},
                                  {"SelectedMarketID", SelectedMarket != null ? SelectedMarket.ID : null},
                                  {"TopSymbolsType", TopSymbolsType},
                                  {View.expander1.Name, View.expander1.IsExpanded},
                                  {View.settingexpander.Name, View.settingexpander.IsExpanded},
                                  {"SearchIndex", SearchIndex},
                                  {"FilterCount", FilterCount}
                              };
                if (TopSymbolsType == TopSymbolsTypes.Historical)
                {
                    dic.Add("ToDate", ToDate);
                    dic.Add("FromDate", FromDate);
                }
                dic.Add("ViewColor", new ColorInfo(ViewColor));
                dic.Add("SelectedLinkContext", base.SelectedLinkContext);

                dic.Add("SelectedFont", SelectedFont?.ToString() ?? "");
                dic.Add("SelectedFontSize", SelectedFontSize);
                return dic;
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// TopSymbolsType is applied first because it sets up columns and decides whether dates are
        /// read. Dates, row count, ranking index and link context are restored only in Roaming
        /// mode. A saved font that is no longer installed leaves SelectedFont null. Any missing key
        /// or bad cast ends the restore at that point. Values already applied stay, and the
        /// expanders are reset to their default open and closed states.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    TopSymbolsType = (TopSymbolsTypes)stateObjetct["TopSymbolsType"];
                    if (TopSymbolsType == TopSymbolsTypes.Historical && populateStateMode == PopulateStateMode.Roaming)
                    {
                        FromDate = (DateTime)stateObjetct["FromDate"];
                        ToDate = (DateTime)stateObjetct["ToDate"];
                    }
                    View.expander1.IsExpanded = (bool)stateObjetct[View.expander1.Name];
                    View.settingexpander.IsExpanded = (bool)stateObjetct[View.settingexpander.Name];
                    SelectedMarket = _marketStructure.GetMarketByID((string)stateObjetct["SelectedMarketID"]);

                    if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                    {
                        SelectedFont = System.Windows.Media.Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                    }
                    SelectedFontSize = (double)stateObjetct["SelectedFontSize"];

                    OnPropertyChanged("SelectedFont");
                    OnPropertyChanged("SelectedFontSize");
                    object gridState = stateObjetct["gridState"];
                    XceedGridHelper.LoadXceedGridSettings(View.TopSymbols.Grid, gridState);

                    var groupHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];

                    // ToggleGroupByHeader flips the current state, so it is called only when the
                    // saved state differs.
                    if (!View.TopSymbols.Grid.GroupByHeaderExpanded.Equals(groupHeaderVisibility))
                    {
                        View.TopSymbols.Grid.ToggleGroupByHeader();
                    }

                    // If the stored color cannot be converted, the theme's default color is used
                    // instead.
                    var viewColor = (ColorInfo)stateObjetct["ViewColor"];
                    try
                    {
                        ViewColor = (System.Windows.Media.Color)viewColor;
                    }
                    catch
                    {
                        InitializeScreenColors();
                    }

                    if (populateStateMode == PopulateStateMode.Roaming)
                    {
                        // FilterCount and SearchIndex each start a reranking. The second call
                        // usually finds the worker busy and only sets the pending flag.
                        FilterCount = (int)stateObjetct["FilterCount"];
                        SearchIndex = (int)stateObjetct["SearchIndex"];
                        base.SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                        _linkingManager.NotifyLinkContextChange(this);
                    }
                }
            }
            catch (Exception)
            {
                View.expander1.IsExpanded = true;
                View.settingexpander.IsExpanded = false;
            }
        }

        /// <summary>
        /// Compares saved state with the live view one setting at a time and returns false at the
        /// first difference. A missing key, a bad cast or an unknown market ID, which makes the
        /// Equals call throw, is handled and also gives false. When the saved font is not
        /// installed, the font check is skipped.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {



                var topSymbolTypes = (TopSymbolsTypes)stateObjetct["TopSymbolsType"];

                if (topSymbolTypes != TopSymbolsType)
                {
                    return false;
                }


                MarketModel stateSelectedMarket = _marketStructure.GetMarketByID((string)stateObjetct["SelectedMarketID"]);
                if (!stateSelectedMarket.Equals(SelectedMarket))
                {
                    return false;
                }



                Object gridState = XceedGridHelper.SaveXceedGridSettings(View.TopSymbols.Grid);
                object state = stateObjetct["gridState"];

                if (!XceedGridHelper.XceedGridSettingsEquals(gridState, state))
                {
                    return false;
                }



                var GroupHeaderVisibilityState = (bool)stateObjetct["GroupHeaderVisibility"];
                var GroupHeaderVisibilityCurrent = View.TopSymbols.Grid.GroupByHeaderExpanded;

                if (GroupHeaderVisibilityState != GroupHeaderVisibilityCurrent)
                {
                    return false;
                }


                //////background color
                var stateVeiwColor = (ColorInfo)stateObjetct["ViewColor"];
                var currentVeiwColor = new ColorInfo(ViewColor);
                if (!stateVeiwColor.Equals(currentVeiwColor))
                {
                    return false;
                }

                if ((stateObjetct["SelectedLinkContext"] as LinkContext) != base.SelectedLinkContext)
                {
                    return false;
                }

                var Expander1State = (bool)stateObjetct[View.expander1.Name];
                var Expander1Current = View.expander1.IsExpanded;
                if (Expander1State != Expander1Current)
                {
                    return false;
                }

                var ExpanderState = (bool)stateObjetct[View.settingexpander.Name];
                var ExpanderCurrent = View.settingexpander.IsExpanded;
                if (ExpanderState != ExpanderCurrent)
                {
                    return false;
                }

                var searchIndexState = (int)stateObjetct["SearchIndex"];
                var searchIndexCurrent = SearchIndex;
                if (searchIndexState != searchIndexCurrent)
                {
                    return false;
                }

                var filterCountState = (int)stateObjetct["FilterCount"];
                var filterCountCurrent = FilterCount;
                if (filterCountState != filterCountCurrent)
                {
                    return false;
                }

                System.Windows.Media.FontFamily systemfont = System.Windows.Media.Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                if (systemfont != null && !systemfont.Equals(SelectedFont))
                {
                    return false;
                }

                if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
                {
                    return false;
                }


                return true;
            }
            catch(Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
                return false;
            }
        }

        /// <summary>
        /// Null when there is no view or the view has no metadata attached.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    var meta = View.GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                    if (meta != null)
                        return (meta as ViewMetaData).ID;
                }
                return null;
            }
        }

        /// <summary>
        /// Reloads the view color from the new theme's resources after the base handling.
        /// </summary>
        public override void ApplicationThemeChangedEventHandler(object obj)
        {
            base.ApplicationThemeChangedEventHandler(obj);
            InitializeScreenColors();
        }

        #endregion Public Functions

        #region private functions

        /// <summary>
        /// The theme resource color is passed through ColorInfo and converted back before going
        /// through the ViewColor setter, which raises the change.
        /// </summary>
        private void InitializeScreenColors()
        {
            ViewColor = (System.Windows.Media.Color)new ColorInfo((System.Windows.Media.Color)InfrastructureFacade.Instance.GetResource("FoxX_TopSymbolsViewColor"));
        }
        /// <summary>
        /// Nothing runs until both a view and a market exist. While the worker is busy the request
        /// is only recorded. The flag is cleared before the run starts, so any change that arrives
        /// during the run sets it again and causes one more run on completion.
        /// </summary>
        private void Resort()
        {
            if (View == null || SelectedMarket == null)
            {
                return;
            }
            if (_worker.IsBusy)
            {
                _isneedupdates = true;
                return;
            }

            if (TopSymbolsType == TopSymbolsTypes.Historical)
            {
                View.StartBusyTask();
            }
            _isneedupdates = false;
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Fills the live list from _sortedList, which must already be narrowed to the selected
        /// market. The handler is removed before it is added so repeated market changes leave
        /// exactly one subscription, because removing a handler that is not attached does nothing.
        /// </summary>
        private void RegisterInFeedUpdates()
        {
            SymbolPriceFeedModels.Clear();
            foreach (SymbolPriceFeedModel s in _sortedList)
            {
                SymbolPriceFeedModels.Add(s);
            }
            if (_sortedList != null)
                SymbolPriceFeedModels.ListChanged -= ResortCurrent;
            SymbolPriceFeedModels.ListChanged += ResortCurrent;

        }

        /// <summary>
        /// The order of these six entries must match cases 0 to 5 in _worker_DoWork. Titles are
        /// read from localized resources each time the list is built.
        /// </summary>
        private static List<ColumnComboItem> CreateTopSymbolsFilters()
        {
            return new List<ColumnComboItem>()
            {
                new ColumnComboItem()
                {
                    Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources",
                        "mostActiveByVolume"),
                    ColumnName = "TotalVolumeTraded",
                    CoumnNameShortProperty = "TotalVolumeTraded"
                },
                new ColumnComboItem()
                {
                    Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources",
                        "mostactiveByvalue"),
                    ColumnName = "TotalTradeValue",
                    CoumnNameShortProperty = "TotalTradeValue"
                },
                new ColumnComboItem()
                {
                    Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources",
                        "topGainersByPercentChange"),
                    ColumnName = "ChangePercentage",
                    CoumnNameShortProperty = "ChangePercentage"
                },
                new ColumnComboItem()
                {
                    Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources",
                        "topGainersByChange"),
                    ColumnName = "NetChange",
                    CoumnNameShortProperty = "NetChange"
                },
                new ColumnComboItem()
                {
                    Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources",
                        "topLosersByPercentChange"),
                    ColumnName = "ChangePercentage",
                    CoumnNameShortProperty = "ChangePercentage"
                },
                new ColumnComboItem()
                {
                    Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources",
                        "topLosersByChange"),
                    ColumnName = "NetChange",
                    CoumnNameShortProperty = "NetChange"
                }
            };

        }

        /// <summary>
        /// Reranks only when the changed property matches the selected filter's property. For
        /// example, a feed tick that changes TotalVolumeTraded reranks under the volume ranking but
        /// not under the percentage ranking. List events without a property descriptor, such as
        /// adds or resets, are ignored. The rerank is run through the view's dispatcher.
        /// </summary>
        private void ResortCurrent(object sender, ListChangedEventArgs e)
        {
            if (SelectedFilter == null)
            {
                return;
            }
            if (e.PropertyDescriptor == null)
            {
                return;
            }
            if (!e.PropertyDescriptor.Name.Equals(SelectedFilter.CoumnNameShortProperty))
                return;
            View.Dispatcher.Invoke(_valueChangedAction);
        }

        /// <summary>
        /// Does nothing when the grid is empty, and any exception raised while selecting is
        /// swallowed.
        /// </summary>
        public void SelectFirstRow()
        {
            if (View != null)
            {
                if (View.TopSymbols.Grid.Items.Count != 0)
                {
                    try
                    {
                        View.TopSymbols.Grid.Dispatcher.Invoke(SelectFirstRowFunction);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Sets the current item, selects row 0 and scrolls it into view.
        /// </summary>
        private void SelectFirstRowFunction()
        {
            View.TopSymbols.Grid.CurrentItem = View.TopSymbols.Grid.Items[0];
            View.TopSymbols.Grid.SelectedIndex = 0;
            View.TopSymbols.Grid.BringItemIntoView(View.TopSymbols.Grid.SelectedItem);
        }
        #endregion private functions

        #region Link

        /// <summary>
        /// The requested identifier is ignored. This returns the selected row's symbol, or null
        /// when no row is selected.
        /// </summary>
        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            return (View.TopSymbols.Grid.SelectedItem as SymbolPriceFeedModel)?.SymbolModel;
        }

        /// <summary>
        /// Selects and scrolls to the first displayed row whose SymbolModel is the very same
        /// instance as the incoming symbol. Non-symbol objects, and symbols not currently ranked,
        /// leave the selection unchanged.
        /// </summary>
        public BaseModel LinkingObject
        {
            set
            {
                if (value == null)
                {
                    return;
                }

                if (value is Symbol)
                {
                    if (View != null && View.TopSymbols != null && View.TopSymbols.Grid != null)
                    {
                        foreach (var symbol in View.TopSymbols.Grid.Items.Cast<SymbolPriceFeedModel>()
                            .Where(symbol => ReferenceEquals(symbol.SymbolModel, value)))
                        {
                            View.TopSymbols.Grid.SelectedItem = symbol;
                            View.TopSymbols.Grid.BringItemIntoView(symbol);
                            break;
                        }
                    }
                }

            }
        }

        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return new BindingList<LinkIdentifiers>
                {
                    LinkIdentifiers.Symbol
                };
        }
        #endregion Link


        #region Menu

        /// <summary>
        /// The buy side uses the offer price and quantity. Each read with a selection builds a new
        /// argument and caches it; without a selection the last cached argument is returned.
        /// </summary>
        public OpenOrderEntryCommandArgs OpenBuyOrderCommandArgument
        {
            get
            {
                if (CurrentSelectedSymbol != null)
                {
                    return _openBuyOrderCommandArgument = new OpenOrderEntryCommandArgs
                    {
                        Quantity = CurrentSelectedSymbolOfferQuantity,
                        Price = CurrentSelectedSymbolOfferPrice,
                        Symbol = _marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID),
                    };
                }
                return _openBuyOrderCommandArgument;
            }
        }

        /// <summary>
        /// The sell side mirrors the buy side but uses the bid price and quantity.
        /// </summary>
        public OpenOrderEntryCommandArgs OpenSellOrderCommandArgument
        {
            get
            {
                if (CurrentSelectedSymbol != null)
                {
                    return _openSellOrderCommandArgument = new OpenOrderEntryCommandArgs
                    {
                        Price = CurrentSelectedSymbolBidPrice,
                        Quantity = CurrentSelectedSymbolBidQuantity,
                        Symbol = _marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID)
                    };
                }
                return _openSellOrderCommandArgument;
            }
        }

        /// <summary>
        /// Returns an empty list when nothing is selected and null when the grid is not available;
        /// every selected row must be a SymbolPriceFeedModel for the cast to succeed.
        /// </summary>
        public BindingList<Symbol> SelectedSymbols
        {
            get
            {
                if (View != null && View.TopSymbols != null && View.TopSymbols.Grid != null)
                {
                    if (View.TopSymbols.Grid.SelectedItems != null)
                    {
                        var symbols = new BindingList<Symbol>();
                        foreach (var item in View.TopSymbols.Grid.SelectedItems)
                        {
                            symbols.Add(((SymbolPriceFeedModel)item).SymbolModel);
                        }
                        return symbols;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The name is the localized prefix with spaces turned into underscores, then an underscore
        /// and the current time string with spaces and slashes replaced. For example, a prefix "My
        /// list" becomes "My_list_" followed by that time text. The time format follows the current
        /// culture.
        /// </summary>
        public WatchListItem WatchListObject
        {
            get
            {
                if (SelectedSymbols != null)
                {
                    return new WatchListItem
                    {
                        Name =
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                                "VeltaLor.FoxX.PricingModule.Properties.Resources",
                                "watchlistnaming").Replace(" ", "_") + "_" + DateTime.Now.ToString().Replace(" ", "_").Replace("/", "_"),
                        ListSource = WatchListSource.Manual,
                        UserName = Constants.LogedInUserName,
                        SourceSymbols = SelectedSymbols
                    };
                }
                else
                {
                    return new WatchListItem
                    {
                        Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources",
                                "watchlistnaming").Replace(" ", "_") + "_" + DateTime.Now.ToString().Replace(" ", "_").Replace("/", "_"),
                        ListSource = WatchListSource.Manual,
                        UserName = Constants.LogedInUserName
                    };
                }
            }
        }

        /// <summary>
        /// The first function code yields the watch-list item. The second yields the buy or sell
        /// argument depending on the mode. Any other code or mode yields an empty dictionary.
        /// </summary>
        public Dictionary<string, object> FillParameters(String functionCode, String commandMode)
        {
            var parameters = new Dictionary<string, object>();

            if (functionCode == "FOXX10705")
            {
                parameters.Add("WatchList", WatchListObject);
            }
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

        /// <summary>
        /// The command modes registered here are the same strings FillParameters checks for.
        /// </summary>
        protected override void ConstructCustomContextMenuItems()
        {
            ContextMenuService.InjectCommands(this, "FOXX10705", new string[] { });
            ContextMenuService.InjectCommands(this, "FOXX20125", new[] { "Create_Buy", "Create_Sell" });
        }

        /// <summary>
        /// For each side a quantity or price is set to -1 when the feed has no value, to 0 when the
        /// value exists but its cell was not clicked, and to the feed value otherwise. For example,
        /// an offer price of 10.5 with OfferCellClicked false gives a buy price of 0.
        /// </summary>
        public void UpdateBuySellCommandArguments()
        {
            if (OpenBuyOrderCommandArgument != null && CurrentSelectedSymbol != null)
            {
                OpenBuyOrderCommandArgument.Symbol = _marketStructure.GetSymbol(CurrentSelectedSymbol.ID,
                    CurrentSelectedSymbol.MarketID);
                OpenBuyOrderCommandArgument.Disabled = false;

                if (CurrentSelectedSymbol.PriceFeedModel.OfferPrice.HasValue)
                {
                    OpenBuyOrderCommandArgument.Price = View.TopSymbols.OfferCellClicked
                        ? CurrentSelectedSymbol.PriceFeedModel.OfferPrice.Value
                        : decimal.Zero;
                }
                else
                {
                    OpenBuyOrderCommandArgument.Price = -1M;
                }
                if (CurrentSelectedSymbol.PriceFeedModel.OfferQuantity.HasValue)
                {
                    OpenBuyOrderCommandArgument.Quantity = View.TopSymbols.OfferCellClicked
                        ? CurrentSelectedSymbol.PriceFeedModel.OfferQuantity.Value
                        : 0;
                }
                else
                {
                    OpenBuyOrderCommandArgument.Quantity = -1;
                }
            }
            if (OpenSellOrderCommandArgument != null && CurrentSelectedSymbol != null)
            {
                OpenSellOrderCommandArgument.Symbol = _marketStructure.GetSymbol(CurrentSelectedSymbol.ID,
                    CurrentSelectedSymbol.MarketID);
                OpenSellOrderCommandArgument.Disabled = false;

                if (CurrentSelectedSymbol.PriceFeedModel.BidPrice.HasValue)
                {
                    OpenSellOrderCommandArgument.Price = View.TopSymbols.BidCellClicked
                        ? CurrentSelectedSymbol.PriceFeedModel.BidPrice.Value
                        : decimal.Zero;
                }
                else
                {
                    OpenSellOrderCommandArgument.Price = -1M;
                }
                if (CurrentSelectedSymbol.PriceFeedModel.BidQuantity.HasValue)
                {
                    OpenSellOrderCommandArgument.Quantity = View.TopSymbols.BidCellClicked
                        ? CurrentSelectedSymbol.PriceFeedModel.BidQuantity.Value
                        : 0;
                }
                else
                {
                    OpenSellOrderCommandArgument.Quantity = -1;
                }
            }
        }

        /// <summary>
        /// IsAssignableFrom is true when commandType is ISymbolProvider itself, one of its base
        /// interfaces or object, and in those cases the selected symbol is returned.
        /// </summary>
        public object GetContextParameterValue(Type commandType)
        {
            if (commandType.IsAssignableFrom(typeof(ISymbolProvider)))
            {
                return GetSymbol();
            }
            return null;
        }

        public object GetSymbol()
        {
            return CurrentSelectedSymbol;
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class's link context.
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
        #endregion Menu


        #region PrivateMemebrs
        /// <summary>
        /// One entry of the ranking combo. ToString supplies the displayed title, and the hash
        /// depends only on ColumnName, so a null ColumnName makes GetHashCode throw.
        /// </summary>
        public class ColumnComboItem
        {
            public string Title { get; set; }

            public string ColumnName { get; set; }

            public string CoumnNameShortProperty { get; set; }

            public override string ToString()
            {
                return Title;
            }

            public override int GetHashCode()
            {
                return ColumnName.GetHashCode();
            }
        }

        public enum TopSymbolsTypes
        {
            Regular,

            Historical
        }

        private readonly ColorInfo _viewColor = new ColorInfo();
        /// <summary>
        /// Cancellation support lets ViewClosing stop historical summaries between steps.
        /// </summary>
        private readonly BackgroundWorker _worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        /// <summary>
        /// Counts how often the displayed collection's getter has selected the first row; only the
        /// value 0 allows it.
        /// </summary>
        private int _selectFirstRowFlag;
        private readonly MarketStructureInfrastructure.Services.IMarketStructure _marketStructure;
        private readonly ILinkingManager _linkingManager;
        /// <summary>
        /// Live feed models of the selected market in Regular mode. Its ListChanged events drive
        /// ResortCurrent.
        /// </summary>
        private BindingList<SymbolPriceFeedModel> SymbolPriceFeedModels = new BindingList<SymbolPriceFeedModel>();
        private readonly IHistoricalDataService _historicalDataService;
        private TopSymbolsView _view;
        private readonly ILoggerFacade _logger;
        private string[] _columns;
        private readonly Action _valueChangedAction;
        private TopSymbolsTypes _topSymbolsType;
        /// <summary>
        /// Records that a ranking was requested while the worker was busy, or before the view and
        /// market were ready.
        /// </summary>
        private bool _isneedupdates;

        private System.Windows.Media.FontFamily _selectedFont = new System.Windows.Media.FontFamily("Segoe UI");
        private double _selectedFontSize = 12;
        private string _groupHeader;
        private int _filterCount = 10;
        private int _searchIndex;

        private List<ColumnComboItem> _topFilters;
        private ColumnComboItem _selectedFilter;
        private Symbol _currentSelectedSymbol;
        /// <summary>
        /// Source rows for ranking: live feed models of the market, or historical summaries in
        /// Historical mode.
        /// </summary>
        private List<SymbolPriceFeedModel> _sortedList = new List<SymbolPriceFeedModel>();
        private MarketModel _selectedMarket;
        /// <summary>
        /// Rows bound to the grid, updated only on the UI thread by UpdateDisplayedSymbols.
        /// </summary>
        private ObservableCollection<SymbolPriceFeedModel> _symbolPriceFeedModel = new ObservableCollection<SymbolPriceFeedModel>();

        #region historical fields     
        private DateTime _toDate;
        private DateTime _fromDate;
        #endregion historical fields

        #region Linking         
        private string _marketID;
        private string _symbolID;
        private OpenOrderEntryCommandArgs _openBuyOrderCommandArgument;
        private OpenOrderEntryCommandArgs _openSellOrderCommandArgument;
        #endregion
        #endregion private Fields
    }
}

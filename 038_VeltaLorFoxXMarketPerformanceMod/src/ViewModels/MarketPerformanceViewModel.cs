/*
 * Drives a market performance screen that shows historical rows for either one selected index or
 * one selected security over a chosen time frame. Changing the time frame, index or symbol calls
 * GetMarketPerformancesAsync. That call marks the view busy and runs GetMarketPerformances on a
 * background worker, which queries the historical data service, wraps each feed row, sets the
 * status bar warning and the change-direction colouring, and finally raises change notifications
 * so the bound grid rereads the list. MPerformanceType decides which branch runs, which panels are
 * visible and which grid's layout is saved. GetStatObject, PopulateStateObject and IsSameState
 * share one set of dictionary keys, so a key renamed in one must be renamed in all three.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using VeltaLor.FoxX.FeedInfrastructure;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketPerformanceModule.Models;
using VeltaLor.FoxX.MarketPerformanceModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

// Ignore Spelling: IIndexProvider

namespace VeltaLor.FoxX.MarketPerformanceModule.ViewModels
{
    /// <summary>
    /// State is exchanged with the base class as a string-keyed dictionary that GetStatObject
    /// builds and PopulateStateObject reads back.
    /// </summary>
    [Serializable]
    public class MarketPerformanceViewModel : SavableViewModel<Dictionary<string, object>>
    {
        #region Fields
        /// <summary>
        /// MarketStructure 
        /// </summary>
        protected IMarketStructure _marketstructure;
        /// <summary>
        /// LinkingManager
        /// </summary>
        protected ILinkingManager _linkingManager;

        /// <summary>
        /// One worker instance serves every fetch started by GetMarketPerformancesAsync; its
        /// completion callback is where the busy indicator ends and the grid bindings are
        /// refreshed.
        /// </summary>
        private readonly QueuedBackgroundWorker _getMarketPerformancesWorker = new QueuedBackgroundWorker();

        private ViewMetaData _viewMetaData;

        private MarketPerformanceView _view;

        private readonly IHistoricalDataService _historicalDataService;

        /// <summary>
        /// The market performance collection
        /// </summary>
        private object _marketPerformances;

        /// <summary>
        /// Holds the chosen period; its From and To bounds go straight into the historical data
        /// query, and while it is null every fetch produces an empty list.
        /// </summary>
        private TimeFramesMenuItems _selectedTimeFrame;

        private bool _isSpecificPeriod;


        /// <summary>
        /// Used only in Indices mode; its index name and market ID form the query, and its ID is
        /// what the saved state records.
        /// </summary>
        private Index _selectedIndex;

        /// <summary>
        /// Filled on the first read of Indices and then kept for the life of the view model.
        /// </summary>
        private ObservableCollection<Index> _indices;


        /// <summary>
        /// Used only in Security mode; its ID and market ID form both the query criteria and the
        /// saved SymbolInfo.
        /// </summary>
        private Symbol _selectedSymbol;

        /// <summary>
        /// Filled on the first read of Symbols and then kept, the same way as _indices.
        /// </summary>
        private ObservableCollection<Symbol> _symbols;


        private string _groupHeader;

        /// <summary>
        /// Chooses between the index and security paths everywhere: data fetch, warning check,
        /// visible panels, chart arguments, display name and which grid's layout is saved.
        /// </summary>
        private MarketPerformanceType _mPerformanceType;

        private Visibility _statusBarVisibility;

        private string _statusBarMessage;

        /// <summary>
        /// These defaults stay in effect until PopulateStateObject restores a saved font and size.
        /// </summary>
        private FontFamily _selectedFont = new FontFamily("Segoe UI");

        private double _selectedFontSize = 12;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Only stores the services and sets defaults; no data is fetched here. The first fetch
        /// starts when a selection or time frame is assigned, for example when the view first reads
        /// TimeFrames.
        /// </summary>
        public MarketPerformanceViewModel(IMarketStructure marketstructure,
                                                            IHistoricalDataService historicalDataService,
                                                              ILinkingManager linkingManager,
                                                            Microsoft.Practices.Unity.IUnityContainer container)
        {
            // set default values for ViewModelProperties
            LogicalRegion = LogicalRegion.NavigatlbeContent;
            // These are starting sizes only; PopulateStateObject replaces the width per mode, with
            // 1027 for indices and 1277 for securities.
            PreferdHeight = 500;
            PreferdWidth = 1000;

            _marketstructure = marketstructure;
            _linkingManager = linkingManager;
            _historicalDataService = historicalDataService;
            // Assigned through the property so that bindings receive the initial false.
            IsSpecificPeriod = false; 
            StatusBarVisibility = Visibility.Collapsed;
            // Takes the localized Header text, and LocalizationPropertyChanged sets it again after
            // a language change.
            GroupHeader = Header;
        }

        #endregion Constructor

        #region Properties

        public FontFamily SelectedFont
        {
            get => _selectedFont;
            set
            {
                _selectedFont = value;
                OnPropertyChanged(nameof(SelectedFont));
            }
        }

        public double SelectedFontSize
        {
            get => _selectedFontSize;
            set
            {
                _selectedFontSize = value;
                OnPropertyChanged(nameof(SelectedFontSize));
            }
        }

        /// <summary>
        /// Every selection setter calls this, so each change of time frame, index or symbol starts
        /// a new background query. The busy indicator started here ends in the completion callback.
        /// After that, the MarketPerformances and SelectedIndex notifications make the grid and the
        /// index selector reread their values. View must be set before any selection changes,
        /// because both the start and the completion go through it.
        /// </summary>
        private void GetMarketPerformancesAsync()
        {
            View.StartBusyTask();

            _getMarketPerformancesWorker.RunAsync(
                GetMarketPerformances,
                null,
                (e, f) =>
                {
                    View.EndBusyTask();
                    // MarketPerformances has a plain setter that raises nothing, so this raise is
                    // what makes bindings pick up the new list.
                    OnPropertyChanged(nameof(MarketPerformances));
                    OnPropertyChanged(nameof(SelectedIndex));
                });
        }

        /// <summary>
        /// Runs as the worker's job and returns null; it delivers its result by replacing
        /// MarketPerformances. Each mode yields a FoxBindingList of its own wrapper type. That list
        /// holds query results when both a selection and a time frame exist, and is empty
        /// otherwise, which later shows the no-data warning.
        /// </summary>
        private object GetMarketPerformances(object arg)
        {
            #region Indices
            // Asks for the latest items between From and To in ascending order, filtered by the
            // index name and its market ID, and wraps each IndexFeedModel through
            // ConvertIndexFeedModel.
            if (MPerformanceType == MarketPerformanceType.Indices && SelectedIndex != null && SelectedTimeFrame != null)
            {
                //get selected index feed
                MarketPerformances = new FoxBindingList<MarketPerformanceIndexFeedModel>(
                    _historicalDataService.GetItemsInRange<IndexFeedModel>(
                                                       RequestType.Latest,
                                                       SortType.Ascending,
                                                       SelectedTimeFrame.From,
                                                       SelectedTimeFrame.To,
                                                       new SearchCriteria
                                                       {
                                                           Id = SelectedIndex.IndexName,
                                                           MarketId = SelectedIndex.Market.ID
                                                       })
                                                    .ConvertAll(ConvertIndexFeedModel));
            }
            else if (MPerformanceType == MarketPerformanceType.Indices)
            {
                // An empty typed list rather than null keeps the list type matching the mode, and
                // ShowWarningMsg treats it as having no data.
                MarketPerformances = new FoxBindingList<MarketPerformanceIndexFeedModel>();
            }
            #endregion Indices

            #region Security
            if (MPerformanceType == MarketPerformanceType.Security)
            {
                //get selected symbol feed
                if (SelectedSymbol != null && SelectedTimeFrame != null)
                {
                    // Same query shape as the index branch, keyed by the symbol ID and the
                    // symbol's market ID.
                    MarketPerformances = new FoxBindingList<MarketPerformanceSymbolFeedModel>(
                        _historicalDataService.GetItemsInRange<SymbolPriceFeedModel>(
                                                           RequestType.Latest,
                                                           SortType.Ascending,
                                                           SelectedTimeFrame.From,
                                                           SelectedTimeFrame.To,
                                                           new SearchCriteria
                                                           {
                                                               Id = SelectedSymbol.ID,
                                                               MarketId = SelectedSymbol.Market.ID
                                                           })
                                                        .ConvertAll(ConvertSymbolPriceFeedModel));
                }
                else
                {
                    MarketPerformances = new FoxBindingList<MarketPerformanceSymbolFeedModel>();
                }
            }
            #endregion Security

            // The warning and the colouring run after the list is replaced, so both see the rows
            // just loaded.
            ShowWarningMsg(MarketPerformances);

            AdjustHistoricalDirectionValues();
            
            return null;
        }


        /// <summary>
        /// Wraps each queried price row, keeping the original in SymbolPriceModel, where
        /// AdjustHistoricalDirectionValues later reads the direction sign.
        /// </summary>
        private MarketPerformanceSymbolFeedModel ConvertSymbolPriceFeedModel(SymbolPriceFeedModel model)
        {
            return new MarketPerformanceSymbolFeedModel
                                                       {
                                                           SymbolPriceModel = model,
                                                       };
        }

        /// <summary>
        /// Index counterpart of ConvertSymbolPriceFeedModel; the raw row is kept in IndexModel.
        /// </summary>
        public MarketPerformanceIndexFeedModel ConvertIndexFeedModel(IndexFeedModel model)
        {
            return new MarketPerformanceIndexFeedModel
                                                      {
                                                          IndexModel = model,
                                                      };
        }

        /// <summary>
        /// Typed as object because it holds either a FoxBindingList of index rows or one of symbol
        /// rows, depending on MPerformanceType. Readers test the concrete type with is or as before
        /// using it.
        /// </summary>
        public object MarketPerformances
        {
            get => _marketPerformances;
            set => _marketPerformances = value;
        }


        /// <summary>
        /// Sets each row's explicit colour direction from the feed's direction sign. For example, a
        /// sign of "+" gives 1, "-" gives -1, and any other value, including null or empty, leaves
        /// the reset value 0. Only the block matching the list's concrete type does any work, and a
        /// null or empty list changes nothing.
        /// </summary>
        private void AdjustHistoricalDirectionValues()
        {

            if (MarketPerformances != null && MarketPerformances is FoxBindingList<MarketPerformanceSymbolFeedModel> &&
                (MarketPerformances as FoxBindingList<MarketPerformanceSymbolFeedModel>).Count > 0)
            {
                // Iterates over a ToList snapshot of the binding list rather than the list itself.
                foreach (var symbolPerformance in (MarketPerformances as FoxBindingList<MarketPerformanceSymbolFeedModel>).ToList())
                {
                    // Reset first, so a row whose sign is neither "+" nor "-" ends at 0 instead of
                    // keeping an earlier direction.
                    symbolPerformance.SymbolPriceModel.ColoredLastPrice.ExplicitChangeDirection = 0;
                    if (symbolPerformance.SymbolPriceModel.NetChangeDirection == "+")
                    {
                        symbolPerformance.SymbolPriceModel.ColoredLastPrice.ExplicitChangeDirection = 1;
                    }
                    if (symbolPerformance.SymbolPriceModel.NetChangeDirection == "-")
                    {
                        symbolPerformance.SymbolPriceModel.ColoredLastPrice.ExplicitChangeDirection = -1;
                    }
                }
            }

            if (MarketPerformances != null && MarketPerformances is FoxBindingList<MarketPerformanceIndexFeedModel> &&
                (MarketPerformances as FoxBindingList<MarketPerformanceIndexFeedModel>).Count > 0)
            {
                foreach (var indexPerformance in (MarketPerformances as FoxBindingList<MarketPerformanceIndexFeedModel>).ToList())
                {
                    // Applies the same reset-then-set rule to index rows, reading ChangeDirection
                    // on IndexModel.
                    indexPerformance.IndexModel.ColoredIndexCurrentValue.ExplicitChangeDirection = 0;
                    if (indexPerformance.IndexModel.ChangeDirection == "+")
                        {
                        indexPerformance.IndexModel.ColoredIndexCurrentValue.ExplicitChangeDirection = 1;
                    }
                    if (indexPerformance.IndexModel.ChangeDirection == "-")
                        {
                        indexPerformance.IndexModel.ColoredIndexCurrentValue.ExplicitChangeDirection = -1;
                    }
                }
            }
        
        }


        /// <summary>
        /// Any assignment, including the same value or null, raises the change and starts a new
        /// fetch.
        /// </summary>
        public TimeFramesMenuItems SelectedTimeFrame
        {
            get => _selectedTimeFrame;
            set
            {
                _selectedTimeFrame = value;
                OnPropertyChanged(nameof(SelectedTimeFrame));
                GetMarketPerformancesAsync();
            }
        }

        /// <summary>
        /// Reading this list has a side effect: when no time frame is chosen yet, it selects the
        /// first entry, and that selection starts a fetch.
        /// </summary>
        public List<TimeFramesMenuItems> TimeFrames
        {
            get
            {
                var timeFrames = TimeFramesMenuItems.TimeFrameslist;

                // Default Selected Time Frame
                if (SelectedTimeFrame == null)
                {
                    SelectedTimeFrame = timeFrames[0];
                }

                return timeFrames;
            }
        }

        public bool IsSpecificPeriod
        {
            get
            {
                return _isSpecificPeriod;
            }
            set
            {
                _isSpecificPeriod = value;
                OnPropertyChanged(nameof(IsSpecificPeriod));
            }
        }

        /// <summary>
        /// The setter raises no SelectedIndex change itself; that notification comes from the fetch
        /// completion callback. IsChartButtonEnabled is raised again only in Indices mode, because
        /// in Security mode it depends on the symbol instead.
        /// </summary>
        public Index SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                _selectedIndex = value;
                if (MPerformanceType == MarketPerformanceType.Indices)
                    OnPropertyChanged(nameof(IsChartButtonEnabled));
                GetMarketPerformancesAsync();
            }
        }

        /// <summary>
        /// Loaded once from the market structure's indices for the market index feed type, then
        /// served from the cache.
        /// </summary>
        public ObservableCollection<Index> Indices
        {
            get
            {
                return _indices ??
                       (_indices = new ObservableCollection<Index>(_marketstructure.GetFeedIndices(FeedMessageTypes.MarketIndex)));
            }
        }

        /// <summary>
        /// Split into SetSymbolBackingField, which stores, notifies and fetches, and the
        /// PostSelectedSymbol hook, so PopulateStateObject can restore a symbol without running the
        /// hook.
        /// </summary>
        public Symbol SelectedSymbol
        {
            get => _selectedSymbol;
            set
            {
                SetSymbolBackingField(value);
                PostSelectedSymbol();
            }
        }


        /// <summary>
        /// Empty in this class; a derived class can override it to act after the symbol is set
        /// through SelectedSymbol.
        /// </summary>
        protected virtual void PostSelectedSymbol()
        {
        }

        /// <summary>
        /// Returns null while no market structure is available; otherwise it loads the symbols for
        /// the symbol pricing feed type once and caches them.
        /// </summary>
        public ObservableCollection<Symbol> Symbols
        {
            get
            {
                if (_marketstructure == null)
                    return null;

                return _symbols ??
                       (_symbols = new ObservableCollection<Symbol>(_marketstructure.GetFeedSymbols(FeedMessageTypes.SymbolPricing)));
            }
        }
        public object CurrentSelectedItem { get; set; }


        public MarketPerformanceView View
        {
            get { return _view; }
            set { _view = value; }
        }

        /// <summary>
        /// Read from the localized resources on every access, so it follows the current language.
        /// </summary>
        public string Header
        {
            get
            {
                return VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketPerformanceModule.Properties.Resources", "gridviewheader");
            }
        }

        public string GroupHeader
        {
            get { return _groupHeader; }
            set
            {
                _groupHeader = value;
                OnPropertyChanged(nameof(GroupHeader));
            }
        }

        /// <summary>
        /// True when the selection for the current mode exists. It reads the backing fields, so the
        /// index and symbol setters raise this change themselves.
        /// </summary>
        public bool IsChartButtonEnabled
        {
            get
            {
                if (MPerformanceType == MarketPerformanceType.Indices)
                    return _selectedIndex != null;

                return _selectedSymbol != null;
            }
        }

        /// <summary>
        /// Builds the arguments for the chart context-menu command. The time frame start date and
        /// the view's window are always included, plus the current selection under the name of
        /// ISymbolProvider or IIndexProvider. The third argument tells which kind of selection was
        /// added and stays empty when none fits the mode. SelectedTimeFrame and View must be
        /// non-null here, since both are dereferenced before any check.
        /// </summary>
        public void ExecuteChartingCommand()
        {
            var args = new GlobalCommandEventArgs();
            args.Data = new Dictionary<string, object>();
            args.Data.Add("FromDate", SelectedTimeFrame.From);
            args.Window = View.Window;

            var symbolSelected = string.Empty;

            if (MPerformanceType == MarketPerformanceType.Security && SelectedSymbol != null)
            {
                args.Data.Add(typeof(ISymbolProvider).Name, SelectedSymbol);
                symbolSelected = "Symbol";
            }

            if (MPerformanceType == MarketPerformanceType.Indices && SelectedIndex != null)
            {
                args.Data.Add(typeof(IIndexProvider).Name, SelectedIndex);
                symbolSelected = "Index";
            }

            if (args.Data.Keys.Count > 0)
                ContextMenuService.Execute(args, "FOXX10605", symbolSelected);
        }

        /// <summary>
        /// Changing the mode raises the two visibility properties again, but it neither refetches
        /// data nor raises its own change. PopulateStateObject therefore sets the mode before
        /// restoring a selection, so the fetch that follows uses the right branch.
        /// </summary>
        public MarketPerformanceType MPerformanceType
        {
            get => _mPerformanceType;
            set
            {
                _mPerformanceType = value;
                OnPropertyChanged(nameof(IsSecurity));
                OnPropertyChanged(nameof(IsIndices));
            }
        }


        /// <summary>
        /// Visible only in Security mode; in Indices mode, anything bound to it collapses.
        /// </summary>
        public Visibility IsSecurity
        {
            get
            {
                if (MPerformanceType != MarketPerformanceType.Security)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visible only in Indices mode, the mirror of IsSecurity.
        /// </summary>
        public Visibility IsIndices
        {
            get
            {
                if (MPerformanceType != MarketPerformanceType.Indices)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public Visibility StatusBarVisibility
        {
            get => _statusBarVisibility;
            set
            {
                _statusBarVisibility = value;
                OnPropertyChanged(nameof(StatusBarVisibility));
            }
        }

        public string StatusBarMessage
        {
            get => _statusBarMessage;
            set
            {
                _statusBarMessage = value;
                OnPropertyChanged(nameof(StatusBarMessage));
            }
        }

        /// <summary>
        /// Shows the localized no-data message when the list for the current mode is missing, of
        /// the other type or empty, and collapses the status bar otherwise. For example, in Indices
        /// mode an index list with 0 rows gets the Msg_NoHistoricalData text and a visible bar,
        /// while one with 5 rows leaves resMSG empty and the bar collapsed. Any mode other than
        /// Indices is checked against the symbol list type.
        /// </summary>
        private void ShowWarningMsg(object obj)
        {
            string resMSG = string.Empty;
            if (MPerformanceType == MarketPerformanceType.Indices)
            {
                if (!(obj is FoxBindingList<MarketPerformanceIndexFeedModel>) ||
                    (obj as FoxBindingList<MarketPerformanceIndexFeedModel>).Count == 0)
                {
                    resMSG = VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketPerformanceModule.Properties.Resources", "Msg_NoHistoricalData");
                }
            }
            else if (!(obj is FoxBindingList<MarketPerformanceSymbolFeedModel>) ||
                     (obj as FoxBindingList<MarketPerformanceSymbolFeedModel>).Count == 0)
            {
                resMSG = VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketPerformanceModule.Properties.Resources", "Msg_NoHistoricalData");
            }

            if (!string.IsNullOrEmpty(resMSG))
            {
                StatusBarVisibility = Visibility.Visible;
                StatusBarMessage = resMSG;
            }
            else
            {
                StatusBarVisibility = Visibility.Collapsed;
            }
        }

        #endregion Properties

        #region ILinkable Implementation

        /// <summary>
        /// Load the loading symbol
        /// To be used in the populate state only
        /// </summary>
        public Symbol LoadedSymbol { get; set; }

        /// <summary>
        /// Stores the symbol, notifies, raises the chart button state again in Security mode and
        /// starts a fetch, all without calling PostSelectedSymbol. PopulateStateObject calls this
        /// directly when restoring a saved symbol.
        /// </summary>
        protected void SetSymbolBackingField(Symbol value)
        {
            _selectedSymbol = value;
            OnPropertyChanged(nameof(SelectedSymbol));

            if (MPerformanceType == MarketPerformanceType.Security)
                OnPropertyChanged(nameof(IsChartButtonEnabled));

            GetMarketPerformancesAsync();
        }
        #endregion ILinkable Implementation

        #region Override functions
        /// <summary>
        /// Refreshes every value that shows localized text after a language change.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            //Localization Effect SelectedFont only.
            OnPropertyChanged(nameof(SelectedFont));
            OnPropertyChanged(nameof(SelectedFontSize));
            GroupHeader = Header;

            if (View != null)
            {
                // Clearing and reassigning ItemsSource makes the combo rebuild its items, and the
                // saved position is put back so the chosen time frame stays the same. Reading
                // TimeFrames here can also pick a default time frame if none was chosen yet.
                var selectedIndex = View.comboTimeFrames.SelectedIndex;
                View.comboTimeFrames.ItemsSource = null;
                View.comboTimeFrames.ItemsSource = TimeFrames;
                View.comboTimeFrames.SelectedIndex = selectedIndex;
                // Both grids are refitted, not only the one for the current mode.
                View.Grid_MarketPerformance_Indices.RowAutoFit();
                View.Grid_MarketPerformance_Security.RowAutoFit();
            }
        }

        /// <summary>
        /// Picks the resource key by mode and the culture by the language flag: Arabic when not
        /// English, English otherwise. The two branches resolve the culture the same way and are
        /// only written differently.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                if (MPerformanceType == MarketPerformanceType.Indices)
                {
                    return !VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.IsEnglish ? VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketPerformanceModule.Properties.Resources", "marketperformanceindices", CultureInfo.GetCultureInfo("ar")) : VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketPerformanceModule.Properties.Resources", "marketperformanceindices", CultureInfo.GetCultureInfo("en"));
                }
                else
                {
                    return VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketPerformanceModule.Properties.Resources",
                        "marketperformancesecurity", VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.IsEnglish ? CultureInfo.GetCultureInfo("en") : CultureInfo.GetCultureInfo("ar"));
                }
            }
        }


        /// <summary>
        /// Returns the ID from the view metadata attached to the view, or an empty string when
        /// there is no view or no metadata.
        /// </summary>
        public override string GetViewId()
        {
            ViewMetaData viewMetaData = null;
            if (View != null)
            {
                viewMetaData = (ViewMetaData)View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
            }

            return viewMetaData == null ? string.Empty : viewMetaData.ID;
        }

        /// <summary>
        /// Same lookup as GetViewId, but it returns null instead of an empty string when nothing is
        /// found.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    var viewMetaData = View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData != null)
                        return (viewMetaData as ViewMetaData).ID;
                }
                return null;
            }
        }


        /// <summary>
        /// Gives each mode its own view name, so the two modes are told apart even though both use
        /// MarketPerformanceView.
        /// </summary>
        public override string GetViewName()
        {
            switch (MPerformanceType)
            {
                case MarketPerformanceType.Indices:
                    return "IndicesPerformanceView";

                case MarketPerformanceType.Security:
                    return nameof(MarketPerformanceView);
            }
            return null;
        }

        /// <summary>
        /// Captures state under fixed keys that PopulateStateObject and IsSameState read back: the
        /// mode flag, the current mode's grid settings and group-header state, the settings
        /// expander, the index ID, the symbol as a SymbolInfo of symbol and market ID, the link
        /// context, the time frame and the font. Any exception, such as one from a null View, goes
        /// to the infrastructure handler and null is returned.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                var obj = new Dictionary<string, object> { { "IsIndices", (MPerformanceType == MarketPerformanceType.Indices) } };
                obj.Add("gridState",MPerformanceType == MarketPerformanceType.Indices
                    ?XceedGridHelper.SaveXceedGridSettings(View.Grid_MarketPerformance_Indices): XceedGridHelper.SaveXceedGridSettings(View.Grid_MarketPerformance_Security));

                obj.Add("GroupHeaderVisibility", MPerformanceType == MarketPerformanceType.Indices
                    ? View.Grid_MarketPerformance_Indices.GroupByHeaderExpanded : View.Grid_MarketPerformance_Security.GroupByHeaderExpanded);
                obj.Add("SettingVisibility", View.settings_expander.IsExpanded);
                obj.Add("SelectedIndex", SelectedIndex != null ? SelectedIndex.ID : null);
                obj.Add("Symbol", SelectedSymbol == null
                    ? null
                    : new VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList.SymbolInfo()
                    {
                        SymbolID = SelectedSymbol.ID,
                        MarketID = SelectedSymbol.Market.ID
                    });
                obj.Add("SelectedLinkContext", SelectedLinkContext);
                obj.Add("SelectedTimeFrame", SelectedTimeFrame);
                // A null font is stored as an empty string, which PopulateStateObject skips and
                // IsSameState treats as matching.
                obj.Add("SelectedFont", SelectedFont?.ToString() ?? "");
                obj.Add("SelectedFontSize", SelectedFontSize);

                return obj;
            }
            catch (Exception ex)
            {
                VeltaLor.Infrastructure.InfrastructureFacade.Instance.HandleException(ex);
            }

            return null;
        }

        /// <summary>
        /// Restores a saved dictionary onto the view. gridState and GroupHeaderVisibility are read
        /// without a key check, so a dictionary lacking them throws into the handler and nothing is
        /// applied. Selections, time frame and link context are restored only in
        /// PopulateStateMode.Save, while layout, mode and font apply in every mode.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if ((stateObjetct != null))
                {
                    var gridSettings = stateObjetct["gridState"];
                    var groupexpanded = (bool)stateObjetct["GroupHeaderVisibility"];

                    if (stateObjetct.ContainsKey("SettingVisibility"))
                    {
                        View.settings_expander.IsExpanded = (bool)stateObjetct["SettingVisibility"];
                    }
                    View.filter_expander.IsExpanded = groupexpanded;

                    // The mode is set before the grid settings load and before any selection, so
                    // the fetch that a restored selection starts runs the matching branch.
                    if (stateObjetct["IsIndices"] is bool)
                    {
                        if ((bool)stateObjetct["IsIndices"])
                        {
                            MPerformanceType = MarketPerformanceType.Indices;
                            PreferdWidth = 1027;

                            XceedGridHelper.LoadXceedGridSettings(View.Grid_MarketPerformance_Indices, gridSettings);

                            // Toggled only on a mismatch, so the grid ends with the saved
                            // expansion state whatever it started with.
                            if (View.Grid_MarketPerformance_Indices.GroupByHeaderExpanded != groupexpanded)
                            {
                                View.Grid_MarketPerformance_Indices.ToggleGroupByHeader();
                            }

                            if (populateStateMode == PopulateStateMode.Save)
                            {
                                // Matched by ID against the cached Indices list; an ID that is no
                                // longer present leaves SelectedIndex null.
                                var comboselectedIndexId = (string)stateObjetct["SelectedIndex"];

                                if (Indices != null)
                                    SelectedIndex = Indices.FirstOrDefault(i => i.ID == comboselectedIndexId);
                            }
                        }
                        else
                        {
                            MPerformanceType = MarketPerformanceType.Security;
                            PreferdWidth = 1277;

                            XceedGridHelper.LoadXceedGridSettings(View.Grid_MarketPerformance_Security, gridSettings);

                            if (View.Grid_MarketPerformance_Security.GroupByHeaderExpanded != groupexpanded)
                            {
                                View.Grid_MarketPerformance_Security.ToggleGroupByHeader();
                            }

                            if (populateStateMode == PopulateStateMode.Save && stateObjetct.ContainsKey("Symbol"))
                            {
                                var si = (VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList.SymbolInfo)stateObjetct["Symbol"];
                                if (si != null)
                                {
                                    // A match needs both the symbol ID and the market ID; when
                                    // nothing matches, the saved symbol is not restored.
                                    var symbol = Symbols.FirstOrDefault(s => (s.ID == si.SymbolID) && (s.Market.ID == si.MarketID));
                                    if (symbol != null)
                                    {
                                        // The auto-complete box is set directly and the
                                        // backing-field path is used, so PostSelectedSymbol does
                                        // not run during the restore.
                                        View.AutoCompleteBoxUserSymbolName.SelectedItem = symbol;
                                        SetSymbolBackingField(symbol);
                                    }
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                    {
                        // A stored name that matches none of the system fonts sets SelectedFont to
                        // null.
                        SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                    }
                    SelectedFontSize = (double)stateObjetct["SelectedFontSize"];
                    // These notifications are raised again, and DisplayName too, because the mode
                    // may have changed above.
                    OnPropertyChanged(nameof(SelectedFont));
                    OnPropertyChanged(nameof(SelectedFontSize));
                    OnPropertyChanged(nameof(DisplayName));
                    if (populateStateMode == PopulateStateMode.Save)
                    {
                        // Assigning the restored time frame starts a fetch using the selection
                        // restored above.
                        SelectedTimeFrame = (TimeFramesMenuItems)stateObjetct["SelectedTimeFrame"];
                        if (stateObjetct.ContainsKey("SelectedLinkContext") && stateObjetct["SelectedLinkContext"] is LinkContext)
                        {
                            SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                            // The linking manager is notified only when a LinkContext was actually
                            // stored.
                            _linkingManager.NotifyLinkContextChange(this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VeltaLor.Infrastructure.InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Compares the live view with a saved dictionary in this order: grid settings, group
        /// header, settings expander, symbol, link context, index, time frame, font and font size.
        /// It returns false at the first difference, and any exception, including a missing key,
        /// also returns false.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                var result = false;


                //Grid State
                var currentGridSettings = XceedGridHelper.SaveXceedGridSettings(MPerformanceType == MarketPerformanceType.Indices ? View.Grid_MarketPerformance_Indices : View.Grid_MarketPerformance_Security);
                var newGridSettings = stateObjetct["gridState"];
                if (!XceedGridHelper.XceedGridSettingsEquals(currentGridSettings, newGridSettings)) return false;

                //GroupHeader Expansion State
                var expanded = (bool)stateObjetct["GroupHeaderVisibility"];
                result = MPerformanceType == MarketPerformanceType.Indices ? View.Grid_MarketPerformance_Indices.GroupByHeaderExpanded : View.Grid_MarketPerformance_Security.GroupByHeaderExpanded;
                if (expanded != result) return false;
                //Settings Expansion State
                if (stateObjetct.ContainsKey("SettingVisibility"))
                {
                    var settingVisibility = (bool)stateObjetct["SettingVisibility"];
                    result = View.settings_expander.IsExpanded;
                    if (settingVisibility != result) return false;
                }

                // The symbols match when both are null, or both exist with equal market and symbol
                // IDs; every other combination counts as a difference.
                var si = (VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList.SymbolInfo)stateObjetct["Symbol"];
                //Security State
                if (si != null && SelectedSymbol == null
                    || si == null && SelectedSymbol != null
                    || si != null && SelectedSymbol != null && (si.MarketID != SelectedSymbol.Market.ID || si.SymbolID != SelectedSymbol.ID)) return false;

                //LinkContext
                if ((stateObjetct["SelectedLinkContext"] as LinkContext) != SelectedLinkContext)
                    return false;

                //Selected Index
                if (stateObjetct["SelectedIndex"] is string)
                {
                    // Reached only when a non-null string was stored, because null fails the is
                    // test above. A stored null therefore skips the index check even if an index
                    // is now selected.
                    var indexid = (string)stateObjetct["SelectedIndex"];
                    if (SelectedIndex != null && indexid != null)
                    {
                        if (SelectedIndex.ID != indexid)
                            return false;
                    }
                    else if ((SelectedIndex == null && indexid != null) || (SelectedIndex != null && indexid == null))
                    {
                        return false;
                    }
                }

                //SelectedTimeFrame
                if (stateObjetct["SelectedTimeFrame"] is TimeFramesMenuItems)
                {
                    // As with the index, a stored null skips this check; otherwise equality is
                    // decided by TimeFramesMenuItems.Equals.
                    var timeFrameMenuItem = (TimeFramesMenuItems)stateObjetct["SelectedTimeFrame"];
                    if (SelectedTimeFrame != null)
                    {
                        if (!SelectedTimeFrame.Equals(timeFrameMenuItem))
                            return false;
                    }
                    else if (timeFrameMenuItem != null)
                        return false;

                }

                //SelectedFont
                var selectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                // The font is compared only when the stored name resolves to a system font, so an
                // empty or unknown name counts as equal.
                if (selectedFont != null && !selectedFont.Equals(SelectedFont)) return false;

                //SelectedFontSize
                if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize) return false;

                return true;
            }
            catch (Exception ex)
            {
                VeltaLor.Infrastructure.InfrastructureFacade.Instance.HandleException(ex);
                return false;
            }

        }
        #endregion Override functions

        #region Enums

        /// <summary>
        /// The saved state records this only as the IsIndices bool: Indices maps to true and the
        /// other value to false.
        /// </summary>
        public enum MarketPerformanceType
        {
            Indices,

            Security
        }

        public enum TimeFramesEnum
        {
            OneWeek,

            OneMonth,

            ThreeMonths,

            SixMonths,

            OneYear,

            YearToDate,

            TwoYears,

            ThreeYears,

            FiveYears,

            TenYears,

            SpecificPeriod
        }

        #endregion Enums
    }
}

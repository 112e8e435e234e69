/*
 * Backs a market summary panel: it lists the feed markets, tracks one selected market and turns
 * that market's summary feed into two pie chart series and a session status label and brush.
 * Setting Selectedmarket moves the PropertyChanged subscriptions from the old market's summary and
 * status feed models to the new one. It then rebuilds both chart lists, refreshes the status and
 * raises change notifications for the dependent bindings. Later feed changes rebuild only the
 * chart or status they affect, and a theme change reloads the brushes before rebuilding. The
 * selected market ID and the expander state are saved to and restored from a string-keyed
 * dictionary.
 */
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using VeltaLor.FoxX.ChartingInfrastructure.Controls;
using VeltaLor.FoxX.MarketSummaryModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager;
using WorkSpace = VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using AttachedProperties = VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;

namespace VeltaLor.FoxX.MarketSummaryModule.ViewModels
{
    /// <summary>
    /// Also serves as the container of the view's mini chart, whose selected item follows the main
    /// index of the selected market.
    /// </summary>
    public class MarketSummaryViewModel : SavableViewModel<Dictionary<string, object>>, IMinichartContainer
    {
        /// <summary>
        /// Supplies both the market list and the lookup by ID used when restoring saved state.
        /// </summary>
        private readonly IMarketStructure _marketStructureService;
        /// <summary>
        /// Queried for per-market nationality statistics configuration, which decides whether the
        /// statistics tab is shown.
        /// </summary>
        private readonly ILookupsService _tradingLookupsService;

        private SolidColorBrush _sessionClosedPreClosedColor;
        private SolidColorBrush _sessionOpenedPreOpenedColor;

        private MarketModel _selectedmarket;

        private SolidColorBrush _sessionStatuscolor;
        private string _sessionStatus;
        private SolidColorBrush _statusForegroundColor;

        private BindingList<PieChartData> _nationalityPieChartData;
        private BindingList<PieChartData> _nationality2PieChartData;

        private SolidColorBrush _egyptianColor;
        private SolidColorBrush _arabColor;
        private SolidColorBrush _foreignersColor;

        private SolidColorBrush _institutionColor;
        private SolidColorBrush _retailColor;

        /// <summary>
        /// Created here so the constructor can add one entry per feed market to it directly.
        /// </summary>
        private BindingList<ExtendedMarketSummary> _extendedMarketSummary = new BindingList<ExtendedMarketSummary>();

        private string _groupHeader;

        public MarketModel Selectedmarket
        {
            get
            {
                // Lazy default: the first read with nothing selected assigns the first market
                // through the setter, so its feed subscriptions and charts are set up as for a
                // user choice. If the market list is empty, this stays null.
                if (_selectedmarket == null && Markets.FirstOrDefault() != null)
                {
                    Selectedmarket = Markets.FirstOrDefault();
                }
                return _selectedmarket;
            }
            set
            {
                // Detaching before replacing keeps the old market's feed models from calling back
                // into this view model and rebuilding charts for a market no longer shown.
                if (_selectedmarket != null)
                {
                    _selectedmarket.SummaryFeedModel.PropertyChanged -= SummaryFeedModel_PropertyChanged;
                    _selectedmarket.StatusFeedModel.PropertyChanged -= StatusFeedModel_PropertyChanged;
                }

                _selectedmarket = value;

                // View is null while the constructor runs, so the mini chart is only synced once a
                // view has been attached.
                if (View != null)
                {
                    View.miniChart.SelectedItem = SelectedmarketMainIndex;
                }

                // These run after the field is assigned, so their reads of Selectedmarket see the
                // new market and do not re-enter the lazy default.
                ConstructPieChartValues();
                Construct2PieChartValues();

                if (value != null)
                {
                    value.SummaryFeedModel.PropertyChanged += SummaryFeedModel_PropertyChanged;
                    value.StatusFeedModel.PropertyChanged += StatusFeedModel_PropertyChanged;
                }

                MarketSessionStatusSelection();

                // DisplayName, Header, ViewID and the other listed properties depend on the
                // selection or on View, so bindings must re-read them.
                OnPropertyChanged("Selectedmarket");
                OnPropertyChanged("DisplayName");
                OnPropertyChanged("Header");
                OnPropertyChanged("ViewID");
                OnPropertyChanged("View");
                OnPropertyChanged("SessionStatusColor");
                OnPropertyChanged("ViewStatisticTab");
            }
        }


        public SolidColorBrush SessionStatusColor
        {
            // Worked out again on every read, so a brush assigned through the setter lasts only
            // until the next get.
            get
            {
                // Defaults to the opened brush when no market is selected.
                _sessionStatuscolor = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketStatusOpenedForegroundColor");
                if (Selectedmarket != null)
                {
                    // Convert.ToString yields an empty string for a null status, which selects the
                    // closed brush. Only "OPENED" or the Arabic string yields the opened brush.
                    string sessionStatus = Convert.ToString(Selectedmarket.StatusFeedModel.MarketSessionStatus);
                    _sessionStatuscolor = (sessionStatus == "OPENED" || sessionStatus == "السوق مفتوح")
                                            ? (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketStatusOpenedForegroundColor")
                                            : (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketStatusClosedForegroundColor");
                }
                return _sessionStatuscolor;
            }
            set
            {
                _sessionStatuscolor = value;
                OnPropertyChanged("SessionStatusColor");
            }
        }

        public string SessionStatus
        {
            get { return _sessionStatus; }
            set
            {
                _sessionStatus = value;
                OnPropertyChanged("SessionStatus");
            }
        }

        public SolidColorBrush StatusForegroundColor
        {
            get { return _statusForegroundColor; }
            set
            {
                _statusForegroundColor = value;
                OnPropertyChanged("StatusForegroundColor");
            }
        }



        public BindingList<PieChartData> NationalityPieChartData
        {
            get { return _nationalityPieChartData; }
            set
            {
                _nationalityPieChartData = value;
                OnPropertyChanged("NationalityPieChartData");
            }
        }

        public BindingList<PieChartData> Nationality2PieChartData
        {
            get { return _nationality2PieChartData; }
            set
            {
                _nationality2PieChartData = value;
                OnPropertyChanged("Nationality2PieChartData");
            }
        }



        public SolidColorBrush EgyptianColor
        {
            get { return _egyptianColor; }
            set
            {
                _egyptianColor = value;
                OnPropertyChanged("EgyptianColor");
            }
        }

        public SolidColorBrush ArabColor
        {
            get { return _arabColor; }
            set
            {
                _arabColor = value;
                OnPropertyChanged("ArabColor");

            }
        }

        public SolidColorBrush ForeignersColor
        {
            get { return _foreignersColor; }
            set
            {
                _foreignersColor = value;
                OnPropertyChanged("ForeignersColor");
            }
        }

        public SolidColorBrush InstitutionColor
        {
            get { return _institutionColor; }
            set
            {
                _institutionColor = value;
                OnPropertyChanged("InstitutionColor");
            }
        }

        public SolidColorBrush RetailColor
        {
            get { return _retailColor; }
            set
            {
                _retailColor = value;
                OnPropertyChanged("RetailColor");
            }
        }

        public bool MarketHasStatisticData
        {
            get
            {
                // True only for a selected market whose lookup collection exists and has at least
                // one entry with IsMarketNationalityAvailable set. A null or empty collection
                // gives false.
                return _selectedmarket != null &&
                    _tradingLookupsService.GetLookup<MarketStatisticsNationality>(_selectedmarket.ID) != null &&
                    _tradingLookupsService.GetLookup<MarketStatisticsNationality>(_selectedmarket.ID).FirstOrDefault(config => ((MarketStatisticsNationality)config).IsMarketNationalityAvailable) != null;
            }
        }

        public Visibility ViewStatisticTab
        {
            get
            {
                // The statistics tab is collapsed rather than hidden, so it takes no layout space
                // for markets without nationality data.
                if (!MarketHasStatisticData)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
        public Index SelectedmarketMainIndex
        {
            get
            {
                if (Selectedmarket == null)
                {
                    return null;
                }
                return Selectedmarket.MainIndex;
            }
        }

        public BindingList<MarketModel> Markets
        {
            get
            {
                // Each read builds a new list from the service, so callers never share an
                // instance. Resetting a bound ItemsSource to this therefore loads freshly fetched
                // market models.
                return new BindingList<MarketModel>(_marketStructureService.GetFeedMarkets(FeedMessageTypes.FullData));
            }
        }
        public MarketSummaryView View { get; set; }


        public BindingList<ExtendedMarketSummary> ExtendedMarketSummary
        {
            get { return _extendedMarketSummary; }
            set
            {
                _extendedMarketSummary = value;
                OnPropertyChanged("ExtendedMarketSummary");
            }
        }

        public AutoCompleSearchableBase MiniChartSelectedItem
        {
            // Reading Selectedmarket here can trigger the lazy choice of the first market.
            get { return Selectedmarket.MainIndex; }
        }

        public string GroupHeader
        {
            get { return _groupHeader; }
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
                return
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                        "VeltaLor.FoxX.MarketSummaryModule.Properties.Resources", "gridviewheader", null);
            }
        }
        /// <summary>
        /// Order matters: the brushes are loaded before the charts are built, because each chart
        /// entry takes the brush field's value at build time. The first chart build reads
        /// Selectedmarket, which picks the first market through the setter.
        /// </summary>
        public MarketSummaryViewModel(IMarketStructure marketStructureService, ILookupsService lookupsService)
        {
            LogicalRegion = LogicalRegion.MarketMainViews;
            PreferdWidth = 355;
            PreferdHeight = 560;
            _tradingLookupsService = lookupsService;
            _marketStructureService = marketStructureService;
            InitializeMarketColors();
            ConstructPieChartValues();
            Construct2PieChartValues();
            // Built once from the markets available at construction. Each entry pairs a market
            // with its summary feed, and the index feed is added only when the market has a main
            // index.
            foreach (var marketModel in _marketStructureService.GetFeedMarkets(FeedMessageTypes.FullData))
            {
                var extendedmarketsummary = new ExtendedMarketSummary { MarketSummaryFeedModel = marketModel.SummaryFeedModel, MarketModel = marketModel };
                if (marketModel.MainIndex != null)
                {
                    extendedmarketsummary.MarketIndexFeedModel = marketModel.MainIndex.IndexFeedModel;
                }
                _extendedMarketSummary.Add(extendedmarketsummary);
            }
            // GroupHeader starts as the localized grid header text.
            GroupHeader = Header;
        }

        private void InitializeMarketColors()
        {
            // A failed lookup or cast is reported, and the assignments after it are skipped,
            // leaving those brushes at their earlier values.
            try
            {
                EgyptianColor = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketSummaryEgyptianColor");
                ArabColor = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketSummaryArabColor");
                ForeignersColor = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketSummaryForeignersColor");
                InstitutionColor = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketSummaryInstitutionColor");
                RetailColor = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketSummaryRetailColor");
                _sessionClosedPreClosedColor = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketSummaryClosingColor");
                _sessionOpenedPreOpenedColor = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketSummaryOpeningColor");
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
            }
        }

        private void ConstructPieChartValues()
        {
            // A new list replaces the old one on each call, so the chart binding gets a fresh
            // source through the property notification. With no market or summary feed, the list
            // is empty and the chart has no slices.
            BindingList<PieChartData> pieChartData = new BindingList<PieChartData>();
            if (Selectedmarket != null && Selectedmarket.SummaryFeedModel != null)
            {
                // Three slices, each holding the summary feed's current percent value and the
                // matching nationality brush.
                pieChartData.Add(new PieChartData
                {
                    Text = "Egyption Buy Value",
                    Value = Selectedmarket.SummaryFeedModel.EgyptPercentValue,
                    Color = _egyptianColor
                });
                pieChartData.Add(new PieChartData
                {
                    Text = "Arab Buy Value",
                    Value = Selectedmarket.SummaryFeedModel.ArabPercentValue,
                    Color = _arabColor
                });
                pieChartData.Add(new PieChartData
                {
                    Text = "Foreigners Buy Value",
                    Value = Selectedmarket.SummaryFeedModel.ForeignersPercentValue,
                    Color = _foreignersColor
                });
            }

            NationalityPieChartData = pieChartData;
        }

        private void Construct2PieChartValues()
        {
            // Same rebuild-and-replace pattern as the nationality chart, with two slices for
            // institution and retail values.
            BindingList<PieChartData> nationalitydata = new BindingList<PieChartData>();
            if (Selectedmarket != null && Selectedmarket.SummaryFeedModel != null)
            {

                nationalitydata.Add(new PieChartData
                {
                    Text = "Institution Buy Value",
                    Value = Selectedmarket.SummaryFeedModel.InstitutionPercentValue,
                    Color = _institutionColor,
                });
                nationalitydata.Add(new PieChartData
                {
                    Text = "Retail Value",
                    Value = Selectedmarket.SummaryFeedModel.RetailPercentValue,
                    Color = _retailColor,
                });

            }

            Nationality2PieChartData = nationalitydata;
        }

        private void MarketSessionStatusSelection()
        {
            // With no status object, the previous label and brush are kept rather than cleared.
            if (Selectedmarket != null && Selectedmarket.StatusFeedModel.MarketSessionStatus != null)
            {
                StatusForegroundColor = Selectedmarket.StatusFeedModel.MarketSessionStatus.StatusColor;
                SessionStatus = Selectedmarket.StatusFeedModel.MarketSessionStatus.Name;
            }
        }

        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            // Resetting ItemsSource drops the combo box selection, so the index is saved first and
            // restored afterwards. This assumes the market order is unchanged. The fresh Markets
            // list lets the combo box re-read the market models after a language change.
            int selectedindex = View.combomarket.SelectedIndex;
            View.combomarket.ItemsSource = null;
            View.combomarket.ItemsSource = Markets;
            View.combomarket.SelectedIndex = selectedindex;
            MarketSessionStatusSelection();
            OnPropertyChanged("Selectedmarket");
            OnPropertyChanged("SessionStatus");
        }

        void SummaryFeedModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each changed percentage rebuilds only the chart it feeds. Other summary properties
            // are ignored.
            if (Selectedmarket != null)
            {
                switch (e.PropertyName)
                {
                    case "EgyptPercentValue":
                    case "ArabPercentValue":
                    case "ForeignersPercentValue":
                        ConstructPieChartValues();
                        break;
                    case "InstitutionPercentValue":
                    case "RetailPercentValue":
                        Construct2PieChartValues();
                        break;
                }
            }
        }

        void StatusFeedModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Selectedmarket == null)
                return;

            // Only this status property triggers a refresh of the label and brush.
            if (e.PropertyName == "SessionStatusAsString")
            {
                MarketSessionStatusSelection();
            }
        }

        public override string DisplayName
        {
            get
            {
                if(Selectedmarket!=null)
                {
                    // Example: a localized title "Summary" and a market short name "M1" give
                    // "Summary:M1".
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketSummaryModule.Properties.Resources", "marketsummary", null) + ":" + Selectedmarket.ShortName;
                }
                else
                {
                    // Reached only when the lazy selection found no market, so the market list is
                    // empty too. FirstOrDefault then gives null and the result ends with a bare
                    // colon.
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketSummaryModule.Properties.Resources", "marketsummary", null) + ":" + Markets.Select(m => m.ShortName).FirstOrDefault();
                }
            }
        }

        public override void ApplicationThemeChangedEventHandler(object obj)
        {
            base.ApplicationThemeChangedEventHandler(obj);
            // The brushes are reloaded before the charts are rebuilt, because the chart entries
            // hold the brush values from build time and would keep the old theme.
            InitializeMarketColors();
            ConstructPieChartValues();
            Construct2PieChartValues();
            MarketSessionStatusSelection();
            if (Selectedmarket != null && Selectedmarket.MainIndex != null)
            {
                // Raising a change notification for ChangeDirection makes bindings on the index
                // direction be evaluated again under the new theme.
                Selectedmarket.MainIndex.IndexFeedModel.RaisePropertyChange("ChangeDirection");
            }
        }

        public override void ViewClosing()
        {
            // The feed models are detached on close so they keep no references to this view model.
            ReleaseHandlers();

            if (Selectedmarket != null)
            {
                Selectedmarket.SummaryFeedModel.PropertyChanged -=
                    SummaryFeedModel_PropertyChanged;
                Selectedmarket.StatusFeedModel.PropertyChanged -=
                    StatusFeedModel_PropertyChanged;
            }
            // The mini chart's own view model is closed only when its DataContext has been set.
            if (View != null && View.miniChart != null && View.miniChart.DataContext != null)
            {
                View.miniChart.ViewModel.ViewClosing();
            }
            base.ViewClosing();
        }

        public override string GetViewId()
        {
            // Reads the workspace metadata attached to the view. This returns an empty string when
            // none is attached, whereas ViewID returns null in that case.
            var viewMetaData = (WorkSpace.ViewMetaData)View.GetValue(AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
            if (viewMetaData == null)
            {
                return string.Empty;
            }

            return viewMetaData.ID;
        }


        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                // Two entries: the selected market ID (an empty string if none) and the expander's
                // IsExpanded value, keyed by the expander's Name. An exception while building,
                // such as a missing View, is reported and null is returned.
                return new Dictionary<string, object>
                 {
                     {
                         "SelectedMarketID",
                         Selectedmarket != null ? Selectedmarket.ID : string.Empty
                     },
                     {
                         View.expander1.Name,
                         View.expander1.IsExpanded
                     }
                 };
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
                return null;
            }
        }

        public override void PopulateStateObject(Dictionary<string, object> stateObjetct,
            PopulateStateMode populateStateMode)
        {
            try
            {
                // A null state leaves the view as it is. The market is assigned through the
                // property, so its subscriptions and charts are rebuilt. A missing key or wrong
                // value type throws, is reported, and stops the restore at that point.
                if (stateObjetct != null)
                {
                    Selectedmarket = _marketStructureService.GetMarketByID((string)stateObjetct["SelectedMarketID"]);
                    View.expander1.IsExpanded = (bool)stateObjetct[View.expander1.Name];
                }
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
            }
        }

        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                // The state matches only if the stored market ID resolves to the selected market
                // and the expander flag equals the current one. A missing key, null state or
                // unresolved market ends in the catch, which returns false.
                if (!_marketStructureService.GetMarketByID((string)stateObjetct["SelectedMarketID"]).Equals(Selectedmarket))
                    return false;
                var expanderState = (bool)stateObjetct[View.expander1.Name];
                bool currentState = View.expander1.IsExpanded;
                return expanderState == currentState;
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
                return false;
            }
        }

        public override string ViewID
        {
            get
            {
                // Returns null when no view is attached or when the view has no metadata.
                if (View != null)
                {
                    var viewMetaData =
                    View.GetValue(AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData != null)
                    {
                        return (viewMetaData as WorkSpace.ViewMetaData).ID;
                    }
                }
                return null;
            }
        }
    }
}

/*
 * Hosts a StockChartX financial chart in a WPF view and keeps it in step with a ChartingViewModel.
 * The constructor builds the indicator and period menus, binds ChartSymbol to the view model's
 * SelectedItem, and InitChartControl creates three panels: a main price panel, a comparison panel
 * whose axis carries a % suffix, and a volume panel. Changing ChartSymbol rebuilds the OHLC and
 * volume series, and a new ChartPeriod updates the menu and goes to the view model.
 * RefreshChartInterval turns the period into a tick or OHLCV appender whenever the chart or its
 * data is rebuilt, and assigning DataSource replays every item through that appender and then
 * follows additions. Compared symbols live in ViewModel.SelectedItems as ComparisonChartSymbol
 * entries, each owning one series on the main panel and one on the comparison panel. ViewClosing
 * must run before the view is dropped, since it detaches the localization and chart handlers and
 * disposes the chart.
 */
namespace VeltaLor.FoxX.ChartingModule.Views {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization.Json;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Bindable.Linq;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Unity;
    using VeltaLor.Infrastructure;
    using VeltaLor.Infrastructure.Controls.AutoCompleteBox;
    using VeltaLor.Infrastructure.PrismExtensions;
    using VeltaLor.Infrastructure.Controls.PopupWindow;
    using VeltaLor.Infrastructure.DataStructures;
    using VeltaLor.Infrastructure.Localization;
    using VeltaLor.FoxX.FeedInfrastructure.Services;
    using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
    using VeltaLor.FoxX.PricingModelInfrastructure.Models;
    using VeltaLor.FoxX.ChartingModule.ViewModels;
    using VeltaLor.FoxX.ChartingInfrastructure;
    using ModulusFE;
    using ModulusFE.Indicators;
    using static ModulusFE.StockChartX_IndicatorsParameters;
    using ModulusFE.LineStudies;
    using ModulusFE.Interfaces;
    public partial class ChartsView : FoxViewBase {
        /// <summary>
        /// Bound one-way to the view model's SelectedItem in the constructor, so a new selection
        /// there runs OnChartSymbolChanged; the default is null, which leaves the chart on an empty
        /// symbol name.
        /// </summary>
        public static readonly DependencyProperty ChartSymbolProperty = DependencyProperty.Register("ChartSymbol", typeof(AutoCompleSearchableBase), typeof(ChartsView), new FrameworkPropertyMetadata(null, OnChartSymbolChanged));

        /// <summary>
        /// Plain holder of a symbol id, its market id, an index flag and a series color, marked
        /// Serializable for .NET serialization.
        /// </summary>
        [Serializable]
        public class SerializableChartableSymbol {
            /// <summary>
            /// Takes a WPF Color and hands it to the private overload wrapped in a ColorInfo, so
            /// SeriesColor is always stored as ColorInfo.
            /// </summary>
            public SerializableChartableSymbol(String id, String marketID, System.Windows.Media.Color seriesColor, Boolean isIndex = false)
              : this(id, marketID, new ColorInfo(seriesColor), isIndex) {
            }

            private SerializableChartableSymbol(String id, String marketID, ColorInfo seriesColor, Boolean isIndex = false) {
                ID = id;
                MarketID = marketID;
                IsIndex = isIndex;
                SeriesColor = seriesColor;
            }

            public String ID {
                get;
                set;
            }

            public String MarketID {
                get;
                set;
            }

            public Boolean IsIndex {
                get;
                set;
            }

            public ColorInfo SeriesColor {
                get;
                set;
            }
        }

        /// <summary>
        /// Container that carries symbol lists, tick data, a request type and a start date
        /// together; it holds no logic of its own.
        /// </summary>
        public class DalaLoadingInfo {

            public List<AutoCompleSearchableBase> indexList {
                get;
                set;
            }

            public RequestType RequestType {
                get;
                set;
            }

            public List<ITickItem> dataList {
                get;
                set;
            }

            public DateTime FromDate {
                get;
                set;
            }

            public List<AutoCompleSearchableBase> SymbolList {
                get;
                set;
            }
        }

        /// <summary>
        /// One compared symbol: it owns the price series drawn on the main panel and the matching
        /// series on the comparison panel, and keeps both in one color.
        /// </summary>
        public class ComparisonChartSymbol : INotifyPropertyChanged {
            public ComparisonChartSymbol() {
                // Each instance starts with a random color from the shared generator, replacing
                // the theme default set by the field initializer, which runs first; Next(0, 255)
                // excludes 255, so every channel lies in 0–254.
                _seriesStrokeColor = System.Windows.Media.Color.FromRgb((Byte)_rndColorGenerator.Next(0, 255), (Byte)_rndColorGenerator.Next(0, 255), (Byte)_rndColorGenerator.Next(0, 255));
                // This subscription keeps the entry reachable from the localization service; the
                // delete paths and ViewClosing remove it by hand before an entry is dropped.
                _localizationService.PropertyChanged += Localization_PropertyChanged;
            }
            public void Localization_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                // An empty property name means every localized value may have changed, so
                // DisplayString is re-raised only in that case.
                if (string.IsNullOrEmpty(e.PropertyName))
                    OnPropertyChanged("DisplayString");
            }
            protected void OnPropertyChanged(string propertyName) {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            public event PropertyChangedEventHandler PropertyChanged;

            public String DisplayString {
                get {
                    // Joins four symbol fields with commas; Symbol must be set before this is
                    // read, since every part is read from it.
                    return Symbol.ACS_ID + ", " + Symbol.ACS_Name + ", " + Symbol.ACS_MarketName + ", " + Symbol.ACS_CurrencyName;
                }
            }

            public System.Windows.Media.Color SeriesStrokeColor {
                get {
                    return _seriesStrokeColor;
                }
                set {
                    // The same color goes to the stroke, up and down colors of whichever series
                    // exist, so both panels draw this symbol alike.
                    _seriesStrokeColor = value;

                    if (_series != null) {
                        _series.StrokeColor = value;
                        _series.UpColor = value;
                        _series.DownColor = value;
                    }
                    if (_comparisonSeries != null) {
                        _comparisonSeries.StrokeColor = value;
                        _comparisonSeries.UpColor = value;
                        _comparisonSeries.DownColor = value;
                    }
                    OnPropertyChanged("SeriesStrokeColor");
                }
            }
            private Series _series;
            public ModulusFE.Series Series {
                get {
                    return _series;
                }
                set {
                    // The handler moves with the value: it is detached from the old series before
                    // the swap, so a series no longer owned stops feeding colors back into this
                    // entry.
                    if (_series != null)
                        _series.PropertyChanged -= Series_PropertyChanged;

                    _series = value;

                    if (_series != null) {
                        _series.PropertyChanged += Series_PropertyChanged;
                        // A newly attached series takes the entry's current color instead of
                        // keeping its own.
                        _series.StrokeColor = _seriesStrokeColor;
                        _series.UpColor = _seriesStrokeColor;
                        _series.DownColor = _seriesStrokeColor;
                    }
                    OnPropertyChanged("SeriesStrokeColor");
                }
            }
            private Series _comparisonSeries;
            public ModulusFE.Series ComparisonSeries {
                get {
                    return _comparisonSeries;
                }
                set {
                    if (_comparisonSeries != null)
                        _comparisonSeries.PropertyChanged -= Series_PropertyChanged;

                    _comparisonSeries = value;

                    if (_comparisonSeries != null) {
                        _comparisonSeries.PropertyChanged += Series_PropertyChanged;
                        _comparisonSeries.StrokeColor = _seriesStrokeColor;
                        _comparisonSeries.UpColor = _seriesStrokeColor;
                        _comparisonSeries.DownColor = _seriesStrokeColor;
                    }
                    OnPropertyChanged("SeriesStrokeColor");
                }
            }

            private void Series_PropertyChanged(Object sender, PropertyChangedEventArgs e) {
                // When the chart changes the StrokeColor of either series, the new color is routed
                // through SeriesStrokeColor, which copies it to the other series too; changes to
                // other properties are ignored.
                if (e.PropertyName == "StrokeColor" && sender is Series) {
                    SeriesStrokeColor = ((Series)sender).StrokeColor;
                }
            }
            public AutoCompleSearchableBase Symbol {
                get;
                set;
            }

            /// <summary>
            /// Public so the view can detach Localization_PropertyChanged from this same service
            /// instance when the entry is removed.
            /// </summary>
            public LocalizationService _localizationService = InfrastructureFacade.Instance.Container.Resolve<LocalizationService>();
            /// <summary>
            /// Static, so consecutive entries draw successive values from one generator.
            /// </summary>
            private readonly static Random _rndColorGenerator = new Random();
            private System.Windows.Media.Color _seriesStrokeColor = FoxXChartingThemingFields.ChartSeriesStrokeColor;
        }

        /// <summary>
        /// Menu item model whose text is the localized resource for a stored key; it re-raises
        /// DisplayString when the language changes as a whole.
        /// </summary>
        public class EnumBasedMenuItem : INotifyPropertyChanged {
            public EnumBasedMenuItem(String displayString) {
                _localizationService.PropertyChanged += Localization_PropertyChanged;
                DisplayString = displayString;
            }

            public String DisplayString {
                get {
                    // Looks the stored key up in the charting resources on every read, so the text
                    // follows the current language.
                    return _localizationService.GetResourceValue<String>(ChartModuleResx, _displayString, _displayString);
                }
                private set {
                    _displayString = value;
                    DisplayStringPropertyChanged();
                }
            }

            private void Localization_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                if (string.IsNullOrEmpty(e.PropertyName))
                    DisplayStringPropertyChanged();
            }
            protected void DisplayStringPropertyChanged() {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("DisplayString"));
            }
            public event PropertyChangedEventHandler PropertyChanged;

            private LocalizationService _localizationService = InfrastructureFacade.Instance.Container.Resolve<LocalizationService>();
            private String _displayString = "";
        }

        /// <summary>
        /// Menu entry for one indicator type, keyed by the IndicatorType name; the base constructor
        /// runs before Indicator is assigned, and the setter raises DisplayString once more.
        /// </summary>
        private class IndicatorMenuItemSource : EnumBasedMenuItem {
            private IndicatorParameters _indicator;
            public IndicatorParameters Indicator {
                get {
                    return _indicator;
                }
                private set {
                    _indicator = value;
                    DisplayStringPropertyChanged();
                }
            }
            public IndicatorMenuItemSource(IndicatorParameters indicator)
              : base(indicator.IndicatorType.ToString()) {
                Indicator = indicator;
            }
        }

        /// <summary>
        /// Menu entry keyed by a study name string.
        /// </summary>
        private class StudyMenuItemSource : EnumBasedMenuItem {
            public StudyMenuItemSource(String studyName)
              : base(studyName) {
            }
        }

        /// <summary>
        /// Menu entry for one chart period, keyed by the enum member's name; SetChartPeriod and
        /// PeriodMenuItemClicked read Period back from a menu item's DataContext.
        /// </summary>
        private class PeriodMenuItemSource : EnumBasedMenuItem {
            private VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods _period;
            public VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods Period {
                get {
                    return _period;
                }
                private set {
                    _period = value;
                    DisplayStringPropertyChanged();
                }
            }
            public PeriodMenuItemSource(VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods period)
              : base(period.ToString()) {
                Period = period;
            }
        }
    }

    public partial class ChartsView {
        public const String FunctionCode = "FOXX10605";
        /// <summary>
        /// Base name of the resource set that every localized lookup in this view reads from.
        /// </summary>
        private const String ChartModuleResx = "VeltaLor.FoxX.ChartingModule.Properties.Resources";

        /// <summary>
        /// The three fixed panels are created by InitChartControl and stay null until it has run
        /// with a template; OnChartSymbolChanged uses a null _mainPanel to detect that state.
        /// </summary>
        public ChartPanel _mainPanel;
        public ChartPanel _comparisonPanel;
        public ChartPanel _volumePanel;
        /// <summary>
        /// Series returned by AddOHLCSeries, indexed by casting a SeriesTypeOHLC value to int.
        /// </summary>
        private Series[] ohlcSeries;
        private Series seriesVolume;
        /// <summary>
        /// Set by the eraser menu item; while true, hovering a line study selects it and a left
        /// click deletes it. Most other chart interactions reset it.
        /// </summary>
        private Boolean _isInEraseMode;
        /// <summary>
        /// Lets Window_Loaded rebuild the chart only on the first load, unless the view is
        /// auto-hidden.
        /// </summary>
        private Boolean _isPreviouslyLoaded;
        /// <summary>
        /// Cursor override that was in effect when eraser mode started; it is restored when a study
        /// is erased or the pointer leaves a study.
        /// </summary>
        private System.Windows.Input.Cursor _prevCursor;
        /// <summary>
        /// Chosen by RefreshChartInterval; both the DataSource replay and live additions go through
        /// it.
        /// </summary>
        private ChartItemAppenderBase _dataAppender;
        private ObservableCollection<ITickItem> _dataSource;
        /// <summary>
        /// After data loads, the chart scrolls so that only the newest this-many records are
        /// visible.
        /// </summary>
        private Int32 _initialVisibleRecords = 100;
        /// <summary>
        /// The chart's own symbol in the comparison view; it is not in ViewModel.SelectedItems, so
        /// deleting its comparison series is refused.
        /// </summary>
        public ComparisonChartSymbol _baseSymbol = new ComparisonChartSymbol();

        /// <summary>
        /// Order matters: named elements exist only after InitializeComponent, and
        /// ConstructChartPeriods reads ViewModel, a cast of DataContext, so DataContext must be set
        /// first.
        /// </summary>
        public ChartsView(ChartingViewModel viewModel) {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.View = this;
            viewModel.OwnerView = this;

            SettingsCommand = new DelegateCommand<Object>(ExecuteSettingsCommand);
            FilterCommand = new DelegateCommand<Object>(ExecuteFilterCommand);

            // Routes the standard Delete command raised inside the comparison list to the removal
            // handler, which receives the entry as the command parameter.
            var deleteFromComparisonListCommandBinding = new CommandBinding(ApplicationCommands.Delete);
            deleteFromComparisonListCommandBinding.Executed += DeleteFromComparisonListCommand_Executed;
            deleteFromComparisonListCommandBinding.CanExecute += DeleteFromComparisonListCommand_CanExecute;
            ComparisonSymbols.CommandBindings.Add(deleteFromComparisonListCommandBinding);

            ConstructIndicators();
            ConstructLineStudies();
            ConstructChartPeriods();
            // One-way, so the view model drives the chart symbol and the view never writes it
            // back.
            SetBinding(ChartSymbolProperty, new Binding("SelectedItem") { Source = DataContext, Mode = BindingMode.OneWay });

            SetResourceReference(BackgroundProperty, FoxXChartingThemingFields.ChartViewBackgroundBrushResourceKey);

            InfrastructureFacade.Instance.Localization.PropertyChanged += Localization_PropertyChanged;
            // If the chart template is not applied yet this returns at once, and Window_Loaded
            // builds the chart later.
            InitChartControl(true);
        }

        ChartingViewModel ViewModel {
            get {
                return (ChartingViewModel)DataContext;
            }
        }

        public ModulusFE.StockChartX StockChartX {
            get {
                return _stockChartX;
            }
        }

        public AutoCompleSearchableBase ChartSymbol {
            get {
                return (AutoCompleSearchableBase)GetValue(ChartSymbolProperty);
            }
            set {
                SetValue(ChartSymbolProperty, value);
            }
        }

        /// <summary>
        /// The removed series are named after StockChartX.Symbol, which still holds the previous
        /// symbol here, because InitializeStockChartXSymbolSeries assigns the new one only
        /// afterwards; switching from ABC to XYZ removes ABC.open through ABC.volume.
        /// </summary>
        private static void OnChartSymbolChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var view = (ChartsView)d;
            // Before InitChartControl has created the panels there is nothing to rebuild; its
            // later run builds the series for whatever symbol is set then.
            if (view._mainPanel == null) {
                return;
            }
            foreach (var suffix in new[] { ".open", ".low", ".high", ".close", ".volume" }) {
                view.StockChartX.RemoveSeries(view.StockChartX.Symbol + suffix);
            }
            view.InitializeStockChartXSymbolSeries();
        }

        private void Localization_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            SetSeriesTitles();
        }

        /// <summary>
        /// Retitles every OHLC and volume series in the current language; indicator series keep
        /// their own titles.
        /// </summary>
        private void SetSeriesTitles() {
            foreach (ModulusFE.Series series in StockChartX.SeriesCollection) {
                switch (series._seriesTypeOHLC) {
                    case SeriesTypeOHLC.Open: {
                        series.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Open", null);
                        break;
                    }
                    case SeriesTypeOHLC.High: {
                        series.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "High", null);
                        break;
                    }
                    case SeriesTypeOHLC.Low: {
                        series.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Low", null);
                        break;
                    }
                    case SeriesTypeOHLC.Last: {
                        series.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Last", null);
                        break;
                    }
                    case SeriesTypeOHLC.Volume: {
                        series.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Volume", null);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Every indicator type except CustomIndicator becomes a menu entry; AddIndicator refuses
        /// custom indicators anyway.
        /// </summary>
        private void ConstructIndicators() {
            var indicatorMenuItems = from indicator in ModulusFE.StockChartX_IndicatorsParameters.Indicators
                                     where (indicator.IndicatorType != IndicatorType.CustomIndicator)
                                     orderby indicator.IndicatorRealName
                                     select new IndicatorMenuItemSource(indicator);
            MenuIndicators.DataContext = new EnumBasedMenuItem("AddIndicator");
            MenuIndicators.SetBinding(MenuItem.HeaderProperty, new Binding("DisplayString"));
            // The Bindable.Linq ordering sorts by the localized DisplayString rather than the real
            // name, so the order follows the displayed language.
            MenuIndicators.ItemsSource = indicatorMenuItems.AsBindable().OrderBy<IndicatorMenuItemSource, String>(indicatorMenuItem => indicatorMenuItem.DisplayString);
            // One handler on the parent catches Click bubbling up from any generated child item;
            // the clicked entry is found through OriginalSource.
            MenuIndicators.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(indicatorMenuItem_Click));
        }

        /// <summary>
        /// Pushes the starting period to the view model, then builds four grouped entries with
        /// sub-intervals followed by a flat list of longer periods.
        /// </summary>
        private void ConstructChartPeriods() {
            ViewModel.ChartPeriod = ChartPeriod;
            MenuPeriod.DataContext = new PeriodMenuItemSource(ChartPeriod);
            MenuPeriod.SetBinding(MenuItem.HeaderProperty, new Binding("DisplayString"));
            MenuPeriod.Items.Clear();
            MenuPeriod.Items.Add(CreatePeriodsMenuItem(
              ChartPeriods.D1,
              ChartPeriods.D11,
              ChartPeriods.D13,
              ChartPeriods.D15,
              ChartPeriods.D115,
              ChartPeriods.D130,
              ChartPeriods.D160));
            MenuPeriod.Items.Add(CreatePeriodsMenuItem(
              ChartPeriods.D3,
              ChartPeriods.D31,
              ChartPeriods.D33,
              ChartPeriods.D35,
              ChartPeriods.D315,
              ChartPeriods.D330,
              ChartPeriods.D360));
            MenuPeriod.Items.Add(CreatePeriodsMenuItem(
              ChartPeriods.D5,
              ChartPeriods.D51,
              ChartPeriods.D53,
              ChartPeriods.D55,
              ChartPeriods.D515,
              ChartPeriods.D530,
              ChartPeriods.D560));
            MenuPeriod.Items.Add(CreatePeriodsMenuItem(
              ChartPeriods.D7,
              ChartPeriods.D71,
              ChartPeriods.D73,
              ChartPeriods.D75,
              ChartPeriods.D715,
              ChartPeriods.D730,
              ChartPeriods.D760));
            MenuPeriod.Items.Add(CreatePeriodsMenuItem(ChartPeriods.M1));
            // In XBAP only M1 is offered among the flat entries, so SetChartPeriod finds no menu
            // item for the longer periods and falls back to a new PeriodMenuItemSource.
            if (!InfrastructureFacade.IsXbap) {
                MenuPeriod.Items.Add(CreatePeriodsMenuItem(ChartPeriods.M3));
                MenuPeriod.Items.Add(CreatePeriodsMenuItem(ChartPeriods.M6));
                MenuPeriod.Items.Add(CreatePeriodsMenuItem(ChartPeriods.Y1));
                MenuPeriod.Items.Add(CreatePeriodsMenuItem(ChartPeriods.Y2));
                MenuPeriod.Items.Add(CreatePeriodsMenuItem(ChartPeriods.Y3));
                MenuPeriod.Items.Add(CreatePeriodsMenuItem(ChartPeriods.Y5));
                MenuPeriod.Items.Add(CreatePeriodsMenuItem(ChartPeriods.Y10));
            }
        }

        /// <summary>
        /// Default period; its menu item is checked at construction and RefreshChartInterval maps
        /// it to a periodicity of 60.
        /// </summary>
        private ChartPeriods _chartPeriod = ChartPeriods.D11;
        public ChartPeriods ChartPeriod {
            get {
                return _chartPeriod;
            }
            set {
                // Goes through SetChartPeriod with notification, so the view model receives the
                // new period.
                SetChartPeriod(value, true);
            }
        }
        /// <summary>
        /// Updates the check marks and header of the period menu, then forwards the period to the
        /// view model; passing notifyChange false leaves ViewModel.ChartPeriod untouched.
        /// </summary>
        public void SetChartPeriod(ChartPeriods value, Boolean notifyChange) {
            // An unchanged value is ignored, so repeated assignments cause no menu work and no
            // view-model update.
            if (_chartPeriod == value) {
                return;
            }
            // Before InitializeComponent there is no menu, and the field is left unchanged as
            // well.
            if (MenuPeriod == null) {
                return;
            }
            _chartPeriod = value;
            PeriodMenuItemSource periodSource = null;
            if (MenuPeriod.Items != null) {
                StartBusyTask();
                // Invoking an empty delegate at Background priority blocks until the dispatcher
                // has processed the higher-priority work already queued, such as rendering, so the
                // busy state started above can be drawn before the menu is updated.
                Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(() => {
                    return;
                }));
                // A parent is checked when its own period or one of its sub-periods matches. For
                // D13, the D1 parent fails its own test, then its D13 child matches, so both end
                // up checked and periodSource becomes the child.
                foreach (MenuItem menuItem in MenuPeriod.Items) {
                    var item = menuItem.DataContext as PeriodMenuItemSource;
                    if (item != null) {
                        menuItem.IsChecked = (item.Period == _chartPeriod);
                        if (item.Period == _chartPeriod) {
                            periodSource = item;
                        }
                        if (menuItem.HasItems) {
                            foreach (MenuItem subMenuItem in menuItem.Items) {
                                var subItem = subMenuItem.DataContext as PeriodMenuItemSource;
                                if (subItem != null) {
                                    subMenuItem.IsChecked = (subItem.Period == _chartPeriod);
                                    if (subMenuItem.IsChecked) {
                                        menuItem.IsChecked = true;
                                        periodSource = subItem;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The header shows the matched entry, or a new one for a period that has no menu item.
            MenuPeriod.DataContext = periodSource ?? new PeriodMenuItemSource(_chartPeriod);
            if (!notifyChange) {
                return;
            }
            ViewModel.ChartPeriod = _chartPeriod;
        }

        /// <summary>
        /// Assigning a collection rebuilds the chart from all its items and then follows its
        /// additions; null only detaches from the previous collection and leaves the chart as
        /// drawn.
        /// </summary>
        public ObservableCollection<ITickItem> DataSource {
            get {
                return _dataSource;
            }
            set {
                if (_dataSource != null) {
                    _dataSource.CollectionChanged -= OnSourceObservableCollectionChanged;
                }
                _dataSource = value;
                if (_dataSource != null) {
                    // The replay runs before subscribing, so the existing items go through the
                    // appender once.
                    InitChartData();
                    _dataSource.CollectionChanged += OnSourceObservableCollectionChanged;
                }
            }
        }

        private void OnSourceObservableCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Only Add actions are applied; removals, replacements and resets are not reflected
            // until DataSource is assigned again.
            if ((_dataAppender != null) && (e.Action == NotifyCollectionChangedAction.Add)) {
                foreach (var newItem in e.NewItems) {
                    _dataAppender.AppendValue(newItem as ITickItem);
                }
                StockChartX.Update();
            }
        }

        /// <summary>
        /// Empties every series, rebuilds the appender for the current period and feeds all
        /// DataSource items through it between Freeze and Melt.
        /// </summary>
        private void InitChartData() {
            _isInEraseMode = false;
            StockChartX.Freeze();
            StockChartX.ClearAllSeries();
            foreach (var series in StockChartX.SeriesCollection) {
                series.SeriesEntry.Data.Clear();
                series.RemovePaint();
                // An empty property name tells bindings that all properties changed; the named
                // notifications follow for the values and brushes that were reset.
                series.InvokePropertyChanged(String.Empty);
                series.InvokePropertyChanged("LastValue");
                series.InvokePropertyChanged("LastTick");
                series.InvokePropertyChanged("SeriesIndex");
                series.InvokePropertyChanged("StrokeBrush");
                series.InvokePropertyChanged("TitleBrush");
                series.Panel.ResetYScale();
                series.Panel.ResetZoom();
                series.Panel.InvalidateVisual();
            }
            // Must run before the replay, because it replaces _dataAppender to match ChartPeriod.
            RefreshChartInterval();
            foreach (var item in DataSource) {
                _dataAppender.AppendValue(item);
            }

            StockChartX.Melt();
            // Shows only the newest records: with 250 records the first visible becomes 150,
            // leaving records 150–249 in view; with 100 or fewer the whole range stays visible.
            if (StockChartX.RecordCount > _initialVisibleRecords) {
                StockChartX.FirstVisibleRecord = StockChartX.RecordCount - _initialVisibleRecords;
            }

            // Redraws the calendar and scroller and forces a layout pass so the new data shows at
            // once.
            StockChartX._calendar.Paint();
            StockChartX.UpdateScrollerVisual();
            StockChartX.UpdateByTimer();
            UpdateLayout();
            StockChartX.Update(true);
            StockChartX.UpdateLayout();
        }

        /// <summary>
        /// Rebuilds the chart from scratch: three panels, the symbol series, theme resources and
        /// bindings to the view model, then the comparison series for every selected symbol. With
        /// cleanInitialization true the theme defaults are first written into the view model.
        /// </summary>
        public void InitChartControl(Boolean cleanInitialization) {
            // Without an applied template the chart parts used below are not available yet, so the
            // call returns and Window_Loaded repeats it later.
            if (_stockChartX.Template == null) {
                return;
            }
            StockChartX.Template = _stockChartX.Template;
            StockChartX.ApplyTemplate();
            // Freeze is paired with the Melt near the end of this method, bracketing the whole
            // rebuild.
            StockChartX.Freeze();
            StockChartX.ClearAll();
            StockChartX._panelsBar.DeleteAll();
            _isInEraseMode = false;
            StockChartX._panelsContainer.ApplyTemplate();
            StockChartX._panelsBar.ApplyTemplate();
            // The panels bar is kept at zero height; btnToggleVolume_Click sets it back to zero
            // after each volume toggle.
            StockChartX._panelsBar.Height = 0;
            StockChartX.PanelMinHeight = 0;

            if (cleanInitialization) {
                ViewModel.ChartBackgroundColor = FoxXChartingThemingFields.ChartBackgroundColor;
                StockChartX.FontForeground = FoxXChartingThemingFields.ChartFontForeground;
            }

            // The chart and its panels bind their background to the view model's
            // ChartBackgroundBrush, so a changed setting repaints them.
            StockChartX.SetBinding(Control.BackgroundProperty, new Binding("ChartBackgroundBrush") { Source = DataContext });
            StockChartX._panelsContainer.SetBinding(Control.BackgroundProperty, new Binding("ChartBackgroundBrush") { Source = DataContext });
            StockChartX.SetResourceReference(StockChartX.CalendarBackgroundProperty, FoxXChartingThemingFields.ChartGridYAxisBrushResourceKey);

            _mainPanel = StockChartX.AddChartPanel();
            _mainPanel.Title = "MainPanel";
            _mainPanel.CloseBox = false;
            _mainPanel.MinimizeBox = false;
            _mainPanel.MaximizeBox = false;
            _mainPanel.SetResourceReference(ForegroundProperty, FoxXChartingThemingFields.ChartFontForegroundBrushResourceKey);
            _mainPanel.SetResourceReference(ChartPanel.YAxesBackgroundProperty, FoxXChartingThemingFields.ChartGridYAxisBrushResourceKey);
            _mainPanel.SetResourceReference(ModulusFE.ChartPanel.TitleBarBackgroundProperty, FoxXChartingThemingFields.ChartGridYAxisBrushResourceKey);

            // Comparison series are drawn on this panel; YAxisPostFix appends % to its axis
            // labels.
            _comparisonPanel = StockChartX.AddChartPanel();
            _comparisonPanel.Title = "ComparisonPanel";
            _comparisonPanel.CloseBox = false;
            _comparisonPanel.MinimizeBox = false;
            _comparisonPanel.MaximizeBox = false;
            _comparisonPanel.SetResourceReference(ForegroundProperty, FoxXChartingThemingFields.ChartFontForegroundBrushResourceKey);
            _comparisonPanel.SetResourceReference(ChartPanel.YAxesBackgroundProperty, FoxXChartingThemingFields.ChartGridYAxisBrushResourceKey);
            _comparisonPanel.SetResourceReference(ModulusFE.ChartPanel.TitleBarBackgroundProperty, FoxXChartingThemingFields.ChartGridYAxisBrushResourceKey);
            if (_comparisonPanel != null)
                _comparisonPanel.SetBinding(BackgroundProperty, new Binding("ChartBackgroundBrush") { Source = DataContext });
            if (_comparisonPanel != null)
                _comparisonPanel.YAxisPostFix = "%";

            // Placed directly under the main panel; its scale precision comes from the view
            // model's configured value.
            _volumePanel = StockChartX.AddChartPanel(ChartPanel.PositionType.BottomOfMainPanel);
            _volumePanel.Title = "VolumePanel";
            _volumePanel.CloseBox = false;
            _volumePanel.MinimizeBox = false;
            _volumePanel.MaximizeBox = false;
            _volumePanel.SetResourceReference(ForegroundProperty, FoxXChartingThemingFields.ChartFontForegroundBrushResourceKey);
            _volumePanel.SetResourceReference(ChartPanel.YAxesBackgroundProperty, FoxXChartingThemingFields.ChartGridYAxisBrushResourceKey);
            _volumePanel.SetResourceReference(ModulusFE.ChartPanel.TitleBarBackgroundProperty, FoxXChartingThemingFields.ChartGridYAxisBrushResourceKey);
            _volumePanel.YAxisScalePrecision = ViewModel.ConfiguredScalePrecision;



            // Needs _mainPanel and _volumePanel, so it has to follow their creation.
            InitializeStockChartXSymbolSeries();
            StockChartX.RightChartSpace = 3;
            StockChartX.UseVolumeUpDownColors = true;
            StockChartX.ThreeDStyle = false;
            // Volumes are scaled by one million and labelled with M.
            StockChartX.VolumeDivisor = 1000000;
            StockChartX.VolumePostfixLetter = "M";
            StockChartX.UseVolumeUpDownColors = true;
            StockChartX.ScalePrecision = ViewModel.ConfiguredScalePrecision;

            StockChartX.SetResourceReference(StockChartX.LineStudyPropertyDialogBackgroundProperty, FoxXChartingThemingFields.ChartDialogsBackgroundResourceKey);
            StockChartX.SetResourceReference(StockChartX.IndicatorDialogBackgroundProperty, FoxXChartingThemingFields.ChartDialogsBackgroundResourceKey);
            StockChartX.SetResourceReference(StockChartX.InfoPanelLabelsBackgroundProperty, FoxXChartingThemingFields.ChartInfoPanelBackgroundResourceKey);
            StockChartX.SetResourceReference(StockChartX.InfoPanelValuesBackgroundProperty, FoxXChartingThemingFields.ChartInfoPanelBackgroundResourceKey);
            StockChartX.SetResourceReference(StockChartX.InfoPanelLabelsForegroundProperty, FoxXChartingThemingFields.ChartInfoPanelForegroundResourceKey);
            StockChartX.SetResourceReference(StockChartX.InfoPanelValuesForegroundProperty, FoxXChartingThemingFields.ChartInfoPanelForegroundResourceKey);
            StockChartX.InfoPanelFontSize = 12;

            // A 12-pixel scroller themed from the charting theme fields.
            StockChartX.ChartScrollerProperties.Height = 12;
            StockChartX.ChartScrollerProperties.Background = FoxXChartingThemingFields.ChartScrollerThumbButtonBackground;
            StockChartX.ChartScrollerProperties.TrendBackground = FoxXChartingThemingFields.ChartScrollerThumbButtonBackground;
            StockChartX.ChartScrollerProperties.ThumbBackground = FoxXChartingThemingFields.ChartScrollerTrackButtonsBackground;

            if (_mainPanel != null)
                _mainPanel.SetBinding(BackgroundProperty, new Binding("ChartBackgroundBrush") { Source = DataContext });
            if (_volumePanel != null)
                _volumePanel.SetBinding(BackgroundProperty, new Binding("ChartBackgroundBrush") { Source = DataContext });

            if (cleanInitialization) {
                ViewModel.CrossHairsColor = FoxXChartingThemingFields.ChartCrossHairsColor;
                ViewModel.GridStroke = FoxXChartingThemingFields.ChartGridStrokeBrush;
                ViewModel.GridStrokeColor = FoxXChartingThemingFields.ChartGridStrokeColor;
            }
            // The block after these bindings reads the chart's current values back into the view
            // model, so both sides start from the same state.
            StockChartX.SetBinding(ModulusFE.StockChartX.CrossHairsStrokeProperty, new Binding("CrossHairsStroke") { Source = DataContext });
            StockChartX.SetBinding(ModulusFE.StockChartX.CrossHairsProperty, new Binding("ShowCrossHairs") { Source = DataContext });
            StockChartX.SetBinding(ModulusFE.StockChartX.XGridProperty, new Binding("ShowGridLines") { Source = DataContext });
            StockChartX.SetBinding(ModulusFE.StockChartX.YGridProperty, new Binding("ShowGridLines") { Source = DataContext });
            StockChartX.SetBinding(ModulusFE.StockChartX.GridStrokeProperty, new Binding("GridStroke") { Source = DataContext });
            StockChartX.SetBinding(ModulusFE.StockChartX.InfoPanelPositionProperty, new Binding("InfoPanelPosition") { Source = DataContext });

            if (ViewModel != null) {
                if (StockChartX.Background is SolidColorBrush) {
                    // Only solid brushes can be read back as a color; other brush types leave the
                    // view model's value as it was.
                    ViewModel.ChartBackgroundColor = (StockChartX.Background as SolidColorBrush).Color;
                }
                ViewModel.ShowInfoPanel = (StockChartX.InfoPanelPosition == InfoPanelPositionEnum.Floating);
                ViewModel.ShowCrossHairs = StockChartX.CrossHairs;
                if (StockChartX.CrossHairsStroke is SolidColorBrush) {
                    ViewModel.CrossHairsColor = (StockChartX.CrossHairsStroke as SolidColorBrush).Color;
                    // The opacity takes the alpha byte, 0–255, of the color just read back.
                    ViewModel.CrossHairsOpacity = ViewModel.CrossHairsColor.A;
                }
                // Grid lines count as shown only when both the X and Y grids are on.
                ViewModel.ShowGridLines = StockChartX.XGrid && StockChartX.YGrid;
                if (StockChartX.GridStroke is SolidColorBrush) {
                    ViewModel.GridStrokeColor = (StockChartX.GridStroke as SolidColorBrush).Color;
                    ViewModel.GridStrokeOpacity = ViewModel.GridStrokeColor.A;
                }
            }

            RefreshChartInterval();

            StockChartX.Melt();
            StockChartX.MaxVisibleRecords = Int32.MaxValue;

            // With compared symbols present, the comparison panel is maximized, the base symbol
            // gets its comparison series, and each selected entry gets a fresh pair of series: its
            // id on the main panel and id.Comparison on the comparison panel.
            if (ViewModel.SelectedItems.Count > 0) {
                _comparisonPanel.Maximize();
                InitializeComparisonPanel();
                foreach (ComparisonChartSymbol comparableSymbol in ViewModel.SelectedItems) {
                    var series = StockChartX.AddSeries(comparableSymbol.Symbol.ACS_ID, _mainPanel.Index);
                    var serie = StockChartX.AddSeries(comparableSymbol.Symbol.ACS_ID + ".Comparison", _comparisonPanel.Index);
                    // If either AddSeries returns null, the entry keeps the series it had before.
                    if (series != null && serie != null) {
                        serie.Title = comparableSymbol.Symbol.ACS_ID;
                        comparableSymbol.Series = series;
                        comparableSymbol.ComparisonSeries = serie;
                    }
                }
            }
            else {
                // Without comparisons the comparison panel is collapsed to zero height, and the
                // main panel takes three quarters of the summed panel heights, e.g. 600 of 800.
                StockChartX.SetPanelHeight(_comparisonPanel.Index, 0);
                _comparisonPanel.Minimize();

                Double wholeHeight = StockChartX.PanelsCollection.Sum(p => p.Height);
                StockChartX.SetPanelHeight(_mainPanel.Index, wholeHeight * 0.75);
            }
            StockChartX.Update();

            if (_volumePanel != null) {
                // The volume panel is flagged minimized whenever comparisons exist; a flag that is
                // already set stays set.
                if (ViewModel.SelectedItems.Count > 0 || ViewModel.IsVolumeMinimized) {
                    ViewModel.IsVolumeMinimized = true;
                }
            }
            StockChartX.ResetZoom();
            StockChartX.Update();
            StockChartX._panelsContainer.InvalidateVisual();
        }

        /// <summary>
        /// Gives the chart's own symbol its place in the comparison: it reuses the Last series as
        /// its price series and adds id.Comparison on the comparison panel.
        /// </summary>
        public void InitializeComparisonPanel() {
            // Returns when there is no chart symbol or the base entry already holds it, so
            // repeated calls add no second comparison series.
            if (ChartSymbol == null || _baseSymbol == null || _baseSymbol.Symbol == ChartSymbol) {
                return;
            }
            _baseSymbol.Symbol = ChartSymbol;
            // The color is taken before the series is attached, because the Series setter pushes
            // the entry's color onto the series it receives.
            _baseSymbol.SeriesStrokeColor = ohlcSeries[(int)SeriesTypeOHLC.Last]._strokeColor;
            _baseSymbol.Series = ohlcSeries[(int)SeriesTypeOHLC.Last];
            _baseSymbol.ComparisonSeries = StockChartX.AddSeries(_baseSymbol.Symbol.ACS_ID + ".Comparison", _comparisonPanel.Index);
            _baseSymbol.ComparisonSeries.Title = _baseSymbol.Symbol.ACS_ID;
            _baseSymbol.ComparisonSeries.TitleBrush = FoxXChartingThemingFields.ChartFontForeground;
        }

        /// <summary>
        /// Creates the OHLC and volume series for the current ChartSymbol, then applies titles and
        /// theme colors to them.
        /// </summary>
        public void InitializeStockChartXSymbolSeries() {
            StockChartX.ClearAllSeries();
            // Series built while no symbol was set carry an empty prefix, so they are removed by
            // their bare suffixes.
            StockChartX.RemoveSeries(string.Empty + ".open");
            StockChartX.RemoveSeries(string.Empty + ".low");
            StockChartX.RemoveSeries(string.Empty + ".high");
            StockChartX.RemoveSeries(string.Empty + ".close");
            StockChartX.RemoveSeries(string.Empty + ".volume");
            StockChartX.Symbol = ChartSymbol != null ? ChartSymbol.ACS_ID : String.Empty;

            // Series are added only if none is named exactly like the symbol; otherwise ohlcSeries
            // and seriesVolume keep the objects from the previous call and only their styling is
            // applied again.
            if (StockChartX.SeriesCollection.FirstOrDefault(x => x.Name.Equals(StockChartX.Symbol)) == null) {
                ohlcSeries = StockChartX.AddOHLCSeries(StockChartX.Symbol, _mainPanel.Index);
                seriesVolume = StockChartX.AddVolumeSeries(StockChartX.Symbol, _volumePanel.Index);
            }

            ohlcSeries[(int)SeriesTypeOHLC.Open].Title = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Open", null);
            ohlcSeries[(int)SeriesTypeOHLC.High].Title = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "High", null);
            ohlcSeries[(int)SeriesTypeOHLC.Low].Title = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Low", null);

            ohlcSeries[(int)SeriesTypeOHLC.Last].UpColor = FoxXChartingThemingFields.ChartUpColor;
            ohlcSeries[(int)SeriesTypeOHLC.Last].DownColor = FoxXChartingThemingFields.ChartDownColor;
            ohlcSeries[(int)SeriesTypeOHLC.Last].StrokeColor = FoxXChartingThemingFields.ChartSeriesStrokeColor;
            ohlcSeries[(int)SeriesTypeOHLC.Last].Title = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Last", null);
            ohlcSeries[(int)SeriesTypeOHLC.Last].TitleBrush = (SolidColorBrush)InfrastructureFacade.Instance.GetResource(FoxXChartingThemingFields.ChartFontForegroundBrushResourceKey);
            StockChartX[SeriesTypeOHLC.Last].TickBox = TickBoxPosition.Lines;

            seriesVolume.UpColor = FoxXChartingThemingFields.ChartUpColor;
            seriesVolume.DownColor = FoxXChartingThemingFields.ChartDownColor;
            // Thickness 6 draws the volume bars wide.
            seriesVolume.StrokeThickness = 6;
            seriesVolume.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Volume", null);
            seriesVolume.TitleBrush = (SolidColorBrush)InfrastructureFacade.Instance.GetResource(FoxXChartingThemingFields.ChartFontForegroundBrushResourceKey);
        }

        /// <summary>
        /// Picks the appender for new items: the tick appender with a TickPeriodicity for the
        /// grouped intraday periods, or the OHLCV appender for M1 and longer. D1, D3, D5 and D7
        /// match no case, so they keep the tick appender and the previous TickPeriodicity.
        /// </summary>
        private void RefreshChartInterval() {
            _dataAppender = new TickChartAppender(StockChartX);

            if (StockChartX == null) return;

            // Each periodicity value is shared by four periods; for example D15, D35, D55 and D75
            // all give 300, and D115 gives 900.
            switch (ChartPeriod) {
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D11:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D31:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D51:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D71: {
                    StockChartX.TickPeriodicity = 60;
                    break;
                }
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D13:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D33:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D53:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D73: {
                    StockChartX.TickPeriodicity = 180;
                    break;
                }
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D15:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D35:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D55:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D75: {
                    StockChartX.TickPeriodicity = 300;
                    break;
                }
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D115:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D315:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D515:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D715: {
                    StockChartX.TickPeriodicity = 900;
                    break;
                }
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D130:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D330:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D530:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D730: {
                    StockChartX.TickPeriodicity = 1800;
                    break;
                }
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D160:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D360:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D560:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.D760: {
                    StockChartX.TickPeriodicity = 3600;
                    break;
                }
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.M1:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.M3:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.M6:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.Y1:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.Y2:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.Y3:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.Y5:
                case VeltaLor.FoxX.ChartingModule.ViewModels.ChartPeriods.Y10: {
                    _dataAppender = new OHLCVChartAppender(StockChartX);
                    break;
                }
            }
        }

        /// <summary>
        /// Adds one indicator of the given type to the given panel. Cross-hairs and the info panel
        /// are switched off while it is added and restored afterwards from the saved values.
        /// </summary>
        private void AddIndicator(IndicatorParameters indicator, ChartPanel panel) {
            Boolean showCH = ViewModel.ShowCrossHairs;
            ViewModel.ShowCrossHairs = false;
            InfoPanelPositionEnum panelPos = ViewModel.InfoPanelPosition;
            ViewModel.InfoPanelPosition = InfoPanelPositionEnum.None;
            if (indicator != null) {
                if (indicator.IndicatorType != IndicatorType.CustomIndicator) {
                    // Instances are numbered by how many of that type exist: with none the real
                    // name is used as is, and with two already present the name gets the suffix 2.
                    Int32 indicatorCount = StockChartX.GetIndicatorCountByType(indicator.IndicatorType);
                    String indicatorName = indicator.IndicatorRealName + (indicatorCount > 0 ? indicatorCount.ToString() : "");
                    if (panel != null) {
                        // A null panel skips adding without any message.
                        Indicator curIndicator = StockChartX.AddIndicator(indicator.IndicatorType, indicatorName, panel, true, false);
                        ((ModulusFE.Series)curIndicator).StrokeColor = FoxXChartingThemingFields.ChartSeriesStrokeColor;
                        // The SD indicator gets 28 for its parameter at index 1.
                        if (indicator.IndicatorType == IndicatorType.SD) {
                            curIndicator.SetParameterValue(1, 28);
                        }
                        StockChartX.Update();
                    }
                }
                else {
                    MessageBox.Show("Custom indicator can't be added via this. Use menu point [Data/Add Custom Indicator]", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else {
                MessageBox.Show("Could not get indicator");
            }
            ViewModel.ShowCrossHairs = showCH;
            ViewModel.InfoPanelPosition = panelPos;
        }

        /// <summary>
        /// Builds a period entry with optional sub-entries. An entry with sub-intervals gets no
        /// Click handler, so clicking it only opens its submenu; only leaf entries change the
        /// period.
        /// </summary>
        private MenuItem CreatePeriodsMenuItem(ChartPeriods period, params ChartPeriods[] subIntervals) {
            var resultMenuItem = new MenuItem { Tag = period, DataContext = new PeriodMenuItemSource(period) };
            resultMenuItem.SetBinding(HeaderedItemsControl.HeaderProperty, "DisplayString");
            resultMenuItem.IsChecked = (resultMenuItem.DataContext as PeriodMenuItemSource).Period == ChartPeriod;
            if ((subIntervals != null) && (subIntervals.Length > 0)) {
                IEnumerable<MenuItem> subMenuItems = subIntervals.Select(subInterval => new MenuItem {
                    Tag = subInterval,
                    DataContext = new PeriodMenuItemSource(subInterval)
                });
                foreach (var menuItem in subMenuItems) {
                    menuItem.SetBinding(HeaderedItemsControl.HeaderProperty, "DisplayString");
                    menuItem.Click += PeriodMenuItemClicked;
                    menuItem.IsChecked = (menuItem.DataContext as PeriodMenuItemSource).Period == ChartPeriod;
                    resultMenuItem.Items.Add(menuItem);
                    // A parent is checked when any of its children is; the default D11 checks D1.
                    if (menuItem.IsChecked) {
                        resultMenuItem.IsChecked = true;
                    }
                }
            }
            else {
                resultMenuItem.Click += PeriodMenuItemClicked;
            }
            return resultMenuItem;
        }

        /// <summary>
        /// Handles deleting any series. An indicator closes its whole panel when that panel is
        /// maximized; otherwise only the series goes. Compared symbols are removed as a pair after
        /// confirmation, and other series only produce an info message.
        /// </summary>
        private void DeleteSeries(Series series) {
            if (series is Indicator) {
                if (series.Panel.State == ChartPanel.StateType.Maximize) {
                    // When the before-delete event reports true, nothing is removed.
                    if (StockChartX.FireIndicatorBeforeDelete(series))
                        return;
                    series.Panel._panelsContainer.ClosePanel(series.Panel);
                }
                else {
                    // Clearing the title keeps RemoveUselessIndicatorsPanels, which matches panels
                    // by title, from closing this panel later.
                    series.Panel.Title = string.Empty;
                    StockChartX.RemoveSeries(series);
                }
                return;
            }
            // Every condition must hold, in order: a chart symbol, an Indicator-typed series not
            // named after it, a matching comparison entry, a Yes answer and a non-empty name;
            // because of short-circuiting, the dialog appears only after the earlier checks pass.
            if ((ChartSymbol != null) && (series.OHLCType == ModulusFE.SeriesTypeOHLC.Indicator) && (series.Name != ChartSymbol.ACS_ID)
                && ViewModel.SelectedItems.FirstOrDefault(item => item.Series == series || item.ComparisonSeries == series) != null
                && MessageBox.Show(InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "ConfirmDeleteSeries", null) + series.Name + "?",
                                   InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Confirmation", null), MessageBoxButton.YesNo) == MessageBoxResult.Yes
                && !String.IsNullOrEmpty(series.Name)) {
                // Matches case-insensitively after stripping .comparison, so both ABC and
                // ABC.Comparison resolve to the entry for ABC.
                ComparisonChartSymbol comparisonSymbol = ViewModel.SelectedItems.FirstOrDefault(item => item.Symbol.ACS_ID.ToLower() == series.Name.ToLower().Replace(".comparison", ""));
                if (comparisonSymbol != null) {
                    StartBusyTask();
                    StockChartX.RemoveSeries(comparisonSymbol.Series.Name);
                    StockChartX.RemoveSeries(comparisonSymbol.ComparisonSeries.Name);
                    comparisonSymbol._localizationService.PropertyChanged -= comparisonSymbol.Localization_PropertyChanged;
                    ViewModel.SelectedItems.Remove(comparisonSymbol);
                    return;
                }
            }
            // A series not owned by any comparison entry cannot be deleted here; a No answer on a
            // compared series shows nothing further, since that series is owned.
            if (!String.IsNullOrEmpty(series.Name) && ViewModel.SelectedItems.FirstOrDefault(item => item.Series == series || item.ComparisonSeries == series) == null) {
                MessageBox.Show(series.Name + InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "CannotDeletebaseSymbol", null), InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "info", null), MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Closes every panel titled IndicatorPanel; ToList copies the matches first, so closing
        /// them does not change the collection being enumerated.
        /// </summary>
        public void RemoveUselessIndicatorsPanels() {
            StockChartX._panelsContainer.Panels.Where(P => P.Title.Equals("IndicatorPanel")).ToList().ForEach(P => {
                StockChartX._panelsContainer.ClosePanel(P);
            }
            );
        }
        #region View Overrides
        /// <summary>
        /// Must be called when the view closes: it drops the subscriptions that keep this view and
        /// its comparison entries reachable from the localization services, detaches the chart
        /// events, removes the chart from the tree and disposes it.
        /// </summary>
        internal void ViewClosing() {
            InfrastructureFacade.Instance.Localization.PropertyChanged -= Localization_PropertyChanged;
            _baseSymbol._localizationService.PropertyChanged -= _baseSymbol.Localization_PropertyChanged;
            foreach (ComparisonChartSymbol selectedSymbol in ViewModel.SelectedItems) {
                selectedSymbol._localizationService.PropertyChanged -= selectedSymbol.Localization_PropertyChanged;
            }

            StockChartX.SeriesDeleteEvent -= _stockChartX_SeriesDeleteEvent;
            StockChartX.SeriesEditEvent -= _stockChartX_SeriesEditEvent;
            StockChartX.SeriesRightClick -= stockChartX_SeriesRightClick;
            StockChartX.SeriesBeforeDelete -= stockChartX_SeriesBeforeDelete;
            this.StockChartX.LineStudyRightClick -= stockChartX_LineStudyRightClick;
            this.StockChartX.LineStudyBeforeDelete -= stockChartX_LineStudyBeforeDelete;
            StockChartX.KeyUp -= StockChartX_KeyUp;
            StockChartX.ChartPanelRightClick -= StockChartX_ChartPanelRightClick;
            StockChartX.LineStudyLeftClick -= StockChartX_LineStudyLeftClick;
            StockChartX.ChartPanelMouseMove -= StockChartX_ChartPanelMouseMove;
            ChartDockPanel.Children.Remove(StockChartX);
            StockChartX.ClearAll();
            StockChartX.Dispose();
        }

        /// <summary>
        /// Loaded fires again each time the view re-enters the visual tree; the chart is rebuilt
        /// only on the first load or while the view is auto-hidden, and the period is pushed to the
        /// view model with it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            if (!_isPreviouslyLoaded || IsAutoHidden) {
                InitChartControl(true);
                ViewModel.ChartPeriod = _chartPeriod;

                _isPreviouslyLoaded = true;
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Reads the period from the clicked item's DataContext; the ChartPeriod setter does the
        /// rest.
        /// </summary>
        private void PeriodMenuItemClicked(object sender, RoutedEventArgs e) {
            if (!(e.OriginalSource is MenuItem menuItem)) {
                return;
            }
            var item = menuItem.DataContext as PeriodMenuItemSource;
            if (item == null) {
                return;
            }
            ChartPeriod = item.Period;
        }

        /// <summary>
        /// Adds each indicator in a new panel of its own. If the comparison panel is maximized, it
        /// is restored and the main and volume panels are minimized first.
        /// </summary>
        private void indicatorMenuItem_Click(object sender, RoutedEventArgs e) {
            if (e.OriginalSource is MenuItem menuItem) {
                var item = menuItem.DataContext as IndicatorMenuItemSource;
                if (item != null) {
                    if (StockChartX._panelsContainer._maximizedPanel != null && StockChartX._panelsContainer._maximizedPanel.Title.Equals(_comparisonPanel.Title)) {
                        _comparisonPanel.Restore();
                        _mainPanel.Minimize();
                        _volumePanel.Minimize();
                    }
                    var panel = StockChartX.AddChartPanel();

                    // AddChartPanel returns null when no room is left for another panel.
                    if (panel == null) {
                        System.Windows.MessageBox.Show("Chart doesn't have enough place to a new panel. Please remove some or resize existing.", "Not enough space", MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }

                    panel.MinimizeBox = false;
                    panel.Title = "IndicatorPanel";

                    panel.SetBinding(BackgroundProperty, new Binding("ChartBackgroundBrush") { Source = DataContext });
                    panel.SetResourceReference(ForegroundProperty, FoxXChartingThemingFields.ChartFontForegroundBrushResourceKey);
                    panel.SetResourceReference(ChartPanel.YAxesBackgroundProperty, FoxXChartingThemingFields.ChartGridYAxisBrushResourceKey);
                    panel.SetResourceReference(ModulusFE.ChartPanel.TitleBarBackgroundProperty, FoxXChartingThemingFields.ChartGridYAxisBrushResourceKey);
                    AddIndicator(item.Indicator, panel);
                }
            }
        }

        /// <summary>
        /// Toggles the volume panel. Restoring is refused while comparisons exist; a restored panel
        /// gets 30% of the chart height, e.g. 180 of 600.
        /// </summary>
        private void btnToggleVolume_Click(object sender, RoutedEventArgs e) {
            if (_volumePanel != null) {
                if (_volumePanel.Visible) {
                    StockChartX._panelsContainer.MinimizePanel(_volumePanel);
                    ViewModel.IsVolumeMinimized = true;
                }
                else {
                    if (ViewModel.SelectedItems.Count < 1) {
                        StockChartX._panelsContainer.RestorePanel(_volumePanel);
                        ViewModel.IsVolumeMinimized = false;
                        StockChartX.SetPanelHeight(_volumePanel.Index, StockChartX.ActualHeight * 0.3);
                    }
                }
                StockChartX._panelsBar.Height = 0;
                StockChartX.UpdateByTimer();
            }
        }

        /// <summary>
        /// The compare pane and the drawing toolbar toggle each other off; the other one becomes
        /// Hidden and so keeps its layout space.
        /// </summary>
        private void ToggleComparePane_Click(object sender, RoutedEventArgs e) {
            CompareSymbols.Visibility = (CompareSymbols.Visibility == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;
            ToolbarLink.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Offers a Delete entry only for indicators, or for Indicator-typed series not named after
        /// the chart symbol; for other series the context menu is left as it was. The handler
        /// captures e.Series, so the entry deletes the series that was right-clicked.
        /// </summary>
        private void stockChartX_SeriesRightClick(object sender, ModulusFE.StockChartX.SeriesRightClickEventArgs e) {
            _isInEraseMode = false;
            if ((e.Series is Indicator) || ((ChartSymbol != null) && (e.Series.OHLCType == ModulusFE.SeriesTypeOHLC.Indicator) && (e.Series.Name != ChartSymbol.ACS_ID))) {
                StockChartX.ContextMenu = new ContextMenu();
                var deleteSeries = new MenuItem { Header = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "DeleteSeries", null) };
                deleteSeries.Click += new RoutedEventHandler((sender1, e1) => {
                    DeleteSeries(e.Series);
                    StockChartX.Update();
                });
                StockChartX.ContextMenu.Items.Add(deleteSeries);
            }
        }

        /// <summary>
        /// Cancels the chart's own delete when the user answers No.
        /// </summary>
        private void stockChartX_SeriesBeforeDelete(object sender, ModulusFE.StockChartX.SeriesBeforeDeleteEventArgs e) {
            _isInEraseMode = false;
            e.CancelDelete = (MessageBox.Show(InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "ConfirmDeleteSeries", null) + e.Series.FullName +
                                              "?", InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Confirmation", null), MessageBoxButton.YesNo) == MessageBoxResult.No);
        }

        private void stockChartX_LineStudyRightClick(object sender, ModulusFE.StockChartX.LineStudiesRightClickEventArgs e) {
            _isInEraseMode = false;
            // Each right-click replaces the chart's context menu with one holding a single Delete
            // entry.
            StockChartX.ContextMenu = new ContextMenu();
            var deleteSeries = new MenuItem { Header = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "DeleteLineStudy", null) };
            deleteSeries.Click += new RoutedEventHandler((sender1, e1) => {
                StockChartX.RemoveObject(e.LineStudy);
                StockChartX.Update();
            });
            StockChartX.ContextMenu.Items.Add(deleteSeries);
        }

        /// <summary>
        /// Asks before a line study is deleted, then clears the chart context menu.
        /// </summary>
        private void stockChartX_LineStudyBeforeDelete(object sender, ModulusFE.StockChartX.LineStudyBeforeDeleteEventArgs e) {
            e.CancelDelete = (MessageBox.Show(InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "ConfirmDeleteLineStudy", null) + e.LineStudy.Key +
                                              "?", InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "Confirmation", null), MessageBoxButton.YesNo) == MessageBoxResult.No);
            StockChartX.ContextMenu = null;
        }

        /// <summary>
        /// Delete removes every selected series through DeleteSeries and every selected line study
        /// directly, then refreshes once.
        /// </summary>
        private void StockChartX_KeyUp(object sender, KeyEventArgs e) {
            _isInEraseMode = false;
            if (e.Key == Key.Delete) {
                // Casts SelectedObjectsCollection to List<object>; a collection of another type
                // would throw here.
                var allSelected = (List<object>)StockChartX.SelectedObjectsCollection;
                foreach (var obj in allSelected) {
                    if (obj is Series) {
                        DeleteSeries((Series)obj);
                    }
                    else if (obj is LineStudy) {
                        StockChartX.RemoveObject((LineStudy)obj);
                    }
                }
                StockChartX.Update();
            }
        }

        /// <summary>
        /// The Add Indicator submenu reuses the main menu's items, but adds to the right-clicked
        /// panel instead of a new one.
        /// </summary>
        private void StockChartX_ChartPanelRightClick(object sender, ModulusFE.StockChartX.ChartPanelRightClickEventArgs e) {
            _isInEraseMode = false;
            StockChartX.ContextMenu = new ContextMenu();
            var indicatorMenuItem = new MenuItem {
                Header = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "AddIndicator", null),
                ItemsSource = MenuIndicators.ItemsSource,
                DisplayMemberPath = MenuIndicators.DisplayMemberPath
            };
            indicatorMenuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(
              (clickSender, eventArgs) => {
                  if (!(eventArgs.OriginalSource is MenuItem menuItem)) {
                      return;
                  }
                  var item = menuItem.DataContext as IndicatorMenuItemSource;
                  if (item == null) {
                      return;
                  }
                  AddIndicator(item.Indicator, e.Panel);
              }));
            StockChartX.ContextMenu.Items.Add(indicatorMenuItem);
        }

        /// <summary>
        /// In eraser mode a left click removes the study, ends the mode and restores the saved
        /// cursor.
        /// </summary>
        private void StockChartX_LineStudyLeftClick(object sender, ModulusFE.StockChartX.LineStudyMouseEventArgs e) {
            if (_isInEraseMode) {
                StockChartX.RemoveObject(e.LineStudy);
                StockChartX.Update();
                _isInEraseMode = false;
                Mouse.OverrideCursor = _prevCursor;
                StockChartX._panelsContainer.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// While erasing, every line study is deselected on each mouse move over a panel.
        /// </summary>
        private void StockChartX_ChartPanelMouseMove(object sender, ModulusFE.StockChartX.ChartPanelMouseMoveArgs e) {
            if (_isInEraseMode) {
                foreach (LineStudy ls in StockChartX.LineStudiesCollection) {
                    ls.Selected = false;
                }

            }
        }
        /// <summary>
        /// Deletes raised by the chart follow the same rules as menu and key deletes.
        /// </summary>
        private void _stockChartX_SeriesDeleteEvent(object sender, ModulusFE.StockChartX.SeriesDeleteEventArgs e) {
            DeleteSeries(e.Series);
        }

        private void _stockChartX_SeriesEditEvent(object sender, ModulusFE.StockChartX.SeriesEditEventArgs e) {
            switch (e.Series.OHLCType) {
                case ModulusFE.SeriesTypeOHLC.High: {
                    break;
                }
                case ModulusFE.SeriesTypeOHLC.Last: {
                    break;
                }
                case ModulusFE.SeriesTypeOHLC.Low: {
                    break;
                }
                case ModulusFE.SeriesTypeOHLC.Open: {
                    break;
                }
                case ModulusFE.SeriesTypeOHLC.Volume: {
                    break;
                }
                case ModulusFE.SeriesTypeOHLC.Indicator: {
                    break;
                }
            }
        }

        /// <summary>
        /// Handles a symbol picked in the comparison box. The box is cleared first; null picks, the
        /// chart symbol itself and symbols already compared are ignored.
        /// </summary>
        private void ChartComparisonAutoComplete_CommitRequested(object sender, EventArgs e) {
            var chartableSymbol = ChartComparisonAutoComplete.SelectedItem as AutoCompleSearchableBase;
            ChartComparisonAutoComplete.SelectedItem = null;
            if (chartableSymbol == null || ChartSymbol == chartableSymbol || ViewModel.SelectedItems.FirstOrDefault(item => item.Symbol == chartableSymbol) != null)
                return;
            StartBusyTask();
            // The same empty Background invoke as in SetChartPeriod, letting the busy state render
            // before series are added.
            Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(() => {
                return;
            }));
            // With no chart symbol and no comparisons, the pick becomes the chart symbol through
            // the view model's SelectedItem binding.
            if (ViewModel.SelectedItem == null && ViewModel.SelectedItems.Count < 1) {
                ViewModel.SelectedItem = chartableSymbol;
            }
            else {
                // The first comparison reshapes the layout: indicator panels are closed, the
                // volume panel is minimized, the comparison panel is maximized and the base symbol
                // is added to it.
                if (ViewModel.SelectedItems.Count() == 0) {
                    RemoveUselessIndicatorsPanels();
                    _comparisonPanel.Restore();
                    _volumePanel.Minimize();
                    _comparisonPanel.Maximize();
                    InitializeComparisonPanel();
                }
                // Each compared symbol gets its id on the main panel and id.Comparison on the
                // comparison panel; DeleteSeries relies on this naming.
                ModulusFE.Series priceserie = StockChartX.AddSeries(chartableSymbol.ACS_ID, _mainPanel.Index);
                priceserie.StrokeColor = FoxXChartingThemingFields.ChartSeriesStrokeColor;
                ModulusFE.Series serie = StockChartX.AddSeries(chartableSymbol.ACS_ID + ".Comparison", _comparisonPanel.Index);
                serie.Title = chartableSymbol.ACS_ID;
                // Assigning Series and ComparisonSeries here gives both the entry's random color,
                // replacing the theme color set on priceserie just before.
                ComparisonChartSymbol comparisonSymbol = new ComparisonChartSymbol { Symbol = chartableSymbol, Series = priceserie, ComparisonSeries = serie };
                ViewModel.SelectedItems.Add(comparisonSymbol);
            }
        }

        private void ComparisonSymbols_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Only the first added entry is used; it calls StartMoveSeries for that entry's
            // comparison series, and any exception goes to the application handler instead of
            // escaping the event.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
                try {
                    ((ComparisonChartSymbol)e.AddedItems[0]).Series._chartPanel.StartMoveSeries(((ComparisonChartSymbol)e.AddedItems[0]).ComparisonSeries, 1);
                }
                catch (Exception setValuesError) {
                    InfrastructureFacade.Instance.HandleException(setValuesError);
                }
        }

        private void DeleteFromComparisonListCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e) {
            e.CanExecute = true;
        }

        /// <summary>
        /// Removes both series of the entry, detaches its localization handler and drops it from
        /// SelectedItems; parameters of any other type are ignored.
        /// </summary>
        private void DeleteFromComparisonListCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            var param = e.Parameter as ComparisonChartSymbol;
            if (param != null) {
                StartBusyTask();
                StockChartX.RemoveSeries(param.Series.Name);
                StockChartX.RemoveSeries(param.ComparisonSeries.Name);
                param._localizationService.PropertyChanged -= param.Localization_PropertyChanged;
                ViewModel.SelectedItems.Remove(param);
            }
        }
        #endregion

        /// <summary>
        /// Adds the line study named by the clicked button's Tag; Enum.Parse throws for a tag that
        /// is not a StudyTypeEnum name.
        /// </summary>
        private void AddLineStudy(object sender, RoutedEventArgs e) {
            var studyType = (((Button)sender).Tag).ToString();
            LineStudy.StudyTypeEnum lST = (LineStudy.StudyTypeEnum)Enum.Parse(typeof(LineStudy.StudyTypeEnum), studyType);
            // Most studies take no extra parameters; GannFan gets its own set.
            object[] parameters = new object[0]; ;
            switch (lST) {
                case LineStudy.StudyTypeEnum.GannFan: {
                    parameters = new object[] { false, true, "d" };
                    break;
                }
            }
            var lineStudyName = lST.ToString();
            // Numbered like indicators: a third study of one type gets the suffix 2.
            var studyCount = StockChartX.GetLineStudyCountByType(lST);
            if (studyCount > 0) {
                lineStudyName += studyCount.ToString();
            }
            var study = StockChartX.AddLineStudy(lST, lineStudyName,
                                                 FoxXChartingThemingFields.ChartLineStudyStroke,
                                                 parameters);

            // Horizontal lines use the Special line pattern.
            if (lST == LineStudy.StudyTypeEnum.HorizontalLine) {
                study.StrokeType = LinePattern.Special;
            }

            // A StaticText study gets fixed text.
            if (study.GetType() == typeof(StaticText)) {
                StaticText myStaticText = ((StaticText)study);
                myStaticText.Text = @"Some other text for testing";
            }
            // Shape studies are filled with the dialog background color.
            if (study is IShapeAble) {
                ((IShapeAble)study).Fill = FoxXChartingThemingFields.ChartDialogsBackground;
            }
            // These handlers capture study and act only in eraser mode: entering selects it under
            // a cross cursor, and leaving deselects it and restores the saved cursor.
            if (study is IMouseAble) {
                ((IMouseAble)study).MouseEnter += (o, eventArgs) => {
                    if (_isInEraseMode) {
                        study.Selected = true;
                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Cross;
                    }
                };
                ((IMouseAble)study).MouseLeave += (o, eventArgs) => {
                    if (_isInEraseMode) {
                        study.Selected = false;
                        Mouse.OverrideCursor = _prevCursor;
                    }
                };
            }

            // Horizontal lines show their value on the right, read through
            // CustomHorLineValueGetter.
            if (lST == LineStudy.StudyTypeEnum.HorizontalLine) {
                study.ValuePresenterAlignment = LineStudy.ValuePresenterAlignmentType.Right;
                study.LineStudyValue = new CustomHorLineValueGetter(StockChartX);
            }
        }

        /// <summary>
        /// Saves the current cursor override before erasing, so it can be restored when the mode
        /// ends.
        /// </summary>
        private void EraserMenuItem_Click(object sender, RoutedEventArgs e) {
            _prevCursor = Mouse.OverrideCursor;
            _isInEraseMode = true;
        }

        private void btnDraw_Click(object sender, RoutedEventArgs e) {
            ToolbarLink.Visibility = (ToolbarLink.Visibility == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;
            CompareSymbols.Visibility = Visibility.Hidden;
        }

        #region Properties

        public sealed override ICommand SettingsCommand {
            get;
            set;
        }

        /// <summary>
        /// The dialog shares this view's DataContext, so settings act on the same view model; the
        /// popup takes its titles from the resources in Arabic and English and is sized to the
        /// settings view.
        /// </summary>
        private void ExecuteSettingsCommand(Object obj) {
            ChartSetting settingsView = new ChartSetting();
            settingsView.DataContext = DataContext;
            new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "ChartSetting", new System.Globalization.CultureInfo("ar")),
                          InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ChartModuleResx, "ChartSetting", new System.Globalization.CultureInfo("en")),
                          new System.Windows.Size(settingsView.Width, settingsView.Height),
                          System.Windows.Controls.Primitives.PlacementMode.Center) {
                FoxXPopupContent = settingsView,
                DisablePlacementTargetOnPopup = false,
                PlacementTarget = this
            }.ShowDialog();
        }

        public sealed override ICommand FilterCommand {
            get;
            set;
        }

        private void ExecuteFilterCommand(Object obj) {
            FilterExpander.IsExpanded = !FilterExpander.IsExpanded;
        }

        /// <summary>
        /// The symbol search box receives focus first.
        /// </summary>
        public override FrameworkElement FirstFocusControl {
            get {
                return AutoCompleteBoxChartItem;
            }
        }

        #endregion
    }
}

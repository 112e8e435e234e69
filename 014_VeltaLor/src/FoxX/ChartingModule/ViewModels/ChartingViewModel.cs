using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using Microsoft.Practices.Unity;
using ModulusFE;
using VeltaLor.FoxX.ChartingModule.Views;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.ChartingModule.ViewModels
{
    /// <summary>
    /// Chart of one symbol or index: loads its history for the chosen period into the view's data
    /// source, adds the feed's updates to it, and holds the chart's settings.
    /// </summary>
    public class ChartingViewModel : ViewModelBase
    {
        private AutoCompleSearchableBase _selectedItem;
        private ChartPeriods _chartPeriod = ChartPeriods.D11;
        private DateTime? _fromDate;
        private INotifyPropertyChanged _liveItem;
        private ObservableCollection<AutoCompleSearchableBase> _allSymbols;
        private Color _chartBackgroundColor;
        private Color _crossHairsColor;
        private Color _gridStrokeColor;
        private Brush _gridStroke;
        private bool _showCrossHairs;
        private bool _showGridLines;
        private bool _showInfoPanel;
        private InfoPanelPositionEnum _infoPanelPosition;

        public ChartingViewModel()
        {
            SelectedItems = new ObservableCollection<ChartsView.ComparisonChartSymbol>();
            ConfiguredScalePrecision = 2;
        }

        public ChartsView View { get; set; }

        /// <summary>
        /// The charted symbol or index.
        /// </summary>
        public AutoCompleSearchableBase SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem == value)
                    return;
                _selectedItem = value;
                OnPropertyChanged("SelectedItem");
                LoadData();
            }
        }

        /// <summary>
        /// The market structure's symbols and indices, offered to the chart's symbol boxes.
        /// </summary>
        public ObservableCollection<AutoCompleSearchableBase> AllSymbols
        {
            get
            {
                if (_allSymbols == null)
                {
                    var marketStructure = InfrastructureFacade.Instance.Container.Resolve<IMarketStructure>();
                    _allSymbols = new ObservableCollection<AutoCompleSearchableBase>(marketStructure.TradingSymbols.Concat<AutoCompleSearchableBase>(marketStructure.TradingIndices));
                }
                return _allSymbols;
            }
        }

        /// <summary>
        /// The symbols compared with the charted one.
        /// </summary>
        public ObservableCollection<ChartsView.ComparisonChartSymbol> SelectedItems { get; private set; }

        public ChartPeriods ChartPeriod
        {
            get { return _chartPeriod; }
            set
            {
                _chartPeriod = value;
                if (View != null)
                    View.SetChartPeriod(value, false);
                OnPropertyChanged("ChartPeriod");
                LoadData();
            }
        }

        public bool IsVolumeMinimized { get; set; }

        public int ConfiguredScalePrecision { get; set; }

        public Color ChartBackgroundColor
        {
            get { return _chartBackgroundColor; }
            set
            {
                _chartBackgroundColor = value;
                OnPropertyChanged("ChartBackgroundColor");
                OnPropertyChanged("ChartBackgroundBrush");
            }
        }

        public Brush ChartBackgroundBrush
        {
            get { return new SolidColorBrush(_chartBackgroundColor); }
        }

        public Color CrossHairsColor
        {
            get { return _crossHairsColor; }
            set
            {
                _crossHairsColor = value;
                OnPropertyChanged("CrossHairsColor");
                OnPropertyChanged("CrossHairsStroke");
            }
        }

        public byte CrossHairsOpacity
        {
            get { return _crossHairsColor.A; }
            set { CrossHairsColor = Color.FromArgb(value, _crossHairsColor.R, _crossHairsColor.G, _crossHairsColor.B); }
        }

        public Brush CrossHairsStroke
        {
            get { return new SolidColorBrush(_crossHairsColor); }
        }

        public bool ShowCrossHairs
        {
            get { return _showCrossHairs; }
            set
            {
                _showCrossHairs = value;
                OnPropertyChanged("ShowCrossHairs");
            }
        }

        public Color GridStrokeColor
        {
            get { return _gridStrokeColor; }
            set
            {
                _gridStrokeColor = value;
                GridStroke = new SolidColorBrush(value);
                OnPropertyChanged("GridStrokeColor");
            }
        }

        public byte GridStrokeOpacity
        {
            get { return _gridStrokeColor.A; }
            set { GridStrokeColor = Color.FromArgb(value, _gridStrokeColor.R, _gridStrokeColor.G, _gridStrokeColor.B); }
        }

        public Brush GridStroke
        {
            get { return _gridStroke; }
            set
            {
                _gridStroke = value;
                OnPropertyChanged("GridStroke");
            }
        }

        public bool ShowGridLines
        {
            get { return _showGridLines; }
            set
            {
                _showGridLines = value;
                OnPropertyChanged("ShowGridLines");
            }
        }

        public bool ShowInfoPanel
        {
            get { return _showInfoPanel; }
            set
            {
                _showInfoPanel = value;
                InfoPanelPosition = value ? InfoPanelPositionEnum.Floating : InfoPanelPositionEnum.None;
                OnPropertyChanged("ShowInfoPanel");
            }
        }

        public InfoPanelPositionEnum InfoPanelPosition
        {
            get { return _infoPanelPosition; }
            set
            {
                _infoPanelPosition = value;
                OnPropertyChanged("InfoPanelPosition");
            }
        }

        /// <summary>
        /// Charts from the given date on, in the daily period that reaches it.
        /// </summary>
        public void SetPeriod(DateTime fromDate)
        {
            _fromDate = fromDate;
            var days = (DateTime.Today - fromDate.Date).TotalDays;
            ChartPeriod = days <= 31 ? ChartPeriods.M1 : days <= 92 ? ChartPeriods.M3 : days <= 183 ? ChartPeriods.M6
                : days <= 366 ? ChartPeriods.Y1 : days <= 731 ? ChartPeriods.Y2 : days <= 1096 ? ChartPeriods.Y3
                : days <= 1827 ? ChartPeriods.Y5 : ChartPeriods.Y10;
        }

        /// <summary>
        /// First day a period shows: D1..D7 are intraday days with their bar length, M and Y are daily bars.
        /// </summary>
        public static DateTime GetFromDate(ChartPeriods period, DateTime today)
        {
            var name = period.ToString();
            int count = name[0] == 'Y' ? int.Parse(name.Substring(1)) : name[1] - '0';
            switch (name[0])
            {
                case 'M': return today.AddMonths(-count);
                case 'Y': return today.AddYears(-count);
                default: return today.AddDays(1 - count);
            }
        }

        public static bool IsIntraday(ChartPeriods period)
        {
            return period.ToString()[0] == 'D';
        }

        private void LoadData()
        {
            ReleaseLiveItem();
            if (View == null || _selectedItem == null)
                return;
            var fromDate = _fromDate ?? GetFromDate(_chartPeriod, DateTime.Today);
            _fromDate = null;
            var historicalDataService = InfrastructureFacade.Instance.Container.Resolve<IHistoricalDataService>();
            var symbols = new List<AutoCompleSearchableBase> { _selectedItem };
            var index = _selectedItem as Index;
            List<ITickItem> items;
            if (index != null)
                items = historicalDataService.GetItemsFromDate<IndexFeedModel>(IsIntraday(_chartPeriod) ? RequestType.Intraday : RequestType.History, SortType.Desc, fromDate, symbols).Cast<ITickItem>().ToList();
            else if (IsIntraday(_chartPeriod))
                items = historicalDataService.GetItemsFromDate<TradeFeedModel>(RequestType.Intraday, SortType.Desc, fromDate, symbols).Cast<ITickItem>().ToList();
            else
                items = historicalDataService.GetItemsFromDate<SymbolPriceFeedModel>(RequestType.History, SortType.Desc, fromDate, symbols).Cast<ITickItem>().ToList();
            View.DataSource = new ObservableCollection<ITickItem>(items);

            var symbol = _selectedItem as Symbol;
            _liveItem = index != null ? (INotifyPropertyChanged)index.IndexFeedModel : symbol != null ? symbol.PriceFeedModel : null;
            if (_liveItem != null)
                _liveItem.PropertyChanged += LiveItemPropertyChanged;
        }

        /// <summary>
        /// Adds each trade of a symbol once its volume is set, and each index message once its time is set
        /// (a copy, with the message's own value and volume): an intraday chart gets the trade with its own
        /// volume, a daily one the day's bar. The feed raises these on its thread; the point is added on the view's.
        /// </summary>
        private void LiveItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (View == null || View.DataSource == null)
                return;
            var priceFeed = sender as SymbolPriceFeedModel;
            ITickItem item = null;
            if (priceFeed != null && e.PropertyName == "LastVolumeTraded")
                item = !IsIntraday(_chartPeriod) ? (ITickItem)priceFeed : new TradeFeedModel
                {
                    Symbol = (Symbol)_selectedItem,
                    ExecutionTime = priceFeed.TimeStamp,
                    TradePrice = priceFeed.Price,
                    TradeQuantity = priceFeed.LastVolumeTraded ?? 0
                };
            else if (e.PropertyName == "MessageTime")
                item = (ITickItem)((IndexFeedModel)sender).Clone();
            var dataSource = View.DataSource;
            if (item != null)
                View.Dispatcher.BeginInvoke(new Action(() => dataSource.Add(item)));
        }

        private void ReleaseLiveItem()
        {
            if (_liveItem != null)
                _liveItem.PropertyChanged -= LiveItemPropertyChanged;
            _liveItem = null;
        }

        public override void ViewClosing()
        {
            ReleaseLiveItem();
            if (View != null)
                View.ViewClosing();
            base.ViewClosing();
        }
    }
}

/*
 * Stand-in for ModulusFE.StockChartX, written for this project: a plain WPF control that keeps the
 * chart's panels, series and their values, indicators and line studies, so the appended values can
 * be read back. The drawing engine is not rebuilt: nothing is painted, and the mouse events of the
 * drawn chart (clicks on series, studies and panels) are declared for the views but never raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ModulusFE.Exceptions;
using ModulusFE.Indicators;
using ModulusFE.LineStudies;

namespace ModulusFE
{
    public enum ChartTypeEnum
    {
        OHLC,
        CandleVolume
    }

    public enum TickCompressionEnum
    {
        Time
    }

    public enum InfoPanelPositionEnum
    {
        None,
        Floating
    }

    public class StockChartX : Control, IDisposable
    {
        #region Event arguments

        public class SeriesRightClickEventArgs : EventArgs
        {
            public Series Series { get; set; }
        }

        public class SeriesBeforeDeleteEventArgs : EventArgs
        {
            public Series Series { get; set; }
            public bool CancelDelete { get; set; }
        }

        public class SeriesDeleteEventArgs : EventArgs
        {
            public Series Series { get; set; }
        }

        public class SeriesEditEventArgs : EventArgs
        {
            public Series Series { get; set; }
        }

        public class LineStudiesRightClickEventArgs : EventArgs
        {
            public LineStudy LineStudy { get; set; }
        }

        public class LineStudyBeforeDeleteEventArgs : EventArgs
        {
            public LineStudy LineStudy { get; set; }
            public bool CancelDelete { get; set; }
        }

        public class LineStudyMouseEventArgs : EventArgs
        {
            public LineStudy LineStudy { get; set; }
        }

        public class ChartPanelRightClickEventArgs : EventArgs
        {
            public ChartPanel Panel { get; set; }
        }

        public class ChartPanelMouseMoveArgs : EventArgs
        {
            public ChartPanel Panel { get; set; }
        }

        #endregion

        #region Dependency properties

        public static readonly DependencyProperty CalendarBackgroundProperty = Register("CalendarBackground", typeof(Brush), null);
        public static readonly DependencyProperty LineStudyPropertyDialogBackgroundProperty = Register("LineStudyPropertyDialogBackground", typeof(Brush), null);
        public static readonly DependencyProperty IndicatorDialogBackgroundProperty = Register("IndicatorDialogBackground", typeof(Brush), null);
        public static readonly DependencyProperty InfoPanelLabelsBackgroundProperty = Register("InfoPanelLabelsBackground", typeof(Brush), null);
        public static readonly DependencyProperty InfoPanelValuesBackgroundProperty = Register("InfoPanelValuesBackground", typeof(Brush), null);
        public static readonly DependencyProperty InfoPanelLabelsForegroundProperty = Register("InfoPanelLabelsForeground", typeof(Brush), null);
        public static readonly DependencyProperty InfoPanelValuesForegroundProperty = Register("InfoPanelValuesForeground", typeof(Brush), null);
        public static readonly DependencyProperty CrossHairsStrokeProperty = Register("CrossHairsStroke", typeof(Brush), null);
        public static readonly DependencyProperty CrossHairsProperty = Register("CrossHairs", typeof(bool), false);
        public static readonly DependencyProperty XGridProperty = Register("XGrid", typeof(bool), false);
        public static readonly DependencyProperty YGridProperty = Register("YGrid", typeof(bool), false);
        public static readonly DependencyProperty GridStrokeProperty = Register("GridStroke", typeof(Brush), null);
        public static readonly DependencyProperty InfoPanelPositionProperty = Register("InfoPanelPosition", typeof(InfoPanelPositionEnum), InfoPanelPositionEnum.None);

        private static DependencyProperty Register(string name, Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(StockChartX), new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public Brush CrossHairsStroke
        {
            get { return (Brush)GetValue(CrossHairsStrokeProperty); }
            set { SetValue(CrossHairsStrokeProperty, value); }
        }

        public bool CrossHairs
        {
            get { return (bool)GetValue(CrossHairsProperty); }
            set { SetValue(CrossHairsProperty, value); }
        }

        public bool XGrid
        {
            get { return (bool)GetValue(XGridProperty); }
            set { SetValue(XGridProperty, value); }
        }

        public bool YGrid
        {
            get { return (bool)GetValue(YGridProperty); }
            set { SetValue(YGridProperty, value); }
        }

        public Brush GridStroke
        {
            get { return (Brush)GetValue(GridStrokeProperty); }
            set { SetValue(GridStrokeProperty, value); }
        }

        public InfoPanelPositionEnum InfoPanelPosition
        {
            get { return (InfoPanelPositionEnum)GetValue(InfoPanelPositionProperty); }
            set { SetValue(InfoPanelPositionProperty, value); }
        }

        #endregion

        public readonly ChartCalendar _calendar = new ChartCalendar();
        public readonly PanelsBar _panelsBar = new PanelsBar();
        public readonly PanelsContainer _panelsContainer;

        private readonly List<Series> _series = new List<Series>();
        private readonly List<LineStudy> _lineStudies = new List<LineStudy>();
        private readonly ChartScrollerProperties _chartScrollerProperties = new ChartScrollerProperties();
        private int _nextPanelIndex;
        private bool _frozen;

        public StockChartX()
        {
            _panelsContainer = new PanelsContainer(this);
            // A template of its own, so the control is ready to set up as soon as it is created.
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            Template = new ControlTemplate(typeof(StockChartX)) { VisualTree = border };
            TickPeriodicity = 60;
        }

        #region Events

        public event EventHandler<SeriesRightClickEventArgs> SeriesRightClick;
        public event EventHandler<SeriesBeforeDeleteEventArgs> SeriesBeforeDelete;
        public event EventHandler<SeriesDeleteEventArgs> SeriesDeleteEvent;
        public event EventHandler<SeriesEditEventArgs> SeriesEditEvent;
        public event EventHandler<LineStudiesRightClickEventArgs> LineStudyRightClick;
        public event EventHandler<LineStudyBeforeDeleteEventArgs> LineStudyBeforeDelete;
        public event EventHandler<LineStudyMouseEventArgs> LineStudyLeftClick;
        public event EventHandler<ChartPanelRightClickEventArgs> ChartPanelRightClick;
        public event EventHandler<ChartPanelMouseMoveArgs> ChartPanelMouseMove;

        /// <summary>Asks the SeriesBeforeDelete handlers; true when one of them cancels the delete.</summary>
        public bool FireIndicatorBeforeDelete(Series series)
        {
            var args = new SeriesBeforeDeleteEventArgs { Series = series };
            var handler = SeriesBeforeDelete;
            if (handler != null)
                handler(this, args);
            return args.CancelDelete;
        }

        #endregion

        #region Settings

        public string Symbol { get; set; }
        public ChartTypeEnum ChartType { get; set; }
        public TickCompressionEnum TickCompressionType { get; set; }

        /// <summary>Length in seconds of the bars that ticks are gathered into.</summary>
        public int TickPeriodicity { get; set; }

        public bool RealTimeXLabels { get; set; }
        public double PanelMinHeight { get; set; }
        public Brush FontForeground { get; set; }
        public int RightChartSpace { get; set; }
        public bool UseVolumeUpDownColors { get; set; }
        public bool ThreeDStyle { get; set; }
        public double VolumeDivisor { get; set; }
        public string VolumePostfixLetter { get; set; }
        public int ScalePrecision { get; set; }
        public double InfoPanelFontSize { get; set; }
        public int MaxVisibleRecords { get; set; }
        public int FirstVisibleRecord { get; set; }

        public ChartScrollerProperties ChartScrollerProperties
        {
            get { return _chartScrollerProperties; }
        }

        #endregion

        #region Panels

        public IEnumerable<ChartPanel> PanelsCollection
        {
            get { return _panelsContainer.Panels; }
        }

        public ChartPanel AddChartPanel()
        {
            return AddChartPanel(ChartPanel.PositionType.None);
        }

        /// <summary>Adds a panel at the bottom, or right under the first (main) panel.</summary>
        public ChartPanel AddChartPanel(ChartPanel.PositionType position)
        {
            var panel = new ChartPanel(_panelsContainer, _nextPanelIndex++);
            List<ChartPanel> panels = _panelsContainer.PanelList;
            if (position == ChartPanel.PositionType.BottomOfMainPanel && panels.Count > 0)
                panels.Insert(1, panel);
            else
                panels.Add(panel);
            return panel;
        }

        public void SetPanelHeight(int panelIndex, double height)
        {
            PanelByIndex(panelIndex).Height = height;
        }

        private ChartPanel PanelByIndex(int panelIndex)
        {
            ChartPanel panel = _panelsContainer.Panels.FirstOrDefault(p => p.Index == panelIndex);
            if (panel == null)
                throw new ArgumentOutOfRangeException("panelIndex", "The chart has no panel " + panelIndex + ".");
            return panel;
        }

        internal void RemovePanelSeries(ChartPanel panel)
        {
            _series.RemoveAll(s => s.Panel == panel);
        }

        #endregion

        #region Series

        public IEnumerable<Series> SeriesCollection
        {
            get { return _series; }
        }

        /// <summary>The series of the chart's Symbol that shows the given price or its volume.</summary>
        public Series this[SeriesTypeOHLC type]
        {
            get { return GetSeriesByName(Symbol + Suffix(type)); }
        }

        public Series GetSeriesByName(string name)
        {
            return _series.FirstOrDefault(s => s.Name == name);
        }

        /// <summary>Adds a single-line series; null when the chart has one of that name already.</summary>
        public Series AddSeries(string name, int panelIndex)
        {
            if (GetSeriesByName(name) != null)
                return null;
            var series = new Series(name, SeriesTypeOHLC.Indicator, PanelByIndex(panelIndex));
            _series.Add(series);
            return series;
        }

        /// <summary>The open, high, low and last series of a symbol ("symbol.open" ... "symbol.close"), in that order.</summary>
        public Series[] AddOHLCSeries(string symbol, int panelIndex)
        {
            return new[] { SeriesTypeOHLC.Open, SeriesTypeOHLC.High, SeriesTypeOHLC.Low, SeriesTypeOHLC.Last }
                .Select(type => GetOrAddSeries(symbol, type, panelIndex))
                .ToArray();
        }

        /// <summary>The volume series of a symbol ("symbol.volume").</summary>
        public Series AddVolumeSeries(string symbol, int panelIndex)
        {
            return GetOrAddSeries(symbol, SeriesTypeOHLC.Volume, panelIndex);
        }

        private Series GetOrAddSeries(string symbol, SeriesTypeOHLC type, int panelIndex)
        {
            Series series = GetSeriesByName(symbol + Suffix(type));
            if (series == null)
            {
                series = new Series(symbol + Suffix(type), type, PanelByIndex(panelIndex));
                _series.Add(series);
            }
            return series;
        }

        private static string Suffix(SeriesTypeOHLC type)
        {
            switch (type)
            {
                case SeriesTypeOHLC.Open: return ".open";
                case SeriesTypeOHLC.High: return ".high";
                case SeriesTypeOHLC.Low: return ".low";
                case SeriesTypeOHLC.Last: return ".close";
                case SeriesTypeOHLC.Volume: return ".volume";
                default: return string.Empty;
            }
        }

        public void RemoveSeries(string name)
        {
            _series.RemoveAll(s => s.Name == name);
        }

        public void RemoveSeries(Series series)
        {
            _series.Remove(series);
        }

        /// <summary>Empties every series, keeping the series themselves.</summary>
        public void ClearAllSeries()
        {
            foreach (Series series in _series)
                series.SeriesEntry.Data.Clear();
            FirstVisibleRecord = 0;
        }

        /// <summary>Takes every series, panel and line study off the chart.</summary>
        public void ClearAll()
        {
            _series.Clear();
            _lineStudies.Clear();
            _panelsContainer.PanelList.Clear();
            _panelsContainer._maximizedPanel = null;
            _panelsBar.DeleteAll();
            FirstVisibleRecord = 0;
        }

        /// <summary>The number of distinct record times over all series.</summary>
        public int RecordCount
        {
            get { return _series.SelectMany(s => s.SeriesEntry.Data).Select(d => d.TimeStamp).Distinct().Count(); }
        }

        public void ResetZoom()
        {
            FirstVisibleRecord = 0;
        }

        #endregion

        #region Appending values

        public void AppendValue(string seriesName, DateTime timeStamp, double? value)
        {
            RequireSeries(seriesName).SeriesEntry.SetValue(timeStamp, value);
        }

        public void AppendOHLCValues(string symbol, DateTime timeStamp, double? open, double? high, double? low, double? close)
        {
            Series[] ohlc = RequireOHLC(symbol);
            ohlc[0].SeriesEntry.SetValue(timeStamp, open);
            ohlc[1].SeriesEntry.SetValue(timeStamp, high);
            ohlc[2].SeriesEntry.SetValue(timeStamp, low);
            ohlc[3].SeriesEntry.SetValue(timeStamp, close);
        }

        public void AppendVolumeValue(string symbol, DateTime timeStamp, double? volume)
        {
            RequireSeries(symbol + Suffix(SeriesTypeOHLC.Volume)).SeriesEntry.SetValue(timeStamp, volume);
        }

        /// <summary>
        /// Adds a trade to the bar of TickPeriodicity seconds it falls in: the bar's first price is
        /// its open, the highest and lowest its high and low, the latest its close, and the volumes
        /// add up in the symbol's volume series where it has one.
        /// </summary>
        public void AppendTickValue(string symbol, DateTime timeStamp, double price, double volume)
        {
            Series[] ohlc = RequireOHLC(symbol);
            long barTicks = Math.Max(1, TickPeriodicity) * TimeSpan.TicksPerSecond;
            var bar = new DateTime(timeStamp.Ticks - timeStamp.Ticks % barTicks, timeStamp.Kind);

            DataEntry open = ohlc[0].SeriesEntry.EntryAt(bar);
            DataEntry high = ohlc[1].SeriesEntry.EntryAt(bar);
            DataEntry low = ohlc[2].SeriesEntry.EntryAt(bar);
            if (open == null || open.Value == null)
                ohlc[0].SeriesEntry.SetValue(bar, price);
            ohlc[1].SeriesEntry.SetValue(bar, high == null || high.Value == null ? price : Math.Max(high.Value.Value, price));
            ohlc[2].SeriesEntry.SetValue(bar, low == null || low.Value == null ? price : Math.Min(low.Value.Value, price));
            ohlc[3].SeriesEntry.SetValue(bar, price);

            Series volumeSeries = GetSeriesByName(symbol + Suffix(SeriesTypeOHLC.Volume));
            if (volumeSeries != null)
            {
                DataEntry barVolume = volumeSeries.SeriesEntry.EntryAt(bar);
                volumeSeries.SeriesEntry.SetValue(bar, (barVolume == null ? 0 : barVolume.Value ?? 0) + volume);
            }
        }

        private Series RequireSeries(string name)
        {
            Series series = GetSeriesByName(name);
            if (series == null)
                throw new SeriesDoesNotExistsException(name);
            return series;
        }

        private Series[] RequireOHLC(string symbol)
        {
            return new[] { SeriesTypeOHLC.Open, SeriesTypeOHLC.High, SeriesTypeOHLC.Low, SeriesTypeOHLC.Last }
                .Select(type => RequireSeries(symbol + Suffix(type)))
                .ToArray();
        }

        #endregion

        #region Indicators and line studies

        /// <summary>Adds an indicator series to the panel; null when the chart has a series of that name.</summary>
        public Indicator AddIndicator(IndicatorType indicatorType, string name, ChartPanel panel, bool userParams, bool recalculate)
        {
            if (GetSeriesByName(name) != null)
                return null;
            var indicator = new Indicator(name, indicatorType, panel);
            _series.Add(indicator);
            return indicator;
        }

        public int GetIndicatorCountByType(IndicatorType indicatorType)
        {
            return _series.OfType<Indicator>().Count(i => i.IndicatorType == indicatorType);
        }

        public IEnumerable<LineStudy> LineStudiesCollection
        {
            get { return _lineStudies; }
        }

        public LineStudy AddLineStudy(LineStudy.StudyTypeEnum studyType, string key, Brush stroke, object[] parameters)
        {
            LineStudy study = studyType == LineStudy.StudyTypeEnum.StaticText
                ? new StaticText(key, stroke, parameters)
                : new LineStudy(studyType, key, stroke, parameters);
            _lineStudies.Add(study);
            return study;
        }

        public int GetLineStudyCountByType(LineStudy.StudyTypeEnum studyType)
        {
            return _lineStudies.Count(s => s.StudyType == studyType);
        }

        public void RemoveObject(LineStudy lineStudy)
        {
            _lineStudies.Remove(lineStudy);
        }

        /// <summary>The selected line studies, in a new list.</summary>
        public IEnumerable<object> SelectedObjectsCollection
        {
            get { return _lineStudies.Where(s => s.Selected).Cast<object>().ToList(); }
        }

        #endregion

        #region Updating

        /// <summary>Holds back redrawing until Melt.</summary>
        public void Freeze()
        {
            _frozen = true;
        }

        public void Melt()
        {
            _frozen = false;
            Update();
        }

        public void Update()
        {
            if (!_frozen)
                InvalidateVisual();
        }

        public void Update(bool force)
        {
            if (force || !_frozen)
                InvalidateVisual();
        }

        public void UpdateByTimer()
        {
            Update();
        }

        public void UpdateScrollerVisual()
        {
            Update();
        }

        #endregion

        public void Dispose()
        {
            ClearAll();
        }
    }
}

/*
 * Stand-in for ModulusFE.StockChartX, written for this project: the chart's panels (each holding
 * series), the container that keeps them in order with their state, the bar of minimized panels and
 * the time axis. They are plain WPF controls; nothing is drawn in them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ModulusFE
{
    public class ChartPanel : Control
    {
        public enum PositionType
        {
            None,
            BottomOfMainPanel
        }

        public enum StateType
        {
            Normal,
            Maximize,
            Minimize
        }

        public static readonly DependencyProperty YAxesBackgroundProperty =
            DependencyProperty.Register("YAxesBackground", typeof(Brush), typeof(ChartPanel));

        public static readonly DependencyProperty TitleBarBackgroundProperty =
            DependencyProperty.Register("TitleBarBackground", typeof(Brush), typeof(ChartPanel));

        public PanelsContainer _panelsContainer;

        internal ChartPanel(PanelsContainer container, int index)
        {
            _panelsContainer = container;
            Index = index;
            Title = string.Empty;
        }

        /// <summary>The panel's number in its chart; series are added to a panel by it.</summary>
        public int Index { get; private set; }

        public string Title { get; set; }
        public bool CloseBox { get; set; }
        public bool MinimizeBox { get; set; }
        public bool MaximizeBox { get; set; }
        public string YAxisPostFix { get; set; }
        public int YAxisScalePrecision { get; set; }
        public StateType State { get; internal set; }

        public bool Visible
        {
            get { return State != StateType.Minimize; }
        }

        public void Maximize()
        {
            _panelsContainer.MaximizePanel(this);
        }

        public void Minimize()
        {
            _panelsContainer.MinimizePanel(this);
        }

        public void Restore()
        {
            _panelsContainer.RestorePanel(this);
        }

        /// <summary>The y scale follows the values; no scale is kept that could be reset.</summary>
        public void ResetYScale()
        {
        }

        /// <summary>The panels of a chart share its records, so this shows all of them again.</summary>
        public void ResetZoom()
        {
            _panelsContainer._chart.ResetZoom();
        }

        /// <summary>Starts dragging a series to another panel by mouse; that needs the drawn chart.</summary>
        public void StartMoveSeries(Series series, int mode)
        {
        }
    }

    /// <summary>Holds a chart's panels from top to bottom.</summary>
    public class PanelsContainer : Control
    {
        internal readonly StockChartX _chart;
        private readonly List<ChartPanel> _panels = new List<ChartPanel>();
        public ChartPanel _maximizedPanel;

        internal PanelsContainer(StockChartX chart)
        {
            _chart = chart;
        }

        public IEnumerable<ChartPanel> Panels
        {
            get { return _panels; }
        }

        internal List<ChartPanel> PanelList
        {
            get { return _panels; }
        }

        /// <summary>Takes the panel and its series off the chart.</summary>
        public void ClosePanel(ChartPanel panel)
        {
            RestorePanel(panel);
            _panels.Remove(panel);
            _chart.RemovePanelSeries(panel);
        }

        public void MinimizePanel(ChartPanel panel)
        {
            if (_maximizedPanel == panel)
                _maximizedPanel = null;
            panel.State = ChartPanel.StateType.Minimize;
            _chart._panelsBar.Add(panel);
        }

        public void RestorePanel(ChartPanel panel)
        {
            if (_maximizedPanel == panel)
                _maximizedPanel = null;
            panel.State = ChartPanel.StateType.Normal;
            _chart._panelsBar.Remove(panel);
        }

        internal void MaximizePanel(ChartPanel panel)
        {
            if (_maximizedPanel != null && _maximizedPanel != panel)
                _maximizedPanel.State = ChartPanel.StateType.Normal;
            RestorePanel(panel);
            panel.State = ChartPanel.StateType.Maximize;
            _maximizedPanel = panel;
        }
    }

    /// <summary>The bar that lists the minimized panels.</summary>
    public class PanelsBar : Control
    {
        private readonly List<ChartPanel> _minimized = new List<ChartPanel>();

        internal void Add(ChartPanel panel)
        {
            if (!_minimized.Contains(panel))
                _minimized.Add(panel);
        }

        internal void Remove(ChartPanel panel)
        {
            _minimized.Remove(panel);
        }

        /// <summary>Empties the bar.</summary>
        public void DeleteAll()
        {
            _minimized.Clear();
        }
    }

    /// <summary>The time axis under the panels.</summary>
    public class ChartCalendar : Control
    {
        public void Paint()
        {
            InvalidateVisual();
        }
    }

    /// <summary>Size and colours of the scroller under the chart.</summary>
    public class ChartScrollerProperties
    {
        public double Height { get; set; }
        public Brush Background { get; set; }
        public Brush TrendBackground { get; set; }
        public Brush ThumbBackground { get; set; }
    }
}

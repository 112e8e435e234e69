// Stand-in for the Infragistics WPF control Infragistics.Windows.DockManager.SplitPane, written for this project from its callers.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace Infragistics.Windows.DockManager
{
    /// <summary>
    /// A pane that shares its space among its Panes (content panes, tab groups or other split
    /// panes), one below the other.
    /// </summary>
    [ContentProperty("Panes")]
    public class SplitPane : ItemsControl
    {
        private readonly ObservableCollection<FrameworkElement> panes = new ObservableCollection<FrameworkElement>();

        public SplitPane()
        {
            var grid = new FrameworkElementFactory(typeof(UniformGrid));
            grid.SetValue(UniformGrid.ColumnsProperty, 1);
            ItemsPanel = new ItemsPanelTemplate(grid);
            ItemsSource = panes;
        }

        public ObservableCollection<FrameworkElement> Panes
        {
            get { return panes; }
        }

        /// <summary>
        /// The dock manager whose Panes hold this pane.
        /// </summary>
        internal XamDockManager Manager { get; set; }
    }
}

// Stand-in for the Infragistics WPF control Infragistics.Windows.Ribbon.RibbonTabItem, written for this project from its callers.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Infragistics.Windows.Ribbon
{
    /// <summary>
    /// A ribbon tab whose content is its RibbonGroups, side by side.
    /// </summary>
    [ContentProperty("RibbonGroups")]
    public class RibbonTabItem : TabItem
    {
        private readonly ObservableCollection<RibbonGroup> ribbonGroups = new ObservableCollection<RibbonGroup>();

        public RibbonTabItem()
        {
            var row = new FrameworkElementFactory(typeof(StackPanel));
            row.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            Content = new ItemsControl { ItemsSource = ribbonGroups, ItemsPanel = new ItemsPanelTemplate(row) };
        }

        public ObservableCollection<RibbonGroup> RibbonGroups
        {
            get { return ribbonGroups; }
        }
    }
}

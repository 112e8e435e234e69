// Stand-in for the Infragistics WPF control Infragistics.Windows.Ribbon.XamRibbon, written for this project from its callers.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Infragistics.Windows.Ribbon
{
    /// <summary>
    /// A ribbon: its Tabs are shown as tabs, the selected one showing its groups of tools.
    /// </summary>
    [ContentProperty("Tabs")]
    public class XamRibbon : TabControl
    {
        private readonly ObservableCollection<RibbonTabItem> tabs = new ObservableCollection<RibbonTabItem>();
        private readonly ObservableCollection<ContextualTabGroup> contextualTabGroups = new ObservableCollection<ContextualTabGroup>();

        public XamRibbon()
        {
            ItemsSource = tabs;
        }

        public ObservableCollection<RibbonTabItem> Tabs
        {
            get { return tabs; }
        }

        public ObservableCollection<ContextualTabGroup> ContextualTabGroups
        {
            get { return contextualTabGroups; }
        }
    }

    /// <summary>
    /// A group of tabs that the ribbon shows only in a given context.
    /// </summary>
    public class ContextualTabGroup : DependencyObject
    {
    }
}

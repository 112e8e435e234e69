// Stand-in for the Infragistics WPF control Infragistics.Windows.DockManager.TabGroupPane, written for this project from its callers.
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Infragistics.Windows.DockManager
{
    /// <summary>
    /// Content panes shown as tabs, each tab headed by its pane's Header. The tab strip shows only
    /// while the group holds more than one pane.
    /// </summary>
    public class TabGroupPane : TabControl
    {
        public bool IsTabItemAreaVisible
        {
            get { return Items.Count > 1; }
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var tab = element as TabItem;
            var pane = item as ContentPane;
            if (tab != null && pane != null)
                tab.SetBinding(HeaderedContentControl.HeaderProperty, new Binding("Header") { Source = pane });
            UpdateTabItemArea();
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            UpdateTabItemArea();
        }

        private void UpdateTabItemArea()
        {
            foreach (var item in Items)
            {
                var tab = ItemContainerGenerator.ContainerFromItem(item) as TabItem;
                if (tab != null)
                    tab.Visibility = IsTabItemAreaVisible ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}

// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions.Behaviors), written for this project from its callers.
using System.Windows;
using System.Windows.Media;

namespace Microsoft.Practices.Prism.Regions.Behaviors
{
    /// <summary>
    /// Creates the region named by the RegionName of TargetElement, through the adapter mapped to
    /// the element's type, and adds it to the region manager set on the element or its nearest
    /// ancestor. When no manager is found yet, it tries again once the element is loaded.
    /// </summary>
    public class DelayedRegionCreationBehavior
    {
        private readonly RegionAdapterMappings regionAdapterMappings;

        public DelayedRegionCreationBehavior(RegionAdapterMappings regionAdapterMappings)
        {
            this.regionAdapterMappings = regionAdapterMappings;
        }

        public DependencyObject TargetElement { get; set; }

        public void Attach()
        {
            var element = TargetElement as FrameworkElement;
            if (!TryCreateRegion() && element != null)
                element.Loaded += OnTargetElementLoaded;
        }

        private void OnTargetElementLoaded(object sender, RoutedEventArgs e)
        {
            ((FrameworkElement)sender).Loaded -= OnTargetElementLoaded;
            TryCreateRegion();
        }

        /// <summary>False while the element has a region name and no region but no manager is found.</summary>
        private bool TryCreateRegion()
        {
            string regionName = RegionManager.GetRegionName(TargetElement);
            if (regionName == null || RegionManager.GetObservableRegion(TargetElement).Value != null)
                return true;
            IRegionManager regionManager = FindRegionManager(TargetElement);
            if (regionManager == null)
                return false;
            IRegion region = regionAdapterMappings.GetMapping(TargetElement.GetType()).Initialize(TargetElement, regionName);
            regionManager.Regions.Add(region);
            return true;
        }

        private static IRegionManager FindRegionManager(DependencyObject element)
        {
            for (DependencyObject current = element; current != null; current = LogicalTreeHelper.GetParent(current) ?? (current is Visual ? VisualTreeHelper.GetParent(current) : null))
            {
                IRegionManager regionManager = RegionManager.GetRegionManager(current);
                if (regionManager != null)
                    return regionManager;
            }
            return null;
        }
    }
}

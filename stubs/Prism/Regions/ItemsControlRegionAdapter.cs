// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions), written for this project from its callers.
using System.Linq;
using System.Windows.Controls;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>Shows every view of the region as an item of an ItemsControl (such as the shell's tool bar areas).</summary>
    public class ItemsControlRegionAdapter : RegionAdapterBase<ItemsControl>
    {
        public ItemsControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, ItemsControl regionTarget)
        {
            foreach (object item in regionTarget.Items.Cast<object>().ToList())
                region.Add(item);
            regionTarget.Items.Clear();
            regionTarget.ItemsSource = region.Views;
        }

        protected override IRegion CreateRegion()
        {
            return new AllActiveRegion();
        }
    }
}

/*
 * Hosts a Prism region inside an AdaptiveRegionAdapterContainer that shows one view at a time.
 * Adapt ties the container's Content to the region's active view and activates each newly added
 * view, so the most recent addition is the one shown. CreateRegion supplies a SingleActiveRegion,
 * so at most one view is active. Each adapted container and its region are then handed to the
 * adaptive region adapters service.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using System;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Helper;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using Microsoft.Practices.Prism.Events;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Events;
using VeltaLor.WorkspaceManagerInfrastructure.Linking;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Controls;
using Infragistics.Windows.Controls;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;



namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters
{
    public class AdaptiveRegionAdapter : RegionAdapterBase<AdaptiveRegionAdapterContainer>
    {
        private IUnityContainer container;
        private IAdaptiveRegionAdaptersService _adaptiveRegionAdaptersService;
        public AdaptiveRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory, IUnityContainer container, IAdaptiveRegionAdaptersService adaptiveRegionAdaptersService)
            : base(regionBehaviorFactory)
        {
            this.container = container;
            _adaptiveRegionAdaptersService = adaptiveRegionAdaptersService;
        }
        protected override void Adapt(IRegion region, AdaptiveRegionAdapterContainer MainregionTarget)
        {
            // Re-reads the first active view on any change. When the last view is deactivated,
            // FirstOrDefault yields null and the container is emptied.
            region.ActiveViews.CollectionChanged += (sender, e) => MainregionTarget.Content = region.ActiveViews.FirstOrDefault();
            region.Views.CollectionChanged += (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    // Only the first of the added items is activated.
                    region.Activate(e.NewItems[0]);
                }
            };

            _adaptiveRegionAdaptersService.RegisterAdaptiveRegionAdapterContainerAndRegion(MainregionTarget, region);
        }
       

        protected override IRegion CreateRegion()
        {
            return new SingleActiveRegion();
        }
    }
}

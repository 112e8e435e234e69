/*
 * Contract for switching a named Prism region between Dock, Tile and Ribbon layouts and for
 * working with the views and saved layouts inside it. Most methods locate the region by a region
 * manager plus a region name. RegisterAdaptiveRegionAdapterContainerAndRegion pairs a container
 * control with a region.
 */
using Microsoft.Practices.Prism.Regions;
using System;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services
{
    public interface IAdaptiveRegionAdaptersService
    {
        void ChangeAdaptivRegionToNewRegionAdapter(IRegionManager regionManager, string name, LayoutType layoutType, bool restoreLastLayout = true);
        void RegisterAdaptiveRegionAdapterContainerAndRegion(Control adaptiveRegionAdapterContainer, IRegion region);
        Type GetOperationAdapterType(IRegionManager regionManager, string regionName);
        void AddViewToRegionInAControl(IRegionManager regionManager, string regionName, DependencyObject view);
        /// <summary>
        /// GetLayout returns an object while LoadLayout takes a string, so a saved layout may need
        /// converting to a string before it is loaded back.
        /// </summary>
        object GetLayout(IRegionManager regionManager, string regionName);
        void LoadLayout(IRegionManager regionManager, string regionName, string layout);
        void ActivateView(IRegionManager regionManager, string regionName, DependencyObject view);
        bool IsLayoutChanged(IRegionManager regionManager, string regionName);
    }
}

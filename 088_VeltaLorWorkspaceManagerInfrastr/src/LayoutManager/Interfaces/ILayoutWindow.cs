/*
 * Contract for a window that holds a settable Prism region manager named OperationgRegionManager.
 */
using Microsoft.Practices.Prism.Regions;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Interfaces
{
    public interface ILayoutWindow
    {
        IRegionManager OperationgRegionManager { get; set; }
    }
}

/*
 * Tells a normal view apart from one hosted as a toolbar element.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace
{
    public enum ViewType
    {
        RouteView,
        ToolBarView
    }
}

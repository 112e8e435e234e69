/*
 * Chooses which of a window's two toolbar areas, upper or lower, receives a view.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums
{
    public enum ToolBarsAreaLocation
    {
        Upper,
        Lower
    }
}

/*
 * Chooses which of a window's toolbar areas receives a view; the window manager puts any location
 * other than the lower area into the upper one.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums
{
    public enum ToolBarsAreaLocation
    {
        UpperRibbonArea,
        LowerToolBarArea,
        Top,
        Left
    }
}

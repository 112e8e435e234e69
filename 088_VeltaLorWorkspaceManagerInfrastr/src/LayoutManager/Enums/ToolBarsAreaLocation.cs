/*
 * Chooses which of a window's two toolbar areas, upper or lower, receives a view.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums
{
    public enum ToolBarsAreaLocation
    {
        Upper,
        Lower,
        // The names the callers give the two areas; a view asked for at the top or the left goes to the upper one.
        UpperRibbonArea = Upper,
        Top = Upper,
        Left = Upper,
        LowerToolBarArea = Lower
    }
}

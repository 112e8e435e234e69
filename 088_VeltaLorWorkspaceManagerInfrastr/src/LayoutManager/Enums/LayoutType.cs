/*
 * Lists the layout kinds a region can be switched between.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums
{
    public enum LayoutType
    {
        Docking,
        NormalWidow,
        FloatingRibbon,
        CascadingLayout,
        TabbedLayout
    }
}

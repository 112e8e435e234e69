/*
 * Lists the three layout kinds a region can be switched between.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums
{
    public enum LayoutType
    {
        Dock,
        Tile,
        Ribbon,
        // The names the callers give the same kinds: tabbed docking, cascading normal windows, a floating ribbon.
        Docking = Dock,
        TabbedLayout = Dock,
        NormalWidow = Tile,
        CascadingLayout = Tile,
        FloatingRibbon = Ribbon
    }
}

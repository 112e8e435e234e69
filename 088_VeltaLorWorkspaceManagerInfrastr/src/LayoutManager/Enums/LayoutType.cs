/*
 * Lists the three layout kinds a region can be switched between.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums
{
    public enum LayoutType
    {
        Dock,
        Tile,
        Ribbon
    }
}

/*
 * Contract for an object whose layout can be read out as an untyped object and loaded back.
 */
namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Interfaces
{
    public interface ILayoutSaver
    {
        object GetLayout();
        void LoadLayout(object layout);
    }
}

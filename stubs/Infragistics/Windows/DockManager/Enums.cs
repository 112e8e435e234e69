// Stand-in for the Infragistics WPF enumerations of Infragistics.Windows.DockManager, written for this project from its callers.
namespace Infragistics.Windows.DockManager
{
    /// <summary>
    /// Where a split pane of XamDockManager.Panes is placed: docked along one edge, or floating in
    /// a tool window of its own.
    /// </summary>
    public enum InitialPaneLocation
    {
        DockedLeft,
        DockedTop,
        DockedRight,
        DockedBottom,
        DockableFloating
    }

    /// <summary>
    /// FillContainer lets the last docked pane fill the space that no Content takes.
    /// </summary>
    public enum DockedPaneLayoutMode
    {
        Standard,
        FillContainer
    }

    public enum FloatingWindowDragMode
    {
        Immediate
    }
}

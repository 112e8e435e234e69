using System.Windows.Controls;

namespace VeltaLor.Infrastructure.ContextMenu
{
    /// <summary>
    /// A view that holds a context-menu viewer, hosted in a window page.
    /// </summary>
    public interface IContextMenuViewerContainer
    {
        IContextMenuViewer Viewer { get; }

        Page Window { get; set; }
    }
}

using System.Linq;
using Microsoft.Practices.Prism.Events;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Events
{
    /// <summary>
    /// Prism PubSubEvent for intimating about View Added into the Application
    /// </summary>
    public class ViewAddedEvent : CompositePresentationEvent<ViewEventArgs>
    {
    }

    /// <summary>
    /// Prism PubSubEvent for intimating about View Removed from Application
    /// </summary>
    public class ViewRemovedEvent : CompositePresentationEvent<ViewEventArgs>
    {
    }

    /// <summary>
    /// Prism Event Arg defines View specific info while any view activities over application
    /// </summary>
    public class ViewEventArgs
    {
        public ViewMetaData ViewMetaData { get; set; }
    }
}

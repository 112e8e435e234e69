using Microsoft.Practices.Prism.Events;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.Events
{
    /// <summary>
    /// Published with true once the shell has been initialized, so navigation controls may be published.
    /// </summary>
    public class ShellInitializedEvent : CompositePresentationEvent<bool>
    {
    }
}

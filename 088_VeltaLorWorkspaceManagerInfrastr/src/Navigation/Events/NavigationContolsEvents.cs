using Microsoft.Practices.Prism.Events;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;

namespace VeltaLor.WorkspaceManagerInfrastructure.Navigation.Events
{
    /// <summary>
    /// Published when a navigation command becomes available (authorized) for the current user.
    /// </summary>
    public class NavigationContolsChangedEvent : CompositePresentationEvent<INavigationCommandDescryptor>
    {
    }

    /// <summary>
    /// Published when a navigation command is unregistered or no longer authorized.
    /// </summary>
    public class NavigationContolsRemovedEvent : CompositePresentationEvent<INavigationCommandDescryptor>
    {
    }
}

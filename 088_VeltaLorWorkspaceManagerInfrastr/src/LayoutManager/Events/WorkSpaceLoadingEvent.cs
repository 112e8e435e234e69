/*
 * Defines two Prism events whose payload is a WorkSpace, named for the start and finish of loading
 * it.
 */
using Microsoft.Practices.Prism.Events;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Events
{
    public class WorkSpaceLoadingInitiatedEvent : CompositePresentationEvent<WorkSpace.WorkSpace>
    {
    }

    public class WorkSpaceLoadingFinishedEvent : CompositePresentationEvent<WorkSpace.WorkSpace>
    {
    }
}

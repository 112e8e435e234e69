/*
 * Defines two Prism events whose payload is a WorkSpace, named for the start and finish of saving
 * it.
 */
using Microsoft.Practices.Prism.Events;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Events
{
    public class WorkSpaceSavingInitiatedEvent : CompositePresentationEvent<WorkSpace.WorkSpace>
    {
    }

    public class WorkSpaceSavingFinishedEvent : CompositePresentationEvent<WorkSpace.WorkSpace>
    {
    }
}

/*
 * Prism event whose payload is the view model whose link context changed.
 */
using Microsoft.Practices.Prism.Events;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.WorkspaceManagerInfrastructure.Linking.Events
{
    public class LinkContextChangedEvent : CompositePresentationEvent<ViewModelBase>
    {
    }
}

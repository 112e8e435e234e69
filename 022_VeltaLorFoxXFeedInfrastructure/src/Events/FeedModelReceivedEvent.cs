/*
 * Declares a Prism aggregator event with an untyped object payload and no members of its own.
 */
using Microsoft.Practices.Prism.Events;

namespace VeltaLor.FoxX.FeedInfrastructure.Events
{
    public class FeedModelReceivedEvent : CompositePresentationEvent<object>
    {
    }
}

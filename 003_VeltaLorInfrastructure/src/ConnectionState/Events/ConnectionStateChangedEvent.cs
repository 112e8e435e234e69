/*
 * Prism aggregator event whose payload reports whether the client is online.
 */
using Microsoft.Practices.Prism.Events;

namespace VeltaLor.Infrastructure.ConnectionState.Events
{
    public class ConnectionState
    {
        public bool IsOnline { get; set; }
    }
    public class ConnectionStateChangedEvent : CompositePresentationEvent<ConnectionState>
    {
    }
}

using Microsoft.Practices.Prism.Events;
using VeltaLor.Infrastructure.ConnectionState.Events;

namespace VeltaLor.Infrastructure.ConnectionState
{
    /// <summary>
    /// Follows ConnectionStateChangedEvent and keeps the last online state it carried; offline
    /// until the first event.
    /// </summary>
    public class ConnectionStateManager : IConnectionStateManager
    {
        public ConnectionStateManager(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe(state => IsOnline = state != null && state.IsOnline, ThreadOption.PublisherThread, true);
        }

        public bool IsOnline { get; private set; }
    }
}

// Stand-in for Prism 4 (Microsoft.Practices.Prism.Events), written for this project from its callers.
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// Hands out one event instance per event type. The dispatcher of the thread that creates the
    /// aggregator (the UI thread, in the bootstrapper) is the one UIThread subscribers run on.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();
        private readonly Dispatcher uiDispatcher = Dispatcher.CurrentDispatcher;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (events)
            {
                EventBase existing;
                if (!events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType { UIDispatcher = uiDispatcher };
                    events.Add(typeof(TEventType), existing);
                }
                return (TEventType)existing;
            }
        }
    }
}

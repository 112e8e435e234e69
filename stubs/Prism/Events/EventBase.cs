// Stand-in for Prism 4 (Microsoft.Practices.Prism.Events), written for this project from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>Where a subscriber's action runs when the event is published.</summary>
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    /// <summary>Names one subscription, so that it can be removed again.</summary>
    public class SubscriptionToken
    {
    }

    /// <summary>Base of events: keeps the subscriptions and removes them by token.</summary>
    public abstract class EventBase
    {
        private readonly List<IEventSubscription> subscriptions = new List<IEventSubscription>();

        /// <summary>The dispatcher UIThread subscribers run on; the aggregator sets it.</summary>
        internal Dispatcher UIDispatcher { get; set; }

        internal SubscriptionToken InternalSubscribe(IEventSubscription subscription)
        {
            lock (subscriptions)
                subscriptions.Add(subscription);
            return subscription.Token;
        }

        /// <summary>The subscriptions whose subscriber is still alive; dead ones are dropped.</summary>
        internal IEventSubscription[] LiveSubscriptions()
        {
            lock (subscriptions)
            {
                subscriptions.RemoveAll(s => !s.IsAlive);
                return subscriptions.ToArray();
            }
        }

        internal void RemoveSubscriptions(Func<IEventSubscription, bool> match)
        {
            lock (subscriptions)
                subscriptions.RemoveAll(s => match(s));
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            RemoveSubscriptions(s => s.Token == token);
        }
    }

    internal interface IEventSubscription
    {
        SubscriptionToken Token { get; }
        bool IsAlive { get; }
    }
}

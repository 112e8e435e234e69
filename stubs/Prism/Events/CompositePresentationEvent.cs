// Stand-in for Prism 4 (Microsoft.Practices.Prism.Events), written for this project from its callers.
using System;
using System.Threading;
using System.Windows.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// An event carrying a payload of type TPayload. Publish hands the payload to every live
    /// subscriber whose filter accepts it: inline on the publishing thread, through the UI
    /// dispatcher, or on the thread pool, as each subscriber chose.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, false);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            if (action == null)
                throw new ArgumentNullException("action");
            return InternalSubscribe(new Subscription(action, filter, threadOption, keepSubscriberReferenceAlive));
        }

        public virtual void Publish(TPayload payload)
        {
            foreach (Subscription subscription in LiveSubscriptions())
            {
                Action<TPayload> action = subscription.Action;
                Predicate<TPayload> filter = subscription.Filter;
                if (action == null || (subscription.HasFilter && (filter == null || !filter(payload))))
                    continue;
                switch (subscription.ThreadOption)
                {
                    case ThreadOption.UIThread:
                        (UIDispatcher ?? Dispatcher.CurrentDispatcher).BeginInvoke(DispatcherPriority.Normal, new Action(() => action(payload)));
                        break;
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(state => action(payload));
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }

        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            RemoveSubscriptions(s => ((Subscription)s).Refers(subscriber));
        }

        private class Subscription : IEventSubscription
        {
            private readonly DelegateReference action;
            private readonly DelegateReference filter;

            public Subscription(Action<TPayload> action, Predicate<TPayload> filter, ThreadOption threadOption, bool keepAlive)
            {
                this.action = new DelegateReference(action, keepAlive);
                if (filter != null)
                    this.filter = new DelegateReference(filter, keepAlive);
                ThreadOption = threadOption;
                Token = new SubscriptionToken();
            }

            public SubscriptionToken Token { get; private set; }

            public ThreadOption ThreadOption { get; private set; }

            public Action<TPayload> Action
            {
                get { return (Action<TPayload>)action.Target; }
            }

            public bool HasFilter
            {
                get { return filter != null; }
            }

            public Predicate<TPayload> Filter
            {
                get { return filter == null ? null : (Predicate<TPayload>)filter.Target; }
            }

            public bool IsAlive
            {
                get { return action.Target != null && (filter == null || filter.Target != null); }
            }

            public bool Refers(Action<TPayload> subscriber)
            {
                return action.Refers(subscriber);
            }
        }
    }
}

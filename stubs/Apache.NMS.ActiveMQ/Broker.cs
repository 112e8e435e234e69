// Stand-in for the ActiveMQ broker behind Apache.NMS.ActiveMQ (neither is served here): one in-process
// broker per broker URI, so every connection opened on the same URI in this process meets the same
// topics and queues. A message sent to a topic reaches every consumer of that topic whose selector
// matches; a message sent to a queue reaches one matching consumer (in turn, keeping a message group
// with its consumer) and waits in the queue while there is none.
using System;
using System.Collections.Generic;
using Apache.NMS.ActiveMQ.Commands;

namespace Apache.NMS.ActiveMQ
{
    internal sealed class Broker
    {
        private static readonly Dictionary<string, Broker> Brokers = new Dictionary<string, Broker>();

        private readonly object _gate = new object();
        private readonly Dictionary<string, DestinationState> _destinations = new Dictionary<string, DestinationState>();

        private sealed class DestinationState
        {
            internal readonly List<MessageConsumer> Consumers = new List<MessageConsumer>();
            internal readonly List<ActiveMQMessage> Pending = new List<ActiveMQMessage>();
            internal readonly Dictionary<string, MessageConsumer> Groups = new Dictionary<string, MessageConsumer>();
            internal int Next;
        }

        internal static Broker For(Uri brokerUri)
        {
            if (brokerUri == null)
                throw new InvalidOperationException("No broker URI is set.");
            lock (Brokers)
            {
                Broker broker;
                if (!Brokers.TryGetValue(brokerUri.ToString(), out broker))
                    Brokers.Add(brokerUri.ToString(), broker = new Broker());
                return broker;
            }
        }

        internal void CreateTemporaryQueue(ActiveMQDestination queue)
        {
            lock (_gate)
                State(queue);
        }

        internal void DeleteTemporaryQueue(ActiveMQDestination queue)
        {
            lock (_gate)
                _destinations.Remove(queue.Key);
        }

        internal void AddConsumer(MessageConsumer consumer)
        {
            lock (_gate)
            {
                if (consumer.Destination.IsTemporary && !_destinations.ContainsKey(consumer.Destination.Key))
                    throw new InvalidOperationException("The temporary queue " + consumer.Destination + " no longer exists.");
                var state = State(consumer.Destination);
                state.Consumers.Add(consumer);
                foreach (var message in state.Pending.ToArray())
                {
                    if (Dispatch(state, message))
                        state.Pending.Remove(message);
                }
            }
        }

        /// <summary>Takes a closed consumer off its destination; the messages it had not handed on go back to the queue.</summary>
        internal void RemoveConsumer(MessageConsumer consumer, IList<ActiveMQMessage> undelivered)
        {
            lock (_gate)
            {
                DestinationState state;
                if (!_destinations.TryGetValue(consumer.Destination.Key, out state))
                    return;
                state.Consumers.Remove(consumer);
                if (consumer.Destination.IsTopic)
                    return;
                for (int i = undelivered.Count - 1; i >= 0; i--)
                {
                    if (!Dispatch(state, undelivered[i]))
                        state.Pending.Insert(0, undelivered[i]);
                }
            }
        }

        internal void Send(ActiveMQMessage message)
        {
            var destination = message.Destination;
            lock (_gate)
            {
                if (destination.IsTemporary && !_destinations.ContainsKey(destination.Key))
                    return; // its connection is gone, and the queue with it
                var state = State(destination);
                if (destination.IsTopic)
                {
                    foreach (var consumer in state.Consumers)
                    {
                        if (consumer.Matches(message))
                            consumer.Deliver(message.Copy());
                    }
                }
                else if (!Dispatch(state, message))
                {
                    state.Pending.Add(message);
                }
            }
        }

        private bool Dispatch(DestinationState queue, ActiveMQMessage message)
        {
            var group = message.NMSXGroupID;
            MessageConsumer owner;
            if (group != null && queue.Groups.TryGetValue(group, out owner) && owner.Matches(message) && owner.Deliver(message))
                return true;
            int count = queue.Consumers.Count;
            for (int i = 0; i < count; i++)
            {
                var consumer = queue.Consumers[(queue.Next + i) % count];
                if (consumer.Matches(message) && consumer.Deliver(message))
                {
                    queue.Next = (queue.Next + i + 1) % count;
                    if (group != null)
                        queue.Groups[group] = consumer;
                    return true;
                }
            }
            return false;
        }

        private DestinationState State(ActiveMQDestination destination)
        {
            DestinationState state;
            if (!_destinations.TryGetValue(destination.Key, out state))
                _destinations.Add(destination.Key, state = new DestinationState());
            return state;
        }
    }
}

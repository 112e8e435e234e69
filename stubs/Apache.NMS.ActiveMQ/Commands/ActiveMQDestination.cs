// Stand-in for the destinations of Apache.NMS.ActiveMQ (not served by any registry here): the topics and
// queues the ActiveMQ connector (011) names, and the temporary reply queues its sessions create and delete.
using Apache.NMS;

namespace Apache.NMS.ActiveMQ.Commands
{
    public abstract class ActiveMQDestination : IDestination
    {
        protected ActiveMQDestination(string physicalName)
        {
            PhysicalName = physicalName;
        }

        public string PhysicalName { get; }

        internal abstract bool IsTopic { get; }

        /// <summary>The reply queues a session creates; they live until deleted or their connection closes.</summary>
        internal bool IsTemporary => this is ActiveMQTempQueue;

        /// <summary>The broker keeps one entry per kind and name.</summary>
        internal string Key => (IsTopic ? "topic://" : "queue://") + PhysicalName;

        public override string ToString()
        {
            return Key;
        }
    }

    public class ActiveMQTopic : ActiveMQDestination
    {
        public ActiveMQTopic(string name) : base(name)
        {
        }

        public string TopicName => PhysicalName;

        internal override bool IsTopic => true;
    }

    public class ActiveMQQueue : ActiveMQDestination
    {
        public ActiveMQQueue(string name) : base(name)
        {
        }

        internal override bool IsTopic => false;
    }

    /// <summary>A reply queue of a connection; Delete removes it from the broker before its connection closes.</summary>
    internal sealed class ActiveMQTempQueue : ActiveMQQueue, ITemporaryQueue
    {
        private readonly Connection _connection;

        internal ActiveMQTempQueue(Connection connection, string name) : base(name)
        {
            _connection = connection;
        }

        public void Delete()
        {
            _connection.DeleteTemporaryQueue(this);
        }
    }
}

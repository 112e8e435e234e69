// Stand-in for the destinations of Apache.NMS.ActiveMQ (not served by any registry here): the topics and
// queues the ActiveMQ connector (011) names, and the temporary reply queues its sessions create.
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

        /// <summary>Set on the reply queues a session creates; they live as long as their connection.</summary>
        internal bool IsTemporary { get; set; }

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
}

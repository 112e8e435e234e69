// Stand-in for Apache.NMS.ActiveMQ's ConnectionFactory (not served by any registry here). It opens
// connections to the in-process broker of its broker URI. The acknowledgement, dispatch, client id and
// prefetch settings the ActiveMQ connector (011) makes are held; an in-process broker has no wire for
// them to tune.
using System;
using Apache.NMS;

namespace Apache.NMS.ActiveMQ
{
    public class ConnectionFactory : IConnectionFactory
    {
        public ConnectionFactory(string brokerUri)
        {
            BrokerUri = new Uri(brokerUri);
        }

        public Uri BrokerUri { get; set; }

        public AcknowledgementMode AcknowledgementMode { get; set; }

        public bool DispatchAsync { get; set; }

        public string ClientIdPrefix { get; set; }

        public PrefetchPolicy PrefetchPolicy { get; } = new PrefetchPolicy();

        /// <summary>The in-process broker asks for no credentials.</summary>
        public IConnection CreateConnection(string userName, string password)
        {
            return new Connection(Broker.For(BrokerUri))
            {
                AcknowledgementMode = AcknowledgementMode,
                DispatchAsync = DispatchAsync
            };
        }
    }

    public class PrefetchPolicy
    {
        public int TopicPrefetch { get; set; }
    }
}

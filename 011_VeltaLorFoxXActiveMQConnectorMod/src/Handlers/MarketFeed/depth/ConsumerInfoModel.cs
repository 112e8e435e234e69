/*
 * Shared state for one subscribed symbol: its live consumer, the hash codes of its listeners, and
 * a worker that runs its subscribe and close work.
 */
using System.Collections.Generic;
using Apache.NMS;
using VeltaLor.Infrastructure.Utilities;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.MarketFeed.depth
{
    class ConsumerInfoModel
    {

        /// <summary>
        /// Listener hash codes, added and removed under the RegistrationsMap lock.
        /// </summary>
        private readonly List<int> _listeners;
        private readonly QueuedBackgroundWorker _queuedBackgroundWorker;

        public ConsumerInfoModel()
        {
            _listeners = new List<int>();
            _queuedBackgroundWorker = new QueuedBackgroundWorker();
        }

        public IMessageConsumer Consumer { get; set; }
        public QueuedBackgroundWorker QueuedBackgroundWorker { get { return _queuedBackgroundWorker; } }
        public List<int> Listeners { get { return _listeners; } }
    }
}

// Stand-in for Apache.NMS.ActiveMQ's connection, session, consumer and producer (not served by any
// registry here), joined to the in-process broker of the connection's URI. Consumers get messages only
// while their connection is started: by Receive, or on a pool thread through their Listener, one message
// at a time in order. Closing a connection closes its sessions and consumers and deletes its temporary
// queues. The tuning settings the ActiveMQ connector (011) makes are held; an in-process broker has no
// transport to lose, so ExceptionListener has nothing to report.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;

namespace Apache.NMS.ActiveMQ
{
    public class Connection : IConnection
    {
        private readonly List<Session> _sessions = new List<Session>();
        private readonly List<ActiveMQDestination> _temporaryQueues = new List<ActiveMQDestination>();
        private bool _closed;

        internal Connection(Broker broker)
        {
            Broker = broker;
        }

        internal Broker Broker { get; }

        public event ExceptionListener ExceptionListener;

        public AcknowledgementMode AcknowledgementMode { get; set; }
        public bool OptimizeAcknowledge { get; set; }
        public bool AlwaysSyncSend { get; set; }
        public bool SendAcksAsync { get; set; }
        public long OptimizeAcknowledgeTimeOut { get; set; }
        public long OptimizedAckScheduledAckInterval { get; set; }
        public bool DispatchAsync { get; set; }
        public bool NonBlockingRedelivery { get; set; }

        public bool IsStarted { get; private set; }

        public void Start()
        {
            CheckOpen();
            IsStarted = true;
            foreach (var session in Sessions())
                session.Wake();
        }

        public ISession CreateSession()
        {
            CheckOpen();
            var session = new Session(this);
            lock (_sessions)
                _sessions.Add(session);
            return session;
        }

        public void Dispose()
        {
            lock (_sessions)
            {
                if (_closed)
                    return;
                _closed = true;
            }
            IsStarted = false;
            foreach (var session in Sessions())
                session.Close();
            lock (_temporaryQueues)
            {
                foreach (var queue in _temporaryQueues)
                    Broker.DeleteTemporaryQueue(queue);
                _temporaryQueues.Clear();
            }
        }

        internal void CheckOpen()
        {
            if (_closed)
                throw new InvalidOperationException("The connection is closed.");
        }

        internal ActiveMQTempQueue CreateTemporaryQueue()
        {
            CheckOpen();
            var queue = new ActiveMQTempQueue(this, "ID:temp-queue:" + Guid.NewGuid().ToString("N"));
            lock (_temporaryQueues)
                _temporaryQueues.Add(queue);
            Broker.CreateTemporaryQueue(queue);
            return queue;
        }

        internal void DeleteTemporaryQueue(ActiveMQTempQueue queue)
        {
            lock (_temporaryQueues)
                _temporaryQueues.Remove(queue);
            Broker.DeleteTemporaryQueue(queue);
        }

        internal void Remove(Session session)
        {
            lock (_sessions)
                _sessions.Remove(session);
        }

        private Session[] Sessions()
        {
            lock (_sessions)
                return _sessions.ToArray();
        }
    }

    internal sealed class Session : ISession
    {
        private readonly List<MessageConsumer> _consumers = new List<MessageConsumer>();

        internal Session(Connection connection)
        {
            Connection = connection;
        }

        internal Connection Connection { get; }

        public IMessageConsumer CreateConsumer(IDestination destination)
        {
            return CreateConsumer(destination, null);
        }

        public IMessageConsumer CreateConsumer(IDestination destination, string selector)
        {
            Connection.CheckOpen();
            var consumer = new MessageConsumer(this, (ActiveMQDestination)destination,
                string.IsNullOrEmpty(selector) ? null : new MessageSelector(selector));
            lock (_consumers)
                _consumers.Add(consumer);
            Connection.Broker.AddConsumer(consumer);
            return consumer;
        }

        public IMessageProducer CreateProducer(IDestination destination)
        {
            Connection.CheckOpen();
            return new MessageProducer(Connection, (ActiveMQDestination)destination);
        }

        public ITemporaryQueue CreateTemporaryQueue()
        {
            return Connection.CreateTemporaryQueue();
        }

        public ITextMessage CreateTextMessage()
        {
            return new ActiveMQTextMessage();
        }

        public void Close()
        {
            foreach (var consumer in Consumers())
                consumer.Close();
            Connection.Remove(this);
        }

        internal void Wake()
        {
            foreach (var consumer in Consumers())
                consumer.Wake();
        }

        internal void Remove(MessageConsumer consumer)
        {
            lock (_consumers)
                _consumers.Remove(consumer);
        }

        private MessageConsumer[] Consumers()
        {
            lock (_consumers)
                return _consumers.ToArray();
        }
    }

    internal sealed class MessageConsumer : IMessageConsumer
    {
        private readonly Session _session;
        private readonly MessageSelector _selector;
        private readonly Queue<ActiveMQMessage> _buffer = new Queue<ActiveMQMessage>();
        private MessageListener _listener;
        private bool _closed;
        private bool _dispatching;

        internal MessageConsumer(Session session, ActiveMQDestination destination, MessageSelector selector)
        {
            _session = session;
            Destination = destination;
            _selector = selector;
        }

        internal ActiveMQDestination Destination { get; }

        private bool Started => _session.Connection.IsStarted;

        public event MessageListener Listener
        {
            add
            {
                lock (_buffer)
                    _listener += value;
                Wake();
            }
            remove
            {
                lock (_buffer)
                    _listener -= value;
            }
        }

        internal bool Matches(IMessage message)
        {
            return _selector == null || _selector.Matches(message);
        }

        /// <summary>Takes a message from the broker; false once the consumer is closed.</summary>
        internal bool Deliver(ActiveMQMessage message)
        {
            lock (_buffer)
            {
                if (_closed)
                    return false;
                _buffer.Enqueue(message);
                Monitor.PulseAll(_buffer);
            }
            Wake();
            return true;
        }

        public IMessage Receive(TimeSpan timeout)
        {
            var watch = Stopwatch.StartNew();
            lock (_buffer)
            {
                while (!_closed && !(Started && _buffer.Count > 0))
                {
                    var left = timeout - watch.Elapsed;
                    if (left <= TimeSpan.Zero)
                        return null;
                    Monitor.Wait(_buffer, left);
                }
                return _closed ? null : _buffer.Dequeue();
            }
        }

        public void Close()
        {
            ActiveMQMessage[] undelivered;
            lock (_buffer)
            {
                if (_closed)
                    return;
                _closed = true;
                undelivered = _buffer.ToArray();
                _buffer.Clear();
                Monitor.PulseAll(_buffer);
            }
            _session.Connection.Broker.RemoveConsumer(this, undelivered);
            _session.Remove(this);
        }

        /// <summary>Wakes a waiting Receive, and hands buffered messages to the listener on a pool thread.</summary>
        internal void Wake()
        {
            lock (_buffer)
            {
                Monitor.PulseAll(_buffer);
                if (_dispatching || _listener == null || _buffer.Count == 0 || !Started)
                    return;
                _dispatching = true;
            }
            ThreadPool.QueueUserWorkItem(_ => Dispatch());
        }

        private void Dispatch()
        {
            while (true)
            {
                ActiveMQMessage message;
                MessageListener listener;
                lock (_buffer)
                {
                    if (_closed || _listener == null || _buffer.Count == 0 || !Started)
                    {
                        _dispatching = false;
                        return;
                    }
                    message = _buffer.Dequeue();
                    listener = _listener;
                }
                try
                {
                    listener(message);
                }
                catch (Exception e)
                {
                    Trace.TraceError("Message listener of " + Destination + " failed: " + e);
                }
            }
        }
    }

    internal sealed class MessageProducer : IMessageProducer
    {
        private readonly Connection _connection;
        private readonly ActiveMQDestination _destination;

        internal MessageProducer(Connection connection, ActiveMQDestination destination)
        {
            _connection = connection;
            _destination = destination;
        }

        /// <summary>Stamps the message, then hands the broker a read-only copy of it.</summary>
        public void Send(IMessage message)
        {
            _connection.CheckOpen();
            var sent = (ActiveMQMessage)message;
            sent.NMSDestination = _destination;
            sent.NMSTimestamp = DateTime.Now;
            var copy = sent.Copy();
            copy.ReadOnlyBody = true;
            copy.ReadOnlyProperties = true;
            _connection.Broker.Send(copy);
        }

        /// <summary>A producer holds nothing on the in-process broker.</summary>
        public void Close()
        {
        }
    }
}

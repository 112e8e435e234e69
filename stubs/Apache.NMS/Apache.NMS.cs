// Stand-in for Apache.NMS, the messaging API the ActiveMQ connector (011) is written against; no
// registry serves it here. It holds only the types and members the connector calls. The work is done
// by the in-process broker of the Apache.NMS.ActiveMQ stand-in beside it.
using System;
using System.Collections;

namespace Apache.NMS
{
    public delegate void ExceptionListener(Exception exception);

    public delegate void MessageListener(IMessage message);

    public enum AcknowledgementMode
    {
        AutoAcknowledge,
        DupsOkAcknowledge
    }

    public interface IConnectionFactory
    {
        Uri BrokerUri { get; set; }
        IConnection CreateConnection(string userName, string password);
    }

    public interface IConnection : IDisposable
    {
        event ExceptionListener ExceptionListener;
        bool IsStarted { get; }
        void Start();
        ISession CreateSession();
    }

    public interface ISession
    {
        IMessageConsumer CreateConsumer(IDestination destination);
        IMessageConsumer CreateConsumer(IDestination destination, string selector);
        IMessageProducer CreateProducer(IDestination destination);
        ITemporaryQueue CreateTemporaryQueue();
        ITextMessage CreateTextMessage();
        void Close();
    }

    public interface IMessageConsumer
    {
        event MessageListener Listener;

        /// <summary>Waits up to the timeout for the next message; null when none came.</summary>
        IMessage Receive(TimeSpan timeout);
        void Close();
    }

    public interface IMessageProducer
    {
        void Send(IMessage message);
        void Close();
    }

    public interface IDestination
    {
    }

    public interface ITemporaryQueue : IDestination
    {
        void Delete();
    }

    public interface IMessage
    {
        IPrimitiveMap Properties { get; }
        IDestination NMSDestination { get; }
        IDestination NMSReplyTo { get; set; }
        string NMSCorrelationID { get; set; }
    }

    public interface ITextMessage : IMessage
    {
        string Text { get; set; }
    }

    /// <summary>The message properties: strings and booleans by name.</summary>
    public interface IPrimitiveMap
    {
        ICollection Keys { get; }
        object this[string key] { get; }
        bool Contains(string key);
        string GetString(string key);
        bool GetBool(string key);
        void SetString(string key, string value);
        void SetBool(string key, bool value);
    }
}

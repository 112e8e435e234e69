// Stand-in for the messages of Apache.NMS.ActiveMQ (not served by any registry here), with the headers,
// properties and read-only flags the ActiveMQ connector (011) uses. A sent message is copied and made
// read-only; every consumer receives its own copy, as over a wire.
using System;
using System.Collections;
using System.Collections.Generic;
using Apache.NMS;

namespace Apache.NMS.ActiveMQ.Commands
{
    public class ActiveMQMessage : IMessage
    {
        private PrimitiveMap _properties = new PrimitiveMap();

        public IPrimitiveMap Properties => _properties;

        public IDestination NMSDestination { get; internal set; }

        public ActiveMQDestination Destination => NMSDestination as ActiveMQDestination;

        public IDestination NMSReplyTo { get; set; }

        public string NMSCorrelationID { get; set; }

        public DateTime NMSTimestamp { get; internal set; }

        /// <summary>Messages of one group on a queue all go to the same consumer.</summary>
        public string NMSXGroupID { get; set; }

        public bool ReadOnlyProperties
        {
            get { return _properties.ReadOnly; }
            set { _properties.ReadOnly = value; }
        }

        public bool ReadOnlyBody { get; set; }

        internal ActiveMQMessage Copy()
        {
            var copy = (ActiveMQMessage)MemberwiseClone();
            copy._properties = _properties.Copy();
            return copy;
        }
    }

    public class ActiveMQTextMessage : ActiveMQMessage, ITextMessage
    {
        private string _text;

        public string Text
        {
            get { return _text; }
            set
            {
                if (ReadOnlyBody)
                    throw new InvalidOperationException("The message body is read-only.");
                _text = value;
            }
        }
    }

    /// <summary>Message properties; a received message's properties are read-only until that flag is lifted.</summary>
    internal sealed class PrimitiveMap : IPrimitiveMap
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal bool ReadOnly { get; set; }

        public ICollection Keys => _values.Keys;

        public object this[string key]
        {
            get
            {
                object value;
                return _values.TryGetValue(key, out value) ? value : null;
            }
        }

        public bool Contains(string key)
        {
            return _values.ContainsKey(key);
        }

        public string GetString(string key)
        {
            var value = this[key];
            if (value is bool)
                return (bool)value ? "true" : "false";
            return (string)value;
        }

        public bool GetBool(string key)
        {
            var value = this[key];
            if (value is bool)
                return (bool)value;
            return "true".Equals(value as string, StringComparison.OrdinalIgnoreCase);
        }

        public void SetString(string key, string value)
        {
            Set(key, value);
        }

        public void SetBool(string key, bool value)
        {
            Set(key, value);
        }

        private void Set(string key, object value)
        {
            if (ReadOnly)
                throw new InvalidOperationException("The message properties are read-only.");
            _values[key] = value;
        }

        internal PrimitiveMap Copy()
        {
            var copy = new PrimitiveMap { ReadOnly = ReadOnly };
            foreach (var pair in _values)
                copy._values.Add(pair.Key, pair.Value);
            return copy;
        }
    }
}

/*
 * Base for task handlers that talk to the feed server by request and reply over ActiveMQ. A
 * subclass assigns session and requestTextMessage and fills the properties, then calls DoRequest,
 * which sends to the fixed "request-response-queue" with a new temporary reply queue and returns a
 * consumer on it. DoRequestResponse waits for one reply, while RetrieveMessage streams replies
 * until an end marker or a timeout. Both close the consumer and delete the queue found in
 * requestTextMessage.NMSReplyTo, so that field must still hold the request until its replies are
 * read. Requests are always logged, and responses only in tracing mode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ActiveMQConnectorModule.Configuration;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks
{
    public abstract class BaseTaskHandler : ITaskHandler
    {
        protected const string RequestTypePropertyKey = "REQUEST_TYPE";
        protected const string MessageTypeKey = "MESSAGE_TYPE";
        protected const string MarketIdPropertyKey = "MARKET_ID";
        protected const string SourceIdKey = "SOURCE_ID";
        protected const string CategoriesKey = "CATEGORIES";

        protected const string LastLoginDatePropertyKey = "LAST_LOGIN_DATE";
        protected const string ChunkSizePropertyKey = "CHUNK_SIZE";

        protected BaseTaskHandler(ActiveMqManager activeMqManager, IConnection connection)
        {
            activeMQManager = activeMqManager;
            this.connection = connection;
            // Only the historical data service is resolved here; session is not set, so a subclass
            // must assign it before DoRequest.
            HistoricalDataService = InfrastructureFacade.Instance.Container.Resolve<IHistoricalDataService>();
        }

        public SourceInfo SourceInfo { get; set; }
        public IHistoricalDataService HistoricalDataService { get; set; }
        protected ActiveMqManager activeMQManager { get; set; }
        protected IConnection connection { get; set; }
        protected ISession session { get; set; }
        protected ITextMessage requestTextMessage { get; set; }
        /// <summary>
        /// Kept as a string because subclasses send it unchanged as the CHUNK_SIZE property.
        /// </summary>
        protected string responseChunckSize { get; set; }

        public abstract void DoTask();

        protected virtual void FillRequestTextMessageProperties()
        {
        }

        protected ActiveMQTextMessage DoRequestResponse(bool encrypted, ITextMessage requestMessage)
        {
            var consumer = DoRequest(encrypted, requestMessage);
            // Receive returns null on timeout, and that null passes through the cast and is
            // returned to the caller; a non-text reply would make the cast throw.
            var message = (ActiveMQTextMessage)consumer.Receive(ActiveMqManager.MessageTimeOutSpan);
            consumer.Close();
            // This works because DoRequest stored the message, with its NMSReplyTo, in
            // requestTextMessage.
            DeleteReplyQueue();
            LogBaseTypeResponse(message);
            return message;
        }

        protected IMessageConsumer DoRequest(bool encrypted, ITextMessage requestMessage)
        {
            if (requestTextMessage != requestMessage)
            {
                // Stored in the field so the request logger and DeleteReplyQueue act on this
                // message.
                requestTextMessage = requestMessage;
            }
            LogBaseTypeRequest();
            var queue = new ActiveMQQueue("request-response-queue");
            // Each call creates its own temporary queue. The consumer on it is returned open, and
            // the caller owns closing it.
            var temporaryQueue = session.CreateTemporaryQueue();
            var producer = session.CreateProducer(queue);
            var consumer = session.CreateConsumer(temporaryQueue);
            requestTextMessage.Properties.SetBool("ENCRYPTED", encrypted);

            requestTextMessage.NMSReplyTo = temporaryQueue;
            requestTextMessage.NMSCorrelationID = ActiveMqManager.CorrelationIdCounter;
            // The producer is closed right after the send, but the consumer stays open for the
            // replies.
            producer.Send(requestTextMessage);
            producer.Close();
            return consumer;
        }

        /// <summary>
        /// This is an iterator, so nothing is received until the caller enumerates it. The consumer
        /// is closed and the reply queue deleted only when enumeration reaches a timeout or the end
        /// marker, and the deletion reads requestTextMessage at that moment.
        /// </summary>
        protected IEnumerable<T> RetrieveMessage<T>(IMessageConsumer consumer, string endMessageKey)
        {
            while (true)
            {
                var message = consumer.Receive(ActiveMqManager.MessageTimeOutSpan);
                LogBaseTypeResponse(message);
                // A timeout ends the stream just as the end marker does, and the end message's own
                // body is never yielded.
                if (message == null || message.Properties.Contains(endMessageKey))
                {
                    consumer.Close();
                    DeleteReplyQueue();
                    break;
                }
                var txtMessage = ((ITextMessage)message).Text;
                // Replies with an empty body are skipped.
                if (!string.IsNullOrEmpty(txtMessage))
                {
                    if (typeof(T) == typeof(string))
                    {
                        // For T of string the raw text is yielded unparsed, and the boxing cast
                        // through object lets the generic method return it.
                        yield return (T)(object)txtMessage;
                        continue;
                    }
                    // Other types are parsed from the text, and a null result is dropped rather
                    // than yielded.
                    var obj = ActiveMqManager.GetObjectFromString<T>(txtMessage);
                    if (obj != null)
                        yield return obj;
                }
            }
        }

        private void DeleteReplyQueue()
        {
            var temporaryQueue = requestTextMessage.NMSReplyTo as ITemporaryQueue;
            // Only a temporary reply-to queue is deleted; any other destination is left alone.
            if (temporaryQueue != null)
                temporaryQueue.Delete();
        }

        private void LogBaseTypeRequest()
        {
            var sb = new StringBuilder();
            foreach (var key in requestTextMessage.Properties.Keys)
            {
                // Builds entries of the form "KEY: value, ", one for each property, trailing
                // separator included.
                sb.Append(key + ": " + requestTextMessage.Properties[key.ToString()] + ", ");
            }
            InfrastructureFacade.Instance.Logger.Log(sb.ToString(), Category.Info, Priority.High,
                logFileName + "Requests.log");
        }

        private void LogBaseTypeResponse(IMessage responsemessage)
        {
            if (!Constants.TracingMode)
                return;
            if (responsemessage == null)
            {
                // A timed-out reply is logged with the body "NULL" in the same "requestType,
                // topic, messageType: body" layout.
                InfrastructureFacade.Instance.Logger.Log(
                  requestTextMessage.Properties.GetString(RequestTypePropertyKey) + ", " + SourceInfo.TopicName + ", " + requestTextMessage.Properties.GetString(MessageTypeKey) + ": " + "NULL",
                  Category.Info, Priority.High,
                  logFileName + ".log");
            }
            else
            {
                InfrastructureFacade.Instance.Logger.Log(
                  requestTextMessage.Properties.GetString(RequestTypePropertyKey) + ", " + SourceInfo.TopicName + ", " + requestTextMessage.Properties.GetString(MessageTypeKey) + ": " + ((ITextMessage)responsemessage).Text,
                  Category.Info, Priority.High,
                  logFileName + ".log");
            }
        }

        /// <summary>
        /// The base log name. Requests go to it plus "Requests.log", responses to it plus ".log",
        /// and subclasses add "_Errors.log".
        /// </summary>
        protected abstract string logFileName { get; }
    }
}

/*
 * Subscribes to ActiveMQ topics for one feed message type, turning each received text message into
 * a BaseFeedModel and passing it to the snapshot service. Connect registers a live topic consumer
 * filtered by a message selector and then, when HasFullImage is set, requests a full image over a
 * request-response queue with a temporary reply queue, feeding the replies in as snapshot models.
 * Consumers and the sessions they were created on are tracked in two dictionaries, both guarded by
 * a lock on the topic dictionary, so Disconnect and CloseConsumer can close both. Connect(source,
 * connection) stores the connection and, once it has started, creates the session that the
 * full-image requests rely on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using Message = VeltaLor.FoxX.ActiveMQConnectorModule.Configuration.Message;
using static VeltaLor.FoxX.FeedInfrastructure.Models.SourceInfo;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.MarketFeed
{
    public class BaseFeedSubscriber : BaseTopicSubscriber
    {
        #region Members
        /// <summary>
        /// Property that marks the last reply of a market full image; GetFullImage stops reading
        /// replies when one carries it.
        /// </summary>
        protected const string FullImageEndKey = "FULL_IMAGE_ENDED";
        /// <summary>
        /// Set to true on every full-image reply before it is transformed, so the reply carries a
        /// marker that it came from a full image rather than the live topic.
        /// </summary>
        protected const string FullImageFlagKey = "FULL_IMAGE_FLAG_KEY";
        /// <summary>
        /// Sent in full-image requests and used in selectors; when a received message carries it,
        /// it also becomes the model's MarketID.
        /// </summary>
        protected const string MarketIdPropertyKey = "MARKET_ID";
        protected const string CategoriesKey = "CATEGORIES";
        /// <summary>
        /// Item id sent in the per-item full-image request, alongside the same value under ITEM_ID.
        /// </summary>
        protected const string ItemIdPropertyKey = "PRODUCT_ID";
        /// <summary>
        /// Resolved from the container in the constructor; receives every transformed model, both
        /// snapshot and live.
        /// </summary>
        protected ISnapShotService SnapShotHolder;
        /// <summary>
        /// Topic name, then logical source id, to the consumer made by RegisterInFeed(source). Also
        /// the lock object for both dictionaries.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, IMessageConsumer>> _topicsMarketsConsumerDictonery;
        /// <summary>
        /// Maps each consumer made by either RegisterInFeed overload to its own session, so
        /// CloseConsumer can close the session with it.
        /// </summary>
        private readonly Dictionary<IMessageConsumer, ISession> _consumerSessions = new Dictionary<IMessageConsumer, ISession>();
        public List<IdType> SourceTypes { get; set; }
        protected FeedMessageTypes FeedMessageType;
        /// <summary>
        /// True after construction; when false, Connect subscribes without requesting a full image.
        /// </summary>
        protected internal bool HasFullImage { get; set; }
        #endregion Members

        #region Constructors
        /// <summary>
        /// ActiveMqManager must be assigned before GetFeedMessageType is called on it, because
        /// MessageType is derived through the manager from the enum's name.
        /// </summary>
        public BaseFeedSubscriber(ActiveMqManager mananger, FeedMessageTypes foxFeedMessageType)
        {
            FoxMessagMessageType = foxFeedMessageType.ToString() ?? "";
            FeedMessageType = foxFeedMessageType;
            SnapShotHolder = InfrastructureFacade.Instance.Container.Resolve<ISnapShotService>();
            ActiveMqManager = mananger;
            MessageType = ActiveMqManager.GetFeedMessageType(foxFeedMessageType.ToString());
            HasFullImage = true;
            _topicsMarketsConsumerDictonery = new Dictionary<string, Dictionary<string, IMessageConsumer>>();
        }
        #endregion Constructors

        #region Methodes
        /// <summary>
        /// Does nothing when IsAvailable rejects the topic and message type. The consumer is
        /// registered first because RegisterInFeed clears the market's stored models; clearing
        /// after the full image would discard it.
        /// </summary>
        public virtual void Connect(SourceInfo source)
        {
            if (!IsAvailable(source.TopicName, MessageType))
                return;
            RegisterInFeed(source);
            if (HasFullImage)
            {
                var fullImage = GetFullImage(source);
                HandelFullImage(fullImage);
            }
        }

        /// <summary>
        /// Returns silently on a null connection or when catalog initialization fails. If the
        /// connection is not yet started it is only stored, and no session or subscription is made
        /// here.
        /// </summary>
        public virtual void Connect(SourceInfo source, IConnection connection)
        {
            if (connection == null)
                return;
            if (!GetAndInitializeCatalog(connection, source, false))
                return;
            ActiveMqConnection = connection;
            if (ActiveMqConnection.IsStarted) //Instead of calling Connect(source) directly to handle the scenario where the connector is restarting and had acheived an exclusive lock on sourceInfo quickly (i.e before successfuly starting the Queue listener thread). Nearly impossible but could happen, since the acheived lock is over 15 Secs. 
            {
                // The session created here is the one GetFullImage uses for its request producer
                // and reply consumer.
                ActiveMqSession = ActiveMqConnection.CreateSession();
                Connect(source);
            }
        }

        /// <summary>
        /// Closing runs on a background thread so the caller does not wait on the broker. Only the
        /// consumer registered by RegisterInFeed(source) is closed; its dictionary entry stays and
        /// is replaced on the next registration for that topic and source.
        /// </summary>
        public virtual void Disconnect(SourceInfo source)
        {
            new Thread(() =>
           {
               lock (_topicsMarketsConsumerDictonery)
               {
                   if (_topicsMarketsConsumerDictonery.ContainsKey(source.TopicName) && _topicsMarketsConsumerDictonery[source.TopicName]
                            .ContainsKey(source.LogicalSourceId))
                   {
                       var consumer = _topicsMarketsConsumerDictonery[source.TopicName]?[source.LogicalSourceId];
                       if (consumer != null)
                           CloseConsumer(consumer);
                   }
               }
           })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Models are passed to the snapshot service one by one, in the order the full image
        /// returned them.
        /// </summary>
        public virtual void HandelFullImage(List<BaseFeedModel> feedModels)
        {
            foreach (var feedModel in feedModels)
            {
                SnapShotHolder.ReceiveFeed(feedModel);
            }
        }

        /// <summary>
        /// Sends one market full-image request and reads replies until a receive times out, a reply
        /// carries FULL_IMAGE_ENDED, or an exception occurs. For example, three data replies
        /// followed by the end marker yield three snapshot models; an immediate timeout yields an
        /// empty list.
        /// </summary>
        public virtual List<BaseFeedModel> GetFullImage(SourceInfo source)
        {
            var models = new List<BaseFeedModel>();

            var queue = new ActiveMQQueue("request-response-queue");
            // A temporary queue per request keeps the replies to this request apart from other
            // traffic.
            var tempQueue = ActiveMqSession.CreateTemporaryQueue();
            var producer = ActiveMqSession.CreateProducer(queue);
            var consumer = ActiveMqSession.CreateConsumer(tempQueue);

            var message = ActiveMqSession.CreateTextMessage();
            AddMessageGroup(message, source);
            message.Properties.SetString("REQUEST_TYPE", "FI");
            message.Properties.SetBool(EncryptedPropertyKey, false);
            message.Properties.SetString(MarketIdPropertyKey, source.LogicalSourceId);
            message.Properties.SetString("FI_QUERY_TYPE", "MESSAGE_TYPE_REQUEST");
            message.Properties.SetString(MessageTypePropertyKey, MessageType);
            if (Constants.IsDelayedPricingLevel)
            {                           
                message.Properties.SetString("DELAYED", source.IsDelayed.ToString().ToLower());
            }        

            // Replies are routed to the temporary queue, which is the only destination the reply
            // consumer reads.
            message.NMSReplyTo = tempQueue;
            message.NMSCorrelationID = ActiveMqManager.CorrelationIdCounter;
            ActiveMqManager.Logger.Log(" Start sending full image for market " + source.LogicalSourceId + " , Message Type " + MessageType, Category.Debug, Priority.Medium);
            producer.Send(message);
            ActiveMqManager.Logger.Log(" After sending full image request for market " + source.LogicalSourceId + " , Message Type " + MessageType, Category.Debug, Priority.Medium);

            ActiveMQTextMessage receivedMessage;

            while (true)
            {
                try
                {
                    // Receive returns null when the timeout passes with no reply, which ends the
                    // loop like the end marker does; a reply that is not a text message fails the
                    // cast and ends it through the catch.
                    receivedMessage = (ActiveMQTextMessage) consumer.Receive(ActiveMqManager.MessageTimeOutSpan);
                    if (receivedMessage == null || receivedMessage.Properties.Contains(FullImageEndKey))
                    {
                        ActiveMqManager.Logger.Log("Full Image last message received for market " + source.LogicalSourceId + " , Message Type " + MessageType, Category.Debug, Priority.Medium);
                        break;
                    }
                    LogMessage(receivedMessage);
                    // Received message properties are read-only, so they must be unlocked before
                    // the flag can be set.
                    receivedMessage.ReadOnlyProperties = false;
                    receivedMessage.Properties.SetBool(FullImageFlagKey, true);
                    // Replies with no mapping or with null text transform to null and are left out
                    // of the result.
                    var baseFeedModel = TransFormeMessage(receivedMessage, source.TopicName);

                    if (baseFeedModel != null)
                    {
                        baseFeedModel.IsSnapShot = true;
                        models.Add(baseFeedModel);
                    }
                }
                catch (Exception e)
                {
                    ActiveMqManager.Logger.Log("Exception while getting the full image for market " + source.LogicalSourceId + " , Message Type " + MessageType + " , exception=" + e, Category.Exception, Priority.High);
                    break;
                }
            }
            // Runs after every loop exit, since exceptions inside the loop are caught and only
            // break it.
            CloseRequestResources(consumer, producer, tempQueue);
            return models;
        }

        /// <summary>
        /// Closes in order consumer, producer, temporary queue; if one step throws, the later steps
        /// are skipped and the error is only logged.
        /// </summary>
        private void CloseRequestResources(IMessageConsumer consumer, IMessageProducer producer, ITemporaryQueue tempQueue)
        {
            try
            {
                consumer.Close();
                producer.Close();
                tempQueue.Delete();
            }
            catch (Exception e)
            {
                ActiveMqManager.Logger.Log("Exception while closing full image request resources, exception=" + e, Category.Exception, Priority.High);
            }
        }

        /// <summary>
        /// Per-item variant: sends one PRODUCT_ID_REQUEST and waits for a single reply. A timeout
        /// leaves the reply null, so the following steps throw and the catch path runs; a failure
        /// before the model is built leaves both the returned model and fullImageMessage null.
        /// </summary>
        protected virtual BaseFeedModel GetFullImage(SourceInfo sourceInfo, string itemId, out ActiveMQTextMessage fullImageMessage)
        {
            BaseFeedModel baseFeedModel = null;
            var queue = new ActiveMQQueue("request-response-queue");
            var tempQueue = ActiveMqSession.CreateTemporaryQueue();
            var producer = ActiveMqSession.CreateProducer(queue);
            var consumer = ActiveMqSession.CreateConsumer(tempQueue);

            var message = ActiveMqSession.CreateTextMessage();
            AddMessageGroup(message, sourceInfo);
            message.Properties.SetString("REQUEST_TYPE", "FI");
            message.Properties.SetBool(EncryptedPropertyKey, false);
            message.Properties.SetString(MarketIdPropertyKey, sourceInfo.LogicalSourceId);
            // The same item id is sent under both PRODUCT_ID and ITEM_ID.
            message.Properties.SetString(ItemIdPropertyKey, itemId);
            message.Properties.SetString("ITEM_ID", itemId);
            message.Properties.SetString("FI_QUERY_TYPE", "PRODUCT_ID_REQUEST");
            message.Properties.SetString(MessageTypePropertyKey, MessageType);
            if (Constants.IsDelayedPricingLevel)
            {
                message.Properties.SetString("DELAYED", sourceInfo.IsDelayed.ToString().ToLower());
            }              
          
            message.NMSReplyTo = tempQueue;
            message.NMSCorrelationID = ActiveMqManager.CorrelationIdCounter;
            try
            {
                ActiveMqManager.Logger.Log(" Before sending full image request for topic " + sourceInfo.TopicName + " , Message Type " + MessageType + " , item id " + itemId, Category.Debug, Priority.Medium);
                producer.Send(message);
                ActiveMqManager.Logger.Log(" After sending  full image request for topic " + sourceInfo.TopicName + " , Message Type " + MessageType + " , item id " + itemId, Category.Debug, Priority.Medium);
                var receivedMessage = (ActiveMQTextMessage) consumer.Receive(ActiveMqManager.MessageTimeOutSpan);
                LogMessage(receivedMessage);
                fullImageMessage = receivedMessage;
                receivedMessage.ReadOnlyProperties = false;
                receivedMessage.Properties.SetBool(FullImageFlagKey, true);
                baseFeedModel = TransFormeMessage(receivedMessage, sourceInfo.TopicName);
                if (baseFeedModel != null)
                {
                    baseFeedModel.IsSnapShot = true;
                }
                ActiveMqManager.Logger.Log("Full Image message received for Topic Name " + sourceInfo.TopicName + " , Message Type " + MessageType + " , item id " + itemId, Category.Debug, Priority.Medium);
            }
            catch
            {
                ActiveMqManager.Logger.Log("Exception while getting the full image for Topic Name= " + sourceInfo.TopicName + " , Message Type " + MessageType + " , item id " + itemId, Category.Exception, Priority.High);
                fullImageMessage = null;
            }
            finally
            {
                // The finally block closes the request resources on both the success and the
                // failure path.
                CloseRequestResources(consumer, producer, tempQueue);
            }
            return baseFeedModel;
        }

        /// <summary>
        /// Does nothing when the connection is not active. Example selector: message type X and a
        /// MARKET_ID source M1 past the store integration level give MESSAGE_TYPE = 'X' and
        /// MARKET_ID in ('M1').
        /// </summary>
        public virtual void RegisterInFeed(SourceInfo source)
        {
            if (!IsConnectionActive) //Note:for now we dont check if the connection is started because the connector is considered the only producer.
                return;
            // Stored models for this market are cleared before subscribing, so stale data is not
            // mixed with the new feed.
            SnapShotHolder.ClearFeedModels(FeedMessageType, source.LogicalSourceId);
            var destination = new ActiveMQTopic(source.TopicName);
            // Each consumer gets its own session so it can be closed independently of others.
            var session = ActiveMqConnection.CreateSession();
            var consumer = session.CreateConsumer(destination, "MESSAGE_TYPE = '" + MessageType + "'" + GetSourceIdSelector(source));
            consumer.Listener += HandleMessage;
            lock (_topicsMarketsConsumerDictonery)
            {
                if (!_topicsMarketsConsumerDictonery.ContainsKey(source.TopicName))
                {
                    _topicsMarketsConsumerDictonery.Add(source.TopicName, new Dictionary<string, IMessageConsumer>());
                }
                IMessageConsumer replaced;
                // A consumer already registered for the same topic and source id is replaced in
                // both dictionaries; only its session entry is dropped here.
                if (_topicsMarketsConsumerDictonery[source.TopicName].TryGetValue(source.LogicalSourceId, out replaced))
                    _consumerSessions.Remove(replaced);
                _topicsMarketsConsumerDictonery[source.TopicName].Remove(source.LogicalSourceId);
                _topicsMarketsConsumerDictonery[source.TopicName].Add(source.LogicalSourceId, consumer);
                _consumerSessions[consumer] = session;
            }
        }

        /// <summary>
        /// RegisterInFeed for consumer per item and per market
        /// </summary>
        /// <param name="sourceInfo"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public virtual IMessageConsumer RegisterInFeed(SourceInfo sourceInfo, string itemName)
        {
            // Returns null when the connection has not started. The consumer is not stored in the
            // topic dictionary, so the caller holds it and closes it through CloseConsumer.
            // Example: item O'Neil becomes ITEM_ID = 'O''Neil' in the selector.
            var destination = new ActiveMQTopic(sourceInfo.TopicName);
            if (ActiveMqConnection.IsStarted)
            {
                SnapShotHolder.ClearFeedModels(FeedMessageType, sourceInfo.LogicalSourceId, itemName);
                var session = ActiveMqConnection.CreateSession();
                var consumer = session.CreateConsumer(destination, "MESSAGE_TYPE = '" + MessageType + "' and ITEM_ID = '" + EscapeSelectorValue(itemName) + "'" + GetSourceIdSelector(sourceInfo));
                consumer.Listener += HandleMessage;
                lock (_topicsMarketsConsumerDictonery)
                    _consumerSessions[consumer] = session;
                return consumer;
            }
            return null;
        }

        /// <summary>Closes a consumer that RegisterInFeed made, and the session it was made on.</summary>
        protected void CloseConsumer(IMessageConsumer consumer)
        {
            // Lookup and removal use the same lock as registration; closing happens outside the
            // lock. For a consumer not in the map the session stays null, so only the consumer is
            // closed.
            ISession session;
            lock (_topicsMarketsConsumerDictonery)
            {
                if (_consumerSessions.TryGetValue(consumer, out session))
                    _consumerSessions.Remove(consumer);
            }
            consumer.Close();
            session?.Close();
        }

        /// <summary>
        /// Returns a fragment appended after the message type condition. For a MARKET_ID source it
        /// may be empty, or hold a market clause (only past the store integration level) and a
        /// delayed clause (only at the delayed pricing level); any other id type gets a SOURCE_ID
        /// clause plus categories.
        /// </summary>
        protected string GetSourceIdSelector(SourceInfo sourceInfo)
        {
            var selectorBuilder = new StringBuilder(string.Empty);
            
            if (sourceInfo.LogicalIdType == IdType.MARKET_ID)
            {
                if (!ActiveMqManager.IsBeforeStoreIntegrationLevel())
                {
                    selectorBuilder.Append(" and MARKET_ID in ('" + EscapeSelectorValue(sourceInfo.LogicalSourceId) + "')");
                }

                if (Constants.IsDelayedPricingLevel)
                {
                    // For example, a delayed source adds " and delayed = true".
                    selectorBuilder.Append(" and delayed = " + sourceInfo.IsDelayed.ToString().ToLower());
                }
            }
            else
            {
                selectorBuilder.Append("and SOURCE_ID in ('" + EscapeSelectorValue(sourceInfo.LogicalSourceId) + "')" + GetCategoriesSelector(sourceInfo));
            }

            return selectorBuilder.ToString();
        }

        /// <summary>
        /// Null categories give an empty string. Categories A and B give " and(CATEGORIES like
        /// '%''A''%' OR CATEGORIES like '%''B''%')", matching values that contain each category
        /// wrapped in single quotes.
        /// </summary>
        protected string GetCategoriesSelector(SourceInfo sourceInfo)
        {
            if (sourceInfo.Categories == null)
                return "";
            var sb = new StringBuilder(" and(");
            bool addOr = false;
            sourceInfo.Categories.ForEach(category =>
            {
                if (addOr)
                {
                    sb.Append(" OR ");
                }

                sb.Append(CategoriesKey);
                sb.Append(" like '%''");
                sb.Append(EscapeSelectorValue(category));
                sb.Append("''%'");
                addOr = true;
            });
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Doubles single quotes, as selector string literals require, so a value cannot end the
        /// literal early; null stays null.
        /// </summary>
        private static string EscapeSelectorValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns null when the message type property is missing, the topic and type have no
        /// mapping, the text is null, or the transformation throws; a thrown error is logged and
        /// passed to HandleException. MarketID comes from the MARKET_ID property, or the topic name
        /// when it is absent.
        /// </summary>
        protected BaseFeedModel TransFormeMessage(IMessage message, string topicName = null)
        {
            var receivedMessage = (ActiveMQTextMessage) message;
            string messageType = message.Properties.GetString(MessageTypePropertyKey);
            // Live messages arrive without a topic argument, so the destination's physical name is
            // used as the mapping key.
            topicName = string.IsNullOrEmpty(topicName) ? ((ActiveMQDestination) message.NMSDestination).PhysicalName : topicName;
            if (messageType != null && MappingDictionary.ContainsKey(topicName)
                && MappingDictionary[topicName].ContainsKey(messageType))
            {
                var messageMetaData = MappingDictionary[topicName][messageType];
                if (receivedMessage.Text == null)
                {
                    ActiveMqManager.Logger.Log("Topice Name" + topicName + " Message Type " + messageType + " a message with null text received", Category.Warn, Priority.Medium);
                    return null;
                }
                try
                {
                    var baseFeedModel = (BaseFeedModel) TransformeObject(messageMetaData, receivedMessage);
                    
                    baseFeedModel.MarketID = message.Properties.Contains(MarketIdPropertyKey)
                        ? message.Properties.GetString(MarketIdPropertyKey)
                        : topicName;
                    return baseFeedModel;
                }
                catch (Exception e)
                {
                    ActiveMqManager.Logger.Log(
                    "Error in message transformation for Topic Name= " + topicName + " , MESSAGE_TYPE " + MessageType + " , message text=" + receivedMessage.Text,
                    Category.Exception, Priority.High);
                    InfrastructureFacade.Instance.HandleException(e);
                }
            }
            return null;
        }

        /// <summary>
        /// Base handling runs first; the message is then transformed and, if it maps to a model,
        /// passed to the snapshot service as a live update.
        /// </summary>
        public override void HandleMessage(IMessage message)
        {
            base.HandleMessage(message);
            //This block added to deal with messages with text=null, e.g the feed may send ESF_ACKNOWLEDGEMENT messages with text=null. To ensure that there is no
            // difference in performance, HandleMessage will used instead of amqMessageListener.
            var feedModel = TransFormeMessage(message);

            if (feedModel != null)
            {
                SnapShotHolder.ReceiveFeed(feedModel);
            }
        }
        #endregion Methodes
    }

    /// <summary>
    /// Holds a market id together with a consumer for that market.
    /// </summary>
    internal class MarketConsumer
    {
        public string MarketId { get; set; }
        public IMessageConsumer Consumer { get; set; }
    }
}

/*
 * Handles news-broadcast messages from the DBFeed topic. Each text message is mapped through the
 * configured feed message for its type, and a resulting NewsFeedModel is passed to the snapshot
 * holder.
 */
using System;
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.DBFeed
{
    class BroadCastNewsSubscriber : BaseTopicSubscriber
    {
        public BroadCastNewsSubscriber(ActiveMqManager manager) : base("DBFeed", TradingMessageTypes.NEWS_BROADCAST.ToString(), manager)
        {
        }




        /// <summary>
        /// Runs the base handling first. A message that is not an ActiveMQTextMessage throws
        /// InvalidCastException at the cast, which is outside the try block.
        /// </summary>
        public override void HandleMessage(IMessage message)
        {
            base.HandleMessage(message);
            ActiveMQTextMessage textMessage = (ActiveMQTextMessage)message;
            if (textMessage.Text == null)
                return;

            // Both lookups run before the try, so anything they throw is not caught by this
            // method's handler.
            var messageDic = MappingDictionary[Topic.TopicName];
            var feedMessage = messageDic[textMessage.Properties.GetString(MessageTypePropertyKey)];
            try
            {
                // Results that are null, or that are not a NewsFeedModel, are dropped without
                // logging.
                if (TransformeObject(feedMessage, textMessage) is NewsFeedModel newsFeedModel)
                {
                    ActiveMqManager.SnapShotHolder.ReceiveFeed(newsFeedModel);
                }

            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
                ActiveMqManager.Logger.Log($"Topice Name= {this.Topic.TopicName} , excpetion in HandleMessage Text = {textMessage.Text}", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }


        }
    }
}

/*
 * Handles broker-news messages from the DBFeed topic under two function codes. Each text message
 * is transformed through its configured feed message, and a NewsFeedModel result goes to the
 * snapshot holder. Failures inside the transform are reported and logged.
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
    class BrokerNewsSubscriber : BaseTopicSubscriber
    {
        public const string NEWS_AND_ANNOUNCEMENTS_FUNCTION_CODE = "FOXX10110";
        public const string ANNOUNCEMENTS_TICKER_FUNCTION_CODE = "FOXX10515";

        public BrokerNewsSubscriber(ActiveMqManager manager) : base("DBFeed", TradingMessageTypes.BROKER_NEWS.ToString(), manager)
        {
            FunctionCodes = new string[] { NEWS_AND_ANNOUNCEMENTS_FUNCTION_CODE, ANNOUNCEMENTS_TICKER_FUNCTION_CODE };
        }

        public override void HandleMessage(IMessage message)
        {
            base.HandleMessage(message);

            ActiveMQTextMessage textMessage = (ActiveMQTextMessage)message;
            // A null body ends handling after the base call has already run; an empty string still
            // goes on to mapping.
            if (textMessage.Text == null)
                return;

            var messageDic = MappingDictionary[Topic.TopicName];
            // The type key comes from the message property named by MessageTypePropertyKey. These
            // lookups run outside the try, so their failures are not logged here.
            var feedMessage = messageDic[textMessage.Properties.GetString(MessageTypePropertyKey)];
            try
            {
                if (TransformeObject(feedMessage, textMessage) is NewsFeedModel newsFeedModel)
                {
                    ActiveMqManager.SnapShotHolder.ReceiveFeed(newsFeedModel);
                }

            }
            catch (Exception exception)
            {
                // The exception goes to the infrastructure handler, and the raw text is logged at
                // high priority; the exception itself is not part of the log line.
                InfrastructureFacade.Instance.HandleException(exception);
                ActiveMqManager.Logger.Log($"Topice Name= {this.Topic.TopicName} , excpetion in HandleMessage Text = {textMessage.Text}", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }

        }
    }
}

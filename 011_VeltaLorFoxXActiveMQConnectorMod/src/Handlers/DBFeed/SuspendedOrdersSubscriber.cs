/*
 * Forwards suspended-order messages from the DBFeed topic, registered under one function code, as
 * feed models. The text is transformed, converted by the streaming servers manager's conversion
 * method for its runtime type, and published on FeedModelReceivedEvent.
 */
using System;
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using VeltaLor.FoxX.FeedInfrastructure.Events;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.DBFeed
{
    class SuspendedOrdersSubscriber : BaseTopicSubscriber
    {
        public SuspendedOrdersSubscriber(ActiveMqManager manager) : base("DBFeed", TradingMessageTypes.SUSPENDED_ORDER_MONITOR.ToString(), manager)
        {

            FunctionCodes = new string[]{"FOXX20127"};//suspended orders
        }
        public override void HandleMessage(IMessage message)
        {
            base.HandleMessage(message);

            ActiveMQTextMessage textMessage = (ActiveMQTextMessage)message;
            if (textMessage.Text == null)
                return;

            // These lookups run before the try, so anything they throw leaves HandleMessage
            // without being logged.
            var messageDic = MappingDictionary[Topic.TopicName];
            var feedMessage = messageDic[textMessage.Properties.GetString(MessageTypePropertyKey)];

            try
            {
                var feedObject = TransformeObject(feedMessage, textMessage);
                // The converter is chosen by the transformed object's runtime type. A null
                // transform result throws at GetType, and the catch handles it.
                var convertedObject = ActiveMqManager.StreamingServersManager.ConversionMethods[feedObject.GetType()].Invoke(feedObject);

                ActiveMqManager.EvantAggregator.GetEvent<FeedModelReceivedEvent>().Publish(convertedObject);
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
                // Only the topic and raw text are logged; the exception detail goes only to
                // HandleException.
                ActiveMqManager.Logger.Log($"Topice Name= {this.Topic.TopicName} , excpetion in HandleMessage Text = {textMessage.Text}", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }

        }
    }
}

/*
 * Handles sales-ticket monitoring messages from the DBFeed topic. It transforms the text, converts
 * it by runtime type and publishes the result on FeedModelReceivedEvent, like the suspended-orders
 * subscriber.
 */
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using System;
using System.Text;
using VeltaLor.FoxX.FeedInfrastructure.Events;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.DBFeed
{
	class TicketsSubsriber : BaseTopicSubscriber
	{
		public const string SALES_TICKET_MONITORING_FUNCTION_CODE = "FOXX20220";
		public TicketsSubsriber(ActiveMqManager mananger) : base("DBFeed",
            TradingMessageTypes.SALES_TICKET_MONITOR.ToString(), mananger)
		{
			FunctionCodes = new string[] { SALES_TICKET_MONITORING_FUNCTION_CODE };
		}
		public override void HandleMessage(IMessage message)
		{
			base.HandleMessage(message);

			ActiveMQTextMessage textMessage = (ActiveMQTextMessage)message;
			// Null text ends handling after the base call; an empty string is still transformed.
			if (textMessage.Text == null)
				return;

			var messageDic = MappingDictionary[Topic.TopicName];
			var feedMessage = messageDic[textMessage.Properties.GetString(MessageTypePropertyKey)];
			

			try
			{
				var feedObject = TransformeObject(feedMessage, textMessage);
				// The lookup key is feedObject.GetType(), so the transform must return an instance
				// whose exact type has a registered converter.
				var convertedObject = ActiveMqManager.StreamingServersManager.ConversionMethods[feedObject.GetType()].Invoke(feedObject);

				ActiveMqManager.EvantAggregator.GetEvent<FeedModelReceivedEvent>().Publish(convertedObject);
			}
			catch (Exception exception)
			{
                VeltaLor.Infrastructure.InfrastructureFacade.Instance.HandleException(exception);
                // The log line includes the exception text along with the topic and the raw
                // message.
                ActiveMqManager.Logger.Log($"Topice Name= {this.Topic.TopicName} , excpetion in HandleMessage Text = {textMessage.Text} Exception: {exception}", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }


		}
	}
}

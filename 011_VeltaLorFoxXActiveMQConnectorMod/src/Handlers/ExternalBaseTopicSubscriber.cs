/*
 * Adapts an external feed handler to the base subscriber. The handler supplies the topic and
 * message type, and its NeglectCatalog flag replaces the caller's catalog choice. Each message,
 * after base decryption and logging, goes to the handler with its properties as a string-keyed
 * dictionary.
 */
using System.Linq;
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using VeltaLor.FoxX.FeedInfrastructure.Services;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers
{
    public class ExternalBaseTopicSubscriber : BaseTopicSubscriber
    {
        private readonly IExternalFeedHandler _externalFeedHandler;

        public ExternalBaseTopicSubscriber(IExternalFeedHandler externalFeedHandler, ActiveMqManager activeMqManager) : base(externalFeedHandler.GetTopic(), externalFeedHandler.GetMessageType(), activeMqManager)
        {
            _externalFeedHandler = externalFeedHandler;

            
        }

        public override void Connect(IConnection connection, string dssId = null, bool neglectCatalogCheck = false)
        {
            base.Connect(connection, dssId, _externalFeedHandler.NeglectCatalog);
        }

        public override void HandleMessage(IMessage message)
        {
            base.HandleMessage(message);
            // This cast throws for non-text messages, after the base handling has already run.
            var textMessage = (ActiveMQTextMessage)message;

            var properties = textMessage.Properties.Keys.Cast<object>().ToDictionary(key => key.ToString(),
                key => textMessage.Properties[key.ToString()]);

            _externalFeedHandler.HandleExternalMessage(properties,textMessage.Text);

        }


    }
}

/*
 * Turns order-monitor messages from the DBFeed topic into OrderDetails and publishes them on
 * OrderMonitorEvent. The text is transformed through the configured feed message into an
 * ExtendedWsOrderMonitorModel. It is then mapped by the trading communication mapper, which is
 * resolved from the container.
 */
using System;
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingCommunicationModule.Mappers;
using VeltaLor.FoxX.TradingCommunicationModule.Models;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.DBFeed
{
    class MaintainOrdersSubscriber : BaseTopicSubscriber
    {
        public const string ORDER_MONITOR_FUNCTION_CODE = "FOXX20115";
        private readonly TradingCommunicationModuleMapper _tradingCommunicationModuleMapper;
        public MaintainOrdersSubscriber(ActiveMqManager mananger) : 
            base("DBFeed", TradingMessageTypes.ORDER_MONITOR.ToString(), mananger)
        {
            FunctionCodes = new string[] { ORDER_MONITOR_FUNCTION_CODE };
        }

        /// <summary>
        /// When the backing field is null, each read resolves the mapper from
        /// ActiveMqManager.Container again.
        /// </summary>
        private TradingCommunicationModuleMapper TradingCommunicationModuleMapper =>
            _tradingCommunicationModuleMapper ?? ActiveMqManager.Container.Resolve<TradingCommunicationModuleMapper>();

        public override void HandleMessage(IMessage message)
        {
            base.HandleMessage(message);

            ActiveMQTextMessage textMessage = (ActiveMQTextMessage)message;
            // Unlike the news subscribers, this skips an empty body as well as a null one.
            if (string.IsNullOrEmpty(textMessage.Text))
                return;

            var orderDetails = ActiveMqManager.Container.Resolve<OrderDetails>();
            var messageDic = MappingDictionary[Topic.TopicName];
            var feedMessage = messageDic[textMessage.Properties.GetString(MessageTypePropertyKey)];
            try
            {
                // The cast throws InvalidCastException if the transform yields another type.
                // Because it is inside the try, that is handled and logged, and nothing is
                // published.
                var orderMonitorModel = (ExtendedWsOrderMonitorModel)TransformeObject(feedMessage, textMessage);
                orderDetails = TradingCommunicationModuleMapper.MapToOrderDetails(orderMonitorModel);
                // Subscribers to OrderMonitorEvent receive the OrderDetails returned by the
                // mapper.
                ActiveMqManager.EvantAggregator.GetEvent<OrderMonitorEvent>().Publish(orderDetails);
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
                // This log line also carries the full exception text, unlike the news subscribers.
                ActiveMqManager.Logger.Log($"Topice Name= {this.Topic.TopicName} , excpetion in HandleMessage Text = {textMessage.Text} due to exception =>{exception}", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }

        }
    }
}

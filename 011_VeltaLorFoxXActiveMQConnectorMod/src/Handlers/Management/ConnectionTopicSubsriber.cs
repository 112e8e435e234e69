/*
 * Subscribes to the "connectionInformation" topic, filtered to messages whose ClientID equals
 * Constants.SESSION_FOR_DEMO, and treats every message that arrives as the end of the session.
 * After the base handling it publishes SessionExpiredEvent with the manager's SessionId, and any
 * exception from publishing goes to the infrastructure's exception handler instead of escaping.
 */
using System;
using Microsoft.Practices.Prism.Events;
using VeltaLor.FoxX.ActiveMQConnectorModule.Configuration;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.LogInInfrastructure.Events;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Management
{
    internal class ConnectionTopicSubsriber : BaseTopicSubscriber
    {
        private const string CONNECTION_TOPIC_NAME = "connectionInformation";

        public ConnectionTopicSubsriber(ActiveMqManager manager)
                : base(CONNECTION_TOPIC_NAME, null, manager)
        {

        }
        public override void Connect(Apache.NMS.IConnection connection, string dssId = null, bool neglectCatalogCash = true)
        {
            MessageSelector = "ClientID ='" + Constants.SESSION_FOR_DEMO + "'";
            // The selector is assigned before the base connect runs, and any dssId the caller
            // passes is dropped, since the base always receives null.
            base.Connect(connection, null, neglectCatalogCash);
        }

        public override void HandleMessage(Apache.NMS.IMessage message)
        {
            base.HandleMessage(message);
            try
            {
                this.ActiveMqManager.EvantAggregator.GetEvent<SessionExpiredEvent>().Publish(this.ActiveMqManager.SessionId);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }

        }
    }
}

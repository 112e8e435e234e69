using System;
using System.IO;
using System.Threading;
using Apache.NMS.ActiveMQ;
using Apache.NMS.ActiveMQ.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ActiveMQConnectorModule;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.ConnectionState.Events;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Security;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.Tests.Trading;
using Xunit;

namespace VeltaLor.Tests.Feed
{
    /// <summary>The logged-in user of the broker connection; the user holds no function codes.</summary>
    public class BrokerLogIn : ReLogInRecorder, ILogInStateManagerService
    {
        User ILogInStateManagerService.CurrentUser { get { return new User { LoginID = "trader" }; } }
        bool ILogInStateManagerService.HasFunction(string functionCode) { return false; }
    }

    public class ActiveMqManagerTests
    {
        private const string BrokerUrl = "tcp://127.0.0.1:61616";

        [Fact]
        public void AConnectionTopicMessageForThisSessionExpiresTheSession()
        {
            var container = FeedTestBed.Container("AMQ");
            container.RegisterInstance<ILogInStateManagerService>(new BrokerLogIn());
            container.RegisterType<IConnectionStateManager, ConnectionStateManager>(new ContainerControlledLifetimeManager());
            // The feed module's streaming servers manager is internal to it: registered by name as FeedModule does.
            var streamingServersManager = typeof(FoxX.FeedModule.FeedModule).Assembly.GetType("VeltaLor.FoxX.FeedModule.Managers.StreamingServersManager");
            container.RegisterType(typeof(IStreamingServersManager), streamingServersManager, new ContainerControlledLifetimeManager());
            var events = container.Resolve<IEventAggregator>();
            container.Resolve<IConnectionStateManager>();
            events.GetEvent<ConnectionStateChangedEvent>().Publish(new ConnectionState { IsOnline = true });
            string expired = null;
            var received = new ManualResetEventSlim();
            events.GetEvent<SessionExpiredEvent>().Subscribe(s => { expired = s; received.Set(); }, ThreadOption.PublisherThread, true);

            // ActiveMqManager reads BaseDirectory + "FeedConfiguration.xml"; under the test host BaseDirectory has no trailing separator.
            var configuration = AppDomain.CurrentDomain.BaseDirectory + "FeedConfiguration.xml";
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FeedConfiguration.xml"), configuration, true);
            new ActiveMQConnectorModule(container).Initialize();
            var info = new FeedServerInfo { Url = BrokerUrl, SecurityContext = (ISecurityContext)container.Resolve(streamingServersManager.GetNestedType("BrokerSecurityContext")) };
            container.Resolve<IStreamingServerConnector>(new ParameterOverride("feedServerInfo", info)).Login();

            var publisher = new ConnectionFactory(BrokerUrl).CreateConnection("", "");
            publisher.Start();
            var session = publisher.CreateSession();
            var producer = session.CreateProducer(new ActiveMQTopic("connectionInformation"));
            for (int i = 0; i < 50 && !received.IsSet; i++)
            {
                var other = session.CreateTextMessage();
                other.Properties.SetString("ClientID", "another session");
                producer.Send(other);
                Assert.False(received.Wait(100));
                var message = session.CreateTextMessage();
                message.Properties.SetString("ClientID", Constants.SESSION_FOR_DEMO);
                producer.Send(message);
                received.Wait(100);
            }
            publisher.Dispose();

            Assert.True(received.IsSet);
            Assert.Equal("S1", expired);
        }
    }
}

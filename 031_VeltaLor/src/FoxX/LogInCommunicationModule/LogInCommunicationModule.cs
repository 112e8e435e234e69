using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LogInCommunicationModule.Connectors;
using VeltaLor.FoxX.LogInCommunicationModule.Services;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.LogInCommunicationModule
{
    [CoreModule]
    public class LogInCommunicationModule : IModule
    {
        private readonly IUnityContainer _container;
        public LogInCommunicationModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterType<ILogInServiceConnector, LogInServiceConnector>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPostLogInServiceConnector, PostLogInServiceConnector>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IHeartBeatsServiceConnector, HeartBeatsServiceConnector>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IBroadCastMessageServiceConnector, BroadCastMessageServiceConnector>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ICertificateServiceConnector, CertificateServiceConnector>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IBrokerStoreRegisteredServiceConnector, BrokerStoreRegisteredServiceConnector>(new ContainerControlledLifetimeManager());
        }
    }
}

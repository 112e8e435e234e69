using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingCommunicationModule.Connectors;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.TradingCommunicationModule
{
    [CoreModule]
    public class TradingCommunicationModule : IModule
    {
        private readonly IUnityContainer _container;
        public TradingCommunicationModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterType<ITradingServiceConnector, TradingServiceConnector>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPortfolioServiceConnector, PortfolioServiceConnector>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IConditionalOrderServiceConnector, ConditionalOrderServiceConnector>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ISubscriptionServiceConnector, SubscriptionServiceConnector>(new ContainerControlledLifetimeManager());
        }
    }
}

using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.TradingCommunicationModule.Connectors;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.TradingCommunicationModule
{
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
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
            // Live suspended orders reach the screens through the streaming servers manager, converted by the trading connector.
            _container.Resolve<IStreamingServersManager>().RegisterObjectConverter(typeof(SuspendedOrder),
                new ConversionMethod(_container.Resolve<ITradingServiceConnector>().FillSuspendedOrder));
        }
    }
}

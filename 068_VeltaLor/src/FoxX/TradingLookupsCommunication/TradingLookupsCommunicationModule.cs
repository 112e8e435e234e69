using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingLookupsCommunication.Connectors;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.TradingLookupsCommunication
{
    [CoreModule]
    public class TradingLookupsCommunicationModule : IModule
    {
        private readonly IUnityContainer _container;
        public TradingLookupsCommunicationModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterType<ILookupsServiceConnector, TradingLookupsServiceConnector>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IConditionalLookupsServiceConnector, ConditionalLookupsServiceConnectors>(new ContainerControlledLifetimeManager());
        }
    }
}

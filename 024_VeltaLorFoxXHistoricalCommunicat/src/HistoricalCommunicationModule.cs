/*
 * Registers the historical service connector in the Unity container when Prism initializes this
 * module; every later resolve of the connector interface then shares one instance.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.HistoricalCommunicationModule.Connectors;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.HistoricalCommunicationModule
{
    /// <summary>
    /// Prism loads the feed module before this one, per the dependency attribute below.
    /// </summary>
    [CoreModule]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class HistoricalCommunicationModule : IModule
    {
        private readonly IUnityContainer _container;
        public HistoricalCommunicationModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            // The container-controlled lifetime keeps one connector per container.
            _container.RegisterType<IHistoricalServiceConnector, HistoricalServiceConnector>(new ContainerControlledLifetimeManager());
        }
    }
}

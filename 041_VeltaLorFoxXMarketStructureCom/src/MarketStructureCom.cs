/*
 * Prism loads this module and calls Initialize, which registers the market structure connector in
 * the Unity container so later code resolving IMarketStructureConnector gets a
 * MarketStructureServiceConnector.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureCom.Connectors;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.MarketStructureCom
{
    /// <summary>
    /// Prism initializes the named module before this one.
    /// </summary>
    [ModuleDependency("VeltaLor.FoxX.TradingLookupsModule")]
    [CoreModuleAttribute]
    public class MarketStructureCom : IModule
    {
        private IUnityContainer _container;

        public MarketStructureCom(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            // The container-controlled lifetime makes every resolve from this container return the
            // same connector instance.
            _container.RegisterType<IMarketStructureConnector, MarketStructureServiceConnector>(new ContainerControlledLifetimeManager());
        }
    }
}

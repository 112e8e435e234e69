/*
 * Registers MarketStructure as the IMarketStructure service in Unity when Prism initializes this
 * module, which Prism loads after the module named in its dependency attribute.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureModule.StructureObjects;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.MarketStructureModule
{
    [CoreModule]
    [ModuleDependency("VeltaLor.FoxX.MarketStructureCom")]
    public class MarketStructureModule : IModule
    {
        private IUnityContainer _container;
        public MarketStructureModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            // Container-controlled lifetime makes every resolve from this container return one
            // shared instance, created on first resolve.
            _container.RegisterType<IMarketStructure, MarketStructure>(new ContainerControlledLifetimeManager());
        }
    }
}

using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModule.Services;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.TradingModule
{
    [CoreModule]
    [ModuleDependency("VeltaLor.FoxX.TradingCommunicationModule")]
    public class TradingModule : IModule
    {
        private readonly IUnityContainer _container;

        public TradingModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterType<ITradingService, TradingService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ICashedOrdersService, CashedOrdersService>(new ContainerControlledLifetimeManager());
            // Created now, so it keeps the orders reported before any screen asks for them.
            _container.Resolve<ICashedOrdersService>();
        }
    }
}

/*
 * Registers the lookups service as a single shared instance, hands it to the app data loading
 * manager when one resolves, and subscribes it to the app-domain-loaded event so lookups are read
 * from assemblies on a background thread.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.ZenroLix.TradingLookupsModule.Services;
using VeltaLor.Infrastructure.AppDataLoading;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.Infrastructure.Events;

namespace VeltaLor.ZenroLix.TradingLookupsModule
{
    [CoreModule]
    [ModuleDependency("VeltaLor.ZenroLix.TradingLookupsCommunication")]
    public class TradingLookupsModule : IModule
    {
        private IUnityContainer _container;

        public TradingLookupsModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            // The container-controlled lifetime makes every later resolve return one instance, so
            // the loader and the event handler share its state.
            _container.RegisterType<ILookupsService, TradingLookupsService>(new ContainerControlledLifetimeManager());

            var service = _container.Resolve<ILookupsService>();
            var appDataLoadingManager = _container.Resolve<IAppDataLoadingManager>();

            if (appDataLoadingManager != null)
            {
                appDataLoadingManager.SubscribeLoader(service);
            }

            var eventAggregator = _container.Resolve<IEventAggregator>();

            // The cast relies on the registration above; mapping the interface to another type
            // would make it throw.
            eventAggregator.GetEvent<AppDomainLoadedEvent>().Subscribe(((TradingLookupsService)service).GetLookupsListFromAssemblies, ThreadOption.BackgroundThread);
        }
    }
}

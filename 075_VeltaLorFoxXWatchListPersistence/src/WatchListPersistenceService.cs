/*
 * Prism module that, on Initialize, registers the service class as Unity's implementation of
 * IWatchListPersistenceService.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces;
using VeltaLor.FoxX.WatchListPersistenceService.Service;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.WatchListPersistenceService
{
    /// <summary>
    /// These attributes make Prism initialize the navigation module and both connector modules
    /// before this one.
    /// </summary>
    [ModuleDependency("VeltaLor.NavigationModule")]
    [ModuleDependency("VeltaLor.FoxX.WatchListPersistenceFileConnector")]
    [ModuleDependency("VeltaLor.FoxX.WatchListPersistenceServiceConnector")]
    [CoreModule]
    public class WatchListPersistenceService : IModule
    {
        private readonly IUnityContainer _container;

        public WatchListPersistenceService(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            // With no lifetime manager, Unity builds a new service on each resolve and takes its
            // connector from the container at that time.
            _container.RegisterType<IWatchListPersistenceService, Service.WatchListPersistenceService>();
        }
    }
}

/*
 * Module of the user-profile web service connector: where the global channels watch list is on
 * (or in the browser, where the file connector is not registered), watch lists are kept through
 * the web service. One connector holds the cache of lists it has read.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.FoxX.WatchListPersistenceServiceConnector.Connectors;
using VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces;

namespace VeltaLor.FoxX.WatchListPersistenceServiceConnector
{
    [CoreModule]
    public class WatchListPersistenceServiceConnector : IModule
    {
        private readonly IUnityContainer _container;

        public WatchListPersistenceServiceConnector(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            if (Constants.EnableGlobalChannelsWatchlist || InfrastructureFacade.IsXbap)
            {
                _container.RegisterType<IWatchListPersistenceConnector, WatchListWebServiceConnector>(new ContainerControlledLifetimeManager());
            }
        }
    }
}

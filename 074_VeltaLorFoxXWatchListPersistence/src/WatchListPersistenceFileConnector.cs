/*
 * Prism module whose Initialize registers the file-based connector with the Unity container passed
 * to its constructor.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.FoxX.WatchListPersistenceFileConnector.Connectors;
using VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces;

namespace VeltaLor.FoxX.WatchListPersistenceFileConnector
{
	[CoreModule]
	public class WatchListPersistenceFileConnector : IModule
	{
		private readonly IUnityContainer _container;

		public WatchListPersistenceFileConnector(IUnityContainer container)
		{
			_container = container;
		}

		public void Initialize()
		{
            // The connector is registered only when the global channels watch list is off and the
            // app is not running as an XBAP; otherwise this module registers nothing.
            if (!Constants.EnableGlobalChannelsWatchlist && !InfrastructureFacade.IsXbap)
			{
				_container.RegisterType<IWatchListPersistenceConnector, Connectors.WatchListPersistenceFileConnector>();
			}
		}
	}
}

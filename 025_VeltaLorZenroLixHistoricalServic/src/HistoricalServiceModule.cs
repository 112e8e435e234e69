/*
 * Registers the historical query service and the file download manager in the container when the
 * module initializes, and on each login queues every trading market as a market-type source and
 * starts the downloads. The login subscription is made in the constructor on a background thread
 * with a kept reference, so the handler runs off the publisher's thread for the module's lifetime.
 * The handler resolves the manager from the container, so it relies on Initialize having
 * registered it before any login.
 */
using System.Linq;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.ZenroLix.HistoricalServiceModule.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;

namespace VeltaLor.ZenroLix.HistoricalServiceModule
{
    [CoreModule]
    [ModuleDependency("VeltaLor.ZenroLix.HistoricalCommunicationModule")]
    public class HistoricalServiceModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IMarketStructure _marketStructure;
        public HistoricalServiceModule(IUnityContainer container, IMarketStructure marketStructure)
        {
            _container = container;
            _marketStructure = marketStructure;
            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<UserLogedInEvent>().Subscribe(WorkSpaceLoadingFinishedEventHandler, Microsoft.Practices.Prism.Events.ThreadOption.BackgroundThread, true);
        }

        /// <summary>
        /// Runs on every login; the manager is a container singleton, so repeated logins add to the
        /// same source list unless its logout handler has replaced that list.
        /// </summary>
        private void WorkSpaceLoadingFinishedEventHandler(User obj)
        {
            if (Constants.EnableHistoricalWebservice)
            {
                var histManager = _container.Resolve<IHistoricalFilesDownloadManager>();
                // Market IDs are copied to a list before the loop so the loop adds sources from a
                // fixed snapshot.
                var marketIds = _marketStructure.TradingMarkets.Select(market => market.ID).ToList();
                foreach (var marketId in marketIds)
                {
                    histManager.HistoricalSources.Add(new SourceInfo() { LogicalSourceId = marketId, LogicalIdType = SourceInfo.IdType.Market, IsDownloadingHistory = true });
                }
                histManager.StartDownload();
            }
        }

        public void Initialize()
        {
            // ContainerControlledLifetimeManager gives one instance per container, so the login
            // handler and every other consumer share the same manager and source list.
            _container.RegisterType<IHistoricalService, HistoricalService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IHistoricalFilesDownloadManager, HistoricalFilesDownloadManager>(new ContainerControlledLifetimeManager());
        }
    }
}

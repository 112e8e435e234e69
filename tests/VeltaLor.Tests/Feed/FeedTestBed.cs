using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedModule.HistoricalDataService;
using VeltaLor.FoxX.FeedModule.SnapShot;
using VeltaLor.FoxX.MarketStructureCom;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureModule;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.ZenroLix.TradingLookupsModule.Services;

namespace VeltaLor.Tests.Feed
{
    /// <summary>A container as the shell leaves it for the feed: the market structure modules started, holding one market, and the feed's services.</summary>
    public static class FeedTestBed
    {
        public static UnityContainer Container(string marketId, params string[] symbolIds)
        {
            var container = new UnityContainer();
            container.RegisterInstance(new LocalizationService());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<ILoggerFacade>(InfrastructureFacade.Instance.Logger);
            container.RegisterInstance<ILookupsService>(new TradingLookupsService(null, null));
            InfrastructureFacade.Instance.Container = container;
            new MarketStructureCom(container).Initialize();
            new MarketStructureModule(container).Initialize();
            var structure = container.Resolve<IMarketStructure>();
            // The structure is loaded from its service at log-in; here it starts empty and the market is merged in.
            structure.GetType().GetProperty("MarketStructureModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(structure, new MarketStructureModel(true));
            var markets = new MarketStructureModel(true);
            markets.MarketModels.Add(new MarketModel
            {
                ID = marketId, Indices = new List<Index>(), DeletedSymbols = new List<Symbol>(),
                Symbols = symbolIds.Select(id => new Symbol { ID = id }).ToList()
            });
            structure.MergeMarketModel(markets);
            // The feed module's own registrations (FeedModule.RegisterServices; the module itself names WPF views).
            container.RegisterType<IHistoricalDataService, HistoricalDataService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISnapShotService, SnapShotHolder>(new ContainerControlledLifetimeManager());
            return container;
        }

        /// <summary>
        /// The snapshot service with the snapshot laid out on the market structure. At log-in the snapshot is loaded from
        /// the user's cache (which reads through WPF, not loaded under Mono); here it starts empty, as at a first log-in.
        /// </summary>
        public static ISnapShotService EmptySnapShot(IUnityContainer container)
        {
            var snapShot = container.Resolve<ISnapShotService>();
            typeof(SnapShotHolder).GetField("_snapShot", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(snapShot,
                Enum.GetValues(typeof(FeedMessageTypes)).Cast<FeedMessageTypes>().Distinct().ToDictionary(t => t, t => new Dictionary<string, Dictionary<string, BaseFeedModel>>()));
            snapShot.PopulateMarketStructure();
            return snapShot;
        }
    }
}

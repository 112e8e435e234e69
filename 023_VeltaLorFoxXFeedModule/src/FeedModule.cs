/*
 * Registers this module's feed services in the Unity container and exposes one navigation entry,
 * the feed state icon view. The constructor resolves the feed controller navigation object and
 * hands its global command to the context menu service, so that command is registered before
 * Initialize runs. Initialize then registers the historical data, snapshot and streaming-server
 * services as container singletons, and only after that calls the base initialization. The
 * streaming servers manager instance is also published as the feed registration service, so both
 * interfaces share one object.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedModule.HistoricalDataService;
using VeltaLor.FoxX.FeedModule.Managers;
using VeltaLor.FoxX.FeedModule.Navigation;
using VeltaLor.FoxX.FeedModule.SnapShot;
using VeltaLor.FoxX.FeedModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.FeedModule
{
	[ModuleDependency("VeltaLor.FoxX.MarketStructureModule")]
	[ModuleDependency("VeltaLor.FoxX.TradingLookupsModule")]
	[ModuleDependency("VeltaLor.LayoutManagerModule")]
	[CoreModule]
	public class FeedModule : ViewsModuleBase
	{        
        public IUnityContainer Container { get; private set; }

        public FeedModule(IContextMenuService contextMenuService, IUnityContainer container, INavigationService navigationService)
           : base(navigationService)
        {   
            Container = container;
            var controller = Container.Resolve<FeedControllerParameterizedNavigation>();
            contextMenuService.RegisterCommand(controller.OpenFeedControllerGlobalCommand);
        }

		public override void Initialize()
		{
            RegisterServices();
			// Services are registered first so they are already in the container when the base
			// initialization runs.
			base.Initialize();
		}
		
		public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
		{
		    List<INavigationCommandDescryptor> commands = new List<INavigationCommandDescryptor>();

            // The returned array always holds exactly this one descriptor, which maps the
            // "FeedStateIcon" key to the icon view type.
            var controlCommand = new ControlCommandCommandDescryptor("FeedStateIcon", typeof (FeedStateIconView));
            commands.Add(controlCommand);

		    return commands.ToArray();
		}

        #region Register services
        private void RegisterServices()
        {           
            // ContainerControlledLifetimeManager makes each of these registrations a singleton for
            // this container.
            Container.RegisterType <IHistoricalDataService, HistoricalDataService.HistoricalDataService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<ISnapShotService, SnapShotHolder>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IStreamingServersManager, StreamingServersManager>(new ContainerControlledLifetimeManager());
            // Resolving here creates the snapshot singleton right away, at module start, instead
            // of on its first request elsewhere.
            Container.Resolve<ISnapShotService>();
            
            IStreamingServersManager svc = Container.Resolve<IStreamingServersManager>();
            // The already-created manager is registered as an instance, so resolving
            // IFeedRegisterationService gives back the same object as IStreamingServersManager.
            Container.RegisterInstance<IFeedRegisterationService>(svc);
        }
        #endregion Register services
    }
}

/*
 * Registers the market depth screen with the workspace shell, after Prism has loaded the layout
 * manager, feed and ActiveMQ connector modules it depends on. Construction adds a global context
 * menu command taken from the parameterized navigation helper. Initialize maps the screen name to
 * its function code in the log-in state service and then runs the base initialization.
 * GetViewsNavigationCommandsDescryptors supplies a single button. The button's action places a
 * container-resolved MarketDepthView into the requesting window, and its availability check asks
 * the authorization service about that view type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using VeltaLor.FoxX.MarketDepthModule.Views;
using VeltaLor.FoxX.MarketDepthModule.Navigation;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using Microsoft.Practices.Prism.Modularity;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using Microsoft.Practices.Unity;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using System.Windows.Input;
using System.Windows;

namespace VeltaLor.FoxX.MarketDepthModule
{
    /// <summary>
    /// Prism initializes each module named in these attributes before this one.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    [ModuleDependency("VeltaLor.FoxX.ActiveMQConnectorModule")]
    public class MarketDepthModule : ViewsModuleBase
    {
        #region Members

        IUnityContainer _container;
        INavigationService _navigationService;
        IWindowsManagerService _windowsManagerService;
        readonly ILogInStateManagerService _authorizationService;
        /// <summary>
        /// One string is used twice: as the key of the screen mapping added in Initialize and as
        /// the name of the navigation button. Changing it changes both.
        /// </summary>
        readonly string _marketDepthByPriceScreenName = "MarketDepthByPrice";
        readonly string _marketDepthByPriceFunctionCode = "FoxX8";

        #endregion

        #region Constructor

        public MarketDepthModule(IUnityContainer container, INavigationService navigationService, IContextMenuService contextMenuService,
            IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService
            )
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
            // The navigation helper is resolved only so its global command can be registered with
            // the context menu service. The instance itself is not kept.
            MarketDepthParameterizedNavigation marketDepthNavigation = _container.Resolve<MarketDepthParameterizedNavigation>();
            contextMenuService.RegisterCommand(marketDepthNavigation.OpenMarketDepthGlobalCommand);
        }


        #endregion

        public override void Initialize()
        {
            // The screen-to-function-code mapping is added before base.Initialize runs.
            _authorizationService.AddApplicationScreeensMapings(_marketDepthByPriceScreenName, _marketDepthByPriceFunctionCode);
            base.Initialize();
        }

        #region MarketDepth Views Navigation Descriptors

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            //for Xbap Mode the path is different that loading it not from source does not work
            //for Offline mode it is different also becouse you have to split off ".." becouse the entire application directory is not resolved
            BitmapImage CommandImageSource;
            // Under XBAP with a known host type, the image is loaded next to the hosting page.
            // Everything after the last '/' of the page URI is cut off and the module's image path
            // is appended. In every other case the image is read from disk, from one directory
            // above the application base directory.
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
                CommandImageSource = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.MarketDepthModule/Images/MarketDepth.png"));
            else
                CommandImageSource = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\" + @"\..\Modules\VeltaLor.FoxX.MarketDepthModule\Images\MarketDepth.png"));

            List<IVisibleNavigationCommandDescryptor> viewsCommandsList = new List<IVisibleNavigationCommandDescryptor>();
            
            // One descriptor holds the screen name, the icon, the open action, the availability
            // predicate, the view type it opens and F5 as its key.
            viewsCommandsList.Add(new ButtonNavigationCommandDescryptor
                (_marketDepthByPriceScreenName, CommandImageSource
                , new System.Action<INavigationCommandDescryptorEventArgs>(ShowMarketDepth), CanShowMarketDepth, typeof(MarketDepthView)
                , Key.F5
                ));
			
            return viewsCommandsList.ToArray();
        }
        #endregion

        #region MarketDepth Show Actions
        private void ShowMarketDepth(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // A request that carries no target window is ignored.
            if (EventArgs.Window != null)
            {
                try
                {
                    // Errors from resolving the view or placing it go to the shared exception
                    // handler and are not rethrown, so a failed open ends quietly.
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<MarketDepthView>());
                }
                catch (Exception e)
                {
                    InfrastructureFacade.Instance.HandleException(e);
                }
            }
        }

        private bool CanShowMarketDepth(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // The argument is ignored. Availability depends only on the authorization service's
            // answer for the MarketDepthView type.
            return _authorizationService.IsAuthorized(typeof(MarketDepthView));
        }
        #endregion
           
    }
}

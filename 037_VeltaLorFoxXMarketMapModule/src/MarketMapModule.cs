/*
 * Registers this Prism module's market map screen with the login state service and gives the shell
 * one navigation button for opening the market map view. Initialize first records the screen name
 * against its function code and then runs the base initialization. The button descriptor carries
 * an icon, a show action and an availability check. The icon comes from a browser-relative URL
 * when hosted as XBAP with a known host, or otherwise from a folder next to the application base
 * directory. Showing resolves a fresh view from the Unity container and adds it to the requesting
 * window. Availability is decided by the authorization service.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.FoxX.MarketMapModule.Views;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows.Input;

namespace VeltaLor.FoxX.MarketMapModule
{
    /// <summary>
    /// Prism loads the named layout manager and feed modules before this one.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class MarketMapModule : ViewsModuleBase
    {
        #region Properties
        private IUnityContainer _container;
        private INavigationService _navigationService;
        private IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;
        /// <summary>
        /// Screen name and function code are only used together, as the pair registered in
        /// Initialize.
        /// </summary>
        private readonly string _marketMapScreenName = "MarketMap";
        private readonly string _marketMapFunctionCode = "FoxX17";
        #endregion
        #region Constructor
        public MarketMapModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService) :
           base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }
        #endregion
        #region Methods

        /// <summary>
        /// The screen mapping is added before base.Initialize runs, so it is registered before the
        /// base class does its own setup.
        /// </summary>
        public override void Initialize()
        {
            _authorizationService.AddApplicationScreeensMapings(_marketMapScreenName, _marketMapFunctionCode);
            base.Initialize();
        }

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<ButtonNavigationCommandDescryptor> list = new List<ButtonNavigationCommandDescryptor>();
            BitmapImage marketMapImage;

            #region Market Map
            // The browser path is used only for XBAP hosting where the deployment source has a
            // recognisable host name type; any other case falls back to the file system path
            // below.
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
            {
                // Cutting at the last '/' drops the deployment file name, so ".../app/Client.xbap"
                // becomes ".../app", and the module image path is appended to that folder.
                marketMapImage = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.MarketMapModule/Images/Market-Map.png"));
            }
            else
            {
                // The path goes up one level from the base directory and then into the Modules
                // folder, so the module images are expected beside the application's own folder.
                marketMapImage = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.MarketMapModule\Images\Market-Map.png"));
            }
            // The button has no keyboard shortcut (Key.None), and both lambdas forward the shell's
            // event arguments to the methods below.
            var marketMapDescriptor = new ButtonNavigationCommandDescryptor("MarketMap", marketMapImage, eventArgs => ShowMarketMap(eventArgs), (eventArgs) => CanShowMarketMap(eventArgs), typeof(MarketMapView), Key.None);

            list.Add(marketMapDescriptor);
            #endregion

            return list.ToArray();
        }
        #endregion
        #region Navigation Commands Methods

        /// <summary>
        /// Nothing happens when the event carries no window, and any exception from resolving or
        /// adding the view is passed to the infrastructure handler instead of reaching the caller.
        /// </summary>
        private void ShowMarketMap(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<MarketMapView>(), false, false, false);
                }
                catch (Exception exc)
                {
                    InfrastructureFacade.Instance.HandleException(exc);
                }
            }
        }

        /// <summary>
        /// The event arguments are ignored, so availability depends only on whether the
        /// MarketMapView type is authorized.
        /// </summary>
        private bool CanShowMarketMap(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(MarketMapView), false);
        }
        #endregion
    }
}

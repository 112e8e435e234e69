/*
 * Adds a Market Indices screen to the navigation and opens its view when that screen is picked.
 * Initialize first registers the screen name with the authorization service under its function
 * code, then runs the base initialization. The navigation descriptor built in
 * GetViewsNavigationCommandsDescryptors ties the screen name and a tab image to ShowMarketIndices
 * and CanShowMarketIndices. Authorization decides whether the command can run. Running it resolves
 * a MarketIndicesView from the container and places it in the window given by the event arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.FoxX.MarketIndicesModule.Views;

namespace VeltaLor.FoxX.MarketIndicesModule
{
    /// <summary>
    /// Prism loads this module only after the two named modules have been loaded.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class MarketIndicesModule : ViewsModuleBase
    {
        /// <summary>
        /// The container is kept so that each show request can resolve a view on demand.
        /// </summary>
        private IUnityContainer _container;
        private INavigationService _navigationService;
        private IWindowsManagerService _windowsManagerService;

        private readonly ILogInStateManagerService _authorizationService;
        private readonly string _marketIndicesScreenName = "MarketIndices";
        private readonly string _marketIndicesFunctionCode = "FoxX1";

        public MarketIndicesModule(IUnityContainer container, INavigationService navigationService
            , IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }

        public override void Initialize()
        {
            // Maps the screen name to its function code before the base initialization runs.
            _authorizationService.AddApplicationScreeensMapings(_marketIndicesScreenName, _marketIndicesFunctionCode);

            base.Initialize();
        }

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var navigationCommandDescryptors = new List<ButtonNavigationCommandDescryptor>();

            BitmapImage tabImage;

            // Under XBAP with a resolvable host, the image is fetched relative to the deployment
            // location; otherwise it is read from the local file system.
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
            {
                // Cuts the source URI at its last '/', which drops the application file name, then
                // appends the module's image path under that folder.
                tabImage = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.MarketIndicesModule/Images/Market-Indices.png"));
            }
            else
            {
                // Builds a file path that climbs one level above the application base directory
                // into the Modules folder.
                tabImage = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.MarketIndicesModule\\Images\\Market-Indices.png"));
            }

            // One button descriptor is built, bound to this module's show and can-show callbacks,
            // with no keyboard shortcut.
            var viewNavigationCommandsDescryptor = new ButtonNavigationCommandDescryptor(
                _marketIndicesScreenName
                , tabImage
                , ShowMarketIndices
                , CanShowMarketIndices, typeof(MarketIndicesView), Key.None);

            navigationCommandDescryptors.Add(viewNavigationCommandsDescryptor);

            return navigationCommandDescryptors.ToArray();
        }

        private void ShowMarketIndices(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Does nothing when no target window is supplied.
            if (EventArgs.Window != null)
            {
                try
                {
                    // The three false flags are passed unchanged to the window manager's
                    // AddViewToWindow.
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<MarketIndicesView>(), false, false, false);
                }
                catch (Exception e)
                {
                    // Errors from view resolution or placement go to the shared exception handler
                    // and are not rethrown to the navigation caller.
                    InfrastructureFacade.Instance.HandleException(e);
                }
            }
        }

        /// <summary>
        /// The event arguments are ignored, so the answer depends only on whether the user is
        /// authorized for MarketIndicesView.
        /// </summary>
        private bool CanShowMarketIndices(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return _authorizationService.IsAuthorized(typeof (MarketIndicesView), false);
        }
    }
}

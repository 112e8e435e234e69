/*
 * Registers the market summary screen with workspace navigation. On initialization it maps the
 * screen name to a function code in the login state service. It then supplies one button
 * descriptor, whose image is loaded either from the browser deployment location or from the local
 * module folder. Pressing the button resolves a new MarketSummaryView from the Unity container and
 * adds it to the window carried in the event arguments. The can-execute check asks the
 * authorization service whether that view type is permitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.LogInInfrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.MarketSummaryModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Interop;

namespace VeltaLor.FoxX.MarketSummaryModule
{
    /// <summary>
    /// Prism initializes the named layout manager and feed modules before this one.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class MarketSummaryModule : ViewsModuleBase
    {
        #region Variables
        private readonly IUnityContainer _container;
        private INavigationService _navigationService;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;
        private const string MarketSummaryScreenName = "MarketSummary";
        private const string MarketSummaryFunctionCode = "FoxX32";
        #endregion
        public MarketSummaryModule(IUnityContainer container, INavigationService navigationService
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
            // The screen name is paired with the function code before the base initialization
            // runs.
            _authorizationService.AddApplicationScreeensMapings(MarketSummaryScreenName, MarketSummaryFunctionCode);
            base.Initialize();
        }
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<IVisibleNavigationCommandDescryptor> commandDescryptors = new List<IVisibleNavigationCommandDescryptor>();

            BitmapImage ButtonImage;
            // In a browser-hosted deployment with a known host name, the image URI is built from
            // the deployment address; otherwise it comes from the file system.
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
            {
                // Cutting the absolute URI at its last slash drops the deployment file name, so
                // the image path is appended to the folder the application was served from.
                ButtonImage = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.MarketSummaryModule/Images/Market-Summary.png"));
            }
            else
            {
                // In the local case the path climbs one folder above the application base
                // directory and looks under Modules.
                ButtonImage = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.MarketSummaryModule\Images\Market-Summary.png"));
            }

            // The descriptor carries the screen name, image, execute and can-execute callbacks and
            // the view type, with Key.None so no keyboard shortcut is attached.
            ButtonNavigationCommandDescryptor marketSummaryButtonDescryptor = new ButtonNavigationCommandDescryptor(MarketSummaryScreenName, ButtonImage, ShowMarketSummary, CanShowMarketSummary, typeof(MarketSummaryView), System.Windows.Input.Key.None);
            commandDescryptors.Add(marketSummaryButtonDescryptor);
            
            return commandDescryptors.ToArray();

        }

        private void ShowMarketSummary(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Without a target window the press does nothing.
            if (EventArgs.Window != null)
            {
                try
                {
                // A new view instance is resolved on every press, and any failure while resolving
                // or adding it goes to the shared exception handler instead of escaping the
                // command.
                _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<MarketSummaryView>(), false, false, false);
                }
                catch (Exception e)
                {
                    VeltaLor.Infrastructure.InfrastructureFacade.Instance.HandleException(e);
                }
            }
        }
        private bool CanShowMarketSummary(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // The event arguments are ignored, so availability depends only on the authorization
            // service's answer for the view type.
            return _authorizationService.IsAuthorized(typeof(MarketSummaryView), false);
        }
    }
}

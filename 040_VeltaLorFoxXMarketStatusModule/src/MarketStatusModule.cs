/*
 * Prism module that adds the market status view to the workspace navigation. On initialization it
 * registers the screen name against its function code with the login state service. It then
 * supplies a single toolbar button descriptor. The button's execute callback resolves the view
 * from the Unity container and docks it on the left toolbar of the requesting window. Its
 * can-execute callback asks the authorization service whether the view is allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Modularity;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.FoxX.MarketStatusModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using VeltaLor.Infrastructure;
using Microsoft.Practices.Unity;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;
using System.Windows.Input;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.MarketStatusModule
{
    /// <summary>
    /// Prism loads the listed layout manager and feed modules before this one.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
  
    public class MarketStatusModule : ViewsModuleBase
    {
        #region Memebers     

      
        IUnityContainer _container;
        INavigationService _navigationService;
        IWindowsManagerService _windowsManagerService;
        readonly ILogInStateManagerService _authorizationService;
        readonly string _marketStatusScreenName = "MarketStatus";
        readonly string _marketStatusFunctionCode = "FoxX15";
        

        #endregion     

        #region CTOR
        public MarketStatusModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService,
            ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }

        #endregion     

        #region Methods    

        public override void Initialize()
        {
            // The mapping is added first, before the base class performs its own initialization.
            _authorizationService.AddApplicationScreeensMapings(_marketStatusScreenName, _marketStatusFunctionCode);
            base.Initialize();
        }
       
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            // Chooses where the button icon is loaded from. In an XBAP with a known host, it takes
            // the page URL up to its last '/' and appends the module image path, so a source
            // ending in /app/Main.xbap yields .../app/Modules/.../Market-Status.png. Otherwise it
            // builds a file path one directory above the application base directory.
            var marketStatusImage =
                (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
                    ? new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.MarketStatusModule/Images/Market-Status.png"))
                    : new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\" + @"\..\Modules\VeltaLor.FoxX.MarketStatusModule\Images\Market-Status.png"));

            // Returns a single descriptor that ties the button to the view type, the show and
            // can-show callbacks, and no keyboard shortcut.
            var navigationCommands = new List<ButtonNavigationCommandDescryptor>
                                         {
                                             new ButtonNavigationCommandDescryptor("MarketStatusView",
                                                                                   marketStatusImage,
                                                                                   ShowMarketStatus,
                                                                                   CanShowMarketStatus,
                                                                                   typeof (MarketStatusView),
                                                                                   Key.None)
                                             
                                         };

            return navigationCommands.ToArray();
        }

        private void ShowMarketStatus(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Does nothing when the command carries no target window.
            if (EventArgs.Window != null)
            {
                try
                {
                    // A view is added only while the window holds fewer than ten market status
                    // views; with ten already open, the click is ignored.
                    if (_windowsManagerService.GetViewsCountByType(typeof(MarketStatusView), EventArgs.Window) < 10)
                    {
                        // The view is resolved from the container so that its constructor
                        // dependencies, including the view model, are injected.
                        _windowsManagerService.AddViewToWindowToolBar(EventArgs.Window, _container.Resolve<MarketStatusView>(), ToolBarsAreaLocation.Left, false, false);
                    }
                }
                catch (System.Exception ex)
                {
                    // Failures while resolving or docking go to the infrastructure exception
                    // handler instead of propagating to the button.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private bool CanShowMarketStatus(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Enables the button only when the login state service authorizes the MarketStatusView
            // type.
            return _authorizationService.IsAuthorized(typeof(MarketStatusView), false);
        }
        #endregion Methods
    }
}

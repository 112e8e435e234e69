/*
 * Registers the market-depth-by-order screen with the shell and opens its view on request. The
 * constructor resolves a parameterized navigation helper and registers its two global open
 * commands with the context menu service. Initialize then maps the screen name to its function
 * code with the login-state service. The navigation descriptor puts a single F6 button in place
 * that resolves a non-special DepthByOrderView into the window carried by the event args. That
 * button is enabled only while the authorization service allows the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.FoxX.MarketDepthByOrderModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.WindowsManagerServiceFacade;
using Microsoft.Practices.Prism;
using VeltaLor.FoxX.MarketDepthByOrderModule.Navigation;

namespace VeltaLor.FoxX.MarketDepthByOrderModule
{
    /// <summary>
    /// Prism loads these named modules before this one, so the layout, feed and messaging services
    /// are available when the constructor and Initialize run.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    [ModuleDependency("VeltaLor.FoxX.ActiveMQConnectorModule")]
    public class MarketDepthByOrderModule : ViewsModuleBase
    {
        #region Fields

        private readonly IUnityContainer _container;
        private readonly INavigationService _navigationService;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;

        /// <summary>
        /// This screen name and function code are registered together as one pair in Initialize.
        /// </summary>
        private readonly string _marketDepthByOrderScreenName = "MarketDepthByOrder";
        private readonly string _marketDepthByOrderFunctionCode = "FoxX14";

        #endregion Fields

        #region Constructors
        public MarketDepthByOrderModule(IUnityContainer container, INavigationService navigationService, IContextMenuService contextMenuService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;

            //open MarketDepthByOrder command
            var openMarketDepthOrderCommand = _container.Resolve<DepthByOrderParameterizedNavigation>();
            // Both the normal and the special open commands come from one resolved helper
            // instance.
            contextMenuService.RegisterCommand(openMarketDepthOrderCommand.OpenMarketDepthOrderGlobalCommnad);
            contextMenuService.RegisterCommand(openMarketDepthOrderCommand.OpenMarketDepthOrderSpecialGlobalCommnad);
        }
        #endregion Constructors

        public override void Initialize()
        {
            // The screen-to-function mapping is added before base.Initialize runs.
            _authorizationService.AddApplicationScreeensMapings(_marketDepthByOrderScreenName, _marketDepthByOrderFunctionCode);

            base.Initialize();

        }

        #region View Override Membes
        #region IViewsModule

        /// <summary>
        /// Gets the views navigation commands.
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var srcs = new List<IVisibleNavigationCommandDescryptor>();
            BitmapImage image;
            // Under XBAP with a known host, the icon URL is the browser source URI cut at its last
            // '/' plus the module image path. For example, .../app/Shell.xbap becomes
            // .../app/Modules/.../MarketDepthByOrder.png. Otherwise the path goes one folder above
            // the AppDomain base directory.
            if (InfrastructureFacade.IsXbap && (BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown))
                image = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf(@"/")) + @"/Modules/VeltaLor.FoxX.MarketDepthByOrderModule/Images/MarketDepthByOrder.png"));
            else
                image = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.MarketDepthByOrderModule\Images\MarketDepthByOrder.png"));

            // The descriptor ties the "DepthByOrder" label and icon to the show and can-show
            // delegates, the view type and the F6 key.
            var data = new ButtonNavigationCommandDescryptor("DepthByOrder", image, ShowDepthByOrder, CanShowDepthByOrder, typeof(DepthByOrderView), Key.F6);
            srcs.Add(data);

            return srcs.ToArray();
        }

        #endregion

        #region Command Handling

        private void ShowDepthByOrder(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Without a target window the command does nothing.
            if (EventArgs.Window != null)
            {
                try
                {
                    // The "isspecial" override fills the view constructor's isspecial parameter
                    // with false. Any exception from resolving or adding the view goes to the
                    // infrastructure handler instead of reaching the caller.
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<DepthByOrderView>(new ParameterOverride("isspecial", false)), false, false, false);
                }
                catch (Exception e)
                {
                    InfrastructureFacade.Instance.HandleException(e);
                }
            }

        }

        private bool CanShowDepthByOrder(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(DepthByOrderView), false);
        }

        #endregion Command Handling
        #endregion View Override Membes
    }
}

/*
 * Registers a Prism module that adds one navigation button for opening the portfolio positioning
 * view. The constructor resolves the parameterized navigation object from Unity and registers its
 * global open command with the context menu service. Initialize maps the screen name to its
 * function code in the login-state service, then runs the base initialization. The button
 * descriptor ties an image and an F4 hotkey to two callbacks: one checks authorization for the
 * view type, and the other resolves a new view and adds it to the window that raised the command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using VeltaLor.FoxX.PortfolioPositiongModule.Navigation;
using VeltaLor.FoxX.PortfolioPositiongModule.Views;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;


namespace VeltaLor.FoxX.PortfolioPositiongModule
{



    /// <summary>
    /// Prism initializes this module only after both named modules have been initialized.
    /// </summary>
    [ModuleDependencyAttribute("VeltaLor.FoxX.TradingModule")]
    [ModuleDependencyAttribute("VeltaLor.LayoutManagerModule")]

    public class PortfolioPositiongModule : ViewsModuleBase
    {
        /// <summary>
        /// Services injected by Unity; the container is also used later to resolve a new view each
        /// time the button is used.
        /// </summary>
        private IUnityContainer _container;
        private INavigationService _navigationService;
        private IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;
        private readonly IConnectionStateManager _connectionStateManager;
        /// <summary>
        /// Paired with the function code in Initialize when the screen mapping is registered with
        /// the login-state service.
        /// </summary>
        private readonly string _portfolioPositiongScreenName = "PortfolioPositiong";

        private readonly string _portfolioPositiongFunctionCode = "FoxX13";

        /// <summary>
        /// Runs before Initialize, so the context menu command is registered as soon as Prism
        /// constructs the module.
        /// </summary>
        public PortfolioPositiongModule(
            IUnityContainer container,
            INavigationService navigationService,
            IContextMenuService contextMenuService,
            IWindowsManagerService windowsManagerService,
            ILogInStateManagerService authorizationService,
            IConnectionStateManager connectionStateManager)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
            _connectionStateManager = connectionStateManager;



            // Resolved through the container so that Unity supplies the navigation object's own
            // dependencies; only its global command is handed on.
            PortfolioPositiongParameterizedNavigation portfolioPositiongParameterizedNavigation = _container.Resolve<PortfolioPositiongParameterizedNavigation>();
            contextMenuService.RegisterCommand(portfolioPositiongParameterizedNavigation.OpenPortfolioPositiongGlobalCommand);
        }

        public override void Initialize()
        {
            // The mapping is added before base.Initialize runs.
            _authorizationService.AddApplicationScreeensMapings(_portfolioPositiongScreenName, _portfolioPositiongFunctionCode);

            base.Initialize();
        }


        /// <summary>
        /// Builds one button descriptor with a hosting-dependent image location and returns it as a
        /// one-element array.
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<IVisibleNavigationCommandDescryptor> PortfolioPositingCommandDescryptor = new List<IVisibleNavigationCommandDescryptor>();


            // Hotkey passed as the descriptor's last argument; both branches below end with
            // Key.F4.
            Key portfolioPositingKey;

            if (InfrastructureFacade.IsXbap)
            {
                portfolioPositingKey = new KeyGesture(Key.F4, ModifierKeys.Shift).Key;
            }
            else
            {
                portfolioPositingKey = Key.F4;
            }
            BitmapImage PortfolioPositioningImage;
            // In a browser-hosted (XBAP) run with a recognizable host, the image URI is the source
            // URI cut just before its last '/', followed by the module's image path. For a source
            // ending in "/app/App.xbap", the result ends in
            // "/app/Modules/VeltaLor.FoxX.PortfolioPositiongModule/Images/Portfolio-Positioning.png".
            // Otherwise the image is loaded from a file path under the app domain's base
            // directory.
            if (InfrastructureFacade.IsXbap && System.Windows.Interop.BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
            {
                PortfolioPositioningImage =
                    new BitmapImage(
                        new
                            Uri(
                            System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.Substring(0, System.Windows.Interop
                                                                                          .BrowserInteropHelper
                                                                                          .Source.AbsoluteUri.
                                                                                          LastIndexOf('/')) +
                            "/Modules/VeltaLor.FoxX.PortfolioPositiongModule/Images/Portfolio-Positioning.png"));
            }

            else
                PortfolioPositioningImage =
                new BitmapImage(
                    new
                        Uri(AppDomain.CurrentDomain.BaseDirectory +
                        "\\\\..\\Modules\\VeltaLor.FoxX.PortfolioPositiongModule\\Images\\Portfolio-Positioning.png"));
            // Binds the resource label "PortfolioPositioning", the image, the show and can-show
            // callbacks, the view type and the hotkey into one descriptor.
            ButtonNavigationCommandDescryptor OpenPortfolioPositiongCommandDescryptor = new ButtonNavigationCommandDescryptor("PortfolioPositioning", PortfolioPositioningImage, ShowPortfolioPositiong, CanShowPortfolioPositiong, typeof(VeltaLor.FoxX.PortfolioPositiongModule.Views.PortfolioPositioning), portfolioPositingKey);
            PortfolioPositingCommandDescryptor.Add(OpenPortfolioPositiongCommandDescryptor);

            return PortfolioPositingCommandDescryptor.ToArray();

        }
        /// <summary>
        /// Does nothing when the event args carry no window. Otherwise it resolves a fresh
        /// PortfolioPositioning view through Unity, which also builds the view's constructor
        /// arguments, and adds the view to that window. Any exception goes to the central handler
        /// instead of propagating.
        /// </summary>
        private void ShowPortfolioPositiong(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
                try
                {
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<Views.PortfolioPositioning>());
                }
                catch (Exception Exception)
                {
                    InfrastructureFacade.Instance.HandleException(Exception);
                }
        }

        private bool CanShowPortfolioPositiong(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // The event args are ignored; availability depends only on whether the login-state
            // service authorizes the PortfolioPositioning view type.
            return _authorizationService.IsAuthorized(typeof(Views.PortfolioPositioning));
        }
    }
}

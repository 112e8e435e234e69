/*
 * Registers a Time and Sales screen with the workspace: it adds a context-menu command, maps the
 * screen to an authorization function code, and offers one navigation button. The button carries
 * an icon, the show and can-show delegates, and the view type. Pressing it resolves a
 * TimeAndSalesView from the Unity container and places it into the window given by the navigation
 * arguments. Whether the button is enabled depends on the log-in service authorizing that view
 * type.
 */
using System;
using System.Reflection;
using System.Windows.Media.Imaging;

using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Modularity;

using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.Infrastructure;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.FoxX.TimeAndSalesModule.Navigation;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.FoxX.TimeAndSalesModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.TimeAndSalesModule
{
    /// <summary>
    /// Time And Sales Module Class
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class TimeAndSalesModule : ViewsModuleBase
    {
        /// <summary>
        /// The IUnityContainer we use for resolving. 
        /// </summary>
        private readonly IUnityContainer _container;

        private readonly IWindowsManagerService _windowsManagerService;

        /// <summary>
        /// Used twice: to register the screen-to-function-code mapping and to check whether the
        /// view may be shown.
        /// </summary>
        private readonly ILogInStateManagerService _authorizationService;

        /// <summary>
        /// The same name keys the authorization mapping and labels the navigation button, so
        /// changing it affects both.
        /// </summary>
        private const string TimeAndSalesScreenName = "TimeAndSales";
        private const string TimeAndSalesFunctionCode = "FoxX16";

        /// <summary>
        ///   Initializes a new instance of the TimeAndSaleModule class
        /// </summary>
        public TimeAndSalesModule(IUnityContainer container, INavigationService navigationService,
            IContextMenuService contextMenuService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
            // The navigation helper is resolved from the container during construction, and its
            // global open command is handed to the context menu service before Initialize runs.
            var command = _container.Resolve<TimeAndSalesParameterizedNavigation>();

            contextMenuService.RegisterCommand(command.OpenTimeAndSalesGlobalCommand);
        }

        /// <summary>
        ///   Registers the screen mapping and initializes the module.
        /// </summary>
        public override void Initialize()
        {
            // The screen mapping is added before base initialization runs.
            _authorizationService.AddApplicationScreeensMapings(TimeAndSalesScreenName, TimeAndSalesFunctionCode);
            base.Initialize();
        }

        /// <summary>
        /// Defines the place where user can activate our views
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var result = new System.Collections.Generic.List<IVisibleNavigationCommandDescryptor>();          
            BitmapImage TimeAndSalesIcon;           
            // Under XBAP with a resolvable host, the icon is loaded over the browser's source
            // address. Otherwise it comes from the local module resources path.
            if (InfrastructureFacade.IsXbap && System.Windows.Interop.BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
            {
               // Everything after the last '/' of the page's absolute URI, which is the hosting
               // file name, is cut off. The module's image path is appended to the remaining
               // folder.
               TimeAndSalesIcon = new BitmapImage(new Uri(System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.Substring(0, System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.TimeAndSalesModule/Images/Time_Sales.png"));
            }
            else
            {
                // Local case: a backslash-separated file path under the module's execution folder.
                TimeAndSalesIcon = new BitmapImage(new Uri(InfrastructureFacade.Instance.GetModuleResourcesExecutionPath() + "\\Images\\Time_Sales.png"));
            }
            // Only one descriptor is produced, so the returned array always has length one.
            result.Add(new ButtonNavigationCommandDescryptor(TimeAndSalesScreenName, TimeAndSalesIcon, ShowTimeAndSales, CanShowTimeAndSales, typeof(TimeAndSalesView)));
            return result.ToArray();
        }
        
        /// <summary>
        /// Shows the Time and Sales view.
        /// </summary>
        /// <param name="EventArgs">Description of user selection.</param>
        private void ShowTimeAndSales(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // With no target window the call does nothing, so no view is resolved.
            if (EventArgs.Window != null)
            {
                try
                {
                    var view = _container.Resolve<TimeAndSalesView>();
                    // The view comes from the container, so its constructor dependencies are
                    // supplied there. The three false flags are passed unchanged to the windows
                    // manager.
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, view, false, false, false);
                }
                catch (Exception ex)
                {
                    // Failures while resolving or adding the view go to the shared exception
                    // handler instead of propagating to the navigation caller.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Determines whether our view can show.
        /// </summary>
        /// <param name="EventArgs">Description of user selection.</param>
        private bool CanShowTimeAndSales(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Authorization is checked against the view type, not the screen name or function
            // code, and the arguments are ignored.
            return _authorizationService.IsAuthorized(typeof(TimeAndSalesView));
        }
    }
}

/*
 * Adds a suspended-orders entry to the navigation and limits it to supervisors. Initialize
 * subscribes to the login event. For each logged-in user who is not a supervisor, the handler
 * strips the view's function code from the user's function codes.
 * GetViewsNavigationCommandsDescryptors returns one button descriptor with two delegates.
 * ShowSuspendedOrders resolves a fresh view from Unity and adds it to the requesting window.
 * CanShowSuspendedOrders enables the button only for an authorized supervisor. The button image is
 * loaded from a URI that depends on whether the application runs in a browser or on the desktop.
 */
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System.Linq;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using VeltaLor.FoxX.SuspendedOrdersModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.SuspendedOrdersModule
{
    /// <summary>
    /// Prism initializes both named modules before this one, so the lookups and layout services are
    /// available when this module starts.
    /// </summary>
    [ModuleDependency("VeltaLor.FoxX.TradingLookupsCommunication")]
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class SuspendedOrdersModule : ViewsModuleBase
    {
        private const string ModuleResourceName = "VeltaLor.FoxX.SuspendedOrdersModule.Properties.Resources";

        private readonly ILogInStateManagerService _logInStateManager;
        private readonly IWindowsManagerService _windowsManager;
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// The container injects all services; navigationService is handed to the base class, and
        /// the rest are kept for the login and show paths.
        /// </summary>
        public SuspendedOrdersModule(INavigationService navigationService, ILogInStateManagerService logInStateManager, 
            IWindowsManagerService windowsManager, IUnityContainer container, IEventAggregator eventAggregator) : base(navigationService)
        {
            _logInStateManager = logInStateManager;
            _windowsManager = windowsManager;
            _container = container;
            _eventAggregator = eventAggregator;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The subscription is made during initialization, so only logins raised after this
            // point reach the handler.
            _eventAggregator.GetEvent<UserLogedInEvent>().Subscribe(UserLogedInEventHandler);
        }

        /// <summary>
        /// Supervisors keep their function codes untouched; everyone else loses the
        /// suspended-orders code.
        /// </summary>
        private void UserLogedInEventHandler(User user)
        {
            if (!user.IsSupervisor)
            {
                // FirstOrDefault finds at most one matching entry, and a null result means the
                // user never had the code, so the collection is left as is.
                var suspendedOrdersFunctionCode = user.FunctionsCodes.FirstOrDefault(f => f.Code == SuspendedOrdersView.FunctionCode);

                //if exists
                if (suspendedOrdersFunctionCode != null)
                    user.FunctionsCodes = user.FunctionsCodes.Remove(suspendedOrdersFunctionCode);
            }
        }

        #region IModuleTypeLoader Members

        /// <summary>
        /// A new BitmapImage and descriptor are built on every call; the descriptor ties the show
        /// and can-show delegates to the view type.
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var gridImg = new BitmapImage(CreateImageUri());

            var button = new ButtonNavigationCommandDescryptor("SuspendedOrders", gridImg, ShowSuspendedOrders,
                                                               CanShowSuspendedOrders, typeof(SuspendedOrdersView));

            return new[] { button };
        }

        /// <summary>
        /// Desktop runs, and browser runs whose source has an unknown host type, fall through to a
        /// path relative to the application's base directory.
        /// </summary>
        private static System.Uri CreateImageUri()
        {
            //if the application is running as XBAP
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
            {
                // Everything after the last slash of the browser source address is dropped, and
                // the module's image path is appended to the remaining folder.
                return new System.Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/'))
                    + "/Modules/VeltaLor.FoxX.SuspendedOrdersModule/Images/SuspendedOrders.png");
            }

            //if the application is running as WPF
            return new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.SuspendedOrdersModule\\Images\\SuspendedOrders.png");
        }

        /// <summary>
        /// Nothing happens when the event carries no target window.
        /// </summary>
        private void ShowSuspendedOrders(INavigationCommandDescryptorEventArgs eventArgs)
        {
            if (eventArgs.Window != null)
            {
                // Failures while resolving the view or adding it to the window go to the central
                // exception handler instead of reaching the navigation caller.
                try
                {
                    _windowsManager.AddViewToWindow(eventArgs.Window, _container.Resolve<SuspendedOrdersView>());
                }
                catch (System.Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }

        private bool CanShowSuspendedOrders(INavigationCommandDescryptorEventArgs eventArgs)
        {
            // The null checks come first so that short-circuiting keeps IsAuthorized from being
            // called unless a supervisor is logged in.
            return _logInStateManager != null && _logInStateManager.CurrentUser != null && _logInStateManager.CurrentUser.IsSupervisor && _logInStateManager.IsAuthorized(typeof(SuspendedOrdersView));
        }
        #endregion
    }
}

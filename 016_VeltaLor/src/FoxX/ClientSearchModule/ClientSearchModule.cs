/*
 * Prism module that adds a button to open a client search view, unless the application runs as
 * XBAP or ActiveX. In that case it adds no commands. The button's execute callback resolves a
 * ClientSearchView from the Unity container and adds it to the window passed in the event
 * arguments. Its can-execute callback repeats the host check and then asks the login state service
 * whether the view type is authorized.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientSearchModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.ClientSearchModule
{
    /// <summary>
    /// Prism initializes the named layout manager module before this one, so the navigation and
    /// windows services it provides can be injected into the constructor.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class ClientSearchModule : ViewsModuleBase
    {
        #region Private Fields

        private IUnityContainer _container;
        private IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;

        #endregion Private Fields

        #region Public Constructors
        public ClientSearchModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
        :
            base(navigationService)
        {
            this._container = container;
            this._windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;

        }
        #endregion Public Constructors

        /// <summary>
        /// Under XBAP or ActiveX this returns an empty array. Otherwise it returns one descriptor
        /// that carries the name, icon, execute and can-execute callbacks, the view type, and no
        /// shortcut key.
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var commandsList = new System.Collections.Generic.List<IVisibleNavigationCommandDescryptor>();
            if (InfrastructureFacade.IsXbap || InfrastructureFacade.IsActiveX)
                return commandsList.ToArray();
            // The icon is loaded through an absolute URI built from the application base directory
            // plus a relative path that steps up one folder into Modules.
            commandsList.Add(new ButtonNavigationCommandDescryptor(
                 "ClientSearch",
                 new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.ClientSearchModule\\Images\\Client-Search.png", UriKind.Absolute)),
                 ShowClientSearch,
                 CanShowClientSearch,
                 typeof(ClientSearchView),
                 Key.None));
            return commandsList.ToArray();
        }

        /// <summary>
        /// Nothing happens when the event carries no window. A failure while resolving the view or
        /// adding it to the window goes to the shared exception handler instead of propagating to
        /// the caller.
        /// </summary>
        void ShowClientSearch(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindow(
                             EventArgs.Window,
                             _container.Resolve<ClientSearchView>(), false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// The host check is repeated here, so the button stays disabled under XBAP or ActiveX.
        /// Otherwise the result depends only on the authorization service's answer for
        /// ClientSearchView, called with false.
        /// </summary>
        bool CanShowClientSearch(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (InfrastructureFacade.IsXbap || InfrastructureFacade.IsActiveX)
                return false;
            return _authorizationService.IsAuthorized(typeof(ClientSearchView), false);
        }
    }
}

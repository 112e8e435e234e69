/*
 * Registers an invoices report entry with the workspace navigation. The container supplies the
 * navigation, window-manager and login-state services, and the module builds a button descriptor
 * whose execute and can-execute callbacks open and gate the report window. The descriptor is
 * produced only outside XBAP and ActiveX hosting. The can-execute check repeats that host test and
 * adds an authorization check against the view type. Opening resolves a fresh view from the Unity
 * container and routes any failure to the shared exception handler.
 */
#region Using Directives

using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using VeltaLor.FoxX.InvoicesReportModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Exceptions;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

#endregion Using Directives

namespace VeltaLor.FoxX.InvoicesReportModule
{
    /// <summary>
    /// Declares a dependency on the layout manager module, so Prism initializes that module before
    /// this one.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class InvoicesReportModule : ViewsModuleBase
    {
        #region Fields

        private IUnityContainer _container;

        private readonly ILogInStateManagerService _authorizationService;

        private INavigationService _navigationService;

        private IWindowsManagerService _windowsManagerService;

        #endregion Fields

        #region Constructor

        public InvoicesReportModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }

        #endregion Constructor

        #region ViewsModuleBase Members
      
        /// <summary>
        /// Returns an empty array when hosted as XBAP or ActiveX; otherwise it returns exactly one
        /// button descriptor tied to InvoicesReportView with no shortcut key.
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var navigationCommandDescryptors = new List<INavigationCommandDescryptor>();
            if (!InfrastructureFacade.IsXbap && !InfrastructureFacade.IsActiveX)
            {
                ButtonNavigationCommandDescryptor invoicesReportDescryptor = new ButtonNavigationCommandDescryptor("InvoicesReport", new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.OrderConfirmationReportModule\Images\OrderConfirmationReport.png")), ShowInvoicesReport, CanShowInvoicesReport, typeof(InvoicesReportView), Key.None);
                navigationCommandDescryptors.Add(invoicesReportDescryptor);

            }

            return navigationCommandDescryptors.ToArray();
        }

        #endregion ViewsModuleBase Members

        #region PrivateMethods
        /// <summary>
        /// Does nothing unless the event carries a window; exceptions from resolving or showing the
        /// view go to the infrastructure handler instead of propagating to the navigation caller.
        /// </summary>
        private void ShowInvoicesReport(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    _container.Resolve<InvoicesReportView>().Show();
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        bool CanShowInvoicesReport(INavigationCommandDescryptorEventArgs EventArgs)
        {

            // Evaluated on each query; the host checks short-circuit, so the authorization service
            // is consulted only when running as a desktop application.
            return !VeltaLor.Infrastructure.InfrastructureFacade.IsXbap &&
                   !VeltaLor.Infrastructure.InfrastructureFacade.IsActiveX &&
                   _authorizationService.IsAuthorized(typeof(InvoicesReportView), false);
        }

        #endregion PrivateMethods
    }
}

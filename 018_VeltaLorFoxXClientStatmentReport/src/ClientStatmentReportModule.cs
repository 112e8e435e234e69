/*
 * Registers a client statement report screen with workspace navigation. At initialization it maps
 * the screen name to a function code in the login-state service. It then offers one button
 * descriptor that opens the report window. The button is produced only outside XBAP and ActiveX
 * hosting, and its enabled check repeats that host test and adds an authorization check against
 * the view type. Opening resolves the view from the Unity container and shows it, and any failure
 * goes to the shared exception handler.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using VeltaLor.FoxX.ClientStatmentReportModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.ClientStatmentReportModule
{
    /// <summary>
    /// ClientStatmentReportModule Class
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class ClientStatmentReportModule : ViewsModuleBase
    {
        #region Private Fields
        private IUnityContainer _container;
        private ILogInStateManagerService _authorizationService;
        private INavigationService _navigationService;
        /// <summary>
        /// The screen name is used both as the key of the authorization mapping and as the first
        /// argument of the button descriptor.
        /// </summary>
        private readonly string _clientStatmentReportScreenName = "ClientStatmentReport";
        /// <summary>
        /// Holds the same value as ClientStatmentReportView.FunctionCode; the two constants are
        /// separate, so changing one without the other puts the screen mapping and the view's audit
        /// code out of step.
        /// </summary>
        private readonly string _clientStatmentReportFunctionCode = "FOXX40115";
        #endregion

        #region Constructors
        public ClientStatmentReportModule(IUnityContainer container, INavigationService navigationService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _authorizationService = authorizationService;
        }
        #endregion
         
        #region Override Methods
        public override void Initialize()
        {
            // This runs before base.Initialize, so the screen-to-function mapping already exists
            // when the base module's initialization runs.
            _authorizationService.AddApplicationScreeensMapings(_clientStatmentReportScreenName, _clientStatmentReportFunctionCode);
            base.Initialize();
        }
        #endregion

        #region IViewsModule Members

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<INavigationCommandDescryptor> clientStatmentReportNavigationCommandDescryptors = new List<INavigationCommandDescryptor>();

            // Under XBAP or ActiveX hosting the list stays empty, so an empty array is returned
            // and no button appears.
            if (!InfrastructureFacade.IsXbap && !InfrastructureFacade.IsActiveX)
            {
                ButtonNavigationCommandDescryptor buttonClientStatementReportListNavigationCommandDescryptor = new ButtonNavigationCommandDescryptor(
                    _clientStatmentReportScreenName,
                    new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\"+ "Modules\\VeltaLor.FoxX.ClientStatmentReportModule\\Images\\Client-Statement-Rep.png")),
                    ShowClientStatmentReport,
                    CanShowClientStatmentReport,
                    typeof(ClientStatmentReportView),
                    Key.None);
                
                clientStatmentReportNavigationCommandDescryptors.Add(buttonClientStatementReportListNavigationCommandDescryptor);
            }
            return clientStatmentReportNavigationCommandDescryptors.ToArray();

        }
        #endregion

        #region Special Methods
        private void ShowClientStatmentReport(INavigationCommandDescryptorEventArgs eventArgs)
        {
            // If the event args carry no host window, the request is ignored and nothing is shown.
            if (!(eventArgs.Window is null))
            {
                try
                {
                    // Resolving through the container lets Unity build the view with its view
                    // model, reporting service and auditing connector constructor arguments.
                    ClientStatmentReportView view =
                    _container.Resolve<ClientStatmentReportView>();

                    // Show is non-modal, so this call returns while the report window stays open.
                    view.Show();
                }

                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }


        private bool CanShowClientStatmentReport(INavigationCommandDescryptorEventArgs eventArgs)
        {
            // Returns false under XBAP or ActiveX hosting whatever the authorization result, which
            // matches the filter applied when the descriptor list is built.
            return !InfrastructureFacade.IsXbap && !InfrastructureFacade.IsActiveX &&
                   _authorizationService.IsAuthorized(typeof(ClientStatmentReportView), false);
        }
        #endregion Special Methods
    }
}

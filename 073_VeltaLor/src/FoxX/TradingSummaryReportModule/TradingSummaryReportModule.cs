/*
 * Registers a navigation button that opens the trading summary report window. The host asks for
 * descriptors through GetViewsNavigationCommandsDescryptors. The returned button pairs
 * ShowTradingSummaryReport as its action with CanShowTradingSummaryReport as its enable check. The
 * action resolves the view through the Unity container, which supplies the view's constructor
 * arguments. Under XBAP or ActiveX hosting no button is returned at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.FoxX.TradingSummaryReportModule.Views;

namespace VeltaLor.FoxX.TradingSummaryReportModule
{
    /// <summary>
    /// Prism loads the layout manager module before this one.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class TradingSummaryReportModule : ViewsModuleBase
    {
        private IUnityContainer _container;
        private INavigationService _navigationService;
        private IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// Used by CanShowTradingSummaryReport to check whether the current login has rights to the
        /// view type.
        /// </summary>
        private readonly ILogInStateManagerService _authorizationService;

        public TradingSummaryReportModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService):base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }
        
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<INavigationCommandDescryptor> commandDescryptors = new List<INavigationCommandDescryptor>();

            // Under XBAP or ActiveX hosting an empty array is returned, so no button is offered.
            // The same check is repeated in CanShowTradingSummaryReport for the enable state.
            if (InfrastructureFacade.IsXbap || InfrastructureFacade.IsActiveX)
                return commandDescryptors.ToArray();

            // The arguments are the view's name, an icon loaded from a path built on the
            // application base directory, the execute and can-execute delegates, the view type and
            // Key.None for the shortcut.
            ButtonNavigationCommandDescryptor tradingSummaryReportCommandDescryptor = new ButtonNavigationCommandDescryptor(
                nameof(TradingSummaryReportView)
                ,
                new System.Windows.Media.Imaging.BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.TradingSummaryReportModule\Images\Debit-Report.png")),
                ShowTradingSummaryReport, 
                CanShowTradingSummaryReport,
                typeof(TradingSummaryReportView), System.Windows.Input.Key.None
                );

            commandDescryptors.Add(tradingSummaryReportCommandDescryptor);

            return commandDescryptors.ToArray();
        }

        #region Commands

        private void ShowTradingSummaryReport(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // The command does nothing when the event carries no window.
            if (EventArgs.Window != null)
            {
                try
                {
                    // Resolving through the container lets Unity construct the view model and
                    // auditing connector that the view's constructor takes. Any exception,
                    // including one from construction or Show, is passed to the shared handler
                    // instead of propagating to the navigation framework.
                    TradingSummaryReportView tradingSummaryReportView = _container.Resolve<TradingSummaryReportView>();
                    tradingSummaryReportView.Show();
                }
                catch (Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
               
            }
        }
        #endregion


        #region Commands helpers

        private bool CanShowTradingSummaryReport(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Authorization is checked against the view type itself, with false as the second
            // argument.
            return !InfrastructureFacade.IsXbap && !InfrastructureFacade.IsActiveX && _authorizationService.IsAuthorized(typeof(TradingSummaryReportView), false);
          
        }
        #endregion
    }
}

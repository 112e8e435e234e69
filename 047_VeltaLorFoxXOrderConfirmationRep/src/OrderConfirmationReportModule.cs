/*
 * Registers the order confirmation report screen with the log-in state manager and exposes one
 * navigation button that opens the report window. Initialize maps the screen name to its function
 * code and then runs the base initialization. The button descriptor hands the navigation layer two
 * delegates: one decides whether the command is enabled and one opens the view. Both the button
 * and its enable check are withheld when the application runs as XBAP or ActiveX.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.OrderConfirmationReportModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.OrderConfirmationReportModule
{
    /// <summary>
    /// Prism loads the layout manager module before this one, because that module is named here as
    /// a dependency.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class OrderConfirmationReportModule : ViewsModuleBase
    {
        /// <summary>
        /// This screen name and function code are registered as a pair in Initialize. The function
        /// code is the same value as the view's FunctionCode constant.
        /// </summary>
        private readonly string _orderconfirmationreportScreenName = "OrderConfirmationReport";
        private readonly string _orderconfirmationreportFunctionCode = "FOXX40110";
        private IUnityContainer _container;
        private INavigationService _navigationService;
        private IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// The null initializer is always replaced by the constructor argument, so every later call
        /// assumes a non-null service.
        /// </summary>
        private readonly ILogInStateManagerService _authorizationService = null;

        public OrderConfirmationReportModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }

        public override void Initialize()
        {
            // The mapping is registered before the base initialization runs.
            _authorizationService.AddApplicationScreeensMapings(_orderconfirmationreportScreenName, _orderconfirmationreportFunctionCode);

            base.Initialize();
        }

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<INavigationCommandDescryptor> ViewsNavigationCommandsDescryptors = new List<INavigationCommandDescryptor>();

            // Under an XBAP or ActiveX host this returns an empty array, so no button is offered.
            if (!InfrastructureFacade.IsXbap && !InfrastructureFacade.IsActiveX)
            {
                // The descriptor ties the button to the show and can-show delegates and to the
                // view type, with no keyboard shortcut (Key.None).
                var OrderConfirmationReportTitle = new ButtonNavigationCommandDescryptor(
                                                       "OrderConfirmationReport",
                                                       new System.Windows.Media.Imaging.BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.OrderConfirmationReportModule\\Images\\OrderConfirmationReport.png")),
                                                       this.ShowOrderConfirmationReport,
                                                       this.CanShowOrderConfirmationReport,
                                                       typeof(OrderConfirmationReportView),
                                                       Key.None);
                ViewsNavigationCommandsDescryptors.Add(OrderConfirmationReportTitle);
            }

            return ViewsNavigationCommandsDescryptors.ToArray();
        }

        private void ShowOrderConfirmationReport(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Without a window in the event args the command does nothing.
            if (EventArgs.Window != null)
            {
                try
                {
                    // Unity builds the view and injects its constructor arguments (view model,
                    // reporting service, auditing connector). Failures while resolving or showing
                    // the view go to the global exception handler instead of propagating to the
                    // caller.
                    var view = _container.Resolve<OrderConfirmationReportView>();
                    view.Show();
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private bool CanShowOrderConfirmationReport(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // The enabled state needs a non-XBAP, non-ActiveX host and authorization for the view
            // type.
            return !InfrastructureFacade.IsXbap && !InfrastructureFacade.IsActiveX && _authorizationService.IsAuthorized(typeof(OrderConfirmationReportView), false);
        }
    }
}

/*
 * Registers the institutional trading screens with the Prism/Unity host and supplies their
 * navigation buttons. The constructor resolves the parameterized navigation service and registers
 * its four global commands with the context menu service. Initialize registers and eagerly creates
 * the institution and ticket services as container singletons, then maps screen names to function
 * codes in the login-state service before calling the base. GetViewsNavigationCommandsDescryptors
 * hands out descriptors whose Show and CanShow callbacks resolve views from the container into the
 * requesting window, gated by host type and authorization.
 */
using InstititionalTradingInfrastructure.Services;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Linq;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingModule.Navigation;
using VeltaLor.FoxX.InstitutionalTradingModule.Services;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels;
using VeltaLor.FoxX.InstitutionalTradingModule.Views;
using VeltaLor.FoxX.InstitutionalTradingModule.Views.SalesTicketMonitoring;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.InstitutionalTrading
{
    /// <summary>
    /// Prism initializes the named modules before this one, so services they register can be
    /// resolved here.
    /// </summary>
    [ModuleDependency(@"VeltaLor.FoxX.InstitutionalTradingCom")]
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class InstitutionalTradingModule : ViewsModuleBase
    {
        /// <summary>
        /// Each screen name is paired with the function code below in Initialize, and the same name
        /// labels the matching navigation button.
        /// </summary>
        readonly string _ticketEntryScreenName = "TickertEntry";
        readonly string _ticketEntryFunctionCode = "FoxX20210";

        readonly string _salesTicketMonitoringScreenName = "SalesTicketMonitoring";
        readonly string _salesTicketMonitoringFunctionCode = "FoxX20220";

        /// <summary>
        /// Used both for service registration in Initialize and for resolving views each time a
        /// Show callback runs.
        /// </summary>
        IUnityContainer _container;
        INavigationService _navigationService;
        IWindowsManagerService _windowsManagerService;
        readonly ILogInStateManagerService _authorizationService;
        readonly IConnectionStateManager _connectionStateManager;

        public InstitutionalTradingModule(IUnityContainer container,
                                          INavigationService navigationService,
                                          IContextMenuService contextMenuService,
                                          IWindowsManagerService windowsManagerService,
                                          ILogInStateManagerService authorizationService,
                                          IConnectionStateManager connectionStateManager) :
                                          base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
            _connectionStateManager = connectionStateManager;

            // The four commands are registered only when the resolve returns a non-null instance;
            // otherwise the context menu gets none of them.
            InstitutionalTradingParameterizedNavigation parameterizedNavigationService = _container.Resolve<InstitutionalTradingParameterizedNavigation>();
            if (parameterizedNavigationService != null)
            {
                contextMenuService.RegisterCommand(parameterizedNavigationService.OpenCreateSubTicketEntryGlobalCommand);
                contextMenuService.RegisterCommand(parameterizedNavigationService.OpenTicketExecutionSummaryGlobalCommand);
                contextMenuService.RegisterCommand(parameterizedNavigationService.OpenTicketEntryGlobalCommand);
                contextMenuService.RegisterCommand(parameterizedNavigationService.OpenCreateTicketEntryGlobalCommand);
            }
        }

        public override void Initialize()
        {
            // ContainerControlledLifetimeManager keeps one shared instance per container. The
            // Resolve call that follows discards its result and only forces that instance to be
            // built now, during module initialization, instead of on first use.
            _container.RegisterType<IInstitutionService, InstitutionService>(new ContainerControlledLifetimeManager());
            _container.Resolve<IInstitutionService>();

            _container.RegisterType<ITicketsService, TicketsService>(new ContainerControlledLifetimeManager());
            _container.Resolve<ITicketsService>();

            // Authorization here works by screen name and function code, while the CanShow
            // callbacks ask IsAuthorized by view type.
            _authorizationService.AddApplicationScreeensMapings(_ticketEntryScreenName, _ticketEntryFunctionCode);
            _authorizationService.AddApplicationScreeensMapings(_salesTicketMonitoringScreenName, _salesTicketMonitoringFunctionCode);

            base.Initialize();
        }

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            // Starts empty, so an XBAP or ActiveX host gets a zero-length array and no buttons.
            List<INavigationCommandDescryptor> navigationCommandDescryptorList = new List<INavigationCommandDescryptor>();


            if (!VeltaLor.Infrastructure.InfrastructureFacade.IsXbap && !VeltaLor.Infrastructure.InfrastructureFacade.IsActiveX)
            {

                // The icon path is built from the AppDomain base directory, steps up one folder
                // and goes into the Modules folder. The view type, the Show and CanShow callbacks
                // and Key.None go into the descriptor.
                ButtonNavigationCommandDescryptor ticketEntryDescryptor = new ButtonNavigationCommandDescryptor(_ticketEntryScreenName,
                    new BitmapImage(new Uri( System.AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.InstitutionalTradingModule\Images\TicketEntry.png")),
                    ShowTicketEntry,
                    CanShowTicketEntry,
                    typeof(TicketEntryView),
                    Key.None);


                ButtonNavigationCommandDescryptor salesTicketMonitoringViewDescryptor = new ButtonNavigationCommandDescryptor(_salesTicketMonitoringScreenName,
                    new BitmapImage(new Uri(System.AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.InstitutionalTradingModule\Images\TicketMonitor.png")),
                    ShowSalesTicketMonitoringView,
                    CanShowSalesTicketMonitoringView,
                    typeof(SalesTicketMonitoringView),
                    Key.None);

                // Unlike the two buttons, this descriptor carries a control type,
                // TicketApprovalNotificationIconView, with its own pair of callbacks.
                ControlCommandCommandDescryptor ticketNotificationIconDescryptor = new ControlCommandCommandDescryptor("TicketNotificationIcon",
                  typeof(TicketApprovalNotificationIconView),
                  ShowTicketNotificationIcon,
                  CanShowTicketNotificationIcon);


                // Insertion order is kept in the returned array: ticket entry, then sales
                // monitoring, then the notification icon.
                navigationCommandDescryptorList.Add(ticketEntryDescryptor);
                navigationCommandDescryptorList.Add(salesTicketMonitoringViewDescryptor);
                navigationCommandDescryptorList.Add(ticketNotificationIconDescryptor);

            }


            return navigationCommandDescryptorList.ToArray();
        }

        /// <summary>
        /// Does nothing when the event args carry no window. Any exception from resolving the view
        /// or adding it to the window goes to the infrastructure handler instead of reaching the
        /// navigation caller.
        /// </summary>
        private void ShowSalesTicketMonitoringView(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    // A fresh resolve on each call, so each invocation can add its own view
                    // instance to the window.
                    SalesTicketMonitoringView salesTicketMonitoringView = _container.Resolve<SalesTicketMonitoringView>();
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, salesTicketMonitoringView);

                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Repeats the host check made when the descriptors were built, and then requires
        /// authorization for the view type.
        /// </summary>
        private bool CanShowSalesTicketMonitoringView(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return !VeltaLor.Infrastructure.InfrastructureFacade.IsXbap &&
                   !VeltaLor.Infrastructure.InfrastructureFacade.IsActiveX && _authorizationService.IsAuthorized(typeof(SalesTicketMonitoringView));
        }

        /// <summary>
        /// Same rule as the button checks, applied to the notification icon view type.
        /// </summary>
        private bool CanShowTicketNotificationIcon(INavigationCommandDescryptorEventArgs e)
        {
            return !VeltaLor.Infrastructure.InfrastructureFacade.IsXbap &&
                   !VeltaLor.Infrastructure.InfrastructureFacade.IsActiveX && _authorizationService.IsAuthorized(typeof(TicketApprovalNotificationIconView));


        }
        private void ShowTicketNotificationIcon(INavigationCommandDescryptorEventArgs e)
        {
        }

        /// <summary>
        /// Works like ShowSalesTicketMonitoringView, but it also prepares the view model before the
        /// view is shown.
        /// </summary>
        private void ShowTicketEntry(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    TicketEntryView ticketEntryView = _container.Resolve<TicketEntryView>();
                    // The cast assumes the view's Model is a TicketEntryViewModel. Any other type
                    // throws InvalidCastException, which the catch below handles.
                    TicketEntryViewModel viewModel = (TicketEntryViewModel)ticketEntryView.Model;
                    // Both values are set before AddViewToWindow, so the view is placed in the
                    // window already in create mode for a master ticket.
                    viewModel.ScreenMode = ScreenMode.CREATE;
                    viewModel.ScreenTicketType = ScreenTicketType.MasterTicket;
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, ticketEntryView);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private bool CanShowTicketEntry(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return !VeltaLor.Infrastructure.InfrastructureFacade.IsXbap &&
                   !VeltaLor.Infrastructure.InfrastructureFacade.IsActiveX && _authorizationService.IsAuthorized(typeof(TicketEntryView));
        }
    }
}

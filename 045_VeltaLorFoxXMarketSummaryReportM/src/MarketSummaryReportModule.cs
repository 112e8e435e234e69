/*
 * Adds a market summary report entry to the workspace navigation and opens the report window when
 * the entry is run. The framework builds the module with its services and asks it for its command
 * descriptors. Desktop hosts get one button whose execute and can-execute handlers are the two
 * private methods below. Browser and ActiveX hosts get no descriptors. Opening the window relies
 * on the Unity container, and enabling the button relies on the log-in state service.
 */
using VeltaLor.Infrastructure;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using System.Collections.Generic;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using System.Windows.Media.Imaging;
using System.Reflection;
using System;
using System.Windows;
using VeltaLor.FoxX.MarketSummaryReportModule.Views;
using VeltaLor.LogInInfrastructure.Services;
using System.Windows.Controls;
using VeltaLor.Infrastructure.Localization;

namespace VeltaLor.FoxX.MarketSummaryReportModule
{
    /// <summary>
    /// MarketSummaryReportModule Prism Module class.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class MarketSummaryReportModule : ViewsModuleBase
    {
        /// <summary>
        /// Unity service container.
        /// </summary>
        private IUnityContainer _container;
        /// <summary>
        /// Navigation service.
        /// </summary>
        private INavigationService _navigationService;
        /// <summary>
        /// Layout manager service.
        /// </summary>
        private IWindowsManagerService _windowsManagerService;

        /// <summary>
        /// Log-in State Manager service;
        /// </summary>
        private readonly ILogInStateManagerService _authorizationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="MarketSummaryReportModule"/> class.
        /// </summary>
        /// <param name="container">Unity container.</param>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="windowsManagerService">Windows Manager Service.</param>
        /// <param name="authorizationService">Log-in State Manager service.</param>
        public MarketSummaryReportModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            // The fields are set once here and read later by the button handlers, which run long
            // after construction.
            this._container = container;
            this._navigationService = navigationService;
            this._windowsManagerService = windowsManagerService;
            this._authorizationService = authorizationService;
        }

        /// <summary>
        /// Initializes this module.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets the navigationCommandsDescryptors.
        /// </summary>
        /// <returns></returns>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            // The button is offered only when the application runs neither as XBAP nor as ActiveX.
            // In either of those hosts the method returns null instead of an empty array.
            if (InfrastructureFacade.IsXbap == false && InfrastructureFacade.IsActiveX == false)
            {
                // The button icon path starts at the application base directory, goes up one
                // level, and then enters the module's Images folder under Modules, so the module
                // must be deployed in that layout.
                List<IVisibleNavigationCommandDescryptor> result = new List<IVisibleNavigationCommandDescryptor>();


                // add Market Summary Report menu.
                ButtonNavigationCommandDescryptor marketSummaryReportButton = new ButtonNavigationCommandDescryptor(
                    key: "MarketSummaryReport",
                    image: new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.MarketSummaryReportModule\\Images\\Market-Summary-Rep.png")),
                    execute: ShowMarketSummaryReport,
                    canExecute: CanShowMarketSummaryReport,
                    type: typeof(MarketSummaryReportView));
                result.Add(marketSummaryReportButton);

   
                return result.ToArray();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Show Market Summary Report.
        /// </summary>
        /// <param name="EventArgs">Navigation Command Args.</param>
        private void ShowMarketSummaryReport(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Nothing happens when the command is raised without a window.
            if (EventArgs.Window != null)
            {
                try
                {
                    // Resolving through Unity lets the container supply the view's constructor
                    // dependencies (the view model and auditing connector). The view's constructor
                    // then attaches itself to that view model.
                    MarketSummaryReportView view = this._container.Resolve<MarketSummaryReportView>();
                    // Any failure while resolving or showing the window goes to the shared
                    // exception handler and does not propagate into the navigation framework.
                    view.Show();

                }
                catch (Exception Ex)
                {
                    // Handle exceptions.
                    InfrastructureFacade.Instance.HandleException(Ex);
                }
            }
        }

        /// <summary>
        /// Repeats the host check from the descriptor method and then asks the log-in state service
        /// whether the current user may open the report view type.
        /// </summary>
        private bool CanShowMarketSummaryReport(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return (InfrastructureFacade.IsXbap == false) &&
                        (InfrastructureFacade.IsActiveX == false) &&
                        (this._authorizationService.IsAuthorized(typeof(MarketSummaryReportView), false));

        }
    }
}

/*
 * Adds one navigation button that opens the market price report window, but only when the
 * application is not hosted as XBAP or ActiveX. GetViewsNavigationCommandsDescryptors returns null
 * for those browser hosts. Otherwise it returns a single button descriptor that pairs
 * ShowMarketPriceReport with CanShowMarketPriceReport. The execute callback resolves a fresh view
 * from the Unity container and shows it, sending any failure to the shared exception handler. The
 * can-execute callback enables the button only for a desktop host whose user is authorized for the
 * view type. The ModuleDependency attribute makes Prism load the layout manager module before this
 * one.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System;
using VeltaLor.FoxX.MarketPriceReportModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows;

namespace VeltaLor.FoxX.MarketPriceReportModule
{
    /// <summary>
    /// Module main class.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class MarketPriceReportModule : ViewsModuleBase
    {
        #region Members

        /// <summary>
        /// Used only by ShowMarketPriceReport to build the report window together with its injected
        /// view model and auditing connector.
        /// </summary>
        private readonly IUnityContainer _container;
        private INavigationService _navigationService;
        private IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// Consulted on every can-execute query, so a change in authorization state shows up the
        /// next time the command is requeried.
        /// </summary>
        private readonly ILogInStateManagerService _authorizationService;

        #endregion

        #region Cstor & Init

        /// <summary>
        /// Initializes a new instance of the <see cref="MarketPriceReportModule"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="windowsManagerService">The windows manager service.</param>
        public MarketPriceReportModule(IUnityContainer container, INavigationService navigationService, 
            IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region Methods

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            // Browser-hosted modes get null, not an empty array, so no button is contributed at
            // all.
            if (!InfrastructureFacade.IsXbap && !InfrastructureFacade.IsActiveX)
            {
                List<IVisibleNavigationCommandDescryptor> commands = new List<IVisibleNavigationCommandDescryptor>();

                // The icon is loaded from an Images folder located relative to the application
                // base directory under Modules. The Key.None argument is passed through unchanged.
                commands.Add(new ButtonNavigationCommandDescryptor("marketpricereport", new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.MarketPriceReportModule\\Images\\Market-Price-Rep.png")),
               ShowMarketPriceReport, CanShowMarketPriceReport, typeof(MarketPriceReportView), Key.None));

                return commands.ToArray();
            }
            else
                return null;
        }

        private void ShowMarketPriceReport(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // A click whose event args carry no window does nothing at all.
            if (EventArgs.Window != null)
            {
                try
                {
                    // Resolving goes through the container so the view's constructor receives its
                    // view model and auditing connector.
                    MarketPriceReportView view = _container.Resolve<MarketPriceReportView>();
                    view.Show();
                }
                catch (Exception ex)
                {
                    // Failures here are handled and not rethrown, so a failed open leaves the
                    // navigation UI running.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private bool CanShowMarketPriceReport(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Repeats the host check from GetViewsNavigationCommandsDescryptors, so the command
            // stays disabled on browser hosts even if a descriptor exists.
            if (InfrastructureFacade.IsXbap || InfrastructureFacade.IsActiveX)
                return false;

            // Authorization is checked against the view type, not the module type.
            if (_authorizationService.IsAuthorized(typeof(MarketPriceReportView), false))
                return true;
            else
                return false;
        }

        #endregion
    }
}

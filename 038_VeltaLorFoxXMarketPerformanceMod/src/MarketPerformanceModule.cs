//| -------------------------------------------------------------------------------------------------------------------------
//| Project  : FoxX
//| Module   : MarketPerformancesModule
//| -------------------------------------------------------------------------------------------------------------------------

using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketPerformanceModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using VeltaLor.FoxX.MarketPerformanceModule.Helpers;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.MarketPerformanceModule
{
    /// <summary>
    /// Registers two performance screens with the login state service and adds a toolbar button for
    /// each one. Initialize maps each screen name to its function code and then hands off to the
    /// base module initialization. Outside an XBAP host, GetViewsNavigationCommandsDescryptors
    /// builds one button per screen, pairing an icon from the module's Images folder with a show
    /// handler, a can-show check and the view type. The show handlers resolve the view from the
    /// Unity container and add it to the window carried in the event arguments. The can-show checks
    /// require a non-XBAP host and authorization for that view type.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class MarketPerformanceModule : ViewsModuleBase
    {
        #region Fields

        /// <summary>
        /// The views are resolved from this container on each button press, with their constructor
        /// dependencies supplied by Unity.
        /// </summary>
        private readonly IUnityContainer _container;
        private INavigationService _navigationService;
        private readonly IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// Registers the screen-to-function-code mappings and also answers the per-view
        /// authorization checks.
        /// </summary>
        private readonly ILogInStateManagerService _authorizationService;

        #region Screens ------ Sec/MktPerf/Indices_Grid_Filter

        /// <summary>
        /// Paired with the function code below when Initialize runs; the security screen constants
        /// further down work the same way.
        /// </summary>
        private const string _marketPerformanceIndicesScreenName = "MarketPerformanceIndices";
        private const string _marketPerformanceIndicesFunctionCode = "FoxX22";

        #endregion

        #region Screens ------ Sec/MktPerf/Securites_Grid_Filter

        private const string _marketPerformanceSecurityScreenName = "MarketPerformanceSecurity";
        private const string _marketPerformanceSecurityFunctionCode = "FoxX23";

        #endregion
        #endregion

        #region Contructors

        public MarketPerformanceModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }
        #endregion

        public override void Initialize()
        {
            // Each call pairs one screen name with one function code, so the two screens are
            // registered separately, before base.Initialize runs.
            _authorizationService.AddApplicationScreeensMapings(_marketPerformanceIndicesScreenName, _marketPerformanceIndicesFunctionCode);
            _authorizationService.AddApplicationScreeensMapings(_marketPerformanceSecurityScreenName, _marketPerformanceSecurityFunctionCode);
            base.Initialize();
        }

        #region ViewNavigation

        /// <summary>
        ///     Add navigation buttons to General group in view panel
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            // In an XBAP host no buttons are offered, and the method returns null instead of an
            // empty array.
            if (!InfrastructureFacade.IsXbap)
            {
                List<IVisibleNavigationCommandDescryptor> advertisedCommands = new List<IVisibleNavigationCommandDescryptor>();
                // Icons are read as files under the module's Images folder, found relative to the
                // application's base directory.
                string contentDirectoryPath = AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.MarketPerformanceModule\Images\";

                BitmapImage indicesImage;
                if (InfrastructureFacade.IsXbap && System.Windows.Interop.BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
                {
                    indicesImage = new BitmapImage(new Uri(System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.Substring(0, System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.MarketPerformanceModule/Images/Indices-Performance.png"));
                }
                else
                {
                    indicesImage = new BitmapImage(new Uri(contentDirectoryPath + "Indices-Performance.png"));
                }

                // The button runs ShowMarketPerformanceIndices when pressed, and
                // CanShowMarketPerformanceIndices decides whether it is available.
                ButtonNavigationCommandDescryptor indicesNavigationCommandsDescryptors = new ButtonNavigationCommandDescryptor("IndicesPerformance", indicesImage, ShowMarketPerformanceIndices, CanShowMarketPerformanceIndices, typeof(IndicesPerformanceView), Key.None);

                BitmapImage masterImage;
                if (InfrastructureFacade.IsXbap && System.Windows.Interop.BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
                {
                    masterImage = new BitmapImage(new Uri(System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.Substring(0, System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.MarketPerformanceModule/Images/Security-Performance.png") );
                }
                else
                {
                    masterImage = new BitmapImage(new Uri(contentDirectoryPath + "Security-Performance.png"));
                }

                ButtonNavigationCommandDescryptor marketPerformanceNavigationCommandsDescryptor = new ButtonNavigationCommandDescryptor("MarketPerformance", masterImage, ShowMarketPerformanceSecurity, CanShowMarketPerformanceSecurity, typeof(SecurityPerformanceView), Key.None);

                // The order of insertion sets the order of the returned array, with indices first
                // and security second.
                advertisedCommands.Add(indicesNavigationCommandsDescryptors);
                advertisedCommands.Add(marketPerformanceNavigationCommandsDescryptor);
              
                return advertisedCommands.ToArray();
            }
            else
            {
                return null;
            }
        }

        private void ShowMarketPerformanceIndices(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // When the event arguments carry no target window, the press does nothing.
            if (EventArgs.Window != null)
            {
                try
                {
                    // Any failure while building the view or adding it to the window is caught
                    // below and passed to the infrastructure exception handler, so it does not
                    // propagate to the button.
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<IndicesPerformanceView>(), false, false, false);
                }
                catch (Exception exc)
                {
                    InfrastructureFacade.Instance.HandleException(exc);
                }
            }
        }

        private bool CanShowMarketPerformanceIndices(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Both conditions must hold, so the button is unavailable in an XBAP host and for
            // users not authorized for IndicesPerformanceView.
            return !InfrastructureFacade.IsXbap && _authorizationService.IsAuthorized(typeof(IndicesPerformanceView));
        }

        private void ShowMarketPerformanceSecurity(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    // The override supplies the constructor argument named mpType. In
                    // MarketPerformanceView, IsIndices false with a non-empty FromLoad switches
                    // the view model to Security mode.
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<SecurityPerformanceView>(new ParameterOverride("mpType", new MPType() { IsIndices=false, FromLoad = "TRUE"})), false, false, false);
                }
                catch (Exception exc)
                {
                    InfrastructureFacade.Instance.HandleException(exc);
                }
            }
        }

        /// <summary>
        /// Applies the same rule as the indices check, against SecurityPerformanceView.
        /// </summary>
        private bool CanShowMarketPerformanceSecurity(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return !InfrastructureFacade.IsXbap && _authorizationService.IsAuthorized(typeof(SecurityPerformanceView));
        }
        #endregion
    }
}

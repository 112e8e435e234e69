/*
 * Registers the execution ticker screen as a Prism module that adds one navigation button for
 * opening the view. Initialize first maps the screen name to a function code in the login state
 * service, then runs the base initialization. The button descriptor pairs an icon, chosen by
 * hosting mode, with two delegates. One delegate asks the login state service whether the view
 * type is authorized. The other resolves the view from the Unity container and places it in the
 * window carried by the command arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ExecutionTickerModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.ExecutionTickerModule
{
    /// <summary>
    /// Prism initializes each module listed by these attributes before this module.
    /// </summary>
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    [ModuleDependency("VeltaLor.FoxX.OrderTransactionDetailsModule")]
    [ModuleDependency("VeltaLor.FoxX.ActiveMQConnectorModule")]
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.TradingModule")]
    public class ExecutionTickerModule : ViewsModuleBase
    {
        #region Private Members

        private IUnityContainer _container;
        private INavigationService _navigationService;
        private IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;
        private readonly IConnectionStateManager _connectionStateManager;
        /// <summary>
        /// The screen name and function code are paired once, during Initialize.
        /// </summary>
        private readonly string _executionTickerScreenName = "ExecutionTicker";
        private readonly string _executionTickerFunctionCode = "FoxX12";

        #endregion // Private Members

        #region Constructors

        /// <summary>
        /// Unity supplies every argument. The navigation service is also handed to the base class.
        /// </summary>
        public ExecutionTickerModule(IUnityContainer container,
            INavigationService navigationService,
            IWindowsManagerService windowsManagerService,
            ILogInStateManagerService authorizationService,
            IConnectionStateManager connectionStateManager)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
            _connectionStateManager = connectionStateManager;
        }

        #endregion // Constructors

        #region Overridden Base ViewsModuleBase

        public override void Initialize()
        {
            // The mapping is registered ahead of base.Initialize, so it already exists when the
            // base initialization runs.
            _authorizationService.AddApplicationScreeensMapings(_executionTickerScreenName, _executionTickerFunctionCode);

            base.Initialize();
        }

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<ButtonNavigationCommandDescryptor> viewDescryptors = new List<ButtonNavigationCommandDescryptor>();

            BitmapImage executionTickerImageSource;
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
                executionTickerImageSource =
                        new BitmapImage(
                            new Uri(
                                BrowserInteropHelper.Source.AbsoluteUri.Substring(0,
                                                                                  BrowserInteropHelper.Source.
                                                                                      AbsoluteUri.LastIndexOf('/')) +
                                "/Modules/VeltaLor.FoxX.ExecutionTickerModule/Images/Execution-Ticker.png"));
            else
                executionTickerImageSource =
                    new BitmapImage(
                        new Uri(
                            AppDomain.CurrentDomain.BaseDirectory +
                            @"\\..\Modules\VeltaLor.FoxX.ExecutionTickerModule\Images\Execution-Ticker.png"));

            // The descriptor ties together the label, the icon, the execute and can-execute
            // delegates and the view type. Key.None gives it no keyboard shortcut.
            ButtonNavigationCommandDescryptor viewDescryptor =
                new ButtonNavigationCommandDescryptor(
                    @"ExecutionTicker",
                    executionTickerImageSource,
                    ShowExecutionTicker,
                    CanShowExecutionTicker,
                    typeof(ExecutionTickerView),
                    Key.None);

            viewDescryptors.Add(viewDescryptor);

            // The returned array always holds exactly one descriptor.
            return viewDescryptors.ToArray();
        }

        #endregion // Overridden Base ViewsModuleBase

        #region Command Implementation

        private void ShowExecutionTicker(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // With no target window the command does nothing and reports nothing.
            if (EventArgs.Window != null)
            {
                try
                {
                    // Resolving through the container lets Unity inject the view's constructor
                    // dependencies.
                    _windowsManagerService.AddViewToWindow(EventArgs.Window,
                                                           _container.Resolve<ExecutionTickerView>(),
                                                           false,
                                                           false,
                                                           false);

                }
                catch (Exception ex)
                {
                    // Failures from resolving the view or adding it to the window go to the
                    // central exception handler instead of reaching the command's caller.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        #endregion // Command Implementation	

        #region Command CanExecute

        private bool CanShowExecutionTicker(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Authorization is checked by view type, so it follows whatever rights the login state
            // service holds for ExecutionTickerView.
            return _authorizationService.IsAuthorized(typeof(ExecutionTickerView), false);
        }

        #endregion // Command CanExecute
    }
}

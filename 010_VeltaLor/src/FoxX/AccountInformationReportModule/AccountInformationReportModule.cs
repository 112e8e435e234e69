/*
 * Adds the account information report as a button in the shell's navigation and controls when that
 * button may be used. Initialize maps the screen name to its function code in the log-in state
 * service, then calls the base initialization. GetViewsNavigationCommandsDescryptors overrides the
 * base to supply one button descriptor, and only for desktop hosting. That descriptor pairs a show
 * action with a check that combines the hosting test and user authorization. The show action
 * builds the view through the Unity container, which supplies the view's constructor arguments.
 */
namespace VeltaLor.FoxX.AccountInformationReportModule
{
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Unity;
    using System;
    using System.Linq;
    using System.Windows;
    using VeltaLor.FoxX.AccountInformationReportModule.Views;
    using VeltaLor.Infrastructure;
    using VeltaLor.LogInInfrastructure.Services;
    using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
    using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
    using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
    using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
    using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
    using System.Collections.Generic;
    using System.Windows.Input;
    
    /// <summary>
    /// Prism loads this module only after the module named here.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class AccountInformationReportModule : ViewsModuleBase
    {
        /// <summary>
        /// Kept so that every show request can resolve a view through the container.
        /// </summary>
        IUnityContainer _container;
        private readonly ILogInStateManagerService _authorizationService;
        private readonly INavigationService _navigationService;
        private readonly IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// The screen name and function code are registered together in Initialize; the code equals
        /// the view's FunctionCode constant.
        /// </summary>
        readonly string _accountInformationReportScreenName = "AccountInformationReport";
        readonly string _accountInformationReportFunctionCode = "FOXX40135";        
        
        #region === Constructors ===
        public AccountInformationReportModule(IUnityContainer container
            , INavigationService navigationService
            , IWindowsManagerService windowsManagerService
            , ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }

        public override void Initialize()
        {

            // The screen-to-function-code mapping is added before the base initialization runs.
            _authorizationService.AddApplicationScreeensMapings(_accountInformationReportScreenName, _accountInformationReportFunctionCode);

            base.Initialize();
        }
        #endregion

        #region === Methods ===
        /// <summary>
        /// Overrides ViewsModuleBase.GetViewsNavigationCommandsDescryptors().
        /// </summary>
        /// <returns> copies the list of view navigation commands that this module will handle </returns> 
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            // Starts empty, so under XBAP or ActiveX hosting the method returns a zero-length
            // array rather than null.
            List<INavigationCommandDescryptor> navigationCommandDescryptors = new List<INavigationCommandDescryptor>();

            // The button is offered only when neither browser-hosting flag is set.
            if (!InfrastructureFacade.IsXbap && !InfrastructureFacade.IsActiveX)
            {
                //***  AccountInformationReportModule
                navigationCommandDescryptors.Add(new ButtonNavigationCommandDescryptor(
                    // the command name
                     "AccountInformationReportModule",
                    // the command branding image
                   new System.Windows.Media.Imaging.BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.AccountInformationReportModule\\Images\\Acc-Information-Rep.png")),
                    // the action to conduct
                    ShowAccountInformationReport,
                    // the condition for executing the action 
                    CanShowAccountInformationReport,
                    // the window type 
                     typeof(AccountInformationReportView),
                      // the shortcut key 
                     Key.None
                ));
            }
            // A new array is built on each call, so callers cannot change this module's list.
            return navigationCommandDescryptors.ToArray();
        }

        private bool CanShowAccountInformationReport(INavigationCommandDescryptorEventArgs arg)
        {
            // Repeats the hosting test at execution time and also asks the log-in service whether
            // the view type is authorized; both hosting flags must be false and authorization must
            // succeed.
            return !InfrastructureFacade.IsXbap && !InfrastructureFacade.IsActiveX && _authorizationService.IsAuthorized(typeof(AccountInformationReportView), false);
        }

        private void ShowAccountInformationReport(INavigationCommandDescryptorEventArgs obj)
        {
            // A request whose arguments carry no window shows nothing.
            if (obj.Window != null)
            {
                try
                {
                    // Resolving through the container injects the view model and the auditing
                    // connector into the view's constructor.
                    var w = _container.Resolve<AccountInformationReportView>();
                    w.Show();
                }
                catch (Exception exception)
                {
                    // Any failure while building or showing the window goes to the shared
                    // exception handler and does not propagate out of the navigation command.
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }

        #endregion
    }
}

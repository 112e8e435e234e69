/*
 * Prism module for the confirmation slip report. Its only visible effect is in the constructor,
 * which resolves the navigation object and registers its global command with the context-menu
 * service. That makes the report reachable solely through that command with an order attached. The
 * module contributes no navigation command descriptors, and Initialize adds nothing beyond the
 * base class.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.FoxX.OEConfirmationSlipReportModule.Navigation;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;

namespace VeltaLor.FoxX.OEConfirmationSlipReportModule
{
    /// <summary>
    /// Prism loads the named layout manager module before this one.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class OrderEntryConfirmationSlipReportModule : ViewsModuleBase
    {
        #region Dependancy Properties

        private readonly IUnityContainer _container;
        private readonly ILogInStateManagerService _authorizationService;
        private readonly INavigationService _navigationService;
        private readonly IWindowsManagerService _windowsManagerService;
        #endregion

        #region Constuctors


        public OrderEntryConfirmationSlipReportModule(IUnityContainer container, INavigationService navigationService,
            IContextMenuService contextMenuService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService) : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
            // The command is registered during construction, so it is in place before Prism calls
            // Initialize.
            OpenOrderEntryConfirmationSlipReportParameterizedNavigation confirmationSlipReportNavigation = _container.Resolve<OpenOrderEntryConfirmationSlipReportParameterizedNavigation>();
            contextMenuService.RegisterCommand(confirmationSlipReportNavigation.OpenOrderConfirmationSlipReportGlobalCommand);
        }

        #endregion

        public override void Initialize()
        {
            #region init function
          
            base.Initialize();

            #endregion
        }

        /// <summary>
        /// The empty array means the report has no standalone navigation entry; it opens only
        /// through the context-menu command, which carries the order.
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            #region function for Report
            System.Collections.Generic.List<INavigationCommandDescryptor> NavigationCommands = new System.Collections.Generic.List<INavigationCommandDescryptor>() { };
            return NavigationCommands.ToArray();
            #endregion
        }
    }
}

/*
 * Prism module that wires the order transaction details feature into the application, loading
 * after the layout manager and feed modules. Its constructor resolves the navigation helper and
 * registers that helper's global command with the context menu service. Because this happens at
 * construction, the command exists before Initialize runs. Initialize registers the
 * screen-name-to-function-code mapping with the login state service and then hands over to the
 * base class. The module contributes no navigation command descriptors.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.WindowsManagerServiceFacade;
using Microsoft.Practices.Unity;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using VeltaLor.FoxX.OrderTransactionDetailsModule.Navigation;
using VeltaLor.FoxX.OrderTransactionDetailsModule.ViewModels;
using VeltaLor.FoxX.OrderTransactionDetailsModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.OrderTransactionDetailsModule
{
    /// <summary>
    /// The named modules must be loaded before this one, because the dependencies used below come
    /// from them.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class OrderTransactionDetailsModule : ViewsModuleBase
    {
        public OrderTransactionDetailsModule(IUnityContainer container,
            INavigationService navigationService,
            IContextMenuService contextMenuService,
            IWindowsManagerService windowsManagerService, 
            ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
            // The helper is resolved through the container so that its own services are injected;
            // only its global command is kept, by the context menu service.
            var orderTransactionDetailsEntry = _container.Resolve<OrderTransactionDetailsParameterizedNavigation>();
            contextMenuService.RegisterCommand(orderTransactionDetailsEntry.OpenOrderTransactionDetailsGlobalCommand);
        }

        public override void Initialize()
        {
            // The mapping is added before base.Initialize, so it is in place before any base-class
            // setup runs.
            _authorizationService.AddApplicationScreeensMapings(_orderTransactionDetailsScreenName, _orderTransactionDetailsFunctionCode);
            base.Initialize();
        }


        #region IModule Members

        /// <summary>
        /// Returns an empty array: this module adds no entries to the navigation menus.
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var invisibleNavigationCommandDescryptor = new List<IVisibleNavigationCommandDescryptor>();

            return invisibleNavigationCommandDescryptor.ToArray();
        }


        #endregion


        #region Constants

        private const string _orderTransactionDetailsScreenName = "OrderTransactionDetails";
        /// <summary>
        /// Function code passed with the screen name to the login state service mapping.
        /// </summary>
        private const string _orderTransactionDetailsFunctionCode = "FoxX31";

        #endregion

        readonly IUnityContainer _container;
        INavigationService _navigationService;
        IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;
    }
}

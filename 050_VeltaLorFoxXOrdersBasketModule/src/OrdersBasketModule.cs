using System.Collections.Generic;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.OrdersBasketModule.Navigation;
using VeltaLor.FoxX.OrdersBasketModule.ViewModels;
using VeltaLor.FoxX.OrdersBasketModule.Views;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.OrdersBasketModule
{
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.TradingLookupsCommunication")]
    public class OrdersBasketModule : ViewsModuleBase
    {
        public OrdersBasketModule(IUnityContainer container,
            INavigationService navigationService,
            IContextMenuService contextMenuService,
            ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _authorizationService = authorizationService;
            // The grid context menu finds the basket's view model by its registered type name.
            _container.RegisterType<OrdersBasketViewModel>();
            var ordersBasketEntry = _container.Resolve<OrdersBasketParameterizedNavigation>();
            contextMenuService.RegisterCommand(ordersBasketEntry.OpenOrdersBasketGlobalCommand);
        }

        public override void Initialize()
        {
            _authorizationService.AddApplicationScreeensMapings(_ordersBasketScreenName, OrdersBasketView.FunctionCode);
            base.Initialize();
        }

        #region IModule Members

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var invisibleNavigationCommandDescryptor = new List<IVisibleNavigationCommandDescryptor>();

            return invisibleNavigationCommandDescryptor.ToArray();
        }

        #endregion

        #region Constants

        private const string _ordersBasketScreenName = "OrdersBasket";

        #endregion

        readonly IUnityContainer _container;
        private readonly ILogInStateManagerService _authorizationService;
    }
}

using System;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.OrdersBasketModule.Navigation;
using VeltaLor.FoxX.OrdersBasketModule.ViewModels;
using VeltaLor.FoxX.OrdersBasketModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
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
            ILogInStateManagerService authorizationService,
            IWindowsManagerService windowsManagerService)
            : base(navigationService)
        {
            _container = container;
            _authorizationService = authorizationService;
            _windowsManagerService = windowsManagerService;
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
            var button = new ButtonNavigationCommandDescryptor(_ordersBasketScreenName, new BitmapImage(CreateImageUri()), ShowOrdersBasket,
                                                               CanShowOrdersBasket, typeof(OrdersBasketView));

            return new[] { button };
        }

        private static Uri CreateImageUri()
        {
            //if the application is running as XBAP
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
            {
                return new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/'))
                    + "/Modules/VeltaLor.FoxX.OrdersBasketModule/Images/OrdersBasket.png");
            }

            //if the application is running as WPF
            return new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.OrdersBasketModule\\Images\\OrdersBasket.png");
        }

        private void ShowOrdersBasket(INavigationCommandDescryptorEventArgs eventArgs)
        {
            if (eventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindow(eventArgs.Window, _container.Resolve<OrdersBasketView>());
                }
                catch (Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }

        private bool CanShowOrdersBasket(INavigationCommandDescryptorEventArgs eventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(OrdersBasketView), false);
        }

        #endregion

        #region Constants

        private const string _ordersBasketScreenName = "OrdersBasket";

        #endregion

        readonly IUnityContainer _container;
        private readonly ILogInStateManagerService _authorizationService;
        private readonly IWindowsManagerService _windowsManagerService;
    }
}

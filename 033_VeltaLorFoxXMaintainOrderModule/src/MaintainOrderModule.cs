using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using VeltaLor.FoxX.MaintainOrderModule.Navigation;
using VeltaLor.FoxX.MaintainOrderModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.MaintainOrderModule
{
    [ModuleDependency("VeltaLor.FoxX.TradingLookupsCommunication")]
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class MaintainOrderModule : ViewsModuleBase
    {
        private readonly ILogInStateManagerService _logInStateManager;
        private readonly IWindowsManagerService _windowsManager;
        private readonly IUnityContainer _container;

        public MaintainOrderModule(INavigationService navigationService, ILogInStateManagerService logInStateManager,
            IWindowsManagerService windowsManager, IUnityContainer container, IContextMenuService contextMenuService) : base(navigationService)
        {
            _logInStateManager = logInStateManager;
            _windowsManager = windowsManager;
            _container = container;
            var maintainOrderNavigation = _container.Resolve<MaintainOrderParameterizedNavigation>();
            contextMenuService.RegisterCommand(maintainOrderNavigation.OpenMaintainOrderGlobalCommand);
        }

        #region IModuleTypeLoader Members

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var gridImg = new BitmapImage(CreateImageUri());

            var button = new ButtonNavigationCommandDescryptor("MaintainOrder", gridImg, ShowMaintainOrder,
                                                               CanShowMaintainOrder, typeof(MaintainOrderView));

            return new[] { button };
        }

        private static System.Uri CreateImageUri()
        {
            //if the application is running as XBAP
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
            {
                return new System.Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/'))
                    + "/Modules/VeltaLor.FoxX.MaintainOrderModule/Images/MaintainOrder.png");
            }

            //if the application is running as WPF
            return new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.MaintainOrderModule\\Images\\MaintainOrder.png");
        }

        private void ShowMaintainOrder(INavigationCommandDescryptorEventArgs eventArgs)
        {
            if (eventArgs.Window != null)
            {
                try
                {
                    _windowsManager.AddViewToWindow(eventArgs.Window, _container.Resolve<MaintainOrderView>(), false);
                }
                catch (System.Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }

        private bool CanShowMaintainOrder(INavigationCommandDescryptorEventArgs eventArgs)
        {
            return _logInStateManager != null && _logInStateManager.CurrentUser != null && _logInStateManager.IsAuthorized(typeof(MaintainOrderView));
        }

        #endregion
    }
}

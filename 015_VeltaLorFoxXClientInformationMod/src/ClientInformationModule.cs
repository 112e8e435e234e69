using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientInformationModule.Navigation;
using VeltaLor.FoxX.ClientInformationModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.ClientInformationModule
{
    [ModuleDependency("VeltaLor.FoxX.TradingModule")]
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class ClientInformationModule : ViewsModuleBase
    {
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;
        private readonly string _clientInformationScreenName = "ClientInformation";
        private readonly string _clientInformationFunctionCode = "FOXX30110";

        public ClientInformationModule(IUnityContainer container, INavigationService navigationService, IContextMenuService contextMenuService,
                                       IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;

            var clientInformationParameterizedNavigation = _container.Resolve<ClientInformationParameterizedNavigation>();
            contextMenuService.RegisterCommand(clientInformationParameterizedNavigation.OpenClientInformationGlobalCommand);
        }

        public override void Initialize()
        {
            _authorizationService.AddApplicationScreeensMapings(_clientInformationScreenName, _clientInformationFunctionCode);
            base.Initialize();
        }

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var navigationCommandDescryptors = new List<IVisibleNavigationCommandDescryptor>();

            BitmapImage tabImage;
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
                tabImage = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.ClientInformationModule/Images/Client-Information.png"));
            else
                tabImage = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.ClientInformationModule\\Images\\Client-Information.png"));

            navigationCommandDescryptors.Add(new ButtonNavigationCommandDescryptor(_clientInformationScreenName, tabImage,
                ShowClientInformation, CanShowClientInformation, typeof(ClientInfoView), Key.F3));

            return navigationCommandDescryptors.ToArray();
        }

        private void ShowClientInformation(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<ClientInfoView>(), false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private bool CanShowClientInformation(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(ClientInfoView), false);
        }
    }
}

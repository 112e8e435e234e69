/*
 * Registers the order statistics screen with the navigation system once the layout manager module
 * it depends on is available. When the navigation infrastructure asks for command descriptors,
 * this module returns a single button that carries an icon, a show action, an authorization check
 * and the view type. When the button is used, the view is resolved from the Unity container and
 * placed into the window given in the event arguments. Any failure there is passed to the shared
 * exception handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientSearchModule;
using VeltaLor.FoxX.OrderStatisticsModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.OrderStatisticsModule
{
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class OrderStatisticsModule : ViewsModuleBase
    {
        IUnityContainer _container;
        INavigationService _navigationService;
        IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;

        public OrderStatisticsModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService,
            ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var navigationCommands = new List<IVisibleNavigationCommandDescryptor>();

            BitmapImage image;
            // Under XBAP with a recognizable host, the icon is loaded from beside the hosting
            // page: everything before the last '/' of the browser source address is kept and the
            // module's image path is appended. Otherwise the icon is read from disk relative to
            // the application base directory.
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
                image =
                    new BitmapImage(
                        new Uri(
                            BrowserInteropHelper.Source.AbsoluteUri.Substring(0,
                                BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) +
                            "/Modules/VeltaLor.FoxX.OrderStatisticsModule/Images/Order-Statistics.png"));
            else
                image =
                    new BitmapImage(
                        new Uri(AppDomain.CurrentDomain.BaseDirectory +
                            "\\\\..\\Modules\\VeltaLor.FoxX.OrderStatisticsModule\\Images\\Order-Statistics.png"));
            navigationCommands.Add(
                new ButtonNavigationCommandDescryptor(
                    "OrderStat",
                    image,
                    ShowOrderStatistics,
                    CanShowOrderStatistics,
                    typeof(OrderStatView))
                );

            return navigationCommands.ToArray();
        }

        void ShowOrderStatistics(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Without a target window the command does nothing.
            if (EventArgs.Window != null)
            {
                try
                {
                    // Resolving through the container supplies the view's OrderStatViewModel
                    // constructor argument. Exceptions from resolving the view or from adding it
                    // to the window are both caught below.
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<OrderStatView>(), false, false,false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        bool CanShowOrderStatistics(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // Whether the button can run depends only on the login state service's permission for
            // the OrderStatView type, not on any state of this module.
            return _authorizationService.IsAuthorized(typeof(OrderStatView));
        }
    }

}

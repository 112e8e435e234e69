/*
 * Provides a Prism module that adds a "Charts" screen to the shell's navigation. Prism loads the
 * two modules named in the dependency attributes before this one. The constructor stores the
 * injected services and registers the symbol and index chart commands with the context menu
 * service. Initialize maps the screen name to its function code and then runs the base
 * initialization. The single button descriptor then routes clicks to ShowCharts, gated by
 * CanShowCharts.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using VeltaLor.FoxX.ChartingModule.Navigation;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ChartingModule.Views;
using VeltaLor.FoxX.ChartingModule.ViewModels;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.ZenroLix.ChartingModule
{
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class ChartingModule : ViewsModuleBase
    {
        private readonly IUnityContainer _container;
        private readonly INavigationService _navigationService;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;
        /// <summary>
        /// The screen name is used both as the key of the authorization mapping and as the button
        /// label, so the two stay paired with the function code below.
        /// </summary>
        private const string _chartsScreenName = "Charts";
        private const string _chartsFunctionCode = "ZenroLix9";

        public ChartingModule(IUnityContainer container, 
            INavigationService navigationService, 
            IContextMenuService contextMenuService,
            IWindowsManagerService windowsManagerService,
            ILogInStateManagerService authorizationService
            ): base(navigationService)
        {
            var colorPicker = new Infragistics.Controls.Editors.XamColorPicker();

            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;

            // The navigation helper is resolved from Unity so that its dependencies are injected,
            // and its two global commands are registered once, when the module is constructed.
            ChartParameterizedNavigation chartParameterizedNavigation = _container.Resolve<ChartParameterizedNavigation>();

            contextMenuService.RegisterCommand(chartParameterizedNavigation.OpenSymbolChartGlobalCommand);
            contextMenuService.RegisterCommand(chartParameterizedNavigation.OpenIndexChartGlobalCommand);

        }
        public override void Initialize()
        {
            // The screen-to-function-code mapping is added before base.Initialize runs, so the
            // mapping already exists when the base initialization executes.
            _authorizationService.AddApplicationScreeensMapings(_chartsScreenName, _chartsFunctionCode);
            base.Initialize();
        }

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<ButtonNavigationCommandDescryptor> commandsDescriptors = new List<ButtonNavigationCommandDescryptor>();


            Key keyWinMenu;
            // Both branches yield Key.F10, because reading .Key from the gesture keeps only the
            // key and not the Shift modifier.
            if (InfrastructureFacade.IsXbap)
                keyWinMenu = new KeyGesture(Key.F10, ModifierKeys.Shift).Key;
            else
                keyWinMenu = Key.F10;


            BitmapImage  ChartBitmap;
            // The web location is used only when the app runs as an XBAP and its source URI has a
            // recognised host type.
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType !=
                System.UriHostNameType.Unknown)
            {
                // Cuts the source URI just before its last '/', which drops the deployed file name
                // and keeps its folder, then appends the module's image path.
                ChartBitmap = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.ZenroLix.ChartingModule/Images/Charting.png"));
            }
            else
            {
                // Outside the browser, the image is located relative to the application's base
                // directory.
                ChartBitmap = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.ZenroLix.ChartingModule\\Images\\Charting.png"));
            }

      

            ButtonNavigationCommandDescryptor ChartCommand = new ButtonNavigationCommandDescryptor(
                _chartsScreenName, ChartBitmap, this.ShowCharts,
                this.CanShowCharts, typeof(ChartsView), keyWinMenu);

            commandsDescriptors.Add(ChartCommand);

           
            return commandsDescriptors.ToArray();
        }

        /// <summary>
        /// Does nothing when the event carries no window. Each call builds a new view with its own
        /// view model, and any exception from adding it goes to the shared handler instead of
        /// reaching the caller.
        /// </summary>
        private void ShowCharts(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, new ChartsView(new ChartingViewModel()), false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Ignores the event arguments and checks authorization for the ChartsView type alone.
        /// </summary>
        private bool CanShowCharts(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(ChartsView), false);
        }
    }
}

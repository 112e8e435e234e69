/*
 * Adds a price spectrum screen to the workspace as a Prism module, which loads after the layout
 * manager, feed and ActiveMQ connector modules. The constructor registers a global open command
 * with the context menu service. Initialize maps the screen name to its function code before the
 * base initialization runs. The module then exposes one task panel button that can open the view
 * only when the authorization service allows it, and that adds a container-resolved view to the
 * window supplied in the event args.
 */
using System;
using System.Collections.Generic;

using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Imaging;


using VeltaLor.Infrastructure;

using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;

using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.FoxX.PriceSpectrumModule.Navigation;

namespace VeltaLor.FoxX.PriceSpectrumModule
{
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    [ModuleDependency("VeltaLor.FoxX.ActiveMQConnectorModule")]
    public class PriceSpectrumModule : ViewsModuleBase
    {
        private const string _priceSpectrumScreenName = "PriceSpectrum";
        private const string _priceSpectrumFunctionCode = "FoxX7";

        private INavigationService _navigationService = null;

        private IWindowsManagerService _windowsManagerService = null;
        private readonly ILogInStateManagerService _authorizationService = null;
        
        private IUnityContainer _container = null;

        public PriceSpectrumModule(IUnityContainer container, INavigationService navigationService, IContextMenuService contextMenuService, IWindowsManagerService windowsManagerService,
                                   ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            _navigationService = navigationService;
            _container = container;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;

            // The container builds the parameterized navigation object with its own dependencies,
            // and only its global open command is kept, by handing it to the context menu service.
            var priceSpecturmParameterizedNavigation = _container.Resolve<PriceSpecturmParameterizedNavigation>();
            contextMenuService.RegisterCommand(priceSpecturmParameterizedNavigation.OpenPriceSpectrumGlobalCommand);
        }

        public override void Initialize()
        {
            // The screen name is registered against its function code first, so the mapping
            // already exists when the base initialization runs.
            _authorizationService.AddApplicationScreeensMapings(_priceSpectrumScreenName, _priceSpectrumFunctionCode);
            base.Initialize();
        }

        /// <summary>
        /// Returns a one-element array holding the button descriptor, whose show and can-show
        /// delegates route to the private handlers below.
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<IVisibleNavigationCommandDescryptor> visibleCommandCollections = new List<IVisibleNavigationCommandDescryptor>();
           
            BitmapImage bitmapImage;
            if (Infrastructure.InfrastructureFacade.IsXbap && System.Windows.Interop.BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
                bitmapImage = new BitmapImage(new Uri(System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.Substring(0, System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.PriceSpectrumModule/Images/Price-Spectrum.png"));
            else
                bitmapImage = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.PriceSpectrumModule\\Images\\Price-Spectrum.png"));

            //----TaskPanels buttons
            visibleCommandCollections.Add(new ButtonNavigationCommandDescryptor(_priceSpectrumScreenName, bitmapImage,
                (EventArgs) => ShowPriceSpectrum(EventArgs), (EventArgs) => CanPriceSpectrum(EventArgs), typeof(Views.PriceSpectrumView), Key.None));
            
            return visibleCommandCollections.ToArray();
        }

        private void ShowPriceSpectrum(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // With no target window the call does nothing.
            if (EventArgs.Window != null)
            {
                try
                {
                    // Any failure while resolving or placing the view goes to the infrastructure
                    // exception handler instead of reaching the command's caller.
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<Views.PriceSpectrumView>(), false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }
        private bool CanPriceSpectrum(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // The event args are ignored, and availability depends only on whether the current
            // login is authorized for the view type.
            return _authorizationService.IsAuthorized(typeof(Views.PriceSpectrumView), false);
        }
    }
}

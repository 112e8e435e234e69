/*
 * Publishes three toolbar tickers, for pricing, trading and announcements, as navigation buttons
 * of the workspace. GetViewsNavigationCommandsDescryptors builds one button descriptor per ticker.
 * Each descriptor pairs an icon with a show handler, a can-show check and the view type. Each show
 * handler resolves its view from the Unity container and docks it in the top toolbar area of the
 * window carried by the event arguments. Each can-show check asks the log-in state service whether
 * that view type is authorized. The container, windows manager and authorization service come in
 * once through the constructor and are shared by the handlers.
 */
namespace VeltaLor.FoxX.TickerModule
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media.Imaging;
    using FoxX.TickerModule.Views;
    using LogInInfrastructure.Services;
    using Microsoft.Practices.Prism.Modularity;
    using WorkspaceManagerInfrastructure.Navigation.Interfaces;
    using WorkspaceManagerInfrastructure.Navigation.DataStructures;
    using Infrastructure;
    using WorkspaceManagerInfrastructure.LayoutManager.Enums;
    using WorkspaceManagerInfrastructure.LayoutManager.Services;
    using Microsoft.Practices.Unity;
    using WorkspaceManagerInfrastructure.Navigation.Services;
    using WorkspaceManagerInfrastructure.Navigation.PrismExtentions;

    #endregion

    /// <summary>
    /// Prism initializes the two named modules before this module.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class TickerModule : ViewsModuleBase
    {
        #region private fields

        private IUnityContainer _container;
        private INavigationService _navigationService;
        /// <summary>
        /// Docks the resolved ticker views into the toolbar area of a window.
        /// </summary>
        private IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// Answers the can-show checks, with one call per view type.
        /// </summary>
        private readonly ILogInStateManagerService _authorizationService;
        #endregion

        #region Constructors
        /// <summary>
        /// The navigation service is also passed to the base class, which takes it as its only
        /// argument.
        /// </summary>
        public TickerModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {

            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
        }
        #endregion
        #region Implemnt abstract functions
        /// <summary>
        /// Builds the descriptors in a fixed order, pricing then trading then announcements, and
        /// returns them as an array in that same order. None of them has a shortcut key (Key.None).
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<INavigationCommandDescryptor> viewDescryptorLst = new List<INavigationCommandDescryptor>();
            BitmapImage pricingTickerImg;
            // When the module is hosted as an XBAP and the browser source has a known host type,
            // the icon URI is the deployment URI cut at its last '/', plus the module's image
            // path. For example, a source ending in /app/App.xbap yields a URI ending in
            // /app/Modules/VeltaLor.FoxX.TickerModule/Images/Ticker_Pricing.png. Otherwise the
            // icon is read from a Modules folder located relative to the application's base
            // directory. The same choice is repeated for each of the three icons.
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
                pricingTickerImg = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.TickerModule/Images/Ticker_Pricing.png"));
            else
                pricingTickerImg = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.TickerModule\Images\Ticker_Pricing.png"));
            // Arguments in order: the button name, its icon, the show handler, the can-show check,
            // and the view type the button stands for.
            ButtonNavigationCommandDescryptor pricingTicker = new ButtonNavigationCommandDescryptor("PricingTicker", pricingTickerImg, this.ShowPricingTicker, this.CanShowPricingTicker, typeof(PricingTickerView), Key.None);
            viewDescryptorLst.Add(pricingTicker);

            BitmapImage tradingTickerImg;
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
                tradingTickerImg = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.TickerModule/Images/Ticker_Trading.png"));
            else
                tradingTickerImg = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.TickerModule\Images\Ticker_Trading.png"));

            ButtonNavigationCommandDescryptor tradingTicker = new ButtonNavigationCommandDescryptor("TradingTicker", tradingTickerImg, this.ShowTradingTicker, this.CanShowTradingTicker, typeof(TradingTickerView), Key.None);
            viewDescryptorLst.Add(tradingTicker);

            BitmapImage announcementTickerImg;
            if (InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
                announcementTickerImg = new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.TickerModule/Images/Ticker_Announcements.png"));
            else
                announcementTickerImg = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.TickerModule\Images\Ticker_Announcements.png"));

            ButtonNavigationCommandDescryptor announcementTicker = new ButtonNavigationCommandDescryptor("AnnouncementsTicker", announcementTickerImg, this.ShowAnnouncementsTicker, this.CanShowAnnouncementsTicker, typeof(AnnouncementsTickerView), Key.None);
            viewDescryptorLst.Add(announcementTicker);

            return viewDescryptorLst.ToArray();
        }
        #endregion

        #region private functions
        /// <summary>
        /// Does nothing when the event arguments carry no window. Otherwise it resolves the view
        /// from the container and adds it to the top toolbar area of that window. Any failure from
        /// resolving or docking goes to the shared exception handler instead of escaping to the
        /// caller. The trading and announcements handlers below follow the same steps for their own
        /// view types.
        /// </summary>
        private void ShowPricingTicker(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindowToolBar(EventArgs.Window, _container.Resolve<PricingTickerView>(), ToolBarsAreaLocation.Top, true, false);
                }
                catch (Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }

        /// <summary>
        /// Authorization is decided per view type, so this button follows the rights held for
        /// PricingTickerView; the event arguments are not read.
        /// </summary>
        private bool CanShowPricingTicker(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(PricingTickerView));
        }
        private void ShowTradingTicker(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindowToolBar(EventArgs.Window, _container.Resolve<TradingTickerView>(), ToolBarsAreaLocation.Top, true, false);
                }
                catch (Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }

        private bool CanShowTradingTicker(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(TradingTickerView));
        }

        private void ShowAnnouncementsTicker(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindowToolBar(EventArgs.Window, _container.Resolve<AnnouncementsTickerView>(), ToolBarsAreaLocation.Top, true, false);
                }
                catch (Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }

        private bool CanShowAnnouncementsTicker(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(AnnouncementsTickerView));
        }
        #endregion
    }
}

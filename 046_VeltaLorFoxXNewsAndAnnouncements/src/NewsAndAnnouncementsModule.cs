/*
 * Registers the news and announcements feature with the Prism and Unity host. Construction wires a
 * context-menu command and a filtered subscription to news-opening events. Initialize registers
 * one shared NewsService under INewsService and maps the screen name to its function code.
 * GetViewsNavigationCommandsDescryptors then hands the shell a toolbar button and a
 * notification-icon control. The button's show and can-show delegates run later, against the
 * window the shell passes in, and ask the login state service about authorization.
 */
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.Helpers;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.Navigation;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.Services;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.Views;
using VeltaLor.FoxX.NewsInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule
{
    using System.Collections.Generic;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Prism initializes the named layout manager and feed modules before this one, so their
    /// services can be resolved in the constructor and in Initialize.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class NewsAndAnnouncementsModule : ViewsModuleBase
    {
        #region Fields

        #region Private Fields

        /// <summary>
        /// Used both to register this module's services and to build views and navigation helpers
        /// on demand.
        /// </summary>
        private readonly IUnityContainer _container;
        private INavigationService _navigationService;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _authorizationService;

        /// <summary>
        /// Passed both to the navigation button descriptor and to the screen-to-function-code
        /// mapping in Initialize, so both stay tied to this one string.
        /// </summary>
        private const string NewsAndAnnouncementsScreenName = "NewsAndAnnouncements";
        private const string NewsAndAnnouncementsFunctionCode = "FoxX21";

        private const string ResourceName = "VeltaLor.FoxX.NewsAndAnnouncementsModule.Properties.Resources";


        #endregion

        #region Events

        private readonly IEventAggregator _eventAggregator;
        #endregion
        #endregion

        #region Constructors

        public NewsAndAnnouncementsModule(IUnityContainer container, INavigationService navigationService,
            IContextMenuService contextMenuService,
            IWindowsManagerService windowsManagerService,
            ILogInStateManagerService authorizationService,
            IEventAggregator eventAggregator)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
            _windowsManagerService = windowsManagerService;
            _authorizationService = authorizationService;
            _eventAggregator = eventAggregator;

            // The container builds the parameterized navigation object, so its own dependencies
            // are injected. Only its global open command goes to the context menu service.
            var openNewsAndAnnouncementsParameterizedNavigation =
          _container.Resolve<NewsAndAnnouncementsParameterizedNavigation>();
            contextMenuService.RegisterCommand(openNewsAndAnnouncementsParameterizedNavigation.OpenNewsAndAnnouncementsGlobalCommand);

            // The handler runs on the publisher's thread, and the true argument keeps a strong
            // reference so it stays subscribed. The filter admits only news whose feed has an
            // empty or null source and either no market or a broker market. A feed with any
            // non-empty source is therefore left to other subscribers.
            _eventAggregator.GetEvent<NewsOpeningEvent>().Subscribe(NewsDefaultOpener.OpenNewsDetails, ThreadOption.PublisherThread, true, n => string.IsNullOrEmpty(n.Feed.Source) && (n.Feed.Market == null || n.Feed.Market.IsBrokerMarket));//not handle news for other source
        }

        #endregion

        #region Prism ModuleBase Implementation

        public override void Initialize()
        {
            // The concrete type is registered as a container-controlled singleton before it is
            // resolved, so every later Resolve<NewsService> returns this same instance.
            // Registering that instance again as INewsService lets consumers of the interface
            // share it.
            _container.RegisterType<NewsService>(new ContainerControlledLifetimeManager());
            var newsService = _container.Resolve<NewsService>();
            _container.RegisterInstance<INewsService>(newsService, new ContainerControlledLifetimeManager());
            // The news service and the screen mapping are both in place before base.Initialize
            // continues the base class's setup.
            _authorizationService.AddApplicationScreeensMapings(NewsAndAnnouncementsScreenName, NewsAndAnnouncementsFunctionCode);
            base.Initialize();
        }

        #endregion

        #region NavigationCommandRegistrator Implementation

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            var screensCommands = new List<INavigationCommandDescryptor>();
            BitmapImage buttonImage;
            // For a browser-hosted run with a known host type, the image comes from the deployment
            // location. Everything after the last slash of the source URI is cut off and the
            // module image path is appended. For example, a source ending in /app/App.xbap yields
            // a path ending in /app/Modules/.../News-Announcements.png.
            if (InfrastructureFacade.IsXbap && System.Windows.Interop.BrowserInteropHelper.Source.HostNameType != System.UriHostNameType.Unknown)
            {
                buttonImage = new BitmapImage(new System.Uri(System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.Substring(0, System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + @"/Modules/VeltaLor.FoxX.NewsAndAnnouncementsModule/Images/News-Announcements.png"));
            }
            else
            {
                // Otherwise the image is read from the file system, in a Modules folder one level
                // above the application base directory.
                buttonImage = new BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.NewsAndAnnouncementsModule\Images\News-Announcements.png"));
            }
            // The descriptor carries the view type, Key.F7, and the show and can-show delegates
            // for the shell to call later.
            var newsAndAnnouncementsButtonDescription = new ButtonNavigationCommandDescryptor(NewsAndAnnouncementsScreenName,
                                                                                              buttonImage,
                                                                                              ShowNewsAndAnnouncements,
                                                                                              CanShowNewsAndAnnouncements,
                                                                                              typeof(NewsAndAnnouncementsView), Key.F7);
            screensCommands.Add(newsAndAnnouncementsButtonDescription);

            // The notification icon is described as a control command rather than a button, with
            // its own view type and delegates.
            ControlCommandCommandDescryptor notificationIcon = new ControlCommandCommandDescryptor("NotificationIcon", typeof(NotificationIconView),
                                                                                                  ShowNotificationIcon,
                                                                                                  CanShowNotificationIcon);

            screensCommands.Add(notificationIcon);
            return screensCommands.ToArray();
        }

        /// <summary>
        /// A view resolved from the container is placed into the target window. With no window, the
        /// request is ignored. Resolution or placement errors go to the global exception handler
        /// instead of reaching the caller.
        /// </summary>
        private void ShowNewsAndAnnouncements(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                try
                {
                    _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<NewsAndAnnouncementsView>());
                }
                catch (System.Exception e)
                {
                    InfrastructureFacade.Instance.HandleException(e);
                }
            }
        }

        /// <summary>
        /// Authorization is checked by view type, not by the screen name constant.
        /// </summary>
        private bool CanShowNewsAndAnnouncements(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return _authorizationService.IsAuthorized(typeof(NewsAndAnnouncementsView));
        }

        /// <summary>
        /// Available whenever a current user exists, with no per-view authorization check.
        /// </summary>
        private bool CanShowNotificationIcon(INavigationCommandDescryptorEventArgs e)
        {
            return _authorizationService.CurrentUser != null;
        }

        private void ShowNotificationIcon(INavigationCommandDescryptorEventArgs e)
        {
        }
        #endregion
    }
}

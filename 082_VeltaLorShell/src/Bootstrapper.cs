/*
 * Starts the Prism/Unity WPF shell. The constructor configures log4net and checks that a scratch
 * file can be written; it then keeps the splash screen for later use. Prism's UnityBootstrapper
 * calls the overrides below in its own order. ConfigureContainer registers singleton services,
 * adds tracing interception, and runs the module manager while the splash reports each module.
 * CreateShell applies the cached theme and builds the shell page. InitializeModules applies the
 * cached language, navigates Page to that view, opens a login session and wires the focus and
 * navigation handlers.
 */
using System;
using System.Deployment.Application;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using log4net;
using log4net.Config;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.AppDataLoading;
using VeltaLor.Infrastructure.Commands;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Events;
using VeltaLor.Infrastructure.Logging;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Tracing;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.Shell.Services;
using VeltaLor.ShellControls.ViewModels;
using VeltaLor.ShellControls.Views;
using VeltaLor.ShellControls.Views.SplashScreen;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Controls;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters.Docking;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Events;

namespace VeltaLor.Shell
{
    /// <summary>
    /// Keeps the windows-manager and login services from CreateShell so that InitializeModules can
    /// use them later.
    /// </summary>
    public class Bootstrapper : UnityBootstrapper
    {
        #region Fields

        /// <summary>
        /// Static because the static Init needs it before any instance exists. CreateLogger also
        /// returns it, so Prism and InfrastructureFacade log through the same object.
        /// </summary>
        private static readonly Log4NetLogger _logger = new Log4NetLogger();
        /// <summary>
        /// Resource base name used to look up the StoreError and ApplicationName strings.
        /// </summary>
        private const string ShellResx = "VeltaLor.Shell.Properties.Resources";
        private const string ApplicationNameKey = "ApplicationName";

        private IWindowsManagerService _windowsManagerService;
        private ILogInStateManagerService _logInStateManagerService;

        /// <summary>
        /// Module counter that starts at 1 and is sent to the splash progress bar: the first module
        /// reports 1, the second reports 2, and so on.
        /// </summary>
        private int _currentModule = 1;

        private readonly ISplashApplication splashApp;

        #endregion

        #region Constructors

        /// <summary>
        /// Init runs before the splash is stored. If the write check fails, the constructor throws
        /// and no bootstrapper is created.
        /// </summary>
        public Bootstrapper(ISplashApplication splashApp)
        {
            Init();
            this.splashApp = splashApp;
        }

        private static void Init()
        {
            // The config path is relative, so it is resolved against the process's current
            // directory.
            XmlConfigurator.Configure(new FileInfo("log4net.Config"));
            if (!InfrastructureFacade.IsXbap)
            {
                // The write check is skipped when running as an XBAP.
                CheckWritingToStoreAbility();
            }
            // The facade gets the logger only after the check, which is why the check logs through
            // _logger directly.
            InfrastructureFacade.Instance.Logger = _logger;
        }

        /// <summary>
        /// Creates and then deletes tmp.txt. For a ClickOnce network deployment the file goes in
        /// the deployment data directory; otherwise it goes in the current working directory. Any
        /// failure is logged in full and rethrown as a plain Exception that carries only the
        /// localized StoreError text, without the original as inner exception.
        /// </summary>
        private static void CheckWritingToStoreAbility()
        {
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                try
                {
                    // if file cannot be created we get an exception
                    new FileStream(Path.Combine(ApplicationDeployment.CurrentDeployment.DataDirectory, "tmp.txt"), FileMode.Create, FileAccess.ReadWrite).Close();
                    new FileInfo(Path.Combine(ApplicationDeployment.CurrentDeployment.DataDirectory, "tmp.txt")).Delete();
                }
                catch (Exception e)
                {
                    _logger.Log(e.ToString(), Category.Exception, Priority.High);
                    throw new Exception(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ShellResx, "StoreError", null));
                }
            }
            else
            {
                try
                {
                    // if file cannot be created we get an exception
                    new FileStream("tmp.txt", FileMode.Create, FileAccess.ReadWrite).Close();
                    new FileInfo("tmp.txt").Delete();
                }
                catch (Exception e)
                {
                    _logger.Log(e.ToString(), Category.Exception, Priority.High);
                    throw new Exception(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ShellResx, "StoreError", null));
                }
            }
        }

        /// <summary>
        /// Does not call the base method, because the modules already ran inside
        /// ConfigureContainer. Its order matters: language first, then navigation, titles and
        /// login, and finally the handlers.
        /// </summary>
        protected override void InitializeModules()
        {
            if (!InfrastructureFacade.IsXbap)
            {
                //Check if the last language used is saved
                string lastLang = CacheManager<string>.LoadByContext("LastLangUsed", "WindowsManagerService", string.Empty);
                string lastNumbersLang = CacheManager<string>.LoadByContext("LastNumbersLangUsed", "WindowsManagerService", string.Empty);

                // With nothing cached the default language is used. Only Arabic triggers a
                // command, and the check ignores case, so a cached "AR" also switches the shell
                // language; any other value leaves the shell as it is.
                if (string.IsNullOrEmpty(lastLang))
                    lastLang = Constants.DefaultLanuage;
                if (!string.IsNullOrEmpty(lastLang) && lastLang.ToLower() == "ar".ToLower())
                    GlobalCommands.ShellLanguageCommand.Execute("ar");

                // The number language is checked separately and only switches when Arabic was
                // cached.
                if (!string.IsNullOrEmpty(lastNumbersLang) && lastNumbersLang.ToLower() == "ar".ToLower())
                    GlobalCommands.ShellEnglishNumbersLanguageCommand.Execute("ar");
            }

            (NavigationService.GetNavigationService(Page)).Navigate(View);

            InfrastructureFacade.Instance.MainWindow = View;
            InfrastructureFacade.Instance.MainWindow = View;
            // Title and WindowTitle always use the English ApplicationName text, whatever language
            // was applied above.
            InfrastructureFacade.Instance.MainWindow.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ShellResx, ApplicationNameKey, new System.Globalization.CultureInfo("en"));
            InfrastructureFacade.Instance.MainWindow.WindowTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ShellResx, ApplicationNameKey, new System.Globalization.CultureInfo("en"));

            // A null session counts as a failed login and ends the process with exit code 1. On
            // success, a desktop host window that was hidden is made visible and shown in the
            // taskbar.
            if (_logInStateManagerService.CreateLogInSession(string.Empty) != null)
            {
                if (!InfrastructureFacade.IsXbap)
                {
                    NavigationWindow navWindow = View.Parent as NavigationWindow;
                    if (navWindow != null)
                    {
                        navWindow.ShowInTaskbar = true;
                        navWindow.Visibility = Visibility.Visible;
                    }
                }
            }
            else
            {
                Environment.Exit(1);
            }

            try
            {
                // The handlers are attached inside the try, so an exception here goes to the
                // facade's handler instead of ending startup.
                View.Loaded += View_Loaded;

                // Moves keyboard focus to the next element so that focus starts on a control.
                TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;
                if (keyboardFocus != null)
                {
                    keyboardFocus.MoveFocus(tRequest);
                }
                // From here on, only New navigations are allowed, so back, forward and refresh are
                // refused.
                Application.Current.Navigating += App_Navigating;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Adds tracing to every registered interface type except those whose name contains
        /// "container" in any case. For example, IUnityContainer is skipped.
        /// </summary>
        private void InjectTracingToAllInterfaces()
        {
            foreach (var item in Container.Registrations)
            {
                if (item.RegisteredType.IsInterface && item.RegisteredType.Name.ToLowerInvariant().Contains("container") == false)
                    InfrastructureFacade.Instance.InjectTracing(item.RegisteredType);
            }
        }

        /// <summary>
        /// These singletons are registered before base.ConfigureContainer, so Prism's defaults,
        /// which it adds only when missing, do not replace them. This matters most for
        /// SplashModuleInitializer, which replaces Prism's module initializer.
        /// </summary>
        protected override void ConfigureContainer()
        {
            Container.RegisterType<IAppDataLoadingManager, AppDataLoadingManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IModuleInitializer, SplashModuleInitializer>(new ContainerControlledLifetimeManager());
            Container.RegisterType<LocalizationService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IModuleLoadingDynamically, ModulesLoadingService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IDependenciesLoadingService, DependenciesLoadingService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<VeltaLor.Infrastructure.ContextMenu.IContextMenuService, VeltaLor.Infrastructure.ContextMenu.ContextMenuService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<VeltaLor.Infrastructure.ConnectionState.IConnectionStateManager, VeltaLor.Infrastructure.ConnectionState.ConnectionStateManager>(new ContainerControlledLifetimeManager());
            InfrastructureFacade.Instance.Container = Container;
            
            InfrastructureFacade.Instance.Splash = Application.Current as ISplashApplication;

            base.ConfigureContainer();

            // The "Tracing" policy attaches TraceCallHandler to any member through
            // AnyMatchingRule.
            Container.AddNewExtension<Interception>();
            Container.Configure<Interception>()
                .AddPolicy("Tracing")
                .AddCallHandler<TraceCallHandler>()
                .AddMatchingRule<AnyMatchingRule>();

            // The splash stays visible while the modules load below.
            splashApp.ShowSplash();

            UpdateMessage("Initializing application");
            UpdateMessage(InfrastructureFacade.IsXbap ? "Downloading and initializing modules, please wait..." : "Initializing modules...");

            // Subscribing before Run means every module initialization reports progress.
            SubscribeModuleLoadingEvent();
            
            // Modules load here, during container setup, which is before CreateShell runs.
            Container.Resolve<FoxModuleManager>().Run();

            // Publishes the current AppDomain once all modules are loaded.
            Container.Resolve<IEventAggregator>().GetEvent<AppDomainLoadedEvent>().Publish(AppDomain.CurrentDomain);

            UpdateMessage("Loading completed");

            splashApp.HideSplash();
        }
        

        protected override IModuleCatalog CreateModuleCatalog()
        {
            return new FoxModuleCatalog();
        }

        /// <summary>
        /// Adds the Infragistics tile, ribbon and dock manager adapters and the adaptive adapter to
        /// the container's mappings. The base method then adds Prism's standard adapters and
        /// returns the mappings.
        /// </summary>
        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            RegionAdapterMappings regionAdapterMappings = Container.TryResolve<RegionAdapterMappings>();
            if (regionAdapterMappings != null)
            {
                regionAdapterMappings.RegisterMapping(typeof(Infragistics.Windows.Tiles.XamTilesControl), Container.TryResolve<XamTilesRegionAdapter>());
                regionAdapterMappings.RegisterMapping(typeof(Infragistics.Windows.Ribbon.XamRibbon), Container.TryResolve<XamRibbonRegionAdapter>());
                regionAdapterMappings.RegisterMapping(typeof(Infragistics.Windows.DockManager.XamDockManager), Container.TryResolve<XamDockManagerRegionAdapter>());
                regionAdapterMappings.RegisterMapping(typeof(AdaptiveRegionAdapterContainer), Container.Resolve<AdaptiveRegionAdapter>());
            }
            return base.ConfigureRegionAdapterMappings();

        }

        /// <summary>
        /// Returns the shared static logger so that Prism logs through the same object as the
        /// facade.
        /// </summary>
        protected override ILoggerFacade CreateLogger()
        {
            return _logger;
        }

        public DependencyObject Page { get; set; }
        

        /// <summary>
        /// Applies the cached theme, or the default theme when none is saved. It registers the
        /// shell view and view model before CreatePage is called, and resolves the login service
        /// that InitializeModules will use.
        /// </summary>
        protected override DependencyObject CreateShell()
        {
            string appliedTheme = CacheManager<string>.LoadByContext("LastThemeApplied", "WindowsManagerService", string.Empty);
            GlobalCommands.ApplicationThemeCommand.Execute(string.IsNullOrEmpty(appliedTheme) ? Constants.DefaultThemeKey : appliedTheme);

            Container.RegisterType<ILogger, Log4NetLogger>();

            _windowsManagerService = Container.Resolve<IWindowsManagerService>();
            
            Container.RegisterType<ShellViewModelBase, ShellViewModel>();
            Container.RegisterType<ShellViewBase, ShellView>();
            _logInStateManagerService = Container.Resolve<ILogInStateManagerService>();
            IRegionManager rMgr;
            // The as-cast leaves View null if CreatePage returns a different page type.
            View = _windowsManagerService.CreatePage(true, true, out rMgr) as ShellViewBase;

            // The shell puts the navigation controls in its ribbon from now on, as they are authorized.
            Container.Resolve<IEventAggregator>().GetEvent<ShellInitializedEvent>().Publish(true);
            
            InfrastructureFacade.Instance.ThreadDispatcher.DoEvents();
            return View;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Cancels every navigation whose mode is not New.
        /// </summary>
        private void App_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            if (e.NavigationMode != NavigationMode.New)
                e.Cancel = true;
        }

        /// <summary>
        /// Once the shell is loaded, shows the user info and moves focus to the next element.
        /// </summary>
        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            _logInStateManagerService.ShowUserInfo();
            UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;

            if (keyboardFocus != null)
            {
                keyboardFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// The cast works because IModuleInitializer is registered as a singleton
        /// SplashModuleInitializer, so this is the same instance the module manager uses.
        /// </summary>
        private void SubscribeModuleLoadingEvent()
        {
            ((SplashModuleInitializer)Container.Resolve(typeof(IModuleInitializer))).ModuleInitializing += LoadingModule;
        }

        /// <summary>
        /// Post-increment means the first module shows "Loading module [Name]" with progress 1, and
        /// the counter then becomes 2.
        /// </summary>
        private void LoadingModule(object sender, DataEventArgs<Type> e)
        {
            UpdateMessage("Loading module [" + e.Value.Name + "]");
            splashApp.UpdateProgress(_currentModule++);
            
        }

        /// <summary>
        /// Logs the message at Info level with Low priority and shows it on the splash, so
        /// splashApp must be set before this is called.
        /// </summary>
        private void UpdateMessage(string msg)
        {
            Logger.Log(msg, Category.Info, Priority.Low);
            splashApp.UpdateSplashMessage(msg);
            
        }

        /// <summary>
        /// Set by CreateShell and navigated to in InitializeModules.
        /// </summary>
        public ShellViewBase View { get; set; }
        #endregion
    }
}

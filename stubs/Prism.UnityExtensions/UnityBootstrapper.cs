// Stand-in for Prism 4 (Microsoft.Practices.Prism.UnityExtensions), written for this project from its callers.
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    /// <summary>
    /// Starts a Prism application on a Unity container. Run creates the logger and the module
    /// catalog, creates and configures the container (the logger, the catalog, and the Prism services
    /// as singletons where the application has not registered its own), sets the service locator
    /// (Unity's own UnityServiceLocator), maps the region adapters, creates the shell and gives it the
    /// region manager, and initializes the modules.
    /// </summary>
    public abstract class UnityBootstrapper
    {
        protected ILoggerFacade Logger { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected IUnityContainer Container { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            Logger = CreateLogger();
            if (Logger == null)
                throw new InvalidOperationException("CreateLogger returned no logger.");
            ModuleCatalog = CreateModuleCatalog();
            if (ModuleCatalog == null)
                throw new InvalidOperationException("CreateModuleCatalog returned no catalog.");
            Container = CreateContainer();
            ConfigureContainer();
            ConfigureServiceLocator();
            ConfigureRegionAdapterMappings();
            Shell = CreateShell();
            if (Shell != null)
                RegionManager.SetRegionManager(Shell, Container.Resolve<IRegionManager>());
            InitializeModules();
        }

        protected abstract ILoggerFacade CreateLogger();

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<ILoggerFacade>(Logger);
            Container.RegisterInstance<IModuleCatalog>(ModuleCatalog);
            RegisterTypeIfMissing(typeof(IServiceLocator), typeof(UnityServiceLocator));
            RegisterTypeIfMissing(typeof(IModuleInitializer), typeof(ModuleInitializer));
            RegisterTypeIfMissing(typeof(IModuleManager), typeof(ModuleManager));
            RegisterTypeIfMissing(typeof(RegionAdapterMappings), typeof(RegionAdapterMappings));
            RegisterTypeIfMissing(typeof(IRegionManager), typeof(RegionManager));
            RegisterTypeIfMissing(typeof(IEventAggregator), typeof(EventAggregator));
            RegisterTypeIfMissing(typeof(IRegionBehaviorFactory), typeof(RegionBehaviorFactory));
        }

        protected virtual void ConfigureServiceLocator()
        {
            IServiceLocator serviceLocator = Container.Resolve<IServiceLocator>();
            ServiceLocator.SetLocatorProvider(() => serviceLocator);
        }

        /// <summary>Maps ItemsControl (and so every control without its own adapter that derives from it).</summary>
        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            RegionAdapterMappings regionAdapterMappings = Container.Resolve<RegionAdapterMappings>();
            regionAdapterMappings.RegisterMapping(typeof(ItemsControl), Container.Resolve<ItemsControlRegionAdapter>());
            return regionAdapterMappings;
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeModules()
        {
            Container.Resolve<IModuleManager>().Run();
        }

        /// <summary>Registers the type as a singleton, unless the application registered the interface already.</summary>
        protected void RegisterTypeIfMissing(Type fromType, Type toType)
        {
            if (!Container.IsRegistered(fromType))
                Container.RegisterType(fromType, toType, new ContainerControlledLifetimeManager());
        }
    }
}

using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.NavigationModule.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.NavigationModule
{
    /// <summary>
    /// Registers the navigation service and the ribbon control constructor that build the shell's
    /// navigation from the command descriptors the view modules register.
    /// </summary>
    [CoreModule]
    public class NavigationModule : IModule
    {
        private readonly IUnityContainer _container;

        public NavigationModule(IUnityContainer container)
        {
            _container = container;
        }

        private void RegisterServices()
        {
            _container.RegisterType<INavigationControlConstructor, XamRibbonNavigationControlConstructor>(new ContainerControlledLifetimeManager());
            _container.RegisterType<INavigationService, NavigationService>(new ContainerControlledLifetimeManager());
            var navigationService = _container.Resolve<INavigationService>();
        }

        public void Initialize()
        {
            RegisterServices();
        }
    }
}

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LogInInModule.Services;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Events;
using VeltaLor.LoginControl.Navigation;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.LogInInModule
{
    /// <summary>
    /// Registers the log in service and the one log in state manager, under its interface and under
    /// its own type, which some views take directly. The change password command (FOXX00000) is
    /// registered once every module is loaded, as its navigation takes the windows manager that the
    /// layout manager module, which depends on this one, registers.
    /// </summary>
    [CoreModule]
    public class LogInInModule : IModule
    {
        private readonly IUnityContainer _container;

        public LogInInModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterType<ILogInService, LogInService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<LogInStateManagerService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ILogInStateManagerService, LogInStateManagerService>();
            _container.Resolve<IEventAggregator>().GetEvent<AppDomainLoadedEvent>().Subscribe(
                domain => _container.Resolve<IContextMenuService>().RegisterCommand(_container.Resolve<ChangePasswordParameterizedNavigation>().OpenChangePasswordGlobalCommand),
                ThreadOption.PublisherThread, true);
        }
    }
}

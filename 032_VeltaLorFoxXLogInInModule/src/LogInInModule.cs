using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LogInInModule.Services;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.LogInInModule
{
    /// <summary>
    /// Registers the log in service and the one log in state manager, under its interface and under
    /// its own type, which some views take directly.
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
        }
    }
}

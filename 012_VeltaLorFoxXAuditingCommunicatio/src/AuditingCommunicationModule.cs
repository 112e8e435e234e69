using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.AuditingCommunication.Connectors;
using VeltaLor.FoxX.AuditingInfrastrucure.Services;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.AuditingCommunication
{
    [CoreModule]
    public class AuditingCommunicationModule : IModule
    {
        private readonly IUnityContainer _container;
        public AuditingCommunicationModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterType<IAuditingServiceConnector, AuditingServiceConnector>(new ContainerControlledLifetimeManager());
        }
    }
}

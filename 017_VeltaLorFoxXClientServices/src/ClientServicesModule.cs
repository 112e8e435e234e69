/*
 * Makes ClientService the IClientService implementation in the shared container when the module
 * initializes.
 */
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ClientServices
{
    public class ClientServicesModule : IModule
    {
        public void Initialize()
        {
            // ContainerControlledLifetimeManager makes every resolve return one shared instance.
            InfrastructureFacade.Instance.Container.RegisterType<IClientService, ClientService>(new ContainerControlledLifetimeManager());
        }
    }
}

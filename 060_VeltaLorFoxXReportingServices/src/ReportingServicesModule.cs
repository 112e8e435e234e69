/*
 * Registers ReportingService as the container's IReportingService when the module initializes.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ReportingServices
{
    public class ReportingServicesModule : IModule
    {
        public void Initialize()
        {
            // This lifetime manager makes the container return one shared instance.
            InfrastructureFacade.Instance.Container.RegisterType<IReportingService, ReportingService>(new ContainerControlledLifetimeManager());
        }
    }
}

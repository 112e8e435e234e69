/*
 * Prism module that, once initialized, registers the reports communication service in the shared
 * infrastructure container so it can be resolved through its interface.
 */
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Attributes;
using Microsoft.Practices.Prism.Modularity;

namespace VeltaLor.FoxX.ReportingCommunicationModule
{
    /// <summary>
    /// The Reporting Communication Module.
    /// </summary>
    [CoreModule]
    public class ReportingCommunicationModule : IModule
    {
        public void Initialize()
        {
            // ContainerControlledLifetimeManager makes the container return one shared
            // ReportsCommunication instance for every IReportsCommunication resolve.
            InfrastructureFacade.Instance.Container.RegisterType<IReportsCommunication, ReportsCommunication>(new ContainerControlledLifetimeManager());
        }
    }
}

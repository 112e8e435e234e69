using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.ActiveMQConnectorModule
{
    /// <summary>
    /// ActiveMQ module
    /// </summary>
    [ModuleDependency("VeltaLor.FoxX.MarketStructureModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    [ModuleDependency("VeltaLor.FoxX.LogInInModule")]
    [CoreModule]
    public class ActiveMQConnectorModule : IModule
    {
        public IUnityContainer Container { get; private set; }

        /// <summary>
        /// Create a new module
        /// </summary>
        /// <param name="container">container</param>
        public ActiveMQConnectorModule(IUnityContainer container)
        {
            this.Container = container;
        }

        #region IModule Members

        /// <summary>
        /// Initialize the module
        /// </summary>
        public void Initialize()
        {
            this.RegisterServices();
        }

        #endregion

        /// <summary>
        /// Register new services of this module
        /// </summary>
        private void RegisterServices()
        {
            Container.RegisterType<IStreamingServerConnector, ActiveMqManager>();
        }
    }
}

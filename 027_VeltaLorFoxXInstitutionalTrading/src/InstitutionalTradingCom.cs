/*
 * Registers the institution service connector in the Unity container as a single shared instance,
 * then hooks that instance's GetFoxXTicket method into the streaming servers manager as the
 * converter for ExtendedWebServiceTicket objects. Initialize must register the type before
 * resolving it.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingCom.Connectors;
using VeltaLor.FoxX.InstitutionalTradingCom.Models;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;

namespace VeltaLor.FoxX.InstitutionalTradingCom
{
    /// <summary>
    /// Prism initializes each listed module before this one.
    /// </summary>
    [ModuleDependency("VeltaLor.FoxX.ActiveMQConnectorModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    [ModuleDependency("VeltaLor.FoxX.MarketStructureModule")]
    [ModuleDependency("VeltaLor.FoxX.TradingLookupsModule")]
    [ModuleDependency("VeltaLor.FoxX.TradingModule")]
    public class InstitutionalTradingCom : IModule
    {
        #region Private Fields

        private readonly IUnityContainer _container;
        private readonly IStreamingServersManager _streamingServersManager;

        #endregion

        #region Constructor

        public InstitutionalTradingCom(IUnityContainer container, IStreamingServersManager streamingServersManager)
        {
            _container = container;
            _streamingServersManager = streamingServersManager;
        }

        #endregion
        #region Public Methods

        public void Initialize()
        {
            // With ContainerControlledLifetimeManager, every resolve returns one instance, so the
            // converter below and all other consumers share the same connector.
            _container.RegisterType<IInstitutionServiceConnector, InstitutionServiceConnector>(new ContainerControlledLifetimeManager());
            // The cast reaches GetFoxXTicket on the concrete class and throws InvalidCastException
            // if the registration above maps to another type.
            _streamingServersManager.RegisterObjectConverter(typeof(ExtendedWebServiceTicket),
                new ConversionMethod(((InstitutionServiceConnector)_container.Resolve<IInstitutionServiceConnector>()).GetFoxXTicket));
        }

        #endregion
    }
}

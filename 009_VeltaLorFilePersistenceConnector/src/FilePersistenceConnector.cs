using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.Infrastructure.Persistence;

// ReSharper disable once CheckNamespace
namespace VeltaLor.FilePersistenceConnector
{
	/// <summary>
	/// Module Prism qui enregistre le connecteur de persistence de fichiers dans le conteneur Unity.
	/// </summary>
	[CoreModuleAttribute]
	public class FilePersistenceConnector : IModule
	{
		/// <summary>
		/// Conteneur des contrôles.
		/// </summary>
		private readonly IUnityContainer _container;

		/// <summary>
		/// Initialise le module avec le conteneur injecté.
		/// </summary>
		/// <param name="container">Container to inject through Unity</param>
		public FilePersistenceConnector(IUnityContainer container)
		{
			_container = container;
		}
		/// <summary>
		/// Initialiser.
		/// </summary>
		public void Initialize()
		{
			_container.RegisterType<IFilePersistenceConnector, FilePersistenceConnectorImpl>(new ContainerControlledLifetimeManager());

			// Le mode xbap ne supporte pas le connecteur de persistence de fichiers
			if (!InfrastructureFacade.IsXbap)
			{
				_container.RegisterType<IPersistenceConnector, FilePersistenceConnectorImpl>(new ContainerControlledLifetimeManager());
			}
		}
	}
}

using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LinkingManagerModule.Services;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Attributes;

namespace VeltaLor.FoxX.LinkingManagerModule
{
    [CoreModule]
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    public class LinkingManagerModule : IModule
    {
        private readonly IUnityContainer _container;
        public LinkingManagerModule(IUnityContainer container)
        {
            _container = container;
        }

        private void RegisterServices()
        {
            _container.RegisterType<ILinkingManager, LinkingManager>(new ContainerControlledLifetimeManager());
            var linkingManager = _container.Resolve<ILinkingManager>();
        }

        public void Initialize()
        {
            RegisterServices();
        }
    }


}

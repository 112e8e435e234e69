/*
 * Registers one shared linking manager in the Unity container when Prism initializes the module,
 * then subscribes it to link-context changes so it hears each change on the publishing thread.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LinkingManagerModule.Services;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.WorkspaceManagerInfrastructure.Linking.Events;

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
            // The container-controlled lifetime makes every resolve return the same instance, so
            // the subscribed object is the one other consumers get.
            _container.RegisterType<ILinkingManager, LinkingManager>(new ContainerControlledLifetimeManager());
            // The cast on the subscription relies on this registration mapping to LinkingManager,
            // and passing true keeps a strong reference to the handler.
            var linkingManager = _container.Resolve<ILinkingManager>();
            // The panes publish each link the user makes by dragging one screen's header onto another.
            _container.Resolve<IEventAggregator>().GetEvent<LinkContextChangedEvent>()
                .Subscribe(((LinkingManager)linkingManager).OnLinkContextChanged, ThreadOption.PublisherThread, true);
        }

        public void Initialize()
        {
            RegisterServices();
        }
    }


}

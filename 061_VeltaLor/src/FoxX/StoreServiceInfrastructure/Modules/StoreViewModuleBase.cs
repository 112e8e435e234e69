/*
 * Base class for store modules that own views. It runs the base view-module setup, then subscribes
 * the shared store login and logout handlers so the context menu refreshes its commands when the
 * store session changes. It exposes no navigation commands of its own.
 */
using Microsoft.Practices.Prism.Events;
using VeltaLor.FoxX.StoreServiceInfrastructure.Events;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Modules
{
    public abstract class StoreViewModuleBase : ViewsModuleBase
    {
        protected readonly IEventAggregator EventAggregator;

        protected StoreViewModuleBase(IEventAggregator eventAggregator, INavigationService navigationService) : base(navigationService)
        {
            EventAggregator = eventAggregator;

        }

        public override void Initialize()
        {
            // The base setup runs before the store event subscriptions are added.
            base.Initialize();

            EventAggregator.GetEvent<StoreLogedInEvent>().Subscribe(StoreModuleBaseExtensions.UserLoggedInHandler);
            EventAggregator.GetEvent<StoreLogedOutEvent>().Subscribe(StoreModuleBaseExtensions.UserLoggedOutHandler);
        }

        /// <summary>
        /// Returning null means this base contributes no navigation command descriptors; subclasses
        /// override this to supply them.
        /// </summary>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            return null;
        }
    }
}

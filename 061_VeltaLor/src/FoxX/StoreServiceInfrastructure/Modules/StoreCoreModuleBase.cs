/*
 * Base class for store modules without views. It keeps the injected event aggregator and, in
 * Initialize, subscribes the shared static login and logout handlers to the store events, so the
 * context menu refreshes its commands whenever the store session changes.
 */
using System;
using Microsoft.Practices.Prism.Events;
using VeltaLor.FoxX.StoreServiceInfrastructure.Events;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Modules
{
    public abstract class StoreCoreModuleBase : IModuleBase
    {
        protected readonly IEventAggregator EventAggregator;

        protected StoreCoreModuleBase(IEventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        /// <summary>
        /// Subclasses that override this must call it, or the login and logout subscriptions are
        /// never made.
        /// </summary>
        public override void Initialize()
        {
            EventAggregator.GetEvent<StoreLogedInEvent>().Subscribe(StoreModuleBaseExtensions.UserLoggedInHandler);
            EventAggregator.GetEvent<StoreLogedOutEvent>().Subscribe(StoreModuleBaseExtensions.UserLoggedOutHandler);
        }

        
    }
}

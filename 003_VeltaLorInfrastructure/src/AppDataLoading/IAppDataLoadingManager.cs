using System.Collections.Generic;

namespace VeltaLor.Infrastructure.AppDataLoading
{
    /// <summary>
    /// Keeps the application data loaders that subscribed.
    /// </summary>
    public interface IAppDataLoadingManager
    {
        List<IApplicationDataLoader> AppDataLoaders { get; }

        void SubscribeLoader(IApplicationDataLoader appDataLoader);
    }
}

/*
 * Keeps application data loaders in a list; SubscribeLoader appends each one with no null or
 * duplicate check, and AppDataLoaders returns that same list rather than a copy.
 */
using System.Collections.Generic;

using VeltaLor.Infrastructure.AppDataLoading;


namespace VeltaLor.Shell.Services
{
    public class AppDataLoadingManager : IAppDataLoadingManager
    {
        List<IApplicationDataLoader> _appDataLoaders;
        public List<IApplicationDataLoader> AppDataLoaders { get => _appDataLoaders; }

        public AppDataLoadingManager()
        {
            _appDataLoaders = new List<IApplicationDataLoader>();
        }

        public void SubscribeLoader(IApplicationDataLoader appDataLoader)
        {
            _appDataLoaders.Add(appDataLoader);
        }
    }
}

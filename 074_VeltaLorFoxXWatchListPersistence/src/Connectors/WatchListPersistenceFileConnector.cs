/*
 * Stores and reads watch lists through the generic CacheManager store for WatchListItem, keyed by
 * id, context and user. Save and delete first check whether the caller is on the main thread and,
 * if not, send the store call to the WPF dispatcher. Off the main thread, save blocks until the
 * store returns, while delete only queues the removal and reports success straight away. The reply
 * message is always set to null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;

namespace VeltaLor.FoxX.WatchListPersistenceFileConnector.Connectors
{
    public class WatchListPersistenceFileConnector : IWatchListPersistenceConnector
    {
        public WatchListItem GetWatchList (string id, string context, string user)
        {
            return CacheManager<WatchListItem>.LoadByContext (id, context, user);
        }

        public List<WatchListItem> GetAllWatchLists (string context, string user)
        {
            return null;
        }

        public BindingList<object> GetAllWatchListsIdentifiers (string context, string user)
        {
            return CacheManager<WatchListItem>.GetStoredItemIdentifiersForUserByContext (context, user);
        }

        public bool SaveWatchList (string id, string context, string user, WatchListItem watchList, out string replymessage)
        {
            if (!InfrastructureFacade.Instance.IsMainThread)
            {
                bool saveResult = false;
                // Invoke runs the lambda synchronously on the UI thread, so saveResult already
                // holds the store's result when it is returned below.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    saveResult = CacheManager<WatchListItem>.SaveByContext(id, context, watchList, false, user);
                });

                replymessage = null;

                return saveResult;
            }
            else
            {
                replymessage = null;
                return CacheManager<WatchListItem>.SaveByContext (id, context, watchList, false, user);
            }
        }

        public bool DeleteWatchList (string id, string context, string user, out string replymessage)
        {
            if (!InfrastructureFacade.Instance.IsMainThread)
            {
                // BeginInvoke only queues the removal, so the item may still be stored when this
                // method returns true.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    CacheManager<WatchListItem>.RemoveItemFromStorageByContext(id, context, user);
                }));
            }
            else
            {
                CacheManager<WatchListItem>.RemoveItemFromStorageByContext(id, context, user);
            }

            replymessage = null;
            return true;
        }
    }
}

/*
 * Exposes watch list reads, saves and deletes through IWatchListPersistenceService by forwarding
 * each call, with its id, context and user unchanged, to the injected persistence connector. It
 * keeps no state of its own beyond that connector, so results, reply messages and failures all
 * come straight from it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces;

namespace VeltaLor.FoxX.WatchListPersistenceService.Service
{
    public class WatchListPersistenceService : IWatchListPersistenceService
    {
        private readonly IWatchListPersistenceConnector _connector;

        public WatchListPersistenceService(IWatchListPersistenceConnector connector)
        {
            _connector = connector;
        }

        public WatchListItem GetWatchList(string id, string context, string user)
        {
            return _connector.GetWatchList(id, context, user);
        }

        public List<WatchListItem> GetAllWatchLists(string context, string user)
        {
            return _connector.GetAllWatchLists(context, user);
        }

        /// <summary>
        /// Identifiers come back as the connector's BindingList of object, a list type suited to
        /// data binding.
        /// </summary>
        public BindingList<object> GetAllWatchListsIdentifiers(string context, string user)
        {
            return _connector.GetAllWatchListsIdentifiers(context, user);    
        }

        /// <summary>
        /// The success flag and replyMessage are the connector's own; nothing here checks id or
        /// watchList before forwarding.
        /// </summary>
        public bool SaveWatchList(string id, string context, string user, WatchListItem watchList, out string replyMessage)
        {
            return _connector.SaveWatchList(id, context, user, watchList, out replyMessage);
        }

        public bool DeleteWatchList(string id, string context, string user, out string replyMessage)
        {
            return _connector.DeleteWatchList(id, context, user, out replyMessage);
        }
    }
}

/*
 * The watch-list store the pricing module's WatchListService resolves; it hands each call to the
 * registered IWatchListPersistenceConnector.
 */
using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;

namespace VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces
{
    public interface IWatchListPersistenceService
    {
        WatchListItem GetWatchList(string id, string context, string user);

        List<WatchListItem> GetAllWatchLists(string context, string user);

        BindingList<object> GetAllWatchListsIdentifiers(string context, string user);

        bool SaveWatchList(string id, string context, string user, WatchListItem watchList, out string replyMessage);

        bool DeleteWatchList(string id, string context, string user, out string replyMessage);
    }
}

/*
 * Where watch lists are stored: the file connector (074) or the user-profile web service
 * connector (076). Lists are keyed by name (id), saving context and user.
 */
using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;

namespace VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces
{
    public interface IWatchListPersistenceConnector
    {
        WatchListItem GetWatchList(string id, string context, string user);

        List<WatchListItem> GetAllWatchLists(string context, string user);

        BindingList<object> GetAllWatchListsIdentifiers(string context, string user);

        bool SaveWatchList(string id, string context, string user, WatchListItem watchList, out string replymessage);

        bool DeleteWatchList(string id, string context, string user, out string replymessage);
    }
}

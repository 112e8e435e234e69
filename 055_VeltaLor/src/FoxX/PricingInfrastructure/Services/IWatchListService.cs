/*
 * The user's watch lists: their names, saving, deleting and reading them back, and the filtered
 * symbols of each. The pricing module implements it and registers it in the container.
 */
using System.ComponentModel;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.FoxX.PricingInfrastructure.Services
{
    public interface IWatchListService
    {
        BindingList<object> WatchListsIDs { get; }

        BindingList<object> WatchListIDs { get; }

        BindingList<WatchListItem> WatchListLookups { get; }

        string ReplyErrorMessage { get; set; }

        bool DeleteWatchList(string watchListName);

        bool SaveWatchList(WatchListItem watchList, string originalName = "");

        WatchListItem GetWatchList(string watchListName);

        FoxBindingList<Symbol> GetFilteredSymbols(string watchListName);

        IWatchListConditionHandler GetTempWatchList(string watchListName);

        void ReleaseTempWatchList(IWatchListConditionHandler tempWatchlistHandler);
    }
}

/*
 * Keeps one watch list's symbols filtered by the list's condition, with the matching symbols and
 * their price feed models side by side. The pricing module implements it.
 */
using System;
using System.ComponentModel;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.FoxX.PricingInfrastructure.Services
{
    public interface IWatchListConditionHandler : IDisposable
    {
        WatchListItem WatchList { get; }

        bool HasChanges { get; }

        FoxBindingList<Symbol> FilteredSymbols { get; }

        BindingList<SymbolPriceFeedModel> FilteredPriceFeedModels { get; }

        void UpdateWatchList(WatchListItem newWatchList);

        void AddSymbolToResults(Symbol symbol);

        void RemoveSymbolFromResults(Symbol symbol);
    }
}

/*
 * Contract for storing and querying feed models of type T. Each call is scoped by a RequestType
 * and is usually narrowed by an optional SearchCriteria. Operations cover inserts, deletes, and
 * queries by day, from a date, over a range or by sequence number, plus marking news as read.
 * Several queries have two overloads: one takes a SearchCriteria and the other takes a list of
 * searchable symbols. SortType sets the order of the returned lists.
 */
using System;
using System.Collections.Generic;

using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.FeedInfrastructure.Services
{
    public interface IHistoricalDataService
    {
        /// <summary>
        /// uniqeColumns is optional and defaults to null. It lets a caller name the columns passed
        /// to the store with the item.
        /// </summary>
        int InsertItem<T>(T item, RequestType requestType, string[] uniqeColumns = null) where T : BaseFeedModel;

        void InsertItems<T>(List<T> items, RequestType requestType, string[] uniqeColumns = null) where T : BaseFeedModel;

        int DeleteAllItems<T>(RequestType requestType, SearchCriteria criteria = null);

        int DeleteItemsAtDate<T>(RequestType requestType, DateTime date, SearchCriteria criteria = null);

        /// <summary>
        /// Unlike the other delete methods, this one returns a List&lt;T&gt; of models rather than
        /// an int.
        /// </summary>
        List<T> DeleteItemsFromDate<T>(RequestType requestType, SortType sortType, DateTime fromdate, SearchCriteria criteria = null) where T : BaseFeedModel;

        /// <summary>
        /// Takes a list of criteria instead of a single RequestType and criteria pair.
        /// </summary>
        int DeleteItems<T>(List<SearchCriteria> deletedItems);

        List<SymbolPriceFeedModel> GetTopSymbols(RequestType requestType, SortType sortType, DateTime fromdate, DateTime toDate, string marketId);
        
        /// <summary>
        /// Looks up a model relative to the given sequenceNumber, with the criteria required here
        /// rather than optional.
        /// </summary>
        T GetPerviousModel<T>(RequestType requestType, SortType sortType, long sequenceNumber, SearchCriteria criteria) where T : BaseFeedModel;

        List<T> GetAllItems<T>(RequestType requestType, SortType sortType, SearchCriteria criteria = null) where T : BaseFeedModel;

        /// <summary>
        /// top defaults to 0.
        /// </summary>
        List<T> GetAllItems<T>(RequestType requestType, SortType sortType, List<AutoCompleSearchableBase> symbolList, int top = 0) where T : BaseFeedModel;

        List<T> GetItemsForDate<T>(RequestType requestType, SortType sortType, DateTime date, SearchCriteria criteria = null) where T : BaseFeedModel;

        List<T> GetTodayItems<T>(RequestType requestType, SortType sortType, SearchCriteria criteria = null) where T : BaseFeedModel;

        List<T> GetTodayItems<T>(RequestType requestType, SortType sortType, List<AutoCompleSearchableBase> symbolList) where T : BaseFeedModel;

        List<T> GetItemsFromDate<T>(RequestType requestType, SortType sortType, DateTime fromdate, SearchCriteria criteria = null) where T : BaseFeedModel;

        List<T> GetItemsFromDate<T>(RequestType requestType, SortType sortType, DateTime fromdate, List<AutoCompleSearchableBase> symbolList) where T : BaseFeedModel;

        List<T> GetItemsInRange<T>(RequestType requestType, SortType sortType, DateTime fromdate, DateTime toDate, SearchCriteria criteria = null) where T : BaseFeedModel;

        void MarkNewsAsRead(NewsFeedModel news);

        /// <summary>
        /// Returns an int, while the overload that takes a single model returns nothing.
        /// </summary>
        int MarkNewsAsRead(NewsSelectionCriteria criteria);

        DateTime? GetMaxDate<T>(RequestType requestType, SearchCriteria criteria = null);

        long GetMaxSequence<T>(SearchCriteria criteria = null);

        long GetMinSequence<T>(SearchCriteria criteria = null);

        /// <summary>
        /// Takes the current sequence number and returns a long, like the max and min sequence
        /// lookups above.
        /// </summary>
        long GetNextSequence<T>(long currentSequence, SearchCriteria criteria = null);

        /// <summary>
        /// This overload has no type parameter, request type or criteria.
        /// </summary>
        DateTime? GetMaxDate();
    }
}

using System.Collections.Generic;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.HistoricalServiceInfrastructure.Services
{
    public interface IHistoricalService
    {
        List<SymbolPriceFeedModel> GetHistoryTrades(string fromDate, string marketId);

        List<NewsFeedModel> GetHistoryNews(string fromDate, string marketId = null, string sourceId = null);

        List<NewsFeedModel> GetSourceAnnouncementHistory(string fromDate, string marketId = null, string sourceId = null);

        List<IndexFeedModel> GetHistoryMinx(string fromDate, string marketId);

        List<TradeFeedModel> GetTodayTrades(string messagesequence, string marketId, bool isDelayed);

        List<NewsFeedModel> GetTodayNews(string messageSequence, string marketId = null, string sourceId = null, string categories = null);

        List<IndexFeedModel> GetIntradayMinx(string marketId, string noOfDays, bool isDelayed, string fromDate);

        List<TradeFeedModel> GetIntradayTrades(string marketId, string noOfDays, bool isDelayed);
    }
}

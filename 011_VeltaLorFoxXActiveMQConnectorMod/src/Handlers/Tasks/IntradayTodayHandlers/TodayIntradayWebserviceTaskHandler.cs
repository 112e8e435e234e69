/*
 * Backfills today's trades, index minute bars and news from a historical web service into stored
 * history. DoTask first reads the highest stored sequence for each message type and stops if that
 * lookup fails. Otherwise trades, then indices, then news are downloaded. Trades and news are
 * inserted only when their sequence lies strictly between the last stored sequence and the next
 * stored sequence, so items that are already stored are not inserted again. A bound of 0 turns off
 * that side of the filter. Each index bar is stored as four timed records. SourceInfo must be set
 * before DoTask, because the constructor sets only the manager and the resolved services.
 */
using Apache.NMS.ActiveMQ.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ActiveMQConnectorModule.Models;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayTodayHandlers
{
    public class TodayIntradayWebserviceTaskHandler : ITodayIntradayTaskHandler
    {
        /// <summary>
        /// Sent as the day count to GetIntradayMinx, which limits the index request to today.
        /// </summary>
        private const string NoOfTodayDays = "1";
        private readonly IHistoricalService _historicalService;
        public SourceInfo SourceInfo { get; set; }
        public IHistoricalDataService HistoricalDataService { get; set; }
        public ActiveMqManager ActiveMqManager { get; set; }
        public TodayIntradayWebserviceTaskHandler(ActiveMqManager activeMqManager)
        {
            ActiveMqManager = activeMqManager;
            HistoricalDataService = InfrastructureFacade.Instance.Container.Resolve<IHistoricalDataService>();
            _historicalService = InfrastructureFacade.Instance.Container.Resolve<IHistoricalService>();
        }

        public void DoTask()
        {
            // Stored in a property because every download and GetNextFeedSequeces read it;
            // DownloadIntradayToday called on its own would find it unset.
            SourceFeedMessageTypesSequences = GetSequences();
            if (SourceFeedMessageTypesSequences == null) return;
            DownloadIntradayToday();
        }

        public void DownloadIntradayToday()
        {
            DownloadIntradayTodayTrades();
            DownloadIntradayTodayIndices();
            DownloadIntradayTodayAnnouncements();
        }

        /// <summary>
        /// For the MarketID id type the keys are IndexSnapshot, NewsReport and TradeReport; for the
        /// Source id type the only key is NewsReport.
        /// </summary>
        public Dictionary<FeedMessageTypes, long> SourceFeedMessageTypesSequences { get; set; }

        private void DownloadIntradayTodayTrades()
        {
            var marketId = SourceInfo.LogicalSourceId;
            // Source-type feeds have no TradeReport key, so trades are skipped for them.
            if (!SourceFeedMessageTypesSequences.ContainsKey(FeedMessageTypes.TradeReport)) return;
            var lastLogin = SourceFeedMessageTypesSequences[FeedMessageTypes.TradeReport].ToString() ?? "";
            var intradayTodayTrades = _historicalService.GetTodayTrades(lastLogin, marketId, SourceInfo.IsDelayed);
            var lastFeedSequence = SourceFeedMessageTypesSequences[FeedMessageTypes.TradeReport];
            // Queried again for each download. A null result, returned when the lookup throws,
            // skips insertion for this message type.
            var nextFeedSequences = GetNextFeedSequeces();
            if (nextFeedSequences == null) return;
            var feedFirstSequence = nextFeedSequences[FeedMessageTypes.TradeReport];
            HandleTradesIntradayToday(intradayTodayTrades, lastFeedSequence, feedFirstSequence);
        }

        private void DownloadIntradayTodayIndices()
        {
            var marketId = SourceInfo.LogicalSourceId;
            // The latest stored index time, formatted as dd/MM/yyyy HH:mm:ss, is passed on. It is
            // null when no index data is stored yet.
            var maxDate = HistoricalDataService.GetMaxDate<IndexFeedModel>(RequestType.Manual, new SearchCriteria { MarketId = SourceInfo.LogicalSourceId });
            var intradayTodayInciesModels = _historicalService.GetIntradayMinx(marketId, NoOfTodayDays, SourceInfo.IsDelayed, maxDate?.ToString("dd'/'MM'/'yyyy HH:mm:ss"));
            HandleIndicesIntradayToday(intradayTodayInciesModels);
        }

        private void DownloadIntradayTodayAnnouncements()
        {
            // Only one filter is filled in: the market id for MarketID feeds and the source for
            // Source feeds.
            var marketId = SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.MarketID) ? SourceInfo.LogicalSourceId : null;
            var source = SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.Source) ? SourceInfo.LogicalSourceId : null;
            var lastLogin = SourceFeedMessageTypesSequences[FeedMessageTypes.NewsReport].ToString() ?? "";
            // Joins the categories with a trailing comma, e.g. {A, B} gives "A,B,". An empty list
            // gives "" and no list gives null.
            var categories = SourceInfo.Categories != null ? SourceInfo.Categories.Aggregate("", (current, category) => current + category + ",") : null;
            var intradayTodayNewsMessages = _historicalService.GetTodayNews(lastLogin, marketId, source, categories);
            var lastFeedSequence = SourceFeedMessageTypesSequences[FeedMessageTypes.NewsReport];
            var nextFeedSequences = GetNextFeedSequeces();
            if (nextFeedSequences == null) return;
            var feedFirstSequence = nextFeedSequences[FeedMessageTypes.NewsReport];
            HandleAnnouncementsIntradayToday(intradayTodayNewsMessages, lastFeedSequence, feedFirstSequence);
        }

        /// <summary>
        /// Example: with lastFeedSequence 100 and feedFirstSequence 150, only sequences 101 to 149
        /// are inserted. With lastFeedSequence 0 every sequence below 150 passes.
        /// </summary>
        private void HandleTradesIntradayToday(List<TradeFeedModel> intradayTodayTrades, long lastFeedSequence, long feedFirstSequence)
        {
            foreach (var tradeItem in intradayTodayTrades)
            {
                if (tradeItem == null) continue;
                if (tradeItem.SequenceNumber <= lastFeedSequence && lastFeedSequence != 0) continue;
                if (tradeItem.SequenceNumber >= feedFirstSequence && feedFirstSequence != 0) continue;
                HistoricalDataService.InsertItem(tradeItem, RequestType.Manual);
            }
        }

        /// <summary>
        /// Each non-null bar is expanded through orders 0 to 3 into four inserted records.
        /// </summary>
        private void HandleIndicesIntradayToday(List<IndexFeedModel> intradayTodayInciesModels)
        {
            foreach (var item in intradayTodayInciesModels)
            {
                if (item == null) continue;
                for (var i = 0; i < 4; i++)
                {
                    AdjustTodayIndexPerMinuit(item, i);
                }
            }
        }

        /// <summary>
        /// Turns one bar into one record per order, using a clone so the source bar is left
        /// unchanged. For a bar at 10:15:00, order 0 stores the open at 10:15:00, 1 stores the high
        /// at 10:15:10, 2 stores the low at 10:15:10 and 3 keeps the current value at 10:15:59.
        /// Only order 0 keeps the volume; the other orders set it to 0. A bar with no MessageTime
        /// inserts nothing. Exceptions are caught per record, so one failed order does not stop the
        /// others.
        /// </summary>
        private void AdjustTodayIndexPerMinuit(IndexFeedModel indexFeedModel, int order)
        {
            try
            {
                var indexFeedModelToInsert = (IndexFeedModel)indexFeedModel.Clone();
                indexFeedModelToInsert.MessageTime = indexFeedModel.MessageTime;
                if (indexFeedModelToInsert.MessageTime != null)
                {
                    var messageTime = indexFeedModelToInsert.MessageTime.Value;
                    switch (order)
                    {
                        case 0:
                            indexFeedModelToInsert.IndexCurrentValue = indexFeedModelToInsert.Open;
                            break;
                        case 1:
                            indexFeedModelToInsert.MessageTime = messageTime.AddSeconds(10);
                            indexFeedModelToInsert.IndexCurrentValue = indexFeedModelToInsert.HighPrice;
                            indexFeedModelToInsert.TotalVolume = 0;
                            break;
                        case 2:
                            indexFeedModelToInsert.MessageTime = messageTime.AddSeconds(10);
                            indexFeedModelToInsert.IndexCurrentValue = indexFeedModelToInsert.LowPrice;
                            indexFeedModelToInsert.TotalVolume = 0;
                            break;
                        case 3:
                            indexFeedModelToInsert.MessageTime = messageTime.AddSeconds(59);
                            indexFeedModelToInsert.TotalVolume = 0;
                            break;
                    }

                    HistoricalDataService.InsertItem(indexFeedModelToInsert, RequestType.Manual);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private void HandleAnnouncementsIntradayToday(List<NewsFeedModel> intradayTodayNewsMessages, long lastFeedSequence, long feedFirstSequence)
        {
            foreach (var newsItem in intradayTodayNewsMessages)
            {
                if (newsItem == null) continue;
                if (newsItem.SequenceNumber <= lastFeedSequence && lastFeedSequence != 0) continue;
                if (newsItem.SequenceNumber >= feedFirstSequence && feedFirstSequence != 0) continue;
                HistoricalDataService.InsertItem(newsItem, RequestType.Manual);
            }
        }

        /// <summary>
        /// Returns null when a lookup throws or the id type is neither MarketID nor Source, and
        /// DoTask then stops without downloading.
        /// </summary>
        protected Dictionary<FeedMessageTypes, long> GetSequences()
        {
            try
            {
                if (SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.MarketID))
                {
                    return new Dictionary<FeedMessageTypes, long>
                    {
                        { FeedMessageTypes.IndexSnapshot, HistoricalDataService.GetMaxSequence<IndexFeedModel>(new SearchCriteria { MarketId = SourceInfo.LogicalSourceId }) },
                        { FeedMessageTypes.NewsReport, HistoricalDataService.GetMaxSequence<NewsFeedModel>(new SearchCriteria {  MarketId = SourceInfo.LogicalSourceId }) },
                        { FeedMessageTypes.TradeReport, HistoricalDataService.GetMaxSequence<TradeFeedModel>(new SearchCriteria {  MarketId = SourceInfo.LogicalSourceId }) }
                    };
                }

                if (SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.Source))
                {
                    return new Dictionary<FeedMessageTypes, long>
                    {
                        { FeedMessageTypes.NewsReport, HistoricalDataService.GetMaxSequence<NewsFeedModel>(new SearchCriteria {  Source = SourceInfo.LogicalSourceId }) },
                    };
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            return null;
        }

        /// <summary>
        /// Asks storage for the next sequence after each last stored one; this value is the upper
        /// bound for the filter. Any id type other than MarketID gets only a NewsReport entry,
        /// searched by source.
        /// </summary>
        protected Dictionary<FeedMessageTypes, long> GetNextFeedSequeces()
        {
            try
            {
                return SourceInfo.LogicalIdType != SourceInfo.IdType.MarketID ?
                    new Dictionary<FeedMessageTypes, long>
                        {
                            { FeedMessageTypes.NewsReport, HistoricalDataService.GetNextSequence<NewsFeedModel>(SourceFeedMessageTypesSequences[FeedMessageTypes.NewsReport], new SearchCriteria {  Source = SourceInfo.LogicalSourceId }) }
                        } :
                    new Dictionary<FeedMessageTypes, long>
                        {
                            { FeedMessageTypes.IndexSnapshot, HistoricalDataService.GetNextSequence<IndexFeedModel>(SourceFeedMessageTypesSequences[FeedMessageTypes.IndexSnapshot], new SearchCriteria { MarketId = SourceInfo.LogicalSourceId }) },
                            { FeedMessageTypes.NewsReport, HistoricalDataService.GetNextSequence<NewsFeedModel>(SourceFeedMessageTypesSequences[FeedMessageTypes.NewsReport], new SearchCriteria {  MarketId = SourceInfo.LogicalSourceId }) },
                            { FeedMessageTypes.TradeReport, HistoricalDataService.GetNextSequence<TradeFeedModel>(SourceFeedMessageTypesSequences[FeedMessageTypes.TradeReport], new SearchCriteria {  MarketId = SourceInfo.LogicalSourceId }) }
                        };
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

    }

}

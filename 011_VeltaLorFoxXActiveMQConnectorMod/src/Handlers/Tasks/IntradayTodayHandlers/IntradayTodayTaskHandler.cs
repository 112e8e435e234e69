/*
 * Runs one intraday-today download. DoTask reads the highest stored feed sequence for each message
 * type into SourceFeedMessageTypesSequences. Only when that lookup succeeds and the connection is
 * started does it open a session, call the subclass's DownloadIntradayToday and close the session
 * afterwards. The subclass relies on that order, because it uses the open session and the stored
 * sequences, and so does GetNextFeedSequeces. Market-type sources track index, news and trade
 * sequences by market id, and source-type sources track only news by source.
 */
using System;
using System.Collections.Generic;
using Apache.NMS;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayTodayHandlers
{
    abstract class IntradayTodayTaskHandler: BaseTaskHandler, ITodayIntradayTaskHandler
    {
        /// <summary>
        /// These are the request type values; the subclass sends ID when the manager reports it is
        /// before the store integration level, and TID otherwise.
        /// </summary>
        protected const string IntradayRequestType = "ID";

        protected const string TodayIntradayRequestType = "TID";

        /// <summary>
        /// Called only from DoTask while session is open; implementations build and send the
        /// request and process the reply.
        /// </summary>
        public abstract void DownloadIntradayToday();

        protected IntradayTodayTaskHandler(ActiveMqManager activeMqManager, IConnection connection) : base(activeMqManager, connection)
        {
            

        }

        public Dictionary<FeedMessageTypes, long> SourceFeedMessageTypesSequences { get; set; }
       

        public override void DoTask()
        {
            SourceFeedMessageTypesSequences = GetSequences();
            // A null result means the lookup failed or the id type is neither Market nor Source,
            // so no request is sent.
            if (SourceFeedMessageTypesSequences != null && this.connection.IsStarted)
            {
                session = connection.CreateSession();
                try
                {
                    DownloadIntradayToday();
                }
                finally
                {
                    // The session is closed in finally, so it does not stay open when the download
                    // throws.
                    session.Close();
                }
            }
        }

        protected override string logFileName
        {
            get
            {
                return "IntradayToday";
            }
        }

        /// <summary>
        /// Builds three entries for Market sources or one news entry for Source sources. Every
        /// returning branch yields a non-empty map, which the subclass relies on when it takes the
        /// minimum.
        /// </summary>
        protected Dictionary<FeedMessageTypes, long> GetSequences()
        {
            //  1- get sequences
            try
            {
                if (SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.Market))
                {
                    return new Dictionary<FeedMessageTypes, long>()
                    {
                            { FeedMessageTypes.MarketStatisticsFeedMessages, HistoricalDataService.GetMaxSequence<PricingModelInfrastructure.Models.Feed.IndexFeedModel>(new SearchCriteria() { MarketId = SourceInfo.LogicalSourceId }) },
                            { FeedMessageTypes.NewsFeedMessages, HistoricalDataService.GetMaxSequence<PricingModelInfrastructure.Models.Feed.NewsFeedModel>(new SearchCriteria() { MarketId = SourceInfo.LogicalSourceId }) },
                            { FeedMessageTypes.TradeFeedMessages, HistoricalDataService.GetMaxSequence<PricingModelInfrastructure.Models.Feed.TradeFeedModel>(new SearchCriteria() { MarketId = SourceInfo.LogicalSourceId }) }
                    };

                }
                else if (SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.Source))
                {
                    return new Dictionary<FeedMessageTypes, long>()
                    {
                            { FeedMessageTypes.NewsFeedMessages, HistoricalDataService.GetMaxSequence<PricingModelInfrastructure.Models.Feed.NewsFeedModel>(new SearchCriteria() { Source = SourceInfo.LogicalSourceId }) }
                    };

                }
                
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
            }
            // Reached for any other id type or after a logged exception, and DoTask then skips the
            // download.
            return null;
        }

        /// <summary>
        /// For each stored type, looks up the next stored sequence relative to the stored maximum.
        /// SourceFeedMessageTypesSequences must already be set, otherwise the indexer throws and
        /// the catch returns null.
        /// </summary>
        protected Dictionary<FeedMessageTypes, long> GetNextFeedSequeces()
        {

            try
            {
                Dictionary<FeedMessageTypes, long> nextFeedMessageTypesSequences;
                // Any id type other than Market takes the news-only path filtered by Source, which
                // matches the single entry GetSequences stores for Source types.
                if (this.SourceInfo.LogicalIdType != SourceInfo.IdType.Market)
                {
                    nextFeedMessageTypesSequences = new Dictionary<FeedMessageTypes, long>();
                    nextFeedMessageTypesSequences.Add(FeedMessageTypes.NewsFeedMessages, HistoricalDataService.GetNextSequence<PricingModelInfrastructure.Models.Feed.NewsFeedModel>(this.SourceFeedMessageTypesSequences[FeedMessageTypes.NewsFeedMessages], new SearchCriteria() { Source = this.SourceInfo.LogicalSourceId }));
                }
                else
                {
                    nextFeedMessageTypesSequences = new Dictionary<FeedMessageTypes, long>();
                    nextFeedMessageTypesSequences.Add(FeedMessageTypes.MarketStatisticsFeedMessages, HistoricalDataService.GetNextSequence<PricingModelInfrastructure.Models.Feed.IndexFeedModel>(this.SourceFeedMessageTypesSequences[FeedMessageTypes.MarketStatisticsFeedMessages], new SearchCriteria() { MarketId = SourceInfo.LogicalSourceId }));
                    nextFeedMessageTypesSequences.Add(FeedMessageTypes.NewsFeedMessages, HistoricalDataService.GetNextSequence<PricingModelInfrastructure.Models.Feed.NewsFeedModel>(this.SourceFeedMessageTypesSequences[FeedMessageTypes.NewsFeedMessages], new SearchCriteria() { MarketId = SourceInfo.LogicalSourceId }));
                    nextFeedMessageTypesSequences.Add(FeedMessageTypes.TradeFeedMessages, HistoricalDataService.GetNextSequence<PricingModelInfrastructure.Models.Feed.TradeFeedModel>(this.SourceFeedMessageTypesSequences[FeedMessageTypes.TradeFeedMessages], new SearchCriteria() { MarketId = SourceInfo.LogicalSourceId }));
                }
                return nextFeedMessageTypesSequences;
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
                return null;
            }
        }
    }
}

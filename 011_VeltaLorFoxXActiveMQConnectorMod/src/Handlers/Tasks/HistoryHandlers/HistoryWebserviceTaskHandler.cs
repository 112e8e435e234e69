/*
 * Works out a start date for historical downloads of announcements or news, symbol prices and
 * index values, then asks the historical service to fetch each from that date. Each download reads
 * the latest stored date for its feed type from HistoricalDataService, filtered by the market or
 * source in SourceInfo, and turns it into a date string through HandleHistoryRequestDate.
 * SourceInfo must be set before a download runs. Any exception, including one from a missing
 * SourceInfo, goes to the infrastructure exception handler and is not rethrown.
 */
using Microsoft.Practices.Unity;
using System;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.HistoryHandlers;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.HistoryHandlers
{
    public class HistoryWebserviceTaskHandler : IHistoryTaskHandler
    {
        #region Private fields

        private readonly IHistoricalService _historicalService;

        #endregion Private fields

        /// <summary>
        /// Both services are resolved from the shared container here, so the container must be
        /// configured before a handler is built.
        /// </summary>
        public HistoryWebserviceTaskHandler(ActiveMqManager activeMqManager)
        {
            ActiveMqManager = activeMqManager;
            HistoricalDataService = InfrastructureFacade.Instance.Container.Resolve<IHistoricalDataService>();
            _historicalService = InfrastructureFacade.Instance.Container.Resolve<IHistoricalService>();
        }

        public void DoTask() { }

        public SourceInfo SourceInfo { get; set; }

        public IHistoricalDataService HistoricalDataService { get; set; }

        public ActiveMqManager ActiveMqManager { get; set; }

        public void DownloadHistoricalAnnouncements()
        {
            try
            {
                // Only one of marketId and source is set, depending on whether the logical id is a
                // market or an announcement source; for any other id type both stay null.
                var marketId = SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.Market) ? SourceInfo.LogicalSourceId : null;
                var source = SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.Announcement) ? SourceInfo.LogicalSourceId : null;

                var maxDate = HistoricalDataService.GetMaxDate<NewsFeedModel>(RequestType.History, new SearchCriteria { Source = source, MarketId = marketId });

                // The quoted slashes in the format are literal, so the separator does not depend
                // on the current culture.
                var historyRequestDate = HandleHistoryRequestDate(maxDate, "dd'/'MM'/'yyyy HH:mm:ss");

                // Announcement sources use the source-specific call; every other id type requests
                // general news with only the market id.
                if (SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.Announcement))
                {
                    _historicalService.GetSourceAnnouncementHistory(historyRequestDate, marketId, source);
                }
                else
                {
                    _historicalService.GetHistoryNews(historyRequestDate, marketId, null);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public void DownloadHistoricalSymbolsPrices()
        {
            try
            {
                // The logical id is used as the market id whatever its type, but the date filter
                // still follows the id type.
                var marketId = SourceInfo.LogicalSourceId;

                var maxDate = HistoricalDataService.GetMaxDate<SymbolPriceFeedModel>(RequestType.History,
                                                                               new SearchCriteria {MarketId = marketId});

                var historyRequestDate = HandleHistoryRequestDate(maxDate, "dd'/'MM'/'yyyy HH:mm:ss");
                _historicalService.GetHistoryTrades(historyRequestDate, marketId);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public void DownloadHistoricalIndices()
        {
            try
            {
                var marketId = SourceInfo.LogicalSourceId;

                var maxDate = HistoricalDataService.GetMaxDate<IndexFeedModel>(RequestType.History,
                                                                              new SearchCriteria {MarketId = marketId});

                var historyRequestDate = HandleHistoryRequestDate(maxDate, "dd'/'MM'/'yyyy HH:mm:ss");
                _historicalService.GetHistoryMinx(historyRequestDate, marketId);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Builds the date string sent with a history request. Markets start the day after the
        /// latest stored date, and announcement sources start at SourceInfo.StartDate unless stored
        /// data already reaches past it. Every other case gives an empty string, including a market
        /// with no stored date outside XBAP and an announcement source without a StartDate.
        /// </summary>
        private string HandleHistoryRequestDate(DateTime? fromDate, string dateFormat)
        {
            var dateFilter = string.Empty;

            if (this.SourceInfo.LogicalIdType == SourceInfo.IdType.Market)
            {
                if (fromDate != null)
                    dateFilter = fromDate.Value.AddDays(1).ToString(dateFormat);

                // Under XBAP a market request never reaches back more than 30 days. A null
                // fromDate becomes DateTime.MinValue here, so it also falls back to today minus 30
                // days.
                if (InfrastructureFacade.IsXbap && fromDate.GetValueOrDefault() < DateTime.Now.Date.AddDays(-30))
                {
                    dateFilter = DateTime.Now.Date.AddDays(-30).ToString(dateFormat);
                }
            }
            else
            {
                DateTime? fromHistoryDate;
                if (this.SourceInfo.StartDate != null && (SourceInfo.LogicalIdType == SourceInfo.IdType.Announcement))
                {
                    // Example: with StartDate on day S, no stored date or one before S starts from
                    // S, while a stored date of S+5 continues from S+6.
                    if (fromDate == null || (fromDate < SourceInfo.StartDate))
                        fromHistoryDate = SourceInfo.StartDate;
                    else
                        fromHistoryDate = fromDate.Value.AddDays(1);

                    dateFilter = fromHistoryDate.Value.ToString(dateFormat);
                }
            }

            return dateFilter;
        }
    }
}

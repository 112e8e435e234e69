/*
 * Fetches intraday trades and index values from the historical service for a day count derived
 * from the latest stored intraday item, and stores each returned item through the historical data
 * service. DoTask hands off to DownloadIntradayData. The trade and index downloads share
 * GetNumberOfDays for the day count, and each passes its results to a helper that inserts the
 * items one at a time.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayHandlers;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayHandlers
{
    public class IntradayWebserviceTaskHandler : IIntradayTaskHandler
    {
        #region Private fields

        private readonly IHistoricalService _historicalService;

        #endregion Private fields

        /// <summary>
        /// Services come from the shared container at construction, so the container must be set up
        /// first.
        /// </summary>
        public IntradayWebserviceTaskHandler(ActiveMqManager activeMqManager)
        {
            ActiveMqManager = activeMqManager;
            HistoricalDataService = InfrastructureFacade.Instance.Container.Resolve<IHistoricalDataService>();
            _historicalService = InfrastructureFacade.Instance.Container.Resolve<IHistoricalService>();
        }

        public void DoTask()
        {
            DownloadIntradayData();
        }

        public ActiveMqManager ActiveMqManager { get; set; }

        public SourceInfo SourceInfo { get; set; }

        public IHistoricalDataService HistoricalDataService { get; set; }

        #region Methods

        public void DownloadIntradayData() { }

        private void DownloadIntradayTrades()
        {
            // The market id is sent to the service only when the logical id is a Source; the
            // max-date lookup below uses the logical id regardless of type.
            var marketId = SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.Source) ? SourceInfo.LogicalSourceId : null;

            var maxDate = HistoricalDataService.GetMaxDate<TradeFeedModel>(RequestType.Intraday, new SearchCriteria { MarketId = SourceInfo.LogicalSourceId });

            // The span runs from the latest stored intraday trade to the start of today.
            var days = GetNumberOfDays(maxDate, DateTime.Now.Date);

            // The day count is sent as a string. A null reply leaves nothing to store.
            var tradeFeedModels = _historicalService.GetIntradayTrades(marketId, days.ToString(), SourceInfo.IsDelayed);

            if (tradeFeedModels != null)
            {
                HandelIntradayAggregatedTrades(tradeFeedModels);
            }
        }

        private void DownloadIntradayIndices()
        {
            var marketId = SourceInfo.LogicalIdType.Equals(SourceInfo.IdType.Source) ? SourceInfo.LogicalSourceId : null;

            var maxDate = HistoricalDataService.GetMaxDate<IndexFeedModel>(RequestType.Intraday, new SearchCriteria { MarketId = SourceInfo.LogicalSourceId });

            var days = GetNumberOfDays(maxDate, DateTime.Now.Date);

            var indexFeedModels = _historicalService.GetIntradayMinx(marketId, days.ToString(), SourceInfo.IsDelayed, null);

            if (indexFeedModels != null)
            {
                HandelIntradayAggregatedIndices(indexFeedModels);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Each insert has its own try, so a failing item is reported through the exception handler
        /// and the remaining items are still stored.
        /// </summary>
        private void HandelIntradayAggregatedTrades(IEnumerable<TradeFeedModel> intradayMarketModels)
        {
            foreach (var intradayMarketModel in intradayMarketModels)
            {
                try
                {
                    HistoricalDataService.InsertItem(intradayMarketModel, RequestType.Intraday);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private void HandelIntradayAggregatedIndices(IEnumerable<IndexFeedModel> intradayMarketModel)
        {
            foreach (var intradayIndexModel in intradayMarketModel)
            {
                try
                {
                    HistoricalDataService.InsertItem(intradayIndexModel, RequestType.Intraday);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Returns the whole days between the two dates, truncated toward zero, or 7 when there is
        /// no stored date. Example: a from-date two days ago at 10:00 and a to-date of today's
        /// midnight are 38 hours apart, about 1.58 days, which gives 1.
        /// </summary>
        private static int GetNumberOfDays(DateTime? fromDate, DateTime? toDate)
        {
            if (toDate == null)
                toDate = DateTime.Now;
            if (fromDate == null)
                return 7;
            var dateDifference = toDate.Value.Subtract(fromDate.Value);
            return (int)dateDifference.TotalDays;
        }

        #endregion
    }
}

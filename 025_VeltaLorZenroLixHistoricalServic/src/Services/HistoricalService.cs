/*
 * Wraps a historical service connector so that every query for past, today's and intraday trades,
 * news, announcements and index data returns a list even on failure. Each method forwards its
 * arguments unchanged, and any exception is passed to the shared exception handler and replaced by
 * an empty list. Callers therefore cannot tell a failed call from a query that had no results. The
 * connector is supplied through the constructor and kept for all calls.
 */
using System;
using System.Collections.Generic;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;

namespace VeltaLor.ZenroLix.HistoricalServiceModule.Services
{
    public class HistoricalService : IHistoricalService
    {
        #region Constructors
        readonly IHistoricalServiceConnector _historicalServiceConnector;

        /// <summary>
        /// The connector is not null-checked; with a null one, each call's exception is caught and
        /// yields an empty list.
        /// </summary>
        public HistoricalService(IHistoricalServiceConnector historicalServiceConnector)
        {
            _historicalServiceConnector = historicalServiceConnector;
        }
        #endregion

        #region Historical Methods
        /// <summary>
        /// fromDate is passed as a string unchanged, so its format is whatever the connector
        /// expects.
        /// </summary>
        public List<SymbolPriceFeedModel> GetHistoryTrades(string fromDate, string marketId)
        {
            try
            {
                return _historicalServiceConnector.GetHistoryTrades(fromDate, marketId);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return new List<SymbolPriceFeedModel>();
            }
        }
        /// <summary>
        /// Market and source filters are optional and are forwarded as null when omitted.
        /// </summary>
        public List<NewsFeedModel> GetHistoryNews(string fromDate, string marketId = null, string sourceId = null)
        {
            try
            {
                return _historicalServiceConnector.GetHistoryNews(fromDate, marketId, sourceId);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return new List<NewsFeedModel>();
            }
        }
        /// <summary>
        /// Same contract as GetHistoryNews, forwarded to the connector's announcement query.
        /// </summary>
        public List<NewsFeedModel> GetSourceAnnouncementHistory(string fromDate, string marketId = null, string sourceId = null)
        {
            try
            {
                return _historicalServiceConnector.GetSourceAnnouncementHistory(fromDate, marketId, sourceId);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return new List<NewsFeedModel>();
            }
        }
        public List<IndexFeedModel> GetHistoryMinx(string fromDate, string marketId)
        {
            try
            {
                return _historicalServiceConnector.GetHistoryMinx(fromDate, marketId);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return new List<IndexFeedModel>();
            }
        }
        #endregion

        #region Today Methods
        /// <summary>
        /// The sequence string and delay flag are forwarded as given; failures yield an empty list.
        /// </summary>
        public List<TradeFeedModel> GetTodayTrades(string messagesequence, string marketId, bool isDelayed)
        {
            try
            {
                return _historicalServiceConnector.GetTodayTrades(messagesequence, marketId, isDelayed);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return new List<TradeFeedModel>();
            }
        }

        /// <summary>
        /// All four filters are forwarded, with omitted ones passed as null.
        /// </summary>
        public List<NewsFeedModel> GetTodayNews(string messageSequence, string marketId = null, string sourceId = null, string categories = null)
        {
            try
            {
                return _historicalServiceConnector.GetTodayNews(messageSequence, marketId, sourceId, categories);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return new List<NewsFeedModel>();
            }
        }
        #endregion

        #region Intraday Methods
        /// <summary>
        /// Arguments keep the connector's order, with the from-date last.
        /// </summary>
        public List<IndexFeedModel> GetIntradayMinx(string marketId, string noOfDays, bool isDelayed, string fromDate)
        {
            try
            {
                return _historicalServiceConnector.GetIntradayMinx(marketId, noOfDays, isDelayed, fromDate);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return new List<IndexFeedModel>();
            }
        }
        /// <summary>
        /// The connector's fourth argument is given as null, so unlike GetIntradayMinx no from-date
        /// is passed.
        /// </summary>
        public List<TradeFeedModel> GetIntradayTrades(string marketId, string noOfDays, bool isDelayed)
        {
            try
            {
                return _historicalServiceConnector.GetIntradayTrades(marketId, noOfDays, isDelayed, null);

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return new List<TradeFeedModel>();
            }
        }
        #endregion

    }
}

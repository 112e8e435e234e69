/*
 * Wraps two SOAP clients, one for history queries and one for today's and intraday pricing data,
 * and turns their replies into lists of feed models. Each public method builds a request stamped
 * with the localization language and a session constant, then calls the service through a lazily
 * created client that is replaced once it faults. It then checks the reply code. On "0" every
 * returned item goes through HistoricalCommunicationMapper, and some methods also push each mapped
 * item into IHistoricalDataService as they go. Any other code becomes an exception carrying the
 * service's reply message. Call failures go to InfrastructureFacade, and if that handler returns,
 * the method hands back an empty list.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService;
using VeltaLor.FoxX.HistoricalCommunicationModule.Mappers;
using VeltaLor.FoxX.HistoricalCommunicationModule.PricingService;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.LogInInfrastructure.Models;
using FoxServices = VeltaLor.FoxX.FeedInfrastructure.Services;


namespace VeltaLor.FoxX.HistoricalCommunicationModule.Connectors
{
    public class HistoricalServiceConnector : IHistoricalServiceConnector
    {
        /// <summary>
        /// Success is an exact, case-sensitive ordinal string match against this value, so a reply
        /// code such as "00" or " 0" takes the error path and throws.
        /// </summary>
        private const string ReplyCodeZero = "0";

        private readonly HistoricalCommunicationMapper _historicalCommunicationMapper;
        private readonly IHistoricalDataService _historicalDataService;
        /// <summary>
        /// Supplies FoxLanguageID, which every request built here sends as its language.
        /// </summary>
        private readonly LocalizationService _localizationService;

        /// <summary>
        /// Both client fields live as long as this connector and are reused across calls. Each
        /// stays null until its property is first read, and is set back to null when found faulted.
        /// </summary>
        private HistoryServicePortTypeClient _historyServiceClient;
        private PricingServicePortTypeClient _pricingServiceClient;

        public HistoricalServiceConnector(HistoricalCommunicationMapper historicalCommunicationMapper,
                                          IHistoricalDataService historicalDataService,
                                          LocalizationService localizationService)
        {
            // Only stores the dependencies. No service client is created until a method first
            // reads one of the client properties.
            _historicalCommunicationMapper = historicalCommunicationMapper;
            _historicalDataService = historicalDataService;
            _localizationService = localizationService;
        }

        public HistoryServicePortTypeClient HistoryServiceClient
        {
            get
            {
                // A WCF client in the Faulted state cannot carry further calls, so it is
                // discarded. Abort is used because Close on a faulted channel throws instead of
                // shutting it down.
                if (_historyServiceClient != null && _historyServiceClient.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    _historyServiceClient.Abort();
                    _historyServiceClient = null;
                }
                // Builds the client from the endpoint configuration of this name, so binding and
                // address come from the application's service model configuration. If no endpoint
                // entry has this name, construction throws.
                return _historyServiceClient ?? (_historyServiceClient = new HistoryServicePortTypeClient("HistoryServiceHttpSoap11Endpoint"));
            }
        }

        /// <summary>
        /// Same fault recovery and lazy creation as HistoryServiceClient, applied to the pricing
        /// client.
        /// </summary>
        public PricingServicePortTypeClient PricingServiceClient
        {
            get
            {
                if (_pricingServiceClient != null && _pricingServiceClient.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    _pricingServiceClient.Abort();
                    _pricingServiceClient = null;
                }
                return _pricingServiceClient ?? (_pricingServiceClient = new PricingServicePortTypeClient("PricingServiceHttpSoap11Endpoint"));
            }
        }

        #region HistoryService Operations

        /// <summary>
        /// Fetches trade history for one market from fromDate. Each item is mapped with the market
        /// id taken from the response rather than the argument, and every mapped item is recorded
        /// in the historical data service before the list is returned.
        /// </summary>
        public List<SymbolPriceFeedModel> GetHistoryTrades(string fromDate, string marketId)
        {
            var symbolsHistoryCollection = new List<SymbolPriceFeedModel>();

            // fromDate and marketId are passed through unchanged, next to the shared language and
            // session values.
            var request = new SymbolsHistoryRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                fromDate = fromDate,
                marketId = marketId
            };

            // Starts as null so that a handled call failure falls through the null check below and
            // yields the empty list.
            SymbolsHistoryResponse response = null;
            try
            {
                // Reading HistoryServiceClient here replaces a faulted client first, so the call
                // after a fault runs on a new client.
                response = HistoryServiceClient.getHistoryTrades(request);
            }
            catch (Exception ex)
            {
                // Failures of the call itself go to the infrastructure handler instead of
                // propagating from here. Whether the caller ever sees them depends on that
                // handler.
                InfrastructureFacade.Instance.HandleException(ex);
            }

            if (response != null)
            {
                // Example: code "0" with three models gives three list entries and three
                // InsertItem calls. Code "0" with a null model array gives an empty list and no
                // inserts.
                if (response.replyCode == ReplyCodeZero)
                {
                    if (response.symbolsHistoryModels != null)
                    {
                        // Every array element, including any null one, is handed to the mapper.
                        foreach (SymbolsHistoryModel item in response.symbolsHistoryModels)
                        {
                            SymbolPriceFeedModel itemModel = _historicalCommunicationMapper.MapToSymbolHistoryModel(item, response.marketId);
                            symbolsHistoryCollection.Add(itemModel);

                            // The item is already in the result list when it is stored. If
                            // InsertItem throws, the exception leaves this method and the partly
                            // built list is dropped.
                            _historicalDataService.InsertItem(itemModel, FoxServices.RequestType.NewsHistory);
                        }
                    }
                }
                else
                {
                    // A non-success code is raised as a plain Exception with the service's
                    // message, and nothing has been added or stored by then.
                    throw new Exception(response.replyMessage);
                }
            }

            // Empty when the call failed and the handler returned, or when the model array was
            // null.
            return symbolsHistoryCollection;
        }

        /// <summary>
        /// Fetches announcement history from fromDate. The optional marketId and sourceId default
        /// to null and are placed on the request as null when omitted.
        /// </summary>
        public List<NewsFeedModel> GetHistoryNews(string fromDate, string marketId = null, string sourceId = null)
        {
            var announcementsCollection = new List<NewsFeedModel>();

            var request = new MarketAnnouncementHistoryRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                fromDate = fromDate,
                sourceId = sourceId,
                marketId = marketId,
            };

            MarketAnnouncementHistoryResponse response = null;
            try
            {
                response = HistoryServiceClient.getHistoryNews(request);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            if (response != null)
            {
                if (response.replyCode == ReplyCodeZero)
                {                  
                    // The null test sits in the loop condition, so a null array runs zero
                    // iterations. The elements themselves are mapped without a null check.
                    for (int i = 0; response.announcementHistoryModels != null && i < response.announcementHistoryModels.Length; i++)
                    {
                        NewsFeedModel itemModel = _historicalCommunicationMapper.MapToHistoricalAnnouncementModel(response.announcementHistoryModels[i]);
                        announcementsCollection.Add(itemModel);

                        _historicalDataService.InsertItem(itemModel, FoxServices.RequestType.NewsHistory);
                    }
                }
                else
                {
                    throw new Exception(response.replyMessage);
                }
            }

            return announcementsCollection;
        }

        /// <summary>
        /// Follows the same steps as GetHistoryNews, but calls the source-announcement operation
        /// and maps through MapToSourceHistoricalAnnouncementModel. Each result is stored the same
        /// way.
        /// </summary>
        public List<NewsFeedModel> GetSourceAnnouncementHistory(string fromDate, string marketId = null, string sourceId = null)
        {
            var announcementsCollection = new List<NewsFeedModel>();

            var request = new SourceAnnouncementHistoryRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                fromDate = fromDate,
                sourceId = sourceId,
                marketId = marketId,
            };

            SourceAnnouncementHistoryResponse response = null;
            try
            {
                response = HistoryServiceClient.getSourceAnnouncementHistory(request);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            if (response != null)
            {
                if (response.replyCode == ReplyCodeZero)
                {
                    for (int i = 0; response.announcementHistoryModels != null && i < response.announcementHistoryModels.Length; i++)
                    {
                        NewsFeedModel itemModel = _historicalCommunicationMapper.MapToSourceHistoricalAnnouncementModel(response.announcementHistoryModels[i]);
                        announcementsCollection.Add(itemModel);

                        _historicalDataService.InsertItem(itemModel, FoxServices.RequestType.NewsHistory);
                    }
                }
                else
                {
                    throw new Exception(response.replyMessage);
                }
            }

            return announcementsCollection;
        }

        /// <summary>
        /// Fetches index history from fromDate for a market and returns the mapped index models,
        /// storing each one as it is added.
        /// </summary>
        public List<IndexFeedModel> GetHistoryMinx(string fromDate, string marketId)
        {
            var indexModel = new List<IndexFeedModel>();

            var request = new IndicesHistoryRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                fromDate = fromDate,
                marketId = marketId
            };

            IndicesHistoryResponse response = null;
            try
            {
                response = HistoryServiceClient.getHistoryMinx(request);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            if (response != null)
            {
                if (response.replyCode == ReplyCodeZero)
                {
                    if (response.indeciesHistoryModels != null)
                    {
                        foreach (IndicesHistoryModel item in response.indeciesHistoryModels)
                        {
                            // Null entries are skipped. Example: with code "0" and models [a,
                            // null, b], the list holds two items and InsertItem runs twice.
                            if (item != null)
                            {
                                IndexFeedModel indexModelItem = _historicalCommunicationMapper.MapToIndexHistoryModel(item, response.marketId);
                                indexModel.Add(indexModelItem);

                                _historicalDataService.InsertItem(indexModelItem, FoxServices.RequestType.NewsHistory);
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception(response.replyMessage);
                }
            }

            return indexModel;
        }

        #endregion

        #region PricingService Service Operations

        /// <summary>
        /// Fetches today's trades after a message sequence, with the delay flag taken from
        /// isDelayed. The results are only returned, not stored in the historical data service.
        /// </summary>
        public List<TradeFeedModel> GetTodayTrades(string messagesequence, string marketId, bool isDelayed)
        {

            var todayTradesModel = new List<TradeFeedModel>();

            var request = new TodayTradesRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                messageSeq = messagesequence,
                marketId = marketId,
                delay = isDelayed,
            };

            // Runs after the object initializer and before the service call, so it sees the
            // request with every field already assigned.
            ConnectorsHandlings.SetSpecifiedFields(request);

            TodayTradesResponse response = null;
            try
            {
                response = PricingServiceClient.getTodayTrades(request);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            if (response != null)
            {
                if (response.replyCode == ReplyCodeZero)
                {
                    if (response.todayTradesModels != null)
                    {
                        foreach (TodayTradesModel item in response.todayTradesModels)
                        {
                            if (item != null)
                            {
                                // Mapping errors are caught per item, so one bad trade is reported
                                // and skipped while the rest still reach the list. Example: with
                                // five items where the third fails to map, four are returned.
                                try
                                {
                                    TradeFeedModel todayTradesModelItem = _historicalCommunicationMapper.MapToTradesTodayModel(item, response.marketId);
                                    todayTradesModel.Add(todayTradesModelItem);
                                }
                                catch (Exception ex)
                                {
                                    InfrastructureFacade.Instance.HandleException(ex);
                                }
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception(response.replyMessage);
                }
            }

            return todayTradesModel;
        }

        /// <summary>
        /// Fetches today's news after a message sequence, with optional market and source values.
        /// Mapped items are returned without being stored.
        /// </summary>
        public List<NewsFeedModel> GetTodayNews(string messageSequence, string marketId = null, string sourceId = null, string categories = null)
        {
            var announcementsCollection = new List<NewsFeedModel>();

            // messageSeqSortType is fixed to "gt" on every call, alongside the caller's sequence.
            var request = new TodayNewsRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                messageSequence = messageSequence,
                marketId = marketId,
                sourceId = sourceId,
                messageSeqSortType = "gt"
            };

            TodayNewsResponse response = null;
            try
            {
                response = PricingServiceClient.getTodayNews(request);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            if (response != null)
            {
                if (response.replyCode == ReplyCodeZero)
                {
                    if (response.todayNewsModels != null)
                    {
                        foreach (TodayNewsModel item in response.todayNewsModels)
                        {
                            if (item != null)
                            {
                                NewsFeedModel announcementItemModel = _historicalCommunicationMapper.MapToNewsTodayModel(item);
                                announcementsCollection.Add(announcementItemModel);
                            }
                        }
                    }
                }
                else
                {
                    // The code is lowered before comparison, so "NL" and "nl" both raise
                    // WSSecurityException, which callers can catch apart from other failures. A
                    // code such as "5" raises a plain Exception.
                    if (response.replyCode.ToLower() == "nl")
                    {
                        throw new WSSecurityException(response.replyMessage);
                    }
                    throw new Exception(response.replyMessage);
                }
            }

            return announcementsCollection;
        }

        /// <summary>
        /// Fetches intraday index prices for a market over noOfDays, with fromDate sent in the
        /// request's fromtradetime field. noOfDays also goes to the mapper with each item, and
        /// nothing is stored.
        /// </summary>
        public List<IndexFeedModel> GetIntradayMinx(string marketId, string noOfDays, bool isDelayed, string fromDate)
        {
            var indexModel = new List<IndexFeedModel>();

            var request = new IntradayPricesRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                marketId = marketId,
                noOfDays = noOfDays,
                fromtradetime = fromDate,
                delay = isDelayed
            };

            // As in GetTodayTrades, called only after every request field has been set.
            ConnectorsHandlings.SetSpecifiedFields(request);

            IntradayPricesResponse response = null;
            try
            {
                response = PricingServiceClient.getIntradayMinx(request);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            if (response != null)
            {
                if (response.replyCode == ReplyCodeZero)
                {
                    if (response.intradayPricesModel != null)
                    {
                        foreach (IntradayPricesModel item in response.intradayPricesModel)
                        {
                            if (item != null)
                            {
                                // Each item's mapping failure is reported and skipped, so the
                                // remaining items are still returned.
                                try
                                {
                                    IndexFeedModel indexModelItem = _historicalCommunicationMapper.MapToIntradayIndexModel(item, response.marketId, noOfDays);
                                    indexModel.Add(indexModelItem);
                                }
                                catch (Exception ex)
                                {
                                    InfrastructureFacade.Instance.HandleException(ex);
                                }
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception(response.replyMessage);
                }
            }

            return indexModel;
        }

        /// <summary>
        /// Uses the same request type as GetIntradayMinx but calls the intraday trades operation.
        /// The messageSequence argument is sent in fromtradetime.
        /// </summary>
        public List<TradeFeedModel> GetIntradayTrades(string marketId, string noOfDays, bool isDelayed, string messageSequence)
        {
            var intradayTradesModel = new List<TradeFeedModel>();

            var request = new IntradayPricesRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                marketId = marketId,
                noOfDays = noOfDays,
                fromtradetime = messageSequence,
                delay = isDelayed
            };

            ConnectorsHandlings.SetSpecifiedFields(request);

            IntradayPricesResponse response = null;
            try
            {
                response = PricingServiceClient.getIntradayTrades(request);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            if (response != null)
            {
                if (response.replyCode == ReplyCodeZero)
                {
                    if (response.intradayPricesModel != null)
                    {
                        foreach (IntradayPricesModel item in response.intradayPricesModel)
                        {
                            if (item != null)
                            {
                                TradeFeedModel intradayPricesModelItem = _historicalCommunicationMapper.MapToIntradayTradeModel(item, response.marketId);
                                // Stores each item before adding it to the result, the reverse
                                // order of the history methods. An InsertItem failure propagates
                                // out of the method.
                                _historicalDataService.InsertItem(intradayPricesModelItem, FoxServices.RequestType.IndexHistory);

                                intradayTradesModel.Add(intradayPricesModelItem);
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception(response.replyMessage);
                }
            }

            // Empty when the call failed and the handler returned, or when no models came back.
            return intradayTradesModel;
        }

        #endregion
    }
}

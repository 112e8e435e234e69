/*
 * Downloads historical announcements, symbol prices and index values over ActiveMQ and stores them
 * through HistoricalDataService. Each Download method asks the service for the latest stored date
 * of its feed type and sends a history request from that date in a chosen date format. It then
 * reads the reply from the returned consumer as XML batch models and passes them to a Handel
 * method. That method flattens each batch's inner data list into feed models and inserts them one
 * by one. A row whose date fails to parse is logged but still inserted, and download failures go
 * to the shared exception handler instead of propagating.
 */
using Apache.NMS;
using Microsoft.Practices.Prism.Logging;
using System;
using System.Collections.Generic;
using VeltaLor.FoxX.ActiveMQConnectorModule.Models;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.HistoryHandlers
{
    /// <summary>
    /// Handles xml based responses and downloads.
    /// </summary>
    internal class HistoryXmlBasedHandler : HistoryTaskHandler
    {
        #region Constants

        /// <summary>
        /// Slashes are quoted, so they stay literal '/' characters in any culture. The format has
        /// no time part, so times parsed with it fall at midnight.
        /// </summary>
        protected const string HistoryDateFormat = "yyyy'/'MM'/'dd";
        /// <summary>
        /// The 'f' specifier needs exactly one fractional-second digit, so a value with two or more
        /// digits fails ParseExact.
        /// </summary>
        protected const string OldHistoricalAnnouncementDateFormat = "yyyy-MM-dd HH:mm:ss.f";

        #endregion

        #region Constructors

        /// <summary>
        /// This is the constructor of HistoryXmlBasedHandler class.
        /// </summary>
        public HistoryXmlBasedHandler(ActiveMqManager activeMqManager, IConnection connection) :
            base(activeMqManager, connection)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Requests announcements newer than the stored maximum and inserts every row of the reply.
        /// </summary>
        public override void DownloadHistoricalAnnouncements()
        {
            try
            {
                var queryType = AnnoucementsHistoryQueryTypeValue;

                // The filter fills only the field that matches LogicalIdType, either Source or
                // MarketId. If LogicalIdType matches neither, both stay null.
                var maxDate = HistoricalDataService.GetMaxDate<NewsFeedModel>(RequestType.History, new SearchCriteria
                {
                    Source = (SourceInfo.IdType.Source.Equals(SourceInfo.LogicalIdType)) ? SourceInfo.LogicalSourceId : null,
                    MarketId = (SourceInfo.IdType.Market.Equals(SourceInfo.LogicalIdType)) ? SourceInfo.LogicalSourceId : null
                });

                // The request date format depends on the integration level. Before store
                // integration it is date-only with slashes; after it, it is day-first with time.
                // GetAnnouncementHistoryModel makes the same level check when it parses rows.
                var consumer = SendReceiveHistoryRequest(queryType, maxDate,
                    activeMQManager.IsBeforeStoreIntegrationLevel() ? HistoryDateFormat : "dd'/'MM'/'yyyy HH:mm:ss");

                // Reads the reply from the consumer that SendReceiveHistoryRequest returned, as
                // announcement XML batch models.
                var announcementsHistoryModels = RetrieveMessage<historyAnnouncementXMLModel>(consumer, EndHistoryMessageKey);

                HandelAnnouncementsHistoryModels(announcementsHistoryModels);
            }
            catch (Exception ex)
            {
                // Swallows the failure after reporting it. Rows inserted before the failure stay
                // stored, and the caller is not told.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public override void DownloadHistoricalSymbolsPrices()
        {
            try
            {
                // Symbol prices are always filtered by MarketId alone, unlike announcements, which
                // may filter by Source.
                var maxDate = HistoricalDataService.GetMaxDate<SymbolPriceFeedModel>(RequestType.History, new SearchCriteria
                {
                    MarketId = SourceInfo.LogicalSourceId
                });

                // Symbols use HistoryDateFormat at every integration level.
                var consumer = SendReceiveHistoryRequest(SymbolHistoryQueryTypeValue, maxDate,
                                                                            HistoryDateFormat);

                var symbolsHistoryModels = RetrieveMessage<historySymbolXMLModel>(consumer, EndHistoryMessageKey);

                HandelSymbolHistoryModels(symbolsHistoryModels);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Same flow as symbol prices, but for index rows; it filters by MarketId and uses
        /// HistoryDateFormat.
        /// </summary>
        public override void DownloadHistoricalIndices()
        {
            try
            {
                var maxDate = HistoricalDataService.GetMaxDate<IndexFeedModel>(RequestType.History, new SearchCriteria
                {
                    MarketId = SourceInfo.LogicalSourceId
                });

                var consumer = SendReceiveHistoryRequest(IndicexHistoryQueryTypeValue, maxDate,
                                                                            HistoryDateFormat);

                var indicesHistoryModels = RetrieveMessage<historyIndicesXMLModel>(consumer, EndHistoryMessageKey);

                HandelIndexHistoryModels(indicesHistoryModels);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private void HandelAnnouncementsHistoryModels(IEnumerable<historyAnnouncementXMLModel> announcementsHistoryModels)
        {
            // A batch with a null data list is skipped. Every row in a batch is stamped with that
            // batch's market and source ids.
            foreach (var historyModel in announcementsHistoryModels)
            {
                if (historyModel.announcmentsHistoryData != null)
                {
                    foreach (var announcementData in historyModel.announcmentsHistoryData)
                    {
                        var newsModel = GetAnnouncementHistoryModel(announcementData, historyModel.marketId, historyModel.sourceId);
                        // Text and Url are escaped after the model is built, so the escaped forms
                        // are what get stored.
                        newsModel.Text = InfrastructureFacade.Instance.EscapeCharacters(newsModel.Text);
                        newsModel.Url = InfrastructureFacade.Instance.EscapeCharacters(newsModel.Url);
                        // Each row is inserted on its own. A row whose ReceivedTime failed to
                        // parse is still inserted.
                        HistoricalDataService.InsertItem(newsModel, RequestType.History);
                    }
                }
            }
        }

        private void HandelIndexHistoryModels(IEnumerable<historyIndicesXMLModel> indicesHistoryModels)
        {
            foreach (var historyModel in indicesHistoryModels)
            {
                if (historyModel.indicesHistoryData != null)
                {
                    foreach (var indexData in historyModel.indicesHistoryData)
                    {
                        // The batch's indexId becomes the model ID and marketId becomes MarketID;
                        // note the argument order.
                        var indexModel = GetIndexHistoryModel(indexData, historyModel.indexId, historyModel.marketId);
                        HistoricalDataService.InsertItem(indexModel, RequestType.History);
                    }
                }
            }
        }

        private void HandelSymbolHistoryModels(IEnumerable<historySymbolXMLModel> symbolsHistoryModels)
        {
            foreach (var historyModel in symbolsHistoryModels)
            {
                if (historyModel.symbolHistoryData != null)
                {
                    foreach (var symbolData in historyModel.symbolHistoryData)
                    {
                        // The batch's symbolId is passed as productID and becomes the model ID.
                        var symbol = GetSymbolHistoryModel(symbolData, historyModel.symbolId, historyModel.marketId);
                        HistoricalDataService.InsertItem(symbol, RequestType.History);
                    }
                }
            }
        }

        #endregion

        #region Parsing Models

        /// <summary>
        /// Copies announcement fields into a NewsFeedModel, taking the ids from the batch rather
        /// than the row. The Base64-named properties are given the raw XML values.
        /// </summary>
        private NewsFeedModel GetAnnouncementHistoryModel(announcementModel announcementHistoryModel, string marketId, string sourceId)
        {
            var announcementModel = new NewsFeedModel()
            {
                MarketID = marketId,
                Source = sourceId,
                ID = announcementHistoryModel.productId,
                UrlBase64Encoded = announcementHistoryModel.urlLink,
                LanguageAsString = announcementHistoryModel.newsLang,
                TextBase64Encoded = announcementHistoryModel.text,
                SequenceNumber = announcementHistoryModel.messageSeq
            };

            try
            {
                // The integration level picks both the source field and its format. Before
                // integration, datetimeReceived is parsed with the one-fraction-digit format;
                // after it, originalTime is parsed as day-first with time. A null provider means
                // the current culture is used.
                announcementModel.ReceivedTime =
                    DateTime.ParseExact((activeMQManager.IsBeforeStoreIntegrationLevel())
                        ? announcementHistoryModel.datetimeReceived
                        : announcementHistoryModel.originalTime,
                        (activeMQManager.IsBeforeStoreIntegrationLevel())
                            ? OldHistoricalAnnouncementDateFormat
                            : "dd'/'MM'/'yyyy HH:mm:ss"
                        , null);
            }
            catch (Exception ex)
            {
                // Rebuilds the same level-based choice so the log shows the exact input and format
                // that failed.
                var message = $@"Active MQ , exception in GetAnnouncementHistoryModel when pasring dateTimeReceived {((activeMQManager.IsBeforeStoreIntegrationLevel())
                        ? announcementHistoryModel.datetimeReceived
                        : announcementHistoryModel.originalTime)} with format '{((activeMQManager.IsBeforeStoreIntegrationLevel())
                            ? OldHistoricalAnnouncementDateFormat
                            : "dd'/'MM'/'yyyy HH:mm:ss")}' , exception ={ex}";

                activeMQManager.Logger.Log(message, Category.Exception, Priority.High);
            }

            // Returned even when parsing failed, in which case ReceivedTime keeps the model's
            // default value.
            return announcementModel;
        }

        private SymbolPriceFeedModel GetSymbolHistoryModel(symbolModel symbolHistoryModel, string productID, string marketID)
        {
            // Maps price fields one-to-one from the XML row. IndicativeVolume is cast to long, and
            // TradeTime is set separately below.
            var symbolModel = new SymbolPriceFeedModel()
            {
                ID = productID,
                MarketID = marketID,
                ChangePercentage = symbolHistoryModel.changePercentage,
                HighPrice = symbolHistoryModel.highPrice,
                LastPrice = symbolHistoryModel.lastPrice,
                LowPrice = symbolHistoryModel.lowPrice,
                NetChange = symbolHistoryModel.netChange,
                NetChangeDirection = symbolHistoryModel.netChangeDirection,
                NumberOfTrades = symbolHistoryModel.numberOfTrades,
                OpenPrice = symbolHistoryModel.openPrice,
                TotalTradeValue = symbolHistoryModel.totalTradeValue,
                TotalVolumeTraded = symbolHistoryModel.totalVolumeTraded,
                YesterdayClosingPrice = symbolHistoryModel.yesterdayClosingPrice,
                IndicativePrice = symbolHistoryModel.indicativePrice,
                IndicativeVolume = (long)symbolHistoryModel.indicativeVolume
            };

            try
            {
                // Parsed date-only with HistoryDateFormat, so TradeTime carries no time of day.
                symbolModel.TradeTime =
                DateTime.ParseExact(symbolHistoryModel.dateTimeReceived
                    , HistoryDateFormat, null);
            }
            catch (Exception ex)
            {
                // The logged format text is fixed and matches HistoryDateFormat.
                var message = $@"Active MQ , exception in GetSymbolHistoryModel when pasring dateTimeReceived {symbolHistoryModel.dateTimeReceived} with format 'yyyy'/'MM'/'dd' , exception ={ex}";
                activeMQManager.Logger.Log(message, Category.Exception, Priority.High);
            }

            // A symbol with an unparsed date is still returned and inserted.
            return symbolModel;
        }

        private IndexFeedModel GetIndexHistoryModel(indicesModel indexHistoryModel, string indexName, string marketID)
        {
            // Index rows map XML names to model names. For example, mrkStatis becomes
            // IndexCurrentValue and todayInit becomes InitialOpenValue. Every index history row is
            // marked IsAggregate.
            var indexModel = new IndexFeedModel()
            {
                ID = indexName,
                MarketID = marketID,
                ChangeDirection = indexHistoryModel.changeDirection,
                HighPrice = indexHistoryModel.indexHigh,
                LowPrice = indexHistoryModel.indexLow,
                IndexCurrentValue = indexHistoryModel.mrkStatis,
                NetChange = indexHistoryModel.netChange,
                ChangePercent = indexHistoryModel.percentChange,
                InitialOpenValue = indexHistoryModel.todayInit,
                TotalValue = indexHistoryModel.tradeValue,
                TotalVolume = indexHistoryModel.tradeVolume,
                PreviouslyClosed = indexHistoryModel.yesterdayClose,
                IsAggregate = true,
            };

            try
            {
                // MessageTime uses the same date-only format as symbols, so it has no time
                // component.
                indexModel.MessageTime =
                DateTime.ParseExact(indexHistoryModel.dateTimeReceived
                    , HistoryDateFormat, null);
            }
            catch (Exception ex)
            {
                var message = $@"Active MQ , exception in GetIndexHistoryModel when pasring dateTimeReceived {indexHistoryModel.dateTimeReceived} with format 'yyyy'/'MM'/'dd' , exception ={ex}";
                // On failure, MessageTime keeps its default and the row is still inserted by the
                // caller.
                activeMQManager.Logger.Log(message, Category.Exception, Priority.High);
            }

            // Returned to HandelIndexHistoryModels, which inserts it as a History item.
            return indexModel;
        }
        #endregion
    }
}

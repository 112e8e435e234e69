/*
 * Requests intraday data for all markets over ActiveMQ as a text message and stores the XML reply
 * as aggregated trade and index records. DownloadIntradayData builds the request on the inherited
 * session and sends it through the request-response helper. It then deserializes the reply text
 * into an intradayAllMarketsModel and walks it market by market. For each market the index charts
 * are stored before the product charts. Each chart point becomes an IndexFeedModel or a
 * TradeFeedModel flagged as aggregate and is inserted as an intraday item.
 */
using System;
using Apache.NMS;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayHandlers
{
    using Models;
    using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
    using VeltaLor.Infrastructure;

    internal class IntradayXmlBasedHandler : IntradayTaskHandler
    {
        public IntradayXmlBasedHandler(ActiveMqManager activeMqManager, IConnection connection)
            : base(activeMqManager, connection) { }

        public override void DownloadIntradayData()
        {
            // The message is created and placed in a message group keyed by
            // SourceInfo.HistoryGroupId before its properties are filled and it is sent.
            requestTextMessage = session.CreateTextMessage();
            activeMQManager.AddMessageGroup(SourceInfo.HistoryGroupId, requestTextMessage);
            FillRequestTextMessageProperties();
            // Nothing is stored when the request-response call returns null.
            var textMessage = DoRequestResponse(false, requestTextMessage);
            if (textMessage != null)
            {
                var intradayModel = ActiveMqManager.GetObjectFromString<intradayAllMarketsModel>(textMessage.Text);
                HandelInradayData(intradayModel);
            }
        }

        private void HandelInradayData(intradayAllMarketsModel intradayModel)
        {
            // A market list missing from the XML leaves nothing to process.
            if (intradayModel.intradayMarketModelList != null)
            {
                foreach (var intradayMarketModel in intradayModel.intradayMarketModelList)
                {
                    HandelIntradayAggregatedIndices(intradayMarketModel);
                    HandelIntradayAggregatedTrades(intradayMarketModel);
                }
            }
        }

        private void HandelIntradayAggregatedTrades(intradayMarketModel intradayMarketModel)
        {
            // Every nesting level is checked for null, so a list missing from the XML skips only
            // that branch. This walk reads the product charts, while the index walk below reads
            // intradayIndexChartList from the same market entries.
            if (intradayMarketModel.intradayChartProductIndexModelList != null)
            {
                foreach (var intradayChartProductIndexModel in intradayMarketModel.intradayChartProductIndexModelList)
                {
                    if (intradayChartProductIndexModel.intradayProductChartList != null)
                    {
                        foreach (var intradayChartModel in intradayChartProductIndexModel.intradayProductChartList)
                        {
                            if (intradayChartModel.productIndexModels != null)
                            {
                                foreach (var productIndexModel in intradayChartModel.productIndexModels)
                                {
                                    // The try covers both conversion and insert, so a tradeTime
                                    // that fails exact parsing or an insert that throws drops only
                                    // that one point.
                                    try
                                    {
                                        // The chart's productIndexId becomes the record ID and the
                                        // market entry's marketId becomes its market.
                                        var aggregatedTradeModel = GetAggregatedTradeModel(productIndexModel, intradayChartModel.productIndexId,
                                                                                      intradayMarketModel.marketId);

                                        HistoricalDataService.InsertItem(aggregatedTradeModel, RequestType.Intraday);
                                    }
                                    catch (Exception ex)
                                    {
                                        InfrastructureFacade.Instance.HandleException(ex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void HandelIntradayAggregatedIndices(intradayMarketModel intradayMarketModel)
        {
            if (intradayMarketModel.intradayChartProductIndexModelList != null)
            {
                foreach (var intradayChartProductIndexModel in intradayMarketModel.intradayChartProductIndexModelList)
                {
                    if (intradayChartProductIndexModel.intradayIndexChartList != null)
                    {
                        foreach (var intradayChartModel in intradayChartProductIndexModel.intradayIndexChartList)
                        {
                            if (intradayChartModel.productIndexModels != null)
                            {
                                foreach (var productIndexModel in intradayChartModel.productIndexModels)
                                {
                                    try
                                    {
                                        var aggregatedIndexModel = GetAggregatedIndexModel(productIndexModel, intradayChartModel.productIndexId,
                                                                                           intradayMarketModel.marketId);

                                        HistoricalDataService.InsertItem(aggregatedIndexModel, RequestType.Intraday);
                                    }
                                    catch (Exception ex)
                                    {
                                        InfrastructureFacade.Instance.HandleException(ex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps one chart point to a trade record. The open, high, low and close prices copy
        /// across, total traded volume becomes the trade quantity, and the symbol is looked up by
        /// product and market. tradeTime must exactly match day/month/year with 24-hour time, or
        /// ParseExact throws.
        /// </summary>
        private TradeFeedModel GetAggregatedTradeModel(productIndexModel productIndexModel, string productId,
                                                       string marketId)
        {
            return new TradeFeedModel
            {
                ID = productId,
                MarketID = marketId,
                ClosePrice = productIndexModel.close,
                HighPrice = productIndexModel.high,
                LowPrice = productIndexModel.low,
                OpenPrice = productIndexModel.open,
                TradeQuantity = productIndexModel.totalVolumeTraded,
                ExecutionTime = DateTime.ParseExact(productIndexModel.tradeTime, "dd'/'MM'/'yyyy HH:mm:ss", null),
                Symbol = activeMQManager.MarketStructureService.GetSymbol(productId, marketId),
                IsAggregate = true
            };
        }

        /// <summary>
        /// Maps one chart point to an index record in the same way. Close becomes the current
        /// value, open the initial open value and volume the total volume, and no symbol lookup is
        /// made.
        /// </summary>
        private IndexFeedModel GetAggregatedIndexModel(productIndexModel productIndexModel, string indexID,
                                                       string marketID)
        {
            return new IndexFeedModel
            {
                ID = indexID,
                MarketID = marketID,
                IndexCurrentValue = productIndexModel.close,
                HighPrice = productIndexModel.high,
                LowPrice = productIndexModel.low,
                InitialOpenValue = productIndexModel.open,
                TotalVolume = productIndexModel.totalVolumeTraded,
                MessageTime = DateTime.ParseExact(productIndexModel.tradeTime, "dd'/'MM'/'yyyy HH:mm:ss", null),
                IsAggregate = true
            };
        }
    }
}

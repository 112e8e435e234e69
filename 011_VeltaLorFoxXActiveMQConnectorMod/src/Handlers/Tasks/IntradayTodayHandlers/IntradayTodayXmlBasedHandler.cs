/*
 * Requests one market's or source's intraday data over ActiveMQ and stores the entries that fall
 * between the stored sequence bounds. DownloadIntradayToday sends the stored maximum sequence per
 * message type, deserializes the reply into per-market lists, fetches the next stored sequences
 * and passes both maps on. HandelInradayTodayData hands each market's announcements, index entries
 * and trades to their handlers, but only for types present in both maps. Each handler keeps
 * entries whose sequence lies strictly between the bounds, and a zero bound counts as open. Trades
 * and index entries are inserted one by one, while announcements replace the market's news
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Apache.NMS;
using VeltaLor.FoxX.ActiveMQConnectorModule.Models;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayTodayHandlers
{
    class IntradayTodayXmlBasedHandler:IntradayTodayTaskHandler
    {
        public IntradayTodayXmlBasedHandler(ActiveMqManager activeMqManager, IConnection connection) : base(activeMqManager, connection)
        {
          
        }
        

        /// <summary>
        /// Uses the session that DoTask has opened; the message joins the source's feed group
        /// before its properties are filled.
        /// </summary>
        public override void DownloadIntradayToday()
        {
            requestTextMessage = session.CreateTextMessage();
            activeMQManager.AddMessageGroup(SourceInfo.FeedGroupId, requestTextMessage);
            FillRequestTextMessageProperties();
            // A null reply ends the run without touching stored data.
            ITextMessage responseTextMessage = DoRequestResponse(false, requestTextMessage);
            if (responseTextMessage != null)
            {
                intradayAllMarketsModel intradayResult = ActiveMqManager.GetObjectFromString<intradayAllMarketsModel>(responseTextMessage.Text);
                // Fetched after the reply arrives; if this lookup fails it returns null and the
                // reply is dropped.
                Dictionary<FeedMessageTypes, long> nextFeedMessageTypesSequences = GetNextFeedSequeces();
                if (nextFeedMessageTypesSequences != null)
                    HandelInradayTodayData(intradayResult, nextFeedMessageTypesSequences);

            }
        }

        /// <summary>
        /// Example for a Market source with stored sequences index 120, news 45 and trade 300: the
        /// property named after the logical source id gets 45, and the properties named after each
        /// FeedMessageTypes value get 120, 45 and 300.
        /// </summary>
        protected override void FillRequestTextMessageProperties()
        {            
            requestTextMessage.Properties.SetString(RequestTypePropertyKey, activeMQManager.IsBeforeStoreIntegrationLevel() ? IntradayRequestType : TodayIntradayRequestType);
            requestTextMessage.Properties.SetString(this.SourceInfo.LogicalIdType == SourceInfo.IdType.Market ? MarketIdPropertyKey : SourceIdKey, this.SourceInfo.LogicalSourceId);
            // Min needs a non-empty map, and GetSequences returns either one or three entries, so
            // this holds when called through DoTask.
            requestTextMessage.Properties.SetString(SourceInfo.LogicalSourceId, this.SourceFeedMessageTypesSequences.Values.ToList().Min().ToString());
            foreach (FeedMessageTypes feedMessageType in SourceFeedMessageTypesSequences.Keys)
            {
                requestTextMessage.Properties.SetString(feedMessageType.ToString(), SourceFeedMessageTypesSequences[feedMessageType].ToString());
            }
            base.FillRequestTextMessageProperties();
        }

        /// <summary>
        /// Each market in the reply is handled on its own. A type is processed only when both the
        /// stored maximum and the next sequence exist for it, so a Source-type run handles news
        /// alone. The caller passes a non-null next-sequence map.
        /// </summary>
        private void HandelInradayTodayData(intradayAllMarketsModel intradayModel, Dictionary<FeedMessageTypes, long> nextFeedMessageTypesSequences = null)
        {
            if (intradayModel.intradayMarketModelList != null)
            {
                foreach (intradayMarketModel intradayMarketModel in intradayModel.intradayMarketModelList)
                {

                    //// News Feed Messages:
                    if (SourceFeedMessageTypesSequences.ContainsKey(FeedMessageTypes.NewsFeedMessages) && nextFeedMessageTypesSequences.ContainsKey(FeedMessageTypes.NewsFeedMessages))
                    {
                        HandelTodayAnnouncements(intradayMarketModel.announcementModelList, intradayMarketModel.marketId, SourceFeedMessageTypesSequences[FeedMessageTypes.NewsFeedMessages], nextFeedMessageTypesSequences[FeedMessageTypes.NewsFeedMessages]);
                    }
                    //// Market Statistics Feed Messages (Indices)
                    if (SourceFeedMessageTypesSequences.ContainsKey(FeedMessageTypes.MarketStatisticsFeedMessages) && nextFeedMessageTypesSequences.ContainsKey(FeedMessageTypes.MarketStatisticsFeedMessages))
                    {
                        HandelTodayIndices(intradayMarketModel.indexIntradayModelList, intradayMarketModel.marketId, SourceFeedMessageTypesSequences[FeedMessageTypes.MarketStatisticsFeedMessages], nextFeedMessageTypesSequences[FeedMessageTypes.MarketStatisticsFeedMessages]);
                    }
                    //// Trade feed Messages.
                    if (SourceFeedMessageTypesSequences.ContainsKey(FeedMessageTypes.TradeFeedMessages) && nextFeedMessageTypesSequences.ContainsKey(FeedMessageTypes.TradeFeedMessages))
                    {
                        HandelTodayTrades(intradayMarketModel.intradayTradesModelList, intradayMarketModel.marketId, SourceFeedMessageTypesSequences[FeedMessageTypes.TradeFeedMessages], nextFeedMessageTypesSequences[FeedMessageTypes.TradeFeedMessages]);
                    }




                }


            }
        }

        /// <summary>
        /// Collects one market's qualifying announcements and gives them to the snapshot holder in
        /// a single reset call; they are not inserted through HistoricalDataService here.
        /// </summary>
        private void HandelTodayAnnouncements(IEnumerable<intradayAnnouncementModel> announcementModelList, string marketId, long lastFeedSequence, long feedFirstSequence)
        {
            if (announcementModelList != null)
            {
                List<NewsFeedModel> itemsToReset = new List<NewsFeedModel>();
                foreach (intradayAnnouncementModel announcementModel in announcementModelList)
                {
                    // Window example with lastFeedSequence 100 and feedFirstSequence 150:
                    // sequences 101 to 149 pass, while 100 and 150 do not. A zero lastFeedSequence
                    // removes the lower bound, and a zero feedFirstSequence removes the upper
                    // bound.
                    if (announcementModel.messageSeq > lastFeedSequence  || lastFeedSequence == 0 )
                    {
                        if (announcementModel.messageSeq < feedFirstSequence || feedFirstSequence == 0)
                        {
                            try
                            {
                                NewsFeedModel newsFeedModel = GetNewsFeedModel(announcementModel, marketId);
                                itemsToReset.Add(newsFeedModel);
                            }
                            catch (Exception exception)
                            {
                                // A bad entry, such as one with an unparsable time, is logged and
                                // skipped, and the rest are still collected.
                                InfrastructureFacade.Instance.HandleException(exception);
                            }
                        }
                    }

                }
                // Called even when no announcement qualifies, in which case it receives an empty
                // list.
                activeMQManager.SnapShotHolder.ResetNewsSnapShot(marketId, itemsToReset);
            }

        }

        /// <summary>
        /// Walks the per-product trade lists and applies the same sequence window as announcements,
        /// with one insert per qualifying trade.
        /// </summary>
        private void HandelTodayTrades(IEnumerable<intradayTradesModel> symbolsTradesLists, string marketId, long lastFeedSequence, long feedFirstSequence)
        {

            if ((symbolsTradesLists != null))
            {
                foreach (intradayTradesModel symbolTradesList in symbolsTradesLists)
                {

                    if ((symbolTradesList.intradaySymbolModelList != null))
                    {
                        foreach (intradaySymbolModel intradaySymbolModel in symbolTradesList.intradaySymbolModelList)
                        {

                            if (intradaySymbolModel.messageSeq > lastFeedSequence || lastFeedSequence == 0)
                            {
                                if (intradaySymbolModel.messageSeq < feedFirstSequence || feedFirstSequence == 0)
                                {
                                    try
                                    {
                                        TradeFeedModel model = GetTradeFeedModel(intradaySymbolModel, symbolTradesList.productId, marketId);
                                        HistoricalDataService.InsertItem<TradeFeedModel>(model, VeltaLor.FoxX.FeedInfrastructure.Services.RequestType.InsertItemIntraday);
                                    }
                                    catch (Exception exception)
                                    {
                                        // A failure is logged and the loop moves on to the next
                                        // trade.
                                        InfrastructureFacade.Instance.HandleException(exception);
                                    }
                                }
                            }
                        }

                    }
                }

            }
        }

        /// <summary>
        /// For each index, computes volume deltas across its entries in sequence order and inserts
        /// only those inside the window.
        /// </summary>
        private void HandelTodayIndices(IEnumerable<indicesIntraday> indicesIntraday, string marketId, long lastFeedSequence, long feedFirstSequence)
        {
            if ((indicesIntraday != null))
            {
                foreach (indicesIntraday indexIntraday in indicesIntraday)
                {
                    if ((((indexIntraday.indexModel != null) && (indexIntraday.indexModel.Length > 0))))
                    {

                        // Sorting makes the delta chain follow sequence order whatever order the
                        // reply uses.
                        IOrderedEnumerable<indexIntradayModel> orderedWithmessageNo = indexIntraday.indexModel.OrderBy(model => model.messageSeq);
                        decimal? PreviousMarketVolume = 0;
                        try
                        {
                            IndexFeedModel firstIndexModel = GetIndexModel(orderedWithmessageNo.ElementAt(0), indexIntraday.indexId, marketId);
                            // Seeds the running volume from the stored model that precedes the
                            // first entry's sequence for the same index and market. If none is
                            // found, or this step throws, the seed stays 0.
                            IndexFeedModel PreviousIndexModel = HistoricalDataService.GetPerviousModel<IndexFeedModel>(RequestType.InsertItemIntraday, FeedInfrastructure.Services.SortType.Sequence, firstIndexModel.SequenceNumber, new SearchCriteria() { Id = firstIndexModel.ID, MarketId = firstIndexModel.MarketID  });
                            PreviousMarketVolume = PreviousIndexModel==null ? 0 : PreviousIndexModel.TotalVolume;
                        }
                        catch (Exception exception)
                        {
                            InfrastructureFacade.Instance.HandleException(exception);
                        }
                        foreach (indexIntradayModel indexModel in orderedWithmessageNo)
                        {
                            try
                            {
                                IndexFeedModel indexFeedModel = GetIndexModel(indexModel, indexIntraday.indexId, marketId);
                                // Example: with a seed of 1000, entries with total volumes 1200
                                // and then 1500 give deltas of 200 and 300.
                                indexFeedModel.RappedDeltaTotalVolume = indexFeedModel.TotalVolume -PreviousMarketVolume;
                                PreviousMarketVolume = indexFeedModel.TotalVolume;

                                // The delta and running volume are updated before this check, so
                                // skipped entries still advance the chain and the next inserted
                                // delta stays relative to its real predecessor.
                                if (indexFeedModel.SequenceNumber > lastFeedSequence || lastFeedSequence == 0)
                                {
                                    if (indexFeedModel.SequenceNumber < feedFirstSequence || feedFirstSequence == 0)
                                    {
                                        HistoricalDataService.InsertItem<IndexFeedModel>(indexFeedModel, RequestType.InsertItemIntraday);
                                    }
                                }

                            }
                            catch (Exception exception)
                            {
                                InfrastructureFacade.Instance.HandleException(exception);
                            }
                        }

                    }
                }
            }
        }



        private static NewsFeedModel GetNewsFeedModel(intradayAnnouncementModel intradayAnnouncementModel, string marketId)
        {
            NewsFeedModel newsFeedModel = new NewsFeedModel();
            newsFeedModel.SequenceNumber = intradayAnnouncementModel.messageSeq;
            // An empty marketId argument falls back to the market id carried in the announcement.
            newsFeedModel.MarketID = string.IsNullOrEmpty(marketId) ? intradayAnnouncementModel.marketId : marketId;
            newsFeedModel.ID = intradayAnnouncementModel.productId;
            newsFeedModel.LanguageAsString = intradayAnnouncementModel.newsLang;
            newsFeedModel.TextBase64Encoded = intradayAnnouncementModel.text;
            newsFeedModel.UrlBase64Encoded = intradayAnnouncementModel.urlLink;
            newsFeedModel.Source = intradayAnnouncementModel.sourceId;
            // The time must match day/month/year hour:minute:second exactly. A mismatch throws
            // FormatException, which the calling loop logs before skipping the entry.
            newsFeedModel.ReceivedTime = DateTime.ParseExact(intradayAnnouncementModel.originalTime, "dd'/'MM'/'yyyy HH:mm:ss", null);
            return newsFeedModel;
        }

        /// <summary>
        /// This is an instance method, unlike the other converters, because it resolves the symbol
        /// through the manager's market structure service.
        /// </summary>
        private TradeFeedModel GetTradeFeedModel(intradaySymbolModel intradaySymbolModel, string productId, string marketId)
        {
            TradeFeedModel tradeFeedModel = new TradeFeedModel();
            tradeFeedModel.ID = productId;
            tradeFeedModel.MarketID = marketId;
            tradeFeedModel.ChangeDirection = intradaySymbolModel.changeDirection;
            tradeFeedModel.ChangePercentage = intradaySymbolModel.changePercentage;
            tradeFeedModel.Change = intradaySymbolModel.netChange;
            tradeFeedModel.TradePrice = intradaySymbolModel.absolutePrice;
            tradeFeedModel.Splits = (int)intradaySymbolModel.noOfDeals;
            tradeFeedModel.TradeQuantity = (long)intradaySymbolModel.quantity;
            tradeFeedModel.SequenceNumber = intradaySymbolModel.messageSeq;
            tradeFeedModel.ExecutionTime = DateTime.ParseExact(intradaySymbolModel.tradeTime, "dd'/'MM'/'yyyy HH:mm:ss", null);
            tradeFeedModel.Symbol = activeMQManager.MarketStructureService.GetSymbol(tradeFeedModel.ID, tradeFeedModel.MarketID);
            tradeFeedModel.IsAggregate = false;
            return tradeFeedModel;
        }

        /// <summary>
        /// Maps the market statistic to the current index value and the trade volume to total
        /// volume. It is used both to seed the running volume and to build each inserted model.
        /// </summary>
        private static IndexFeedModel GetIndexModel(indexIntradayModel indexModel, string indexId, string marketId)
        {
            IndexFeedModel indexFeedModel = new IndexFeedModel();
            indexFeedModel.ID = indexId;
            indexFeedModel.MarketID = marketId;
            indexFeedModel.IndexCurrentValue = indexModel.mrkStatis;
            indexFeedModel.TotalVolume = indexModel.tradeVolume;
            indexFeedModel.SequenceNumber = indexModel.messageSeq;
            indexFeedModel.MessageTime = DateTime.ParseExact(indexModel.dateTimeReceived, "dd'/'MM'/'yyyy HH:mm:ss", null);
            indexFeedModel.IsAggregate = false;
            return indexFeedModel;
        }



    }
}

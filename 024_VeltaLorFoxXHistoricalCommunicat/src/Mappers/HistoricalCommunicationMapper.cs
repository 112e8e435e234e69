/*
 * Converts history and intraday pricing records into the feed models the pricing layer uses.
 * Announcements become NewsFeedModel, symbol and index history become SymbolPriceFeedModel and
 * IndexFeedModel, and intraday records become TradeFeedModel or IndexFeedModel. Each method copies
 * fields across and parses a timestamp in the fixed form day/month/year hour:minute:second. The
 * only shared state is the market-structure service passed to the constructor, which the two trade
 * mappers use to attach a symbol. The four history mappers catch and log parse failures and keep
 * the default time, while the four today and intraday mappers let the exception reach the caller.
 */
using VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService;
using VeltaLor.FoxX.HistoricalCommunicationModule.PricingService;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using System;
using VeltaLor.Infrastructure;
using Microsoft.Practices.Prism.Logging;

namespace VeltaLor.FoxX.HistoricalCommunicationModule.Mappers
{
    public class HistoricalCommunicationMapper
    {
        /// <summary>
        /// Used only by the trade mappers, to resolve a symbol from a product ID and market ID.
        /// </summary>
        private readonly IMarketStructure _marketStructure;

        public HistoricalCommunicationMapper(IMarketStructure marketStructure)
        {
            _marketStructure = marketStructure;
        }

        /// <summary>
        /// The raw text and URL are stored twice: unchanged in the Base64 properties, and again
        /// through the facade's EscapeCharacters in Text and Url.
        /// </summary>
        public NewsFeedModel MapToHistoricalAnnouncementModel(MarketAnnouncementHistoryModel announcementHistoryModel)
        {
            var historicalAnnouncement = new NewsFeedModel()
            {
                MarketID = announcementHistoryModel.marketId,
                Source = announcementHistoryModel.sourceId,
                ID = announcementHistoryModel.productId,
                UrlBase64Encoded = announcementHistoryModel.urlLink,
                LanguageAsString = announcementHistoryModel.newsLang,
                TextBase64Encoded = announcementHistoryModel.text
            };
            // If the sequence-number assignment fails, the failure is logged and mapping continues
            // instead of aborting the whole announcement.
            try
            {
                historicalAnnouncement.SequenceNumber = announcementHistoryModel.messageSeq;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Active MQ , exception in GetAnnouncementHistoryModel when pasring SequenceNumber  , exception =" + ex,
                Category.Exception, Priority.High);
            }

            try
            {
                historicalAnnouncement.SequenceNumber = announcementHistoryModel.messageSeq;
                // The quoted slashes are literal, so the culture's date separator cannot change
                // the expected form, and HH is a 24-hour clock. A one-digit day or a missing
                // seconds part fails to match. A null or unmatched string throws, and ReceivedTime
                // is left at its default.
                historicalAnnouncement.ReceivedTime = DateTime.ParseExact(announcementHistoryModel.originalTime, "dd'/'MM'/'yyyy HH:mm:ss", null);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Active MQ , exception in GetAnnouncementHistoryModel when pasring dateTimeReceived " + announcementHistoryModel.originalTime + " with format 'dd'/'MM'/'yyyy HH:mm:ss, exception =" + ex,
               Category.Exception, Priority.High);
            }
            // This runs whether or not the parses above succeeded, so a record with a bad
            // timestamp still gets its text and URL.
            historicalAnnouncement.Text = InfrastructureFacade.Instance.EscapeCharacters(announcementHistoryModel.text);
            historicalAnnouncement.Url = InfrastructureFacade.Instance.EscapeCharacters(announcementHistoryModel.urlLink);
            return historicalAnnouncement;
        }


        /// <summary>
        /// Works like the market announcement mapper, but sets no MarketID or Source, so those stay
        /// at their defaults on the returned model.
        /// </summary>
        public NewsFeedModel MapToSourceHistoricalAnnouncementModel(SourceAnnouncementHistoryModel announcementHistoryModel)
        {
            var historicalAnnouncement = new NewsFeedModel()
            {
                ID = announcementHistoryModel.productId,
                UrlBase64Encoded = announcementHistoryModel.urlLink,
                LanguageAsString = announcementHistoryModel.newsLang,
                TextBase64Encoded = announcementHistoryModel.text
            };
            try
            {
                historicalAnnouncement.SequenceNumber = announcementHistoryModel.messageSeq;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Active MQ , exception in GetAnnouncementHistoryModel when pasring SequenceNumber  , exception =" + ex,
                Category.Exception, Priority.High);
            }

            try
            {
                historicalAnnouncement.SequenceNumber = announcementHistoryModel.messageSeq;
                // On a parse failure, ReceivedTime keeps its default while the sequence number
                // assigned just before it stays set.
                historicalAnnouncement.ReceivedTime = DateTime.ParseExact(announcementHistoryModel.originalTime, "dd'/'MM'/'yyyy HH:mm:ss", null);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Active MQ , exception in GetAnnouncementHistoryModel when pasring dateTimeReceived " + announcementHistoryModel.originalTime + " with format 'dd'/'MM'/'yyyy HH:mm:ss, exception =" + ex,
               Category.Exception, Priority.High);
            }
            historicalAnnouncement.Text = InfrastructureFacade.Instance.EscapeCharacters(announcementHistoryModel.text);
            historicalAnnouncement.Url = InfrastructureFacade.Instance.EscapeCharacters(announcementHistoryModel.urlLink);
            return historicalAnnouncement;
        }

        /// <summary>
        /// MarketID comes from the caller's argument. Every price and volume field is copied as is,
        /// with no defaulting.
        /// </summary>
        public SymbolPriceFeedModel MapToSymbolHistoryModel(SymbolsHistoryModel symbolHistoryDataModel, string marketId)
        {
            var historicalSymbolModel = new SymbolPriceFeedModel()
            {
                ID = symbolHistoryDataModel.productId,
                MarketID = marketId,
                ChangePercentage = symbolHistoryDataModel.changePercentage,
                HighPrice = symbolHistoryDataModel.hignPrice,
                LastPrice = symbolHistoryDataModel.lastPrice,
                LowPrice = symbolHistoryDataModel.lowPrice,
                NetChange = symbolHistoryDataModel.netChange,
                NetChangeDirection = symbolHistoryDataModel.netChangeDirection,
                NumberOfTrades = symbolHistoryDataModel.numberOfTrades,
                OpenPrice = symbolHistoryDataModel.openPrice,
                TotalTradeValue = symbolHistoryDataModel.totalTradeValue,
                TotalVolumeTraded = symbolHistoryDataModel.totalVolumeTraded,
                YesterdayClosingPrice = symbolHistoryDataModel.yesterdayClosingPrice,
                IndicativePrice = symbolHistoryDataModel.indicativePrice,
                IndicativeVolume = symbolHistoryDataModel.indicativeVolume
            };
            try
            {
                // A failed parse is logged, and the model is still returned with TradeTime at its
                // default value.
                historicalSymbolModel.TradeTime = DateTime.ParseExact(symbolHistoryDataModel.dateTimeReceived, "dd'/'MM'/'yyyy HH:mm:ss", null);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Active MQ , exception in GetSymbolHistoryModel when pasring dateTimeReceived " + symbolHistoryDataModel.dateTimeReceived + " with format 'dd'/'MM'/'yyyy HH:mm:ss' , exception =" + ex,
               Category.Exception, Priority.High);
            }
            return historicalSymbolModel;
        }

        /// <summary>
        /// Maps index history onto IndexFeedModel and marks it as aggregate. The market ID comes
        /// from the caller.
        /// </summary>
        public IndexFeedModel MapToIndexHistoryModel(IndicesHistoryModel indexHistoryModel, string marketId)
        {
            var historicalIndexModel = new IndexFeedModel()
            {
                ID = indexHistoryModel.itemId,
                MarketID = marketId,
                ChangeDirection = indexHistoryModel.changeDirection,
                HighPrice= indexHistoryModel.indexHight,
                LowPrice = indexHistoryModel.indexLow,
                IndexCurrentValue  = indexHistoryModel.mrkStatis,
                NetChange = indexHistoryModel.netChange,
                ChangePercent = indexHistoryModel.percentChange,
                InitialOpenValue = indexHistoryModel.todayInit,
                TotalValue = indexHistoryModel.tradeValue,
                TotalVolume = indexHistoryModel.tradeVolume,               
                PreviouslyClosed = indexHistoryModel.yesterdayClose,
                IsAggregate=true
            };
            try
            {
                // Same guarded parse as the symbol mapper. On failure MessageTime keeps its
                // default and the rest of the model is still returned.
                historicalIndexModel.MessageTime = DateTime.ParseExact(indexHistoryModel.datetimeReceived, "dd'/'MM'/'yyyy HH:mm:ss", null);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Active MQ , exception in GetIndexHistoryModel when pasring dateTimeReceived " + indexHistoryModel.datetimeReceived + " with format 'dd'/'MM'/'yyyy HH:mm:ss' , exception =" + ex,
               Category.Exception, Priority.High);
            }
            return historicalIndexModel;
        }

        /// <summary>
        /// Unlike the history mappers, the trade_time parse here is unguarded, so a null or
        /// unmatched string throws out of the method and no trade is returned. A null change
        /// percentage, net change or trade price becomes 0 instead of failing.
        /// </summary>
        public TradeFeedModel MapToTradesTodayModel(TodayTradesModel intradaySymbolModel, string marketId)
        {
            var trade = new TradeFeedModel()
            {
                ID = intradaySymbolModel.productId,
                MarketID = marketId,
                ChangeDirection = intradaySymbolModel.net_change_direction,
                ChangePercentage = intradaySymbolModel.change_percentage ?? 0,
                Change = intradaySymbolModel.net_change ?? 0,
                TradePrice = intradaySymbolModel.trade_price ?? 0,
                Splits = intradaySymbolModel.number_of_trades,
                TradeQuantity = intradaySymbolModel.trade_quantity,
                SequenceNumber = intradaySymbolModel.message_seq,
                ExecutionTime = DateTime.ParseExact(intradaySymbolModel.trade_time, "dd'/'MM'/'yyyy HH:mm:ss", null)
            };
            // The symbol is looked up after the initializer because the lookup needs ID and
            // MarketID already set on the trade.
            trade.Symbol = _marketStructure.GetSymbol(trade.ID, trade.MarketID);
            // A single trade for today is marked non-aggregate, unlike the intraday price bar
            // mapped below.
            trade.IsAggregate = false;
            return trade;
        }

        /// <summary>
        /// Every field comes from the record itself, with no market argument. A bad originalTime
        /// throws to the caller because nothing catches the exception here.
        /// </summary>
        public NewsFeedModel MapToNewsTodayModel(TodayNewsModel intradayAnnouncementModel)
        {
            return new NewsFeedModel
            {
                SequenceNumber = intradayAnnouncementModel.messageSeq,
                MarketID = intradayAnnouncementModel.marketId,
                ID = intradayAnnouncementModel.productId,
                LanguageAsString = intradayAnnouncementModel.newsLang,
                TextBase64Encoded = intradayAnnouncementModel.text,
                UrlBase64Encoded = intradayAnnouncementModel.urlLink,
                Source = intradayAnnouncementModel.sourceId,
                ReceivedTime = DateTime.ParseExact(intradayAnnouncementModel.originalTime, "dd'/'MM'/'yyyy HH:mm:ss", null)
            };
        }

        /// <summary>
        /// Builds an aggregate index entry from an intraday price record, with the close price
        /// serving as the current index value. The timestamp parse is unguarded and throws on a
        /// mismatch.
        /// </summary>
        public IndexFeedModel MapToIntradayIndexModel(IntradayPricesModel intradayMinxModel, string marketId, string noOfDays)
        {
            return new IndexFeedModel
            {
                ID = intradayMinxModel.itemID,
                MarketID = marketId,
                IndexCurrentValue = intradayMinxModel.closePrice,
                LowPrice = intradayMinxModel.lowPrice,
                HighPrice = intradayMinxModel.highPrice,
                InitialOpenValue = intradayMinxModel.openPrice,
                TotalVolume = intradayMinxModel.volume,
                MessageTime = DateTime.ParseExact(intradayMinxModel.tradeTime, "dd'/'MM'/'yyyy HH:mm:ss", null),
                IsAggregate = true
            };
        }

        /// <summary>
        /// Reads the same record type as the intraday index mapper but produces a trade bar. Null
        /// open, high, low or close prices become 0, and the volume becomes the trade quantity.
        /// </summary>
        public TradeFeedModel MapToIntradayTradeModel(IntradayPricesModel intradayTradesModel, string marketId)
        {
            var trade = new TradeFeedModel()
            {
                ID = intradayTradesModel.itemID,
                MarketID = marketId,
                ClosePrice = intradayTradesModel.closePrice ?? 0,
                HighPrice = intradayTradesModel.highPrice ?? 0,
                LowPrice = intradayTradesModel.lowPrice ?? 0,
                OpenPrice = intradayTradesModel.openPrice ?? 0,
                TradeQuantity = intradayTradesModel.volume,
                ExecutionTime = DateTime.ParseExact(intradayTradesModel.tradeTime, "dd'/'MM'/'yyyy HH:mm:ss", null),
            };
            // The symbol is resolved only after ID and MarketID are set, and the bar is marked
            // aggregate because it summarises many trades.
            trade.Symbol = _marketStructure.GetSymbol(trade.ID, trade.MarketID);
            trade.IsAggregate = true;
            return trade;
        }
    }
}

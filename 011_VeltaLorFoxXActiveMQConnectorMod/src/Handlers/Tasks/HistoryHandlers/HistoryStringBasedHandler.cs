/*
 * Downloads announcement, symbol-price and index history from the feed server as text over
 * ActiveMQ and stores each record through HistoricalDataService. Each Download method asks
 * HistoricalDataService for the newest stored date of its model type and passes it to the base
 * class's SendReceiveHistoryRequest, which builds and sends the request. It then reads the
 * returned consumer with RetrieveMessage, up to the end-of-history key, and hands the strings to a
 * parser. The overridden FillRequestTextMessageProperties adds a chunk size to the shared request
 * message and is called back by the base class while that message is built. Each parser splits the
 * text into lines and each line into '*'-separated fields, logging and skipping records it cannot
 * convert.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Apache.NMS;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.HistoryHandlers
{
    internal class HistoryStringBasedHandler : HistoryTaskHandler
    {
        public HistoryStringBasedHandler(ActiveMqManager activeMqManager, IConnection connection)
            : base(activeMqManager, connection)
        {
            // Sent as the chunk-size property of every request this handler builds, through
            // FillRequestTextMessageProperties below; it is a string because the property is set
            // with SetString.
            responseChunckSize = "1000";
        }

        public override void DownloadHistoricalAnnouncements()
        {
            try
            {
                // The latest announcement date already stored becomes the request's starting
                // point. Stored items are filtered by source id for Mediator sources and by market
                // id for Market sources. The quoted slashes in the format keep '/' literal
                // whatever the culture's date separator is.
                var consumer = SendReceiveHistoryRequest(AnnoucementsHistoryQueryTypeValue, HistoricalDataService.GetMaxDate<NewsFeedModel>(RequestType.MaxDateInFeedServer, new SearchCriteria()
                {
                    Source = SourceInfo.LogicalIdType == SourceInfo.IdType.Mediator ? SourceInfo.LogicalSourceId : null,
                    MarketId = SourceInfo.LogicalIdType == SourceInfo.IdType.Market ? SourceInfo.LogicalSourceId : null
                }), "dd'/'MM'/'yyyy HH:mm:ss");
                // RetrieveMessage is given the end-of-history key as the marker of the last reply,
                // and the strings it returns go to the parser.
                var announcementsHistoryStrings = RetrieveMessage<string>(consumer, EndHistoryMessageKey);
                HandleAnnouncementsHistory(announcementsHistoryStrings);
            }
            catch (Exception error)
            {
                // A failure while building, sending, receiving or parsing ends only this download;
                // DoTask goes on to the next one.
                InfrastructureFacade.Instance.HandleException(error);
            }
        }

        public override void DownloadHistoricalSymbolsPrices()
        {
            try
            {
                // Symbol prices are filtered by market id alone, since DoTask calls this only for
                // Market sources.
                var consumer = SendReceiveHistoryRequest(SymbolHistoryQueryTypeValue, HistoricalDataService.GetMaxDate<SymbolPriceFeedModel>(RequestType.MaxDateInFeedServer, new SearchCriteria()
                {
                    MarketId = SourceInfo.LogicalSourceId
                }), "dd'/'MM'/'yyyy HH:mm:ss");
                // Replies are read until the end-of-history key and then parsed as symbol lines.
                var symbolsHistoryStrings = RetrieveMessage<string>(consumer, EndHistoryMessageKey);
                HandleSymbolHistory(symbolsHistoryStrings);
            }
            catch (Exception error)
            {
                InfrastructureFacade.Instance.HandleException(error);
            }
        }

        public override void DownloadHistoricalIndices()
        {
            try
            {
                // Index history is filtered by market id, like symbol prices, and is only
                // requested for Market sources.
                var consumer = SendReceiveHistoryRequest(IndicexHistoryQueryTypeValue, HistoricalDataService.GetMaxDate<IndexFeedModel>(RequestType.MaxDateInFeedServer, new SearchCriteria()
                {
                    MarketId = SourceInfo.LogicalSourceId
                }), "dd'/'MM'/'yyyy HH:mm:ss");
                var indicesHistoryStrings = RetrieveMessage<string>(consumer, EndHistoryMessageKey);
                HandleIndexHistory(indicesHistoryStrings);
            }
            catch (Exception error)
            {
                InfrastructureFacade.Instance.HandleException(error);
            }
        }

        protected override void FillRequestTextMessageProperties()
        {
            base.FillRequestTextMessageProperties();
            // The base properties are set first, so the chunk size is added on top of the request
            // type and source id. Without this line the property is absent from every request made
            // by this handler.
            requestTextMessage.Properties.SetString(ChunkSizePropertyKey, responseChunckSize);
        }

        private void HandleAnnouncementsHistory(IEnumerable<string> announcementsHistoryStrings)
        {
            foreach (var announcementsHistoryString in announcementsHistoryStrings)
            {
                // One received string may hold many records, one per line. Both "\n" and "\r\n"
                // are separators, and empty entries are dropped, so a trailing newline produces no
                // empty record.
                foreach (var announcement in announcementsHistoryString.Split((new[] { "\n", "\r\n" }), StringSplitOptions.RemoveEmptyEntries))
                {
                    // Field layout: 0 market, 1 source, 2 language, 3 id, 4 Base64 text, 5 Base64
                    // URL, 7 received time, 8 sequence number; field 6 is not read.
                    var newsModel = announcement.Split((new[] { '*' }));
                    var newsFeedModel = new NewsFeedModel
                                            {
                                                MarketID = newsModel[0],
                                                Source = newsModel[1],
                                                LanguageAsString = newsModel[2],
                                                ID = newsModel[3],
                                                TextBase64Encoded = newsModel[4],
                                                UrlBase64Encoded = newsModel[5],
                                            };
                    try
                    {
                        // With a null provider ParseExact uses the current culture. The pattern
                        // needs two-digit day and month and 24-hour time, so a single-digit day
                        // fails and the record is skipped.
                        newsFeedModel.ReceivedTime = DateTime.ParseExact(newsModel[7], "dd'/'MM'/'yyyy HH:mm:ss", null);
                        newsFeedModel.SequenceNumber = Int64.Parse(newsModel[8]);
                    }
                    catch (Exception exception)
                    {
                        // The whole received string, not just the failing line, goes to
                        // History_Errors.log, and the loop moves to the next line.
                        activeMQManager.Logger.Log(string.Format("{0}{1}{2}{3}", "ANNOUCEMENTS_HISTORY: Error in News history message transformation, Message: ", announcementsHistoryString, "Exception: ", exception == null ? null : exception.ToString()), Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.Medium, logFileName + "_Errors.log");
                        continue;
                    }
                    // Only records whose time and sequence number both parsed are stored.
                    HistoricalDataService.InsertItem(newsFeedModel, RequestType.MaxDateInFeedServer, (string[])null);
                }
            }
        }

        private void HandleSymbolHistory(IEnumerable<string> symbolsHistoryStrings)
        {
            foreach (var symbolsHistoryString in symbolsHistoryStrings)
            {
                foreach (var symbol in symbolsHistoryString.Split((new[] { "\n", "\r\n" }), StringSplitOptions.RemoveEmptyEntries))
                {
                    // Field layout: 0 market, 1 id, 3 change percent, 4 trade time, 5 high, 6
                    // last, 7 low, 8 net change, 9 direction, 10 trades, 11 open, 12 traded value,
                    // 13 volume, 14 previous close, then optional 15 indicative price and 16
                    // indicative volume; field 2 is not read.
                    var symbolInfoArray = symbol.Split((new[] { '*' }));
                    var symbolFeedModel = new SymbolPriceFeedModel()
                    {
                        MarketID = symbolInfoArray[0],
                        ID = symbolInfoArray[1],
                        NetChangeDirection = symbolInfoArray[9]
                    };
                    try
                    {
                        // An empty field leaves the value null rather than zero. Decimals are
                        // parsed with the invariant culture, so '.' is the decimal point, while
                        // the int and long fields below use the current culture.
                        symbolFeedModel.ChangePercentage = !string.IsNullOrEmpty(symbolInfoArray[3]) ? decimal.Parse(symbolInfoArray[3], CultureInfo.InvariantCulture) : (Decimal?)null;
                        symbolFeedModel.HighPrice = !string.IsNullOrEmpty(symbolInfoArray[5]) ? decimal.Parse(symbolInfoArray[5], CultureInfo.InvariantCulture) : (Decimal?)null;
                        symbolFeedModel.LastPrice = !string.IsNullOrEmpty(symbolInfoArray[6]) ? decimal.Parse(symbolInfoArray[6], CultureInfo.InvariantCulture) : (Decimal?)null;
                        symbolFeedModel.LowPrice = !string.IsNullOrEmpty(symbolInfoArray[7]) ? decimal.Parse(symbolInfoArray[7], CultureInfo.InvariantCulture) : (Decimal?)null;
                        symbolFeedModel.NetChange = !string.IsNullOrEmpty(symbolInfoArray[8]) ? decimal.Parse(symbolInfoArray[8], CultureInfo.InvariantCulture) : (Decimal?)null;
                        symbolFeedModel.NumberOfTrades = !string.IsNullOrEmpty(symbolInfoArray[10]) ? int.Parse(symbolInfoArray[10]) : (int?)null;
                        symbolFeedModel.OpenPrice = !string.IsNullOrEmpty(symbolInfoArray[11]) ? decimal.Parse(symbolInfoArray[11], CultureInfo.InvariantCulture) : (Decimal?)null;
                        symbolFeedModel.TotalTradeValue = !string.IsNullOrEmpty(symbolInfoArray[12]) ? decimal.Parse(symbolInfoArray[12], CultureInfo.InvariantCulture) : (Decimal?)null;
                        symbolFeedModel.TotalVolumeTraded = !string.IsNullOrEmpty(symbolInfoArray[13]) ? long.Parse(symbolInfoArray[13]) : (long?)null;
                        symbolFeedModel.YesterdayClosingPrice = !string.IsNullOrEmpty(symbolInfoArray[14]) ? decimal.Parse(symbolInfoArray[14], CultureInfo.InvariantCulture) : (Decimal?)null;
                        // The trade time is parsed last, so a bad time still rejects a line whose
                        // prices were all valid.
                        symbolFeedModel.TradeTime = DateTime.ParseExact(symbolInfoArray[4], "dd'/'MM'/'yyyy HH:mm:ss", null);

                        // A 15-field line stops at the previous close. A 16-field line reads
                        // IndicativePrice and leaves IndicativeVolume null, and a line with 17 or
                        // more fields reads both.
                        if(symbolInfoArray.Length > 15)
                        {
                            symbolFeedModel.IndicativePrice = !string.IsNullOrEmpty(symbolInfoArray[15]) ? decimal.Parse(symbolInfoArray[15], CultureInfo.InvariantCulture) : (Decimal?)null;
                            symbolFeedModel.IndicativeVolume = symbolInfoArray.Length > 16 && !string.IsNullOrEmpty(symbolInfoArray[16]) ? long.Parse(symbolInfoArray[16]) : (long?)null;
                        }

                    }
                    catch (Exception exception)
                    {
                        // As with announcements, the whole received string is logged and the next
                        // line is tried.
                        activeMQManager.Logger.Log(string.Format("{0}{1}{2}{3}", "SYMBOL_HISTORY: Error in symbol history message transformation, Message: ", symbolsHistoryString, "Exception: ", exception == null ? null : exception.ToString()), Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.Medium, logFileName + "_Errors.log");
                        continue;
                    }
                    // Reached only when every numeric and time field converted.
                    HistoricalDataService.InsertItem(symbolFeedModel, RequestType.MaxDateInFeedServer, (string[])null);
                }
            }
        }

        private void HandleIndexHistory(IEnumerable<string> indicesHistoryStrings)
        {
            foreach (var indicesHistoryString in indicesHistoryStrings)
            {
                foreach (var indexAsString in indicesHistoryString.Split((new[] { "\n", "\r\n" }), StringSplitOptions.RemoveEmptyEntries))
                {
                    try
                    {
                        // The split happens inside the try here, so a line with too few fields is
                        // logged and skipped instead of ending the whole download.
                        var indexInfoArray = indexAsString.Split((new[] { '*' }));
                        // Field layout: 0 market, 1 id, 3 direction, 4 message time, and 5 through
                        // 13 the numeric values in the order assigned below; field 2 is not read.
                        // Every index from history is marked as aggregate.
                        var newIndex = new IndexFeedModel()
                        {
                            MarketID = indexInfoArray[0],
                            ID = indexInfoArray[1],
                            ChangeDirection = indexInfoArray[3],
                            IsAggregate = true,
                            HighPrice = !string.IsNullOrEmpty(indexInfoArray[5]) ? decimal.Parse(indexInfoArray[5], CultureInfo.InvariantCulture) : (Decimal?)null,
                            LowPrice = !string.IsNullOrEmpty(indexInfoArray[6]) ? decimal.Parse(indexInfoArray[6], CultureInfo.InvariantCulture) : (Decimal?)null,
                            IndexCurrentValue = !string.IsNullOrEmpty(indexInfoArray[7]) ? decimal.Parse(indexInfoArray[7], CultureInfo.InvariantCulture) : (Decimal?)null,
                            NetChange = !string.IsNullOrEmpty(indexInfoArray[8]) ? decimal.Parse(indexInfoArray[8], CultureInfo.InvariantCulture) : (Decimal?)null,
                            ChangePercent = !string.IsNullOrEmpty(indexInfoArray[9]) ? decimal.Parse(indexInfoArray[9], CultureInfo.InvariantCulture) : (Decimal?)null,
                            InitialOpenValue = !string.IsNullOrEmpty(indexInfoArray[10]) ? decimal.Parse(indexInfoArray[10], CultureInfo.InvariantCulture) : (Decimal?)null,
                            TotalValue = !string.IsNullOrEmpty(indexInfoArray[11]) ? decimal.Parse(indexInfoArray[11], CultureInfo.InvariantCulture) : (Decimal?)null,
                            TotalVolume = !string.IsNullOrEmpty(indexInfoArray[12]) ? decimal.Parse(indexInfoArray[12], CultureInfo.InvariantCulture) : (Decimal?)null,
                            PreviouslyClosed = !string.IsNullOrEmpty(indexInfoArray[13]) ? decimal.Parse(indexInfoArray[13], CultureInfo.InvariantCulture) : (Decimal?)null,
                            MessageTime = DateTime.ParseExact(indexInfoArray[4], "dd'/'MM'/'yyyy HH:mm:ss", null)
                        };
                        // Because the insert is inside the try, an exception it throws is logged
                        // like a parse error and the next line still runs.
                        HistoricalDataService.InsertItem(newIndex, RequestType.MaxDateInFeedServer, (string[])null);
                    }
                    catch (Exception exception)
                    {
                        activeMQManager.Logger.Log(string.Format("{0}{1}{2}{3}", "INDICES_HISTORY: Error in Minx history message transformation, Message: ", indicesHistoryString, "Exception: ", exception == null ? null : exception.ToString()), Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.Medium, logFileName + "_Errors.log");
                    }
                }
            }
        }
    }
}

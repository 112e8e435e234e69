/*
 * Fetches intraday trades and then intraday index data over ActiveMQ request/response, and stores
 * the parsed replies as intraday history. Each request builds a new text message in the inherited
 * requestTextMessage field on the inherited session, so the session must already be open, as the
 * base DoTask arranges, and the two requests must not overlap. The message is tagged with the feed
 * group, given the shared request properties and then given its message type. Each reply is split
 * into lines of star-separated fields and each line becomes one feed model. A line that fails to
 * parse or insert is logged and skipped, and the rest still run.
 */
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using System;
using System.Globalization;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayHandlers
{
    /// <summary>
    /// Provides common intraday functionality for context specific base handler
    /// </summary>
    internal class IntradayStringBasedHandler : IntradayTaskHandler
    {
        /// <summary>
        /// Values written under MessageTypeKey; the value chooses whether the reply carries trades
        /// or index data.
        /// </summary>
        protected const string TradesIntradayMessageTypeValue = "TRADES";
        protected const string IndicesIntradayMessageTypeValue = "MINX";
        /// <summary>
        /// Any reply line that contains this text marks the end of the data and is skipped, not
        /// parsed.
        /// </summary>
        protected const string EndIntradayMessageKey = "END_OF_INTRADAY";

        /// <summary>
        /// Instantiates new intraday task handler
        /// </summary>
        /// <param name="activeMqManager"></param>
        /// <param name="connection"></param>
        public IntradayStringBasedHandler(ActiveMqManager activeMqManager, IConnection connection)
            : base(activeMqManager, connection)
        {
        }

        /// <summary>
        /// Downloads intraday data from and context specific source 
        /// </summary>
        public override void DownloadIntradayData()
        {
            // Runs in sequence, trades first; both calls overwrite the same requestTextMessage
            // field.
            DownloadIntradayTrades();
            DownloadIntradayIndices();
        }

        /// <summary>
        /// Downloads intraday trades from the source
        /// </summary>
        private void DownloadIntradayTrades()
        {
            requestTextMessage = session.CreateTextMessage();
            activeMQManager.AddMessageGroup(SourceInfo.FeedGroupId, requestTextMessage);
            // Adds the intraday request type, the source or market id and, when intraday history
            // exists, the later of the latest stored trade and index dates, so the request can be
            // limited to newer data.
            FillRequestTextMessageProperties();
            requestTextMessage.Properties.SetString(MessageTypeKey, TradesIntradayMessageTypeValue);
            // A null reply skips handling, so nothing is inserted for that request.
            var intradayTrades = DoRequestResponse(false, requestTextMessage);
            if (intradayTrades != null) HandleTradesIntradayData(intradayTrades.Text);
        }

        /// <summary>
        /// Downloads intraday indices from the source
        /// </summary>
        private void DownloadIntradayIndices()
        {
            requestTextMessage = session.CreateTextMessage();
            activeMQManager.AddMessageGroup(SourceInfo.FeedGroupId, requestTextMessage);
            FillRequestTextMessageProperties();
            requestTextMessage.Properties.SetString(MessageTypeKey, IndicesIntradayMessageTypeValue);
            var intradayIndices = DoRequestResponse(false, requestTextMessage);
            if (intradayIndices != null) HandleIndicesIntradayData(intradayIndices.Text);
        }

        /// <summary>
        /// Insert intraday trades into DB
        /// </summary>
        /// <param name="intradayTradesMessage"></param>
        private void HandleTradesIntradayData(string intradayTradesMessage)
        {
            // Handles both Unix and Windows line endings; RemoveEmptyEntries drops blank lines, so
            // an empty reply inserts nothing.
            var messages = intradayTradesMessage.Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var message in messages)
            {
                if (message.Contains(EndIntradayMessageKey)) continue;
                try
                {
                    // Expects eight fields: market id, id, time as dd/MM/yyyy HH:mm:ss, open,
                    // high, low, close and quantity, e.g. M*X*time*1.5*1.7*1.4*1.6*200. A line
                    // with fewer fields throws IndexOutOfRangeException and is caught below.
                    // Prices use the invariant culture, so '.' is the decimal separator. The
                    // quoted '/' in the time format is a literal slash whatever the current
                    // culture.
                    var parsedMessage = message.Split('*');
                    var trade = new TradeFeedModel
                    {
                        MarketID = parsedMessage[0],
                        ID = parsedMessage[1],
                        IsAggregate = true,
                        ExecutionTime = DateTime.ParseExact(parsedMessage[2], "dd'/'MM'/'yyyy HH:mm:ss", null),
                        OpenPrice = decimal.Parse(parsedMessage[3], CultureInfo.InvariantCulture),
                        HighPrice = decimal.Parse(parsedMessage[4], CultureInfo.InvariantCulture),
                        LowPrice = decimal.Parse(parsedMessage[5], CultureInfo.InvariantCulture),
                        ClosePrice = decimal.Parse(parsedMessage[6], CultureInfo.InvariantCulture),
                        TradeQuantity = long.Parse(parsedMessage[7]),
                        Symbol = activeMQManager.MarketStructureService.GetSymbol(parsedMessage[1], parsedMessage[0])
                    };

                    HistoricalDataService.InsertItem(trade, RequestType.Intraday);
                }
                catch (Exception e)
                {
                    // Written to "Intraday_Errors.log", since logFileName comes from the base
                    // class; the failed line is included so it can be checked.
                    activeMQManager.Logger.Log("TRADES_INTRADAY: Error in trades intraday message transformation, Message: " + message + "Exception: " + e,
                        Category.Debug, Priority.Medium, logFileName + "_Errors.log");
                }
            }
        }

        /// <summary>
        /// Insert intraday indices into DB
        /// </summary>
        /// <param name="intradayIndicesMessage"></param>
        private void HandleIndicesIntradayData(string intradayIndicesMessage)
        {
            var messages = intradayIndicesMessage.Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var message in messages)
            {
                if (message.Contains(EndIntradayMessageKey)) continue;
                try
                {
                    // Same first three fields as trades, then open, high, low, current value and
                    // total volume. An empty numeric field becomes null instead of failing, e.g.
                    // M*X*time**1.7*1.4*1.6* gives a null open and a null volume. No symbol is
                    // looked up for indices.
                    var parsedMessage = message.Split('*');
                    var index = new IndexFeedModel
                    {
                        MarketID = parsedMessage[0],
                        ID = parsedMessage[1],
                        IsAggregate = true,
                        MessageTime = DateTime.ParseExact(parsedMessage[2], "dd'/'MM'/'yyyy HH:mm:ss", null),
                        InitialOpenValue = !string.IsNullOrEmpty(parsedMessage[3]) ? decimal.Parse(parsedMessage[3], CultureInfo.InvariantCulture) : (decimal?)null,
                        HighPrice = !string.IsNullOrEmpty(parsedMessage[4]) ? decimal.Parse(parsedMessage[4], CultureInfo.InvariantCulture) : (decimal?)null,
                        LowPrice = !string.IsNullOrEmpty(parsedMessage[5]) ? decimal.Parse(parsedMessage[5], CultureInfo.InvariantCulture) : (decimal?)null,
                        IndexCurrentValue = !string.IsNullOrEmpty(parsedMessage[6]) ? decimal.Parse(parsedMessage[6], CultureInfo.InvariantCulture) : (decimal?)null,
                        TotalVolume = !string.IsNullOrEmpty(parsedMessage[7]) ? decimal.Parse(parsedMessage[7], CultureInfo.InvariantCulture) : (decimal?)null
                    };

                    HistoricalDataService.InsertItem(index, RequestType.Intraday);
                }
                catch (Exception e)
                {
                    activeMQManager.Logger.Log("MINX_INTRADAY: Error in indices intraday message transformation, Message: " + message + "Exception: " + e,
                        Category.Debug, Priority.Medium, logFileName + "_Errors.log");
                }
            }
        }
    }
}

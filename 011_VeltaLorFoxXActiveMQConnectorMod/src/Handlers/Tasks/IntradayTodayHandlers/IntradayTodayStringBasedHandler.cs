/*
 * Downloads the current day's intraday trades, index (MINX) and news records for one source and
 * inserts them into the historical data service. It first fetches three service catalogs,
 * unencrypted, on a separate session and keeps the indexed field mapping for each message type.
 * Then, for each type, it sends a chunked request from the stored sequence, streams the string
 * replies, splits them into lines, and maps each '*'-separated line onto a feed model by catalog
 * field index through reflection. Only records between the last stored sequence and the first live
 * sequence are inserted. A catalog that does not answer throws and stops the whole download.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.FoxX.ActiveMQConnectorModule.Configuration;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Management;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayTodayHandlers
{
    internal class IntradayTodayStringBasedHandler : IntradayTodayTaskHandler
    {
        /// <summary>
        /// This is the same manager the base holds in activeMQManager; the constructor stores it in
        /// both fields.
        /// </summary>
        protected ActiveMqManager ActiveMqManager;
        /// <summary>
        /// Keyed by the catalog message types (INTRADAY_TRADES, INTRADAY_MINX, INTRADAY_NEWS) and
        /// filled only by RequestTodayIntradayCatalog. A type with no entry makes every line of
        /// that type fail to map.
        /// </summary>
        private readonly Dictionary<String, VeltaLor.FoxX.ActiveMQConnectorModule.Configuration.Message> catalogMappingDictionary;

        protected const string MessageSequenceKey = "MESSAGE_SEQUENCE";
        /// <summary>
        /// The reply property that RetrieveMessage treats as the end of the stream.
        /// </summary>
        protected const string EndIntradayTodayMessageKey = "END_OF_INTRADAY";
        /// <summary>
        /// These MESSAGE_TYPE values go in data requests, while the INTRADAY_ keys below are used
        /// for catalog requests and lookups.
        /// </summary>
        protected const string TradesTIDMessageTypeValue = "TRADES";
        protected const string IndicesTIDMessageTypeValue = "MINX";
        protected const string NewsTIDMessageTypeValue = "NEWS";
        private const string indicesCatalogMessageTypeKey = "INTRADAY_MINX";
        private const string tradesCatalogMessageTypeKey = "INTRADAY_TRADES";
        private const string newsCatalogMessageTypeKey = "INTRADAY_NEWS";

        public IntradayTodayStringBasedHandler(ActiveMqManager activeMqManager, IConnection connection)
          : base(activeMqManager, connection)
        {
            // Each data request asks the server for chunks of 500, sent as CHUNK_SIZE.
            this.responseChunckSize = "500";
            this.ActiveMqManager = activeMqManager;
            this.catalogMappingDictionary = new Dictionary<string, VeltaLor.FoxX.ActiveMQConnectorModule.Configuration.Message>();
        }

        public override void DownloadIntradayToday()
        {
            //download catalogs
            RequestTodayIntradayCatalog(tradesCatalogMessageTypeKey);
            // All three catalogs are loaded before any download, because the Get*Object mappers
            // read catalogMappingDictionary.
            RequestTodayIntradayCatalog(indicesCatalogMessageTypeKey);
            RequestTodayIntradayCatalog(newsCatalogMessageTypeKey);
            // The downloads run one after another, and each replaces requestTextMessage before the
            // next starts, so they must not overlap.
            DownloadIntradayTodayTrades();
            DownloadIntradayTodayIndices();
            DownloadIntradayTodayAnnouncements();
        }

        private void RequestTodayIntradayCatalog(String messageType)
        {
            // Because we want the catalog also are requested as unencrypted we need new session, and producers and consumer
            ISession responseSession = connection.CreateSession();
            var queue = new ActiveMQQueue("request-response-queue");
            var responseTempQueue = responseSession.CreateTemporaryQueue();
            var producer = responseSession.CreateProducer(queue);
            var consumer = responseSession.CreateConsumer(responseTempQueue);
            var textMessage = responseSession.CreateTextMessage();
            ActiveMQTextMessage resposeMessage;
            try
            {
            textMessage.Properties.SetString(RequestTypePropertyKey, "SC");
            textMessage.Properties.SetBool("ENCRYPTED", false);
            textMessage.Properties.SetString("TOPIC_NAME", SourceInfo.TopicName);
            textMessage.Properties.SetString("SC_QUERY_TYPE", "MESSAGE_SC_REQUEST");
            textMessage.Properties.SetString(MessageTypeKey, messageType);
            // The catalog request joins the source's message group, as the data requests do.
            activeMQManager.AddMessageGroup(SourceInfo.FeedGroupId, textMessage);

            textMessage.NMSReplyTo = responseTempQueue;
            textMessage.NMSCorrelationID = ActiveMqManager.CorrelationIdCounter;
            producer.Send(textMessage);

            // The wait uses the catalog timeout, not the general message timeout; a timeout gives
            // null.
            resposeMessage = (ActiveMQTextMessage)consumer.Receive(ActiveMqManager.CatalogTimeOutSpan);
            }
            finally
            {
                consumer.Close();
                // The nested finally closes the session even if deleting the temporary queue
                // throws.
                try
                {
                    responseTempQueue.Delete();
                }
                finally
                {
                    responseSession.Close();
                }
            }
            // With no catalog the mapping cannot be built, so the exception ends
            // DownloadIntradayToday before any later catalog or download runs.
            if (resposeMessage == null)
            {
                ActiveMqManager.Logger.Log("For Topic  " + SourceInfo.TopicName + ": " + SourceInfo.LogicalSourceId + " and Message " + messageType + " From: " + ActiveMqManager.FeedServerInfo.Url + " The Catalog cannot be null. In order to proceed with Fox the catalog must have a value. the request sent is: " + textMessage, Category.Debug, Priority.Low, "PRICING_SERVER_CATALOG.LOG");
                throw new InvalidOperationException("The Catalog cannot be null. In order to proceed with Fox the catalog must have a value.");
            }
            ActiveMqManager.Logger.Log(" Catalog returned For Topic " + SourceInfo.TopicName + ": " + SourceInfo.LogicalSourceId + " and Message " + messageType + " From: " + ActiveMqManager.FeedServerInfo.Url + " With request : " + textMessage + " \n " + resposeMessage.Text, Category.Debug, Priority.Low, "PRICING_SERVER_CATALOG.LOG");
            var xmlModel = ActiveMqManager.GetCatalog(resposeMessage.Text);
            if (xmlModel != null && xmlModel.serviceCatalog != null)
            {
                // Only the first service catalog in the reply is used.
                var retrivedMessage = BaseTopicSubscriber.GetIndexedMessage(SourceInfo.TopicName, messageType, xmlModel.serviceCatalog.FirstOrDefault());
                // Dictionary.Add throws if this type is already present, so a second catalog load
                // on the same instance fails here.
                catalogMappingDictionary.Add(messageType, retrivedMessage);
            }
        }

        protected override void FillRequestTextMessageProperties()
        {
            base.FillRequestTextMessageProperties();
            // TodayIntradayRequestType comes from the inherited class; this handler adds only the
            // chunk size to the common properties.
            requestTextMessage.Properties.SetString(RequestTypePropertyKey, TodayIntradayRequestType);
            requestTextMessage.Properties.SetString(ChunkSizePropertyKey, responseChunckSize);
        }

        private void DownloadIntradayTodayTrades()
        {
            // Trades are skipped entirely when no stored sequence exists for them.
            if (!SourceFeedMessageTypesSequences.ContainsKey(FeedMessageTypes.TradeFeedMessages)) return;
            // A fresh message is created for each download, because DoRequest and the lazy
            // RetrieveMessage work through this field.
            requestTextMessage = session.CreateTextMessage();
            activeMQManager.AddMessageGroup(SourceInfo.FeedGroupId, requestTextMessage);
            FillTradesRequestMsg();
            var consumer = DoRequest(false, requestTextMessage);
            // res is lazy: replies are read only when HandleTradesIntradayToday enumerates it,
            // after GetNextFeedSequeces has run.
            var res = RetrieveMessage<String>(consumer, EndIntradayTodayMessageKey);
            var lastFeedSequence = SourceFeedMessageTypesSequences[FeedMessageTypes.TradeFeedMessages];
            var nextFeedSequences = this.GetNextFeedSequeces();
            // On a null result the method returns without enumerating res, so no reply is read.
            if (nextFeedSequences == null) return;
            var feedFirstSequence = nextFeedSequences[FeedMessageTypes.TradeFeedMessages];
            HandleTradesIntradayToday(res, lastFeedSequence, feedFirstSequence);
        }

        private void DownloadIntradayTodayIndices()
        {
            if (!SourceFeedMessageTypesSequences.ContainsKey(FeedMessageTypes.MarketStatisticsFeedMessages)) return;
            requestTextMessage = session.CreateTextMessage();
            activeMQManager.AddMessageGroup(SourceInfo.FeedGroupId, requestTextMessage);
            FillIndicesRequestMsg();
            var consumer = DoRequest(false, requestTextMessage);
            var res = RetrieveMessage<String>(consumer, EndIntradayTodayMessageKey);
            var lastFeedSequence = SourceFeedMessageTypesSequences[FeedMessageTypes.MarketStatisticsFeedMessages];
            var nextFeedSequences = this.GetNextFeedSequeces();
            if (nextFeedSequences == null) return;
            var feedFirstSequence = nextFeedSequences[FeedMessageTypes.MarketStatisticsFeedMessages];
            HandleIndicesIntradayToday(res, lastFeedSequence, feedFirstSequence);
        }

        private void DownloadIntradayTodayAnnouncements()
        {
            // Unlike trades and indices there is no key check, so SourceFeedMessageTypesSequences
            // must contain NewsFeedMessages, or the sequence lookups throw.
            requestTextMessage = session.CreateTextMessage();
            activeMQManager.AddMessageGroup(SourceInfo.FeedGroupId, requestTextMessage);
            FillNewsRequestMsg();
            var consumer = DoRequest(false, requestTextMessage);
            var res = RetrieveMessage<String>(consumer, EndIntradayTodayMessageKey);
            var lastFeedSequence = SourceFeedMessageTypesSequences[FeedMessageTypes.NewsFeedMessages];
            var nextFeedSequences = this.GetNextFeedSequeces();
            if (nextFeedSequences == null) return;
            var feedFirstSequence = nextFeedSequences[FeedMessageTypes.NewsFeedMessages];
            HandleAnnouncementsIntradayToday(res, lastFeedSequence, feedFirstSequence);
        }

        private void FillTradesRequestMsg()
        {
            // Common properties are set first, then the type-specific ones, on the same
            // requestTextMessage.
            FillRequestTextMessageProperties();
            requestTextMessage.Properties.SetString(MessageTypeKey, TradesTIDMessageTypeValue);
            requestTextMessage.Properties.SetString(MarketIdPropertyKey, SourceInfo.LogicalSourceId);
            requestTextMessage.Properties.SetString(MessageSequenceKey, SourceFeedMessageTypesSequences[FeedMessageTypes.TradeFeedMessages].ToString() ?? "");
        }

        private void FillIndicesRequestMsg()
        {
            FillRequestTextMessageProperties();
            requestTextMessage.Properties.SetString(MessageTypeKey, IndicesTIDMessageTypeValue);
            requestTextMessage.Properties.SetString(MarketIdPropertyKey, SourceInfo.LogicalSourceId);
            requestTextMessage.Properties.SetString(MessageSequenceKey, SourceFeedMessageTypesSequences[FeedMessageTypes.MarketStatisticsFeedMessages].ToString() ?? "");

        }

        private void FillNewsRequestMsg()
        {
            FillRequestTextMessageProperties();
            requestTextMessage.Properties.SetString(MessageTypeKey, NewsTIDMessageTypeValue);
            requestTextMessage.Properties.SetString(MessageSequenceKey, SourceFeedMessageTypesSequences[FeedMessageTypes.NewsFeedMessages].ToString() ?? "");
            // The id goes under MARKET_ID when LogicalIdType is MarketId, and otherwise under
            // SOURCE_ID.
            requestTextMessage.Properties.SetString(SourceInfo.LogicalIdType == SourceInfo.IdType.MarketId ? MarketIdPropertyKey : SourceIdKey, SourceInfo.LogicalSourceId);
            if (SourceInfo.Categories != null)
            {
                // For categories A and B this yields "A,B,", trailing comma included.
                var categories = SourceInfo.Categories.Aggregate("", (current, category) => current + (category + ",")); //Categories split by ','
                requestTextMessage.Properties.SetString(CategoriesKey, categories);
            }

        }

        private void HandleTradesIntradayToday(IEnumerable<string> intradayTodayTradesMessages, long lastFeedSequence, long feedFirstSequence)
        {
            foreach (var singletradesMessage in intradayTodayTradesMessages) //0.5 mb may contain 200 trades, need to split for each trade message 
            {
                // One reply can hold many records, one per line, and blank lines are dropped.
                var tradesMessage = singletradesMessage.Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in tradesMessage)
                {
                    var tradeFeedModel = GetTradesObject(item);
                    if (tradeFeedModel != null)
                    {
                        // The record must be after the last stored sequence and before the first
                        // live one. For example, with last 100 and first 150, sequences 101 to 149
                        // are inserted and 100 and 150 are skipped. A zero on either side removes
                        // that bound.
                        if (tradeFeedModel.SequenceNumber > lastFeedSequence || lastFeedSequence == 0) //avoid duplicates since first we saved eod and than we brought intraday   
                            if (tradeFeedModel.SequenceNumber < feedFirstSequence || feedFirstSequence == 0) //avoid duplicates since first we brought inetraday than we started to recieve live message
                                HistoricalDataService.InsertItem(tradeFeedModel, RequestType.HandleStreamingMessage, null);
                    }
                }
            }
        }

        private void HandleIndicesIntradayToday(IEnumerable<string> intradayTodayIndicesMessages, long lastFeedSequence, long feedFirstSequence)
        {
            foreach (var singleIndexMessage in intradayTodayIndicesMessages) //0.5 mb may contain 200 trades, need to split for each trade message 
            {
                var indexMessage = singleIndexMessage.Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in indexMessage)
                {
                    var indexFeedModel = GetIndexObject(item);
                    if (indexFeedModel != null)
                    {
                        // Same sequence window as for trades.
                        if (indexFeedModel.SequenceNumber > lastFeedSequence || lastFeedSequence == 0) //avoid duplicates since first we saved eod and than we brought intraday  
                            if (indexFeedModel.SequenceNumber < feedFirstSequence || feedFirstSequence == 0) //avoid duplicates since first we brought inetraday than we started to recieve live message
                                HistoricalDataService.InsertItem(indexFeedModel, RequestType.HandleStreamingMessage, null);
                    }
                }
            }
        }

        private void HandleAnnouncementsIntradayToday(IEnumerable<string> intradayTodayNewsMessages, long lastFeedSequence, long feedFirstSequence)
        {
            foreach (var singleNewsMessage in intradayTodayNewsMessages) //0.5 mb may contain 200 trades, need to split for each trade message 
            {
                var newsMessage = singleNewsMessage.Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in newsMessage)
                {
                    var newsFeedModel = GetNewsObject(item);
                    if (newsFeedModel != null)
                    {
                        // Same sequence window as for trades.
                        if (newsFeedModel.SequenceNumber > lastFeedSequence || lastFeedSequence == 0) //avoid duplicates since first we saved eod and than we brought intraday   
                            if (newsFeedModel.SequenceNumber < feedFirstSequence || feedFirstSequence == 0) //avoid duplicates since first we brought inetraday than we started to recieve live message
                                HistoricalDataService.InsertItem(newsFeedModel, RequestType.HandleStreamingMessage, null);
                    }
                }
            }
        }

        private TradeFeedModel GetTradesObject(string tradeMsg)
        {
            try
            {
                var tradeObj = new TradeFeedModel();
                // Without a loaded catalog this lookup throws; the catch below logs it and returns
                // null, so the line is skipped.
                var mappingDic = this.catalogMappingDictionary[tradesCatalogMessageTypeKey];
                MapMessageToObject(tradeMsg, tradesCatalogMessageTypeKey, tradeObj, mappingDic);
                // The symbol is resolved only after mapping, because it needs the mapped ID and
                // MarketID.
                tradeObj.Symbol = this.activeMQManager.MarketStructureService.GetSymbol(tradeObj.ID, tradeObj.MarketID);
                return tradeObj;
            }
            catch (Exception ex)
            {
                // Any failure drops just this line; the caller ignores null and goes on with the
                // next.
                this.activeMQManager.Logger.Log("TRADES_TODAY_INTRADAY: Error in trades intraday message transformation, Message: " + tradeMsg + "Exception: " + ex, Category.Debug, Priority.Medium, logFileName + "_Errors.log");
                return null;
            }
        }

        private IndexFeedModel GetIndexObject(string indexMsg)
        {
            try
            {
                var indexObj = new IndexFeedModel();
                var mappingDic = this.catalogMappingDictionary[indicesCatalogMessageTypeKey];
                MapMessageToObject(indexMsg, indicesCatalogMessageTypeKey, indexObj, mappingDic);
                return indexObj;
            }
            catch (Exception ex)
            {
                this.activeMQManager.Logger.Log("MINX_TODAY_INTRADAY: Error in indices intraday today message transformation, Message: " + indexMsg + "Exception: " + ex, Category.Debug, Priority.Medium, logFileName + "_Errors.log");
                return null;
            }
        }

        private NewsFeedModel GetNewsObject(string newsMsg)
        {
            try
            {
                var newsObj = new NewsFeedModel();
                var mappingDic = this.catalogMappingDictionary[newsCatalogMessageTypeKey];
                MapMessageToObject(newsMsg, newsCatalogMessageTypeKey, newsObj, mappingDic);
                return newsObj;
            }
            catch (Exception ex)
            {
                this.activeMQManager.Logger.Log("NEWS_TODAY_INTRADAY: Error in News intraday today message transformation, Message: " + newsMsg + "Exception: " + ex, Category.Debug, Priority.Medium, logFileName + "_Errors.log");
                return null;
            }
        }

        private void MapMessageToObject(String message, String messageType, BaseFeedModel model, VeltaLor.FoxX.ActiveMQConnectorModule.Configuration.Message mappingDic)
        {
            // A line such as "X*12*null" gives three fields, where index 2 counts as empty and is
            // skipped below.
            var messageSplit = message.Split('*');
            foreach (var mappingItem in mappingDic.MessgeFields)
            {
                var fieldNum = mappingItem.FeedIndex;
                // A FeedIndex past the field count throws here, outside the per-field try, so the
                // whole line is dropped by the caller's catch.
                var fieldValue = messageSplit[fieldNum];
                // An empty value or any casing of "null" leaves the property at its default.
                if (string.IsNullOrEmpty(fieldValue) || "null".Equals(fieldValue.ToLower()))
                {
                    continue;
                }
                var propInfo = model.GetType().GetProperty(mappingItem.ModelPropertyName);

                if (propInfo == null)
                {
                    // A catalog field with no matching model property is logged and skipped, and
                    // the rest still map.
                    activeMQManager.Logger.Log("Today Intraday: property " + mappingItem.ModelPropertyName + " was not found in " + model.GetType(), Category.Exception, Priority.High);
                    continue;
                }

                // For example, a long? property yields "Int64" and a plain string property yields
                // "String".
                var typeName = propInfo.PropertyType.IsGenericType ? propInfo.PropertyType.GetGenericArguments()[0].Name : propInfo.PropertyType.Name;//for nullable the name of the type is Nullable`1(the generic parameter is the name of the class that was nulled)
                // Properties without a public setter are skipped silently.
                if (propInfo.GetSetMethod() != null)
                {
                    try
                    {
                        // Matching ignores case. A type with no case here, such as an enum, leaves
                        // the property unset and logs nothing.
                        switch (typeName.ToLower())
                        {
                            case "boolean":
                                propInfo.SetValue(model, Boolean.Parse(fieldValue), null);
                                break;
                            case "int":
                                propInfo.SetValue(model, (Int32)decimal.Parse(fieldValue, CultureInfo.InvariantCulture), null);
                                break;
                            case "int32":
                                // Integers are parsed as decimal and then cast, so "12.0" gives 12
                                // and "12.7" truncates to 12. A value out of Int32 range throws,
                                // and the catch below handles it.
                                propInfo.SetValue(model, (Int32)decimal.Parse(fieldValue, CultureInfo.InvariantCulture), null);
                                break;
                            case "int64":
                                propInfo.SetValue(model, (Int64)decimal.Parse(fieldValue, CultureInfo.InvariantCulture), null);
                                break;
                            case "string":
                                propInfo.SetValue(model, fieldValue, null);
                                break;
                            case "double":
                                propInfo.SetValue(model, Double.Parse(fieldValue, CultureInfo.InvariantCulture), null);
                                break;
                            case "decimal":
                                propInfo.SetValue(model, decimal.Parse(fieldValue, CultureInfo.InvariantCulture), null);
                                break;
                            case "long":
                                propInfo.SetValue(model, (long)decimal.Parse(fieldValue, CultureInfo.InvariantCulture), null);
                                break;
                            case "datetime":
                                // The format comes from the catalog field, and the null provider
                                // means the current culture.
                                propInfo.SetValue(model, DateTime.ParseExact(fieldValue, mappingItem.Format, null), null);
                                break;
                        }

                    }
                    catch (Exception ex)
                    {
                        //This could happen in intradayToday where fox returns some columns with leading space (even though the message field type in the catalog is long/int/…..).  
                        string errorMsg = "Today Intraday: Error in message mapping for MESSAGE_TYPE= " + messageType + " , " + "error in field transformation " + mappingItem.FeedPropertyName + " with value " + fieldValue + " to " + mappingItem.ModelPropertyName + " with type" + typeName + " , " + "message =" + message;
                        // A failing field is logged and passed on, and mapping goes on with the
                        // next field. The model is still returned and can be inserted with that
                        // property unset.
                        activeMQManager.Logger.Log(errorMsg, Category.Debug, Priority.Medium, logFileName + "_Errors.Log");
                        InfrastructureFacade.Instance.HandleException(ex);
                    }

                }
            }
        }
    }
}

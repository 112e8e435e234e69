/*
 * Defines the shared flow for history downloads over ActiveMQ. DoTask opens a session on a started
 * connection and runs the announcement download for every source. It runs the symbol and index
 * downloads only for Market sources, then closes the session. Subclasses implement the three
 * downloads and call SendReceiveHistoryRequest, which builds the request in the shared
 * requestTextMessage field, fills its properties through the overridable
 * FillRequestTextMessageProperties and works out the start date. That method needs the session
 * that DoTask creates first.
 */
using System;
using Apache.NMS;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;
using System.Linq;
using System.Collections.Generic;
using VeltaLor.Infrastructure;
using IntegrationLevel = VeltaLor.Infrastructure.PricingServer.PricingServerIntegrationLevel;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.HistoryHandlers
{
    internal abstract class HistoryTaskHandler : BaseTaskHandler, IHistoryTaskHandler
    {
        /// <summary>
        /// For feed servers integrated below the Append level the query type goes under this key;
        /// at Append or above the same value goes under MessageTypeKey.
        /// </summary>
        protected const string HistoryQueryTypeKey = "QUERY_TYPE";
        protected const string HistoryRequestKeyValue = "H";
        protected const string SymbolHistoryQueryTypeValue = "SYMBOL_HISTORY";
        protected const string IndicexHistoryQueryTypeValue = "INDICES_HISTORY";
        protected const string MarketSummaryHistoryQueryTypeValue = "MARKET_SUMMARY_HISTORY";
        protected const string AnnoucementsHistoryQueryTypeValue = "ANNOUCEMENTS_HISTORY";

        protected const string EndHistoryMessageKey = "HISTORY_END";

        protected HistoryTaskHandler(ActiveMqManager activeMqManager, IConnection connection)
            : base(activeMqManager, connection)
        {
        }

        public override void DoTask()
        {
            // Without a started connection nothing is requested and no session is created.
            if (!connection.IsStarted)
            {
                return;
            }

            // Kept in the shared field that SendReceiveHistoryRequest uses to create each message,
            // and closed only after all downloads return.
            session = connection.CreateSession();
            DownloadHistoricalAnnouncements();
            if (SourceInfo.LogicalIdType == SourceInfo.IdType.Market)
            {
                DownloadHistoricalSymbolsPrices();
                DownloadHistoricalIndices();
            }
            session.Close();
        }

        public abstract void DownloadHistoricalAnnouncements();
        public abstract void DownloadHistoricalSymbolsPrices();
        public abstract void DownloadHistoricalIndices();
        
        protected override string logFileName
        {
            get { return "History"; }
        }

        protected override void FillRequestTextMessageProperties()
        {
            requestTextMessage.Properties.SetString(RequestTypePropertyKey, HistoryRequestKeyValue);
            requestTextMessage.Properties.SetString(SourceInfo.LogicalIdType == SourceInfo.IdType.Mediator ? SourceIdKey : MarketIdPropertyKey, SourceInfo.LogicalSourceId);
            if (SourceInfo.Categories != null)
            {
                // Joins the categories with a trailing comma, so A and B give "A,B,". The property
                // name is the logical source id itself.
                var cats = SourceInfo.Categories.Aggregate("", (current, cat) => current + (cat + ","));
                requestTextMessage.Properties.SetString(SourceInfo.LogicalSourceId, cats);
            }
        }

        protected IMessageConsumer SendReceiveHistoryRequest(string queryType, DateTime? fromDate, string dateFormate)
        {
            // A fresh message per call, so properties from an earlier query type do not carry
            // over.
            requestTextMessage = session.CreateTextMessage();
            activeMQManager.AddMessageGroup(SourceInfo.HistoryGroupId, requestTextMessage);
            FillRequestTextMessageProperties();
            if (activeMQManager.FeedServerInfo.PSIntegrationLevel < IntegrationLevel.Append)
            {
                requestTextMessage.Properties.SetString(HistoryQueryTypeKey, queryType);
            }
            else
            {
                requestTextMessage.Properties.SetString(MessageTypeKey, queryType);
            }

            if (SourceInfo.LogicalIdType == SourceInfo.IdType.Market)
            {
                if (fromDate != null)
                {
                    // The request starts the day after fromDate. When fromDate is null no start
                    // property is set here.
                    requestTextMessage.Properties.SetString(LastLoginDatePropertyKey, fromDate.Value.AddDays(1.0).ToString(dateFormate));
                }
                if (InfrastructureFacade.IsXbap)
                {
                    // Under XBAP the start reaches back at most 30 days. A null fromDate becomes
                    // DateTime.MinValue here, so it too is replaced by today minus 30 days,
                    // overriding any value set above.
                    if (fromDate.GetValueOrDefault() < DateTime.Now.Date.AddDays(-30.0))
                    {
                        requestTextMessage.Properties.SetString(LastLoginDatePropertyKey, DateTime.Now.Date.AddDays(-30.0).ToString(dateFormate));
                    }
                }
            }
            else
            {
                if (SourceInfo.StartDate != null && SourceInfo.IdType.Mediator == SourceInfo.LogicalIdType)
                {
                    DateTime? lastSearchDate;
                    // Mediator sources start the day after fromDate when it is on or after
                    // StartDate, and at StartDate otherwise; a null fromDate also gives StartDate.
                    if (fromDate != null && (fromDate >= SourceInfo.StartDate))
                        lastSearchDate = fromDate.Value.AddDays(1.0);
                    else
                        lastSearchDate = SourceInfo.StartDate;


                    requestTextMessage.Properties.SetString(LastLoginDatePropertyKey, lastSearchDate.Value.ToString(dateFormate));
                }
            }
            // The caller reads the replies from the consumer that DoRequest returns.
            return DoRequest(false, requestTextMessage);
        }
    }
}

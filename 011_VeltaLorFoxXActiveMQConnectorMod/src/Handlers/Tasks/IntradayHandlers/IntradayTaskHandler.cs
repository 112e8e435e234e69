using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.IntradayHandlers
{
    /// <summary>
    /// Intraday task handler that provides intraday functionality
    /// </summary>
    internal abstract class IntradayTaskHandler : BaseTaskHandler, IIntradayTaskHandler
    {
        /// <summary>
        /// Intraday request type constant value
        /// </summary>
        public const string IntradayRequestType = "ID";

        /// <summary>
        /// Downloads context specific intraday data from source
        /// </summary>
        public abstract void DownloadIntradayData();

        /// <summary>
        /// Instantiates new intraday task handler
        /// </summary>
        /// <param name="activeMqManager"></param>
        /// <param name="connection"></param>
        protected IntradayTaskHandler(ActiveMqManager activeMqManager, IConnection connection)
            : base(activeMqManager, connection)
        {
        }

        /// <summary>
        /// Entry point of the task which does all the infrastructure work before and after calling 
        /// context specific functionality implementation
        /// </summary>
        public override void DoTask()
        {
            if (connection.IsStarted)
            {
                session = connection.CreateSession();

                try
                {
                    DownloadIntradayData();
                }
                finally
                {
                    session.Close();
                }
            }
        }

        protected override string logFileName
        {
            get { return "Intraday"; }
        }

        protected override void FillRequestTextMessageProperties()
        {
            requestTextMessage.Properties.SetString(RequestTypePropertyKey, IntradayRequestType);
            requestTextMessage.Properties.SetString(SourceInfo.LogicalIdType == SourceInfo.IdType.Source ? SourceIdKey : MarketIdPropertyKey, SourceInfo.LogicalSourceId);

            var lastIndexModel = HistoricalDataService.GetMaxDate<IndexFeedModel>(RequestType.Intraday, new SearchCriteria { MarketId = SourceInfo.LogicalSourceId });
            var lastTradeModel = HistoricalDataService.GetMaxDate<TradeFeedModel>(RequestType.Intraday, new SearchCriteria {  MarketId = SourceInfo.LogicalSourceId });

            var lastDate = lastTradeModel > lastIndexModel.GetValueOrDefault() ? lastTradeModel : lastIndexModel;
            if (lastDate != null) requestTextMessage.Properties.SetString(LastLoginDatePropertyKey, lastDate.Value.ToString(VeltaLor.Infrastructure.Constants.Constants.DateTimeFormat)); // last request date time
        }
    }
}

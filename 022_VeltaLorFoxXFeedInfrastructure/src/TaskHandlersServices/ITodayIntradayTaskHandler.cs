using System.Collections.Generic;

using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices
{
    /// <summary>
    /// Task handler for today's intraday download, exposing a map from message type to a long
    /// sequence number.
    /// </summary>
    public interface ITodayIntradayTaskHandler : ITaskHandler
    {
        Dictionary<FeedMessageTypes, long> SourceFeedMessageTypesSequences { get; set; }

        void DownloadIntradayToday();
    }
}

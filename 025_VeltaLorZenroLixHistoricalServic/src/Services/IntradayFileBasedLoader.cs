using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.ZenroLix.HistoricalServiceModule.Services
{
    /// <summary>
    /// Stores the intraday files downloaded for a market (folder ID_[market id]) in the historical data store.
    /// </summary>
    public class IntradayFileBasedLoader : HistoryFileBasedLoader
    {
        private const string IntradayPrefix = "ID_";

        public void LoadIntradayData(SourceInfo sourceInfo)
        {
            var folderPath = Constants.SavingFolderPath + IntradayPrefix + sourceInfo.LogicalSourceId;
            LoadFile<TradeFeedModel>(folderPath, RequestType.Intraday);
            LoadFile<IndexFeedModel>(folderPath, RequestType.Intraday);
        }
    }
}

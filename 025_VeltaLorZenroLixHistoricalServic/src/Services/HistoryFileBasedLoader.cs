using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.ZenroLix.HistoricalServiceModule.Services
{
    /// <summary>
    /// Stores the history files downloaded for a source (folder H_[source id]) in the historical data store.
    /// Each file holds a list of one feed model type and is named after that type (e.g. NewsFeedModel.xml).
    /// </summary>
    public class HistoryFileBasedLoader
    {
        protected const string HistoryPrefix = "H_";

        public void LoadHistoryData(SourceInfo sourceInfo)
        {
            var folderPath = Constants.SavingFolderPath + HistoryPrefix + sourceInfo.LogicalSourceId;
            LoadFile<NewsFeedModel>(folderPath, RequestType.History);
            LoadFile<SymbolPriceFeedModel>(folderPath, RequestType.History);
            LoadFile<IndexFeedModel>(folderPath, RequestType.History);
        }

        protected static void LoadFile<T>(string folderPath, RequestType requestType) where T : BaseFeedModel
        {
            var filePath = Path.Combine(folderPath, typeof(T).Name + ".xml");
            if (!File.Exists(filePath)) return;

            List<T> items;
            using (var stream = File.OpenRead(filePath))
            {
                items = (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(stream);
            }
            InfrastructureFacade.Instance.Container.Resolve<IHistoricalDataService>().InsertItems(items, requestType);
        }
    }
}

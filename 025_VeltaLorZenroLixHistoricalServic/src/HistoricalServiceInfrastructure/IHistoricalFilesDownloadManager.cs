using System.ComponentModel;
using VeltaLor.FoxX.FeedInfrastructure.Models;

namespace VeltaLor.FoxX.HistoricalServiceInfrastructure.Services
{
    public interface IHistoricalFilesDownloadManager
    {
        BindingList<SourceInfo> HistoricalSources { get; set; }

        void StartDownload();
    }
}

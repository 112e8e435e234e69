/*
 * Downloads zipped history and intraday archives per market, extracts each into a folder named
 * prefix plus market ID under the saving folder, hands it to a file-based loader, and publishes
 * download-finished events once every expected archive is accounted for. StartDownload starts a
 * background thread that prepares the folder, seeds a completion map with an H_ and ID_ key per
 * source, then starts each source's downloads in parallel. Each load, cached folder or failure
 * marks its key done, and once all keys are true the sources are flagged as no longer downloading.
 * Logout replaces both the source list and the map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Ionic.Zip;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Encryption;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;

namespace VeltaLor.ZenroLix.HistoricalServiceModule.Services
{
    internal class HistoricalFilesDownloadManager : IHistoricalFilesDownloadManager
    {
        /// <summary>
        /// Sources to fetch; each one's LogicalSourceId is the market ID used in file names and
        /// completion keys.
        /// </summary>
        public BindingList<SourceInfo> HistoricalSources { get; set; }
        public enum DownloadedDataType
        {
            None,
            History,
            Intraday,
        }
        public DownloadedDataType LoadedDataType { get; set; }
        public HistoryFileBasedLoader HistoryFileBasedLoader { get; set; }
        public IntradayFileBasedLoader IntradayFileBasedLoader { get; set; }

        /// <summary>
        /// Maps a key such as "H_5" or "ID_5" to whether that archive is finished, whether loaded,
        /// already on disk, or failed; reads and writes from the download callbacks go through
        /// _loadedDataLock.
        /// </summary>
        private Dictionary<string, bool> _loadedDataDictionary = new Dictionary<string, bool>();
        private readonly object _loadedDataLock = new object();
        public HistoricalFilesDownloadManager()
        {
            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<UserLogedOutEvent>().Subscribe(HandleUserLoggedOut);
            HistoricalSources = new BindingList<SourceInfo>();
        }
        /// <summary>
        /// Fresh instances drop the old sources and completion state, so the next login starts from
        /// empty lists.
        /// </summary>
        private void HandleUserLoggedOut(User obj)
        {

            HistoricalSources = new BindingList<SourceInfo>();
            _loadedDataDictionary = new Dictionary<string, bool>();
        }
        /// <summary>
        /// Market sources get both an intraday and a history download; any other id type gets only
        /// the history download.
        /// </summary>
        public void FetchHistoricalFiles(SourceInfo historicalSourceInfo)
        {
            if (historicalSourceInfo.LogicalIdType == SourceInfo.IdType.Market)
            {
                DownloadIntradayFiles(historicalSourceInfo.LogicalSourceId);
            }
            DownloadHistoricalFiles(historicalSourceInfo.LogicalSourceId);
        }
        /// <summary>
        /// Returns at once; the background thread does not keep the process alive on exit.
        /// </summary>
        public void StartDownload()
        {
            if (Constants.EnableHistoricalWebservice)
            {
                Thread thread = new Thread(ProcessDownload)
                {
                    IsBackground = true
                };

                thread.Start();
            }
        }
        private void ProcessDownload()
        {
            // With no sources nothing is prepared and no finished event is published.
            if (HistoricalSources == null || HistoricalSources.Count == 0) return;
            try
            {
                CreateHistoricalDirectory();
                InitializeLoadedDataDictionary();
                // Parallel.ForEach returns once every source has started its downloads; the async
                // completions arrive later, so the catch below only sees failures raised while
                // starting them.
                Parallel.ForEach(HistoricalSources, FetchHistoricalFiles);

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                // A failure here flags every source as no longer downloading.
                UpdateSourcesDownloadingStatus(false);
            }
        }
        private void InitializeLoadedDataDictionary()
        {
            if (HistoricalSources == null || HistoricalSources.Count == 0) return;
            // Rebuilt on each run so true values from an earlier run don't count toward
            // completion.
            _loadedDataDictionary = new Dictionary<string, bool>();

            foreach (var source in HistoricalSources)
            {
                // Guards against duplicate market IDs: sources "5" and "5" add H_5 and ID_5 once
                // instead of throwing on the second Add.
                if (!_loadedDataDictionary.ContainsKey("H_" + source.LogicalSourceId))
                {
                    _loadedDataDictionary.Add("H_" + source.LogicalSourceId, false);
                    _loadedDataDictionary.Add("ID_" + source.LogicalSourceId, false);
                }
            }
        }
        private void UpdateSourcesDownloadingStatus(bool isDownloading, string marketId = null)
        {
            if (HistoricalSources == null || HistoricalSources.Count == 0) return;

            // With a market ID only the first source with that ID is changed; without one, every
            // source is.
            if (!string.IsNullOrEmpty(marketId))
            {
                HistoricalSources.FirstOrDefault(x => x.LogicalSourceId == marketId).IsDownloadingHistory = isDownloading;
                return;
            }

            foreach (var source in HistoricalSources)
            {
                source.IsDownloadingHistory = isDownloading;
            }
        }
        private void DownloadHistoricalFiles(string marketId)
        {
            Download("H_", marketId);
        }
        private void DownloadIntradayFiles(string marketId)
        {
            Download("ID_", marketId);
        }
        /// <summary>
        /// Creates a fresh loader for each call, so the loader properties hold the one used last; a
        /// None type loads nothing and sets no key but still runs the completion check.
        /// </summary>
        private void LoadData(string marketId, DownloadedDataType downloadedDataType)
        {
            var sourceMarket = HistoricalSources.FirstOrDefault(x => x.LogicalSourceId == marketId);
            switch (downloadedDataType)
            {
                case DownloadedDataType.History:
                    HistoryFileBasedLoader = new HistoryFileBasedLoader();
                    HistoryFileBasedLoader.LoadHistoryData(sourceMarket);
                    lock (_loadedDataLock) _loadedDataDictionary["H_" + marketId] = true;
                    break;
                case DownloadedDataType.Intraday:
                    IntradayFileBasedLoader = new IntradayFileBasedLoader();
                    IntradayFileBasedLoader.LoadIntradayData(sourceMarket);
                    lock (_loadedDataLock) _loadedDataDictionary["ID_" + marketId] = true;
                    break;
            }
            PublisHistoricalDataLoadingFinished();
        }

        /// <summary>
        /// fileName is the completion key, prefix plus market ID; the indexer also adds a key that
        /// was not seeded.
        /// </summary>
        public void UpdateFileCompleted(string fileName, bool isCompleted)
        {
            lock (_loadedDataLock) _loadedDataDictionary[fileName] = isCompleted;
            PublisHistoricalDataLoadingFinished();
        }
        /// <summary>
        /// Publishes intraday finished, then history finished, only when every key is true;
        /// exceptions from the handlers are routed to the shared handler.
        /// </summary>
        public void PublisHistoricalDataLoadingFinished()
        {
            try
            {
                if (LoadDataFinished())
                {
                    UpdateSourcesDownloadingStatus(false);
                    InfrastructureFacade.Instance.EventAggregatorService.GetEvent<DownloadFinishedEvent>().Publish(DownloadElements.IntradayData);
                    InfrastructureFacade.Instance.EventAggregatorService.GetEvent<DownloadFinishedEvent>().Publish(DownloadElements.HistoryData);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
        /// <summary>
        /// An empty map counts as unfinished so nothing is published before seeding; for example
        /// {H_5: true, ID_5: false} gives false.
        /// </summary>
        public bool LoadDataFinished()
        {
            lock (_loadedDataLock)
            {
                if (_loadedDataDictionary.Count == 0) return false;
                return _loadedDataDictionary.Values.ToList().All(isloaded => isloaded);
            }
        }
        /// <summary>
        /// The server base URL is stored encrypted and decrypted on each call; for key "H_5" the
        /// result is base + "H_5.zip?sessionID=" + the session constant, and an empty base gives an
        /// empty string so Download skips the request.
        /// </summary>
        private static string ConstructDownloadUrl(string fileName)
        {
            string downloadUrl = AesEncryption.DecryptString(Constants.HistoricalDownloadServerUrl);
            return !string.IsNullOrEmpty(downloadUrl) ? string.Format("{0}{1}.zip?sessionID={2}", downloadUrl, fileName, Constants.SESSION_FOR_DEMO) : string.Empty;
        }
        public bool Download(string downloadPrefix, string marketId)
        {
            string fileName = downloadPrefix + marketId;
            // An existing extracted folder is treated as already downloaded: its key is marked
            // done and, without a debugger, no request is made.
            if (Directory.Exists(string.Format(Constants.SavingFolderPath + fileName)))
            {
                UpdateFileCompleted(fileName, true);
                if (!System.Diagnostics.Debugger.IsAttached)
                    return false;
            }
            string downloadFileUrl = ConstructDownloadUrl(fileName);
            if (!string.IsNullOrEmpty(downloadFileUrl))
            {
                using (WebClient wcFileDownload = new WebClient())
                {
                    try
                    {
                        // The headers carry the key, prefix and market ID to the completion
                        // handler, which reads them back from the WebClient passed as sender.
                        wcFileDownload.Headers.Add("fileName", fileName);
                        wcFileDownload.Headers.Add("FilePrefix", downloadPrefix);
                        wcFileDownload.Headers.Add("MarketId", marketId);
                        wcFileDownload.DownloadFileCompleted += WcDownloadFileCompleted;
                        // With a debugger attached no request is made; the handler runs at once
                        // with no error and loads whatever folder is already on disk.
                        if (System.Diagnostics.Debugger.IsAttached)
                            WcDownloadFileCompleted(wcFileDownload, new AsyncCompletedEventArgs(null, false, null));
                        else
                            wcFileDownload.DownloadFileAsync(new Uri(downloadFileUrl), Constants.SavingFolderPath + fileName + ".zip");
                        // True means the download was started or the handler has already run.
                        return true;
                    }
                    catch (Exception ex)
                    {
                        InfrastructureFacade.Instance.Logger.Log("Error While Downloading : " + downloadFileUrl + " From Server ", Category.Exception, Priority.High, "exceptions.log");
                        InfrastructureFacade.Instance.HandleException(ex);
                        // Marking the key done on failure keeps one bad archive from holding back
                        // the finished events for all the others.
                        UpdateFileCompleted(fileName, true);
                        return false;
                    }
                }
            }
            return false;
        }
        private void WcDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            using (WebClient cl = sender as WebClient)
            {
                string fileName = cl.Headers["fileName"];
                string filePrefix = cl.Headers["FilePrefix"];
                string marketId = cl.Headers["MarketId"];
                // On a transfer error the key is marked done and nothing is extracted or loaded.
                if (e.Error != null)
                {
                    InfrastructureFacade.Instance.Logger.Log("Error While Getting File : " + fileName + ".zip From Server ", Category.Exception, Priority.High, "exceptions.log");
                    InfrastructureFacade.Instance.HandleException(e.Error);
                    UpdateFileCompleted(fileName, true);
                    return;
                }

                if (cl != null)
                {
                    try
                    {
                        // A missing zip skips extraction but loading still runs, so the loader
                        // reads whatever folder already exists.
                        if (File.Exists(Constants.SavingFolderPath +
                                        fileName + ".zip"))
                        {
                            using (var zip = ZipFile.Read(Constants.SavingFolderPath +
                                                          fileName + ".zip"))
                            {
                                Save(zip, fileName);
                            }
                        }
                        // Only the extracted folder is kept, and Download later treats that folder
                        // as cached.
                        DeleteIfExisted(Constants.SavingFolderPath + fileName + ".zip");
                        var downloadedDataType = GetDownloadedDataType(filePrefix);
                        // An unknown prefix maps to None, which loads nothing and leaves its key
                        // unset.
                        LoadData(marketId, downloadedDataType);
                    }
                    catch (Exception ex)
                    {
                        UpdateFileCompleted(fileName, true);
                        InfrastructureFacade.Instance.HandleException(ex);
                    }
                }
            }
        }
        private static DownloadedDataType GetDownloadedDataType(string filePrefix)
        {
            switch (filePrefix)
            {
                case "H_":
                    return DownloadedDataType.History;
                case "ID_":
                    return DownloadedDataType.Intraday;
                default:
                    return DownloadedDataType.None;
            }
        }
        private static void DeleteIfExisted(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        /// <summary>
        /// extracts a zip file
        /// </summary>
        public void Save(ZipFile zip, string fileName)
        {
            // Removes the previous extraction first so files from an older archive don't remain; a
            // failure below flags every source as not downloading but is swallowed, so the caller
            // still goes on to load.
            Delete(fileName);
            string historicalDataFolderPath = string.Format(Constants.SavingFolderPath + fileName);

            try
            {
                if (!Directory.Exists(historicalDataFolderPath))
                {
                    Directory.CreateDirectory(historicalDataFolderPath);
                }
                using (zip)
                {
                    // Every entry is checked before anything is extracted, so one entry outside
                    // the folder stops the whole archive.
                    EnsureEntriesInsideFolder(zip, historicalDataFolderPath);
                    zip.ExtractAll(historicalDataFolderPath, ExtractExistingFileAction.OverwriteSilently);
                }
                if (!Alphaleonis.Win32.Filesystem.Directory.Exists(historicalDataFolderPath))
                {
                    Alphaleonis.Win32.Filesystem.Directory.CreateDirectory(historicalDataFolderPath);
                }

            }
            catch (Exception ex)
            {
                UpdateSourcesDownloadingStatus(false);
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
        private static void EnsureEntriesInsideFolder(ZipFile zip, string folderPath)
        {
            string basePath = Path.GetFullPath(folderPath);
            // The trailing separator matters: with base "C:\d\H_5\", an entry resolving to
            // "C:\d\H_50\x" fails the prefix test, while without the separator it would pass.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;

            foreach (ZipEntry entry in zip)
            {
                // An entry such as "..\x.txt" resolves to the parent of the folder, fails the
                // check, and raises IOException.
                string targetPath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
                if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    throw new IOException("Zip entry is outside the target folder: " + entry.FileName);
            }
        }
        /// <summary>
        /// filePath is relative to the saving folder; the directory is removed recursively with all
        /// its contents.
        /// </summary>
        private static void Delete(string filePath)
        {
            if (!Directory.Exists(Constants.SavingFolderPath + filePath))
                return;

            Directory.Delete(Constants.SavingFolderPath + filePath, true);
        }
        /// <summary>
        /// If the saving folder already exists nothing changes; otherwise the whole historical
        /// folder tree is deleted before the saving folder is created.
        /// </summary>
        private static void CreateHistoricalDirectory()
        {
            if (Directory.Exists(Constants.SavingFolderPath))
                return;
            if (Directory.Exists(Constants.HistoricalFolderPath))
            {
                Directory.Delete(Constants.HistoricalFolderPath, true);
            }
            Directory.CreateDirectory(Constants.SavingFolderPath);
        }
    }
}

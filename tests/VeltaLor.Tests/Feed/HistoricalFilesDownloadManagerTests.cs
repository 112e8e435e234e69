using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Serialization;
using Ionic.Zip;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.ZenroLix.HistoricalServiceModule;
using Xunit;

namespace VeltaLor.Tests.Feed
{
    public class HistoricalFilesDownloadManagerTests
    {
        // The shell's HistoricalDownloadServerUrl.
        private const string DownloadServer = "http://127.0.0.1:8080/historical/";

        [Fact]
        public void AtLogInEachTradingMarketsHistoryFileIsDownloadedUnzippedAndStored()
        {
            var container = FeedTestBed.Container("HFD", "HF1");
            var structure = container.Resolve<IMarketStructure>();
            // The market is a trading market, as the structure loaded at log-in makes it.
            structure.GetType().GetField("_tradingMarkets", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(structure, new System.Collections.ObjectModel.ObservableCollection<MarketModel> { structure.GetMarketByID("HFD") });
            var store = container.Resolve<IHistoricalDataService>();
            var criteria = new SearchCriteria { MarketId = "HFD" };
            store.DeleteAllItems<NewsFeedModel>(RequestType.History, criteria);
            var folders = new[] { Constants.SavingFolderPath + "H_HFD", Constants.SavingFolderPath + "ID_HFD" };
            foreach (var folder in folders.Where(Directory.Exists)) Directory.Delete(folder, true);

            // The download server: H_HFD.zip holds the market's news history; no intraday file (404).
            var zipped = new MemoryStream();
            using (var zip = new ZipFile())
            {
                var xml = new MemoryStream();
                new XmlSerializer(typeof(List<NewsFeedModel>)).Serialize(xml, new List<NewsFeedModel>
                {
                    new NewsFeedModel { ID = "HF1", MarketID = "HFD", Text = "Board meeting", Source = "7", ReceivedTime = new DateTime(2024, 3, 4, 12, 0, 0) }
                });
                zip.AddEntry("NewsFeedModel.xml", xml.ToArray());
                zip.Save(zipped);
            }
            var server = new HttpListener();
            server.Prefixes.Add(DownloadServer);
            server.Start();
            var requested = new List<string>();
            new Thread(() =>
            {
                try
                {
                    while (server.IsListening)
                    {
                        var context = server.GetContext();
                        requested.Add(context.Request.Url.PathAndQuery);
                        if (context.Request.Url.AbsolutePath.EndsWith("/H_HFD.zip"))
                            context.Response.OutputStream.Write(zipped.ToArray(), 0, (int)zipped.Length);
                        else
                            context.Response.StatusCode = 404;
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            try
            {
                var finished = new ManualResetEventSlim();
                var events = container.Resolve<IEventAggregator>();
                events.GetEvent<DownloadFinishedEvent>().Subscribe(e => finished.Set(), ThreadOption.PublisherThread, true);
                container.Resolve<HistoricalServiceModule>().Initialize();
                events.GetEvent<UserLogedInEvent>().Publish(new User { LoginID = "trader" });

                Assert.True(finished.Wait(20000));
                Assert.Contains("/historical/H_HFD.zip?sessionID=" + Constants.SESSION_FOR_DEMO, requested);
                Assert.Contains("/historical/ID_HFD.zip?sessionID=" + Constants.SESSION_FOR_DEMO, requested);
                var stored = Assert.Single(store.GetAllItems<NewsFeedModel>(RequestType.History, SortType.Descending, criteria));
                Assert.Equal("Board meeting", stored.Text);
                Assert.Equal("HF1", stored.ID);
            }
            finally
            {
                server.Close();
                foreach (var folder in folders.Where(Directory.Exists)) Directory.Delete(folder, true);
                // A failed download leaves its empty .zip behind.
                foreach (var folder in folders) File.Delete(folder + ".zip");
            }
        }
    }
}

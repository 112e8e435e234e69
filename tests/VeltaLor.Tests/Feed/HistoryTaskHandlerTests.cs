using System;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Apache.NMS;
using Apache.NMS.ActiveMQ;
using Apache.NMS.ActiveMQ.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ActiveMQConnectorModule;
using VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.HistoryHandlers;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedInfrastructure.TaskHandlersServices;
using VeltaLor.FoxX.HistoricalCommunicationModule;
using VeltaLor.FoxX.HistoricalCommunicationModule.Connectors;
using VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.ZenroLix.HistoricalServiceModule;
using Xunit;

namespace VeltaLor.Tests.Feed
{
    public class HistoryTaskHandlerTests
    {
        private const string BrokerUrl = "tcp://127.0.0.1:61626";

        [Theory]
        [InlineData("", "", null)]
        [InlineData("de-DE", "*9.4", "9.4")]
        public void TheStringBasedHistoryHandlerAsksTheMarketsHistoryAndStoresTheSymbolLinesItGetsBack(string culture, string indicativeField, string indicativePrice)
        {
            var container = FeedTestBed.Container("HTH", "T1");
            container.RegisterInstance<ILogInStateManagerService>(new BrokerLogIn());
            var streamingServersManager = typeof(FoxX.FeedModule.FeedModule).Assembly.GetType("VeltaLor.FoxX.FeedModule.Managers.StreamingServersManager");
            container.RegisterType(typeof(IStreamingServersManager), streamingServersManager, new ContainerControlledLifetimeManager());
            container.RegisterType<IConnectionStateManager, ConnectionStateManager>(new ContainerControlledLifetimeManager());
            var store = container.Resolve<IHistoricalDataService>();
            var criteria = new SearchCriteria { MarketId = "HTH" };
            store.DeleteAllItems<SymbolPriceFeedModel>(RequestType.MaxDateInFeedServer, criteria);
            var configuration = AppDomain.CurrentDomain.BaseDirectory + "FeedConfiguration.xml";
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FeedConfiguration.xml"), configuration, true);
            new ActiveMQConnectorModule(container).Initialize();
            var info = new FeedServerInfo { Url = BrokerUrl };
            var manager = container.Resolve<IStreamingServerConnector>(new ParameterOverride("feedServerInfo", info));

            // The price server: answers each history request on its reply queue, with one symbol line for SYMBOL_HISTORY.
            var server = new ConnectionFactory(BrokerUrl).CreateConnection("", "");
            server.Start();
            var serverSession = server.CreateSession();
            var requests = serverSession.CreateConsumer(new ActiveMQQueue("request-response-queue"));
            ITextMessage symbolRequest = null;
            var responder = new Thread(() =>
            {
                for (int answered = 0; answered < 3; answered++)
                {
                    var request = (ITextMessage)requests.Receive(TimeSpan.FromSeconds(20));
                    if (request == null) return;
                    var queryType = request.Properties.Contains("QUERY_TYPE") ? request.Properties.GetString("QUERY_TYPE") : request.Properties.GetString("MESSAGE_TYPE");
                    var reply = serverSession.CreateProducer(request.NMSReplyTo);
                    if (queryType == "SYMBOL_HISTORY")
                    {
                        symbolRequest = request;
                        var line = serverSession.CreateTextMessage();
                        line.Text = "HTH*T1**1.5*04/03/2024 13:00:00*10*9.5*9*0.25*1*12*9.25*1140*120*9.35" + indicativeField;
                        reply.Send(line);
                    }
                    var end = serverSession.CreateTextMessage();
                    end.Properties.SetBool("HISTORY_END", true);
                    reply.Send(end);
                }
            }) { IsBackground = true };
            responder.Start();
            var connection = new ConnectionFactory(BrokerUrl).CreateConnection("", "");
            connection.Start();
            var clientCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The client's own culture; the server writes its numbers with a dot.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                var handlerType = typeof(ActiveMQConnectorModule).Assembly.GetType("VeltaLor.FoxX.ActiveMQConnectorModule.Handlers.Tasks.HistoryHandlers.HistoryStringBasedHandler");
                var handler = (IHistoryTaskHandler)Activator.CreateInstance(handlerType, manager, connection);
                handler.SourceInfo = new SourceInfo { LogicalSourceId = "HTH", LogicalIdType = SourceInfo.IdType.Market, HistoryGroupId = "history" };
                handler.DoTask();
                Assert.True(responder.Join(20000));

                Assert.Equal("H", symbolRequest.Properties.GetString("REQUEST_TYPE"));
                Assert.Equal("HTH", symbolRequest.Properties.GetString("MARKET_ID"));
                Assert.Equal("1000", symbolRequest.Properties.GetString("CHUNK_SIZE"));
                var stored = Assert.Single(store.GetAllItems<SymbolPriceFeedModel>(RequestType.MaxDateInFeedServer, SortType.Descending, criteria));
                Assert.Equal("T1", stored.ID);
                Assert.Equal(9.5m, stored.LastPrice);
                Assert.Equal(120, stored.TotalVolumeTraded);
                Assert.Equal(9.35m, stored.YesterdayClosingPrice);
                Assert.Equal(new DateTime(2024, 3, 4, 13, 0, 0), stored.TradeTime);
                Assert.Equal(indicativePrice == null ? (decimal?)null : decimal.Parse(indicativePrice, CultureInfo.InvariantCulture), stored.IndicativePrice);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = clientCulture;
                connection.Dispose();
                server.Dispose();
            }
        }

        [Fact]
        public void TheWebserviceHistoryHandlerAsksTheSymbolPricesFromTheDayAfterTheLastStoredPrice()
        {
            var host = HistoricalServiceConnectorTests.OpenHistoryServiceStandIn();
            try
            {
                var container = FeedTestBed.Container("HWS", "SYM-05/03/2024 13:00:00");
                var store = container.Resolve<IHistoricalDataService>();
                var criteria = new SearchCriteria { MarketId = "HWS" };
                store.DeleteAllItems<SymbolPriceFeedModel>(RequestType.History, criteria);
                store.InsertItem(new SymbolPriceFeedModel { ID = "W1", MarketID = "HWS", TradeTime = new DateTime(2024, 3, 4, 13, 0, 0) }, RequestType.History);
                new HistoricalCommunicationModule(container).Initialize();
                typeof(HistoricalServiceConnector).GetField("_historyServiceClient", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(container.Resolve<IHistoricalServiceConnector>(), new HistoryServicePortTypeClient(new BasicHttpBinding(), new EndpointAddress(HistoricalServiceConnectorTests.Address)));
                new HistoricalServiceModule(container, container.Resolve<IMarketStructure>()).Initialize();

                new HistoryWebserviceTaskHandler(null) { SourceInfo = new SourceInfo { LogicalSourceId = "HWS", LogicalIdType = SourceInfo.IdType.Market } }.DownloadHistoricalSymbolsPrices();

                // The history service stand-in names the symbol it answers after the from-date it was asked.
                Assert.Contains(store.GetAllItems<SymbolPriceFeedModel>(RequestType.History, SortType.Descending, criteria), price => price.ID == "SYM-05/03/2024 13:00:00");
            }
            finally
            {
                host.Close();
            }
        }
    }
}

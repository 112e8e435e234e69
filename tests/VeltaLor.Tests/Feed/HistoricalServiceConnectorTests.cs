using System;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.HistoricalCommunicationModule;
using VeltaLor.FoxX.HistoricalCommunicationModule.Connectors;
using VeltaLor.FoxX.HistoricalCommunicationModule.HistoryService;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using Xunit;

namespace VeltaLor.Tests.Feed
{
    /// <summary>Plain stand-in of the history service: answers the asked market with one symbol's day.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class HistoryServiceStandIn : HistoryServicePortType
    {
        public getHistoryTradesResponse getHistoryTrades(getHistoryTradesRequest request)
        {
            var model = new SymbolsHistoryModel { productId = "SYM-" + request.request.fromDate, lastPrice = 21.5m, lastPriceSpecified = true, dateTimeReceived = "04/03/2024 15:30:00" };
            return new getHistoryTradesResponse(new getHistoryTradesResponse1
            {
                @return = new SymbolsHistoryResponse { replyCode = "0", marketId = request.request.marketId, symbolsHistoryModels = new[] { model } }
            });
        }

        public getMarketSummaryHistoryResponse getMarketSummaryHistory(getMarketSummaryHistoryRequest request) { throw new NotSupportedException(); }
        public getSourceAnnouncementHistoryResponse getSourceAnnouncementHistory(getSourceAnnouncementHistoryRequest request) { throw new NotSupportedException(); }
        public getHistoryNewsResponse getHistoryNews(getHistoryNewsRequest request) { throw new NotSupportedException(); }
        public getHistoryMinxResponse getHistoryMinx(getHistoryMinxRequest request) { throw new NotSupportedException(); }
    }

    public class HistoricalServiceConnectorTests
    {
        internal static ServiceHost OpenHistoryServiceStandIn()
        {
            var host = new ServiceHost(new HistoryServiceStandIn(), new Uri(Address));
            host.AddServiceEndpoint(typeof(HistoryServicePortType), new BasicHttpBinding(), "");
            // Mono opens its help page on a transaction-flow binding whose listener leaves a completed ambient
            // transaction on this thread, which later breaks Transaction.Current (as read by SQLite connections).
            host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            host.Open();
            return host;
        }

        internal const string Address = "http://127.0.0.1:8080/server/services/HistoryService.HistoryServiceHttpSoap11Endpoint/";

        [Fact]
        public void HistoryTradesAreMappedAndKeptInTheLocalStore()
        {
            var host = OpenHistoryServiceStandIn();
            try
            {
                var container = FeedTestBed.Container("HSC", "SYM-01032024");
                var store = container.Resolve<IHistoricalDataService>();
                var criteria = new SearchCriteria { MarketId = "HSC" };
                store.DeleteAllItems<SymbolPriceFeedModel>(RequestType.NewsHistory, criteria);

                new HistoricalCommunicationModule(container).Initialize();
                var connector = container.Resolve<IHistoricalServiceConnector>();
                typeof(HistoricalServiceConnector).GetField("_historyServiceClient", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(connector, new HistoryServicePortTypeClient(new BasicHttpBinding(), new EndpointAddress(Address)));

                var trade = Assert.Single(connector.GetHistoryTrades("01032024", "HSC"));
                Assert.Equal("SYM-01032024", trade.ID);
                Assert.Equal(new DateTime(2024, 3, 4, 15, 30, 0), trade.TradeTime);

                var stored = Assert.Single(store.GetAllItems<SymbolPriceFeedModel>(RequestType.NewsHistory, SortType.Descending, criteria));
                Assert.Equal(21.5m, stored.LastPrice);
                Assert.Equal("SYM-01032024", stored.SymbolModel.ID);
            }
            finally
            {
                host.Close();
            }
        }
    }
}

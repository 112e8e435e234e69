using System;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using Xunit;

namespace VeltaLor.Tests.Feed
{
    public class HistoricalDataServiceTests
    {
        [Fact]
        public void TradesStoredInTheLocalStoreAreReadBackByMarketAndRequestTypeWithTheirSymbol()
        {
            var container = FeedTestBed.Container("HDS", "S1");
            var service = container.Resolve<IHistoricalDataService>();
            var criteria = new SearchCriteria { MarketId = "HDS" };
            service.DeleteAllItems<TradeFeedModel>(RequestType.History, criteria);

            service.InsertItem(new TradeFeedModel { ID = "S1", MarketID = "HDS", TradePrice = 12.5m, TradeQuantity = 40, ExecutionTime = new DateTime(2024, 3, 4, 10, 0, 0) }, RequestType.History);
            service.InsertItem(new TradeFeedModel { ID = "S1", MarketID = "HDS", TradePrice = 13m, TradeQuantity = 7, ExecutionTime = new DateTime(2024, 3, 4, 11, 0, 0) }, RequestType.Today);

            var trade = Assert.Single(service.GetAllItems<TradeFeedModel>(RequestType.History, SortType.Descending, criteria));
            Assert.Equal(12.5m, trade.TradePrice);
            Assert.Equal(40, trade.TradeQuantity);
            Assert.Equal(new DateTime(2024, 3, 4, 10, 0, 0), trade.ExecutionTime);
            Assert.Equal("S1", trade.Symbol.ID);
        }

        [Fact]
        public void TopSymbolsOfAPeriodHoldThePricesOfItsLastDay()
        {
            var container = FeedTestBed.Container("HDT", "S1");
            var service = container.Resolve<IHistoricalDataService>();
            service.DeleteAllItems<SymbolPriceFeedModel>(RequestType.GetSymbolsSummary, new SearchCriteria { MarketId = "HDT" });
            service.InsertItem(new SymbolPriceFeedModel { ID = "S1", MarketID = "HDT", OpenPrice = 19m, LastPrice = 20m, TotalVolumeTraded = 300, TotalTradeValue = 6000m, IndicativePrice = 0m, IndicativeVolume = 0, TradeTime = new DateTime(2024, 3, 5, 14, 0, 0) }, RequestType.GetSymbolsSummary);

            var top = Assert.Single(service.GetTopSymbols(RequestType.GetSymbolsSummary, SortType.Descending, new DateTime(2024, 3, 4), new DateTime(2024, 3, 5), "HDT"));
            Assert.Equal(20m, top.LastPrice);
        }

        [Fact]
        public void ThePreviousIndexOfAnIntradayMessageIsTheLastStoredOneBeforeItsSequence()
        {
            var container = FeedTestBed.Container("HDP", "S1");
            var service = container.Resolve<IHistoricalDataService>();
            var criteria = new SearchCriteria { Id = "I1", MarketId = "HDP" };
            service.DeleteAllItems<IndexFeedModel>(RequestType.InsertItemIntraday, criteria);
            for (int sequence = 1; sequence <= 3; sequence++)
                service.InsertItem(new IndexFeedModel { ID = "I1", MarketID = "HDP", SequenceNumber = sequence, TotalVolume = sequence * 100, MessageTime = new DateTime(2024, 3, 4, 10, sequence, 0) }, RequestType.InsertItemIntraday);

            var previous = service.GetPerviousModel<IndexFeedModel>(RequestType.InsertItemIntraday, SortType.Sequence, 3, criteria);
            Assert.Equal(2, previous.SequenceNumber);
        }
    }
}

using System;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedModule.SnapShot;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using Xunit;

namespace VeltaLor.Tests.Feed
{
    public class SnapShotHolderTests
    {
        [Fact]
        public void ReceivedNewsIsStoredAndPublishedWithItsSymbol()
        {
            var container = FeedTestBed.Container("SSH", "N1");
            var store = container.Resolve<IHistoricalDataService>();
            var criteria = new SearchCriteria { MarketId = "SSH" };
            store.DeleteAllItems<NewsFeedModel>(RequestType.add, criteria);
            NewsFeedModel published = null;
            var received = new ManualResetEventSlim();
            container.Resolve<IEventAggregator>().GetEvent<NewsReceivedEvent>().Subscribe(n => { published = n; received.Set(); }, ThreadOption.PublisherThread, true);

            container.Resolve<ISnapShotService>().ReceiveFeed(new NewsFeedModel { ID = "N1", MarketID = "SSH", Text = "Dividend <announced>", Source = "7", ReceivedTime = new DateTime(2024, 3, 4, 9, 0, 0) });

            Assert.True(received.Wait(10000));
            Assert.Equal("Dividend <announced>", published.Text);
            Assert.Equal("N1", published.Symbol.ID);
            Assert.Equal("SSH", published.Market.ID);
            Assert.Equal("N1", Assert.Single(store.GetAllItems<NewsFeedModel>(RequestType.add, SortType.Descending, criteria)).ID);
        }

        [Fact]
        public void DepthFeedIsTakenAfterTheSnapShotIsWrittenAtLogOut()
        {
            var container = FeedTestBed.Container("SSD");
            var holder = (SnapShotHolder)FeedTestBed.EmptySnapShot(container);
            container.Resolve<IEventAggregator>().GetEvent<UserLogedOutEvent>().Publish(new User());

            Assert.Null(Record.Exception(() => holder.UpdateSnapShot(new SymbolDepthByPriceFeedModel { ID = "D1", MarketID = "SSD" })));
        }
    }
}

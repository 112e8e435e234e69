using System.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.Tests.Feed;
using VeltaLor.Tests.Trading;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using Xunit;

namespace VeltaLor.Tests.Market
{
    public class NewsServiceTests
    {
        [Fact]
        public void ANewsItemMarkedAsReadIsStoredAsReadCountedAndAnnouncedOnce()
        {
            var container = FeedTestBed.Container("NWS");
            container.RegisterInstance<ILogInStateManagerService>(new ReLogInRecorder());
            // As NewsAndAnnouncementsModule.Initialize registers it; the windows manager (a WPF service) is not reached here.
            container.RegisterType<NewsService>(new ContainerControlledLifetimeManager());
            var news = container.Resolve<NewsService>(new ParameterOverride("windowsManagerService", new InjectionParameter(typeof(IWindowsManagerService), null)));
            var store = container.Resolve<IHistoricalDataService>();
            var criteria = new SearchCriteria { MarketId = "NWS" };
            store.DeleteAllItems<NewsFeedModel>(RequestType.News, criteria);
            var item = new NewsFeedModel { MarketID = "NWS", SequenceNumber = 7, Text = "Session extended" };
            store.InsertItem(item, RequestType.News);
            var announced = new SemaphoreSlim(0);
            container.Resolve<IEventAggregator>().GetEvent<NewsReadEvent>().Subscribe(n => announced.Release(), ThreadOption.PublisherThread, true);

            news.MarkNewsAsRead(item);
            news.MarkNewsAsRead(item);

            Assert.True(announced.Wait(5000));
            Assert.False(announced.Wait(300));
            Assert.True(item.IsRead);
            Assert.Equal(1, news.ReadNewsCount);
            Assert.True(Assert.Single(store.GetAllItems<NewsFeedModel>(RequestType.News, SortType.Descending, criteria)).IsRead);
        }
    }
}

/*
 * Shows the announcements ticker. When a news item in it is double-clicked, it publishes a
 * NewsOpeningEvent through the event aggregator, carrying that item and the view's window.
 */
namespace VeltaLor.FoxX.TickerModule.Views
{
    #region Using Directives

    using System.Windows.Input;
    using Microsoft.Practices.Prism.Events;
    using PricingModelInfrastructure.Models;
    using PricingModelInfrastructure.Models.Feed;
    using PricingModelInfrastructure.Models.Feed.Events;
    using VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl;

    #endregion

    internal class AnnouncementsTickerView : TickerView
    {
        #region Fields
        public const string FunctionCode = "FOXX10515";
        private readonly IEventAggregator _evantAggregator;
        #endregion // Fields
        #region Constructor
        public AnnouncementsTickerView(IEventAggregator eventAggregator)
        {
            // TickerControl already exists here, because the base constructor created it through
            // CreateTickerControl before this body runs.
            this.TickerControl.TickerItemDoubleClick += this.TickerControlTickerItemDoubleClick;
            _evantAggregator = eventAggregator;
        }
        #endregion // Constructor
        #region Event Handlers
        private void TickerControlTickerItemDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks on anything other than a ticker item holding a NewsFeedModel are
            // ignored.
            var tickerItem = sender as TickerItem;
            if (tickerItem == null)
                return;

            var newsFeed = tickerItem.Content as NewsFeedModel;
            if (newsFeed == null)
                return;

            // Window comes from the base view and travels in the event together with the feed.
            var eventValues = new NewsFeedEventModel { Feed = newsFeed, Window = Window };

            _evantAggregator.GetEvent<NewsOpeningEvent>().Publish(eventValues);
        }
        #endregion

        protected override TickerControl CreateTickerControl()
        {
            return new AnnouncementsTicker();
        }
    }
}

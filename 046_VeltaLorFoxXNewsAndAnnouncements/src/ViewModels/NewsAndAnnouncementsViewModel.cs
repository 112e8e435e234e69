using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.Views;
using VeltaLor.FoxX.NewsInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.ViewModels
{
    /// <summary>
    /// The news screen: today's news filtered by product (symbol), market, broker news, date
    /// range and source; opening the selected item shows it and marks it read.
    /// </summary>
    public class NewsAndAnnouncementsViewModel : ViewModelBase
    {
        private readonly INewsService _newsService;
        private readonly IEventAggregator _eventAggregator;
        private readonly BindingList<NewsFeedModel> _news = new BindingList<NewsFeedModel>();
        private readonly List<NewsSourceItem> _sources;
        private bool _isProductNews;
        private bool _isMarketNews;
        private bool _isBrokerNews;
        private bool _showArabicNews = true;
        private bool _showEnglishNews = true;
        private Symbol _selectedSymbol;
        private MarketModel _selectedMarket;
        private DateTime? _fromDate = DateTime.Today;
        private DateTime? _toDate = DateTime.Today;
        private NewsFeedModel _currentSelectedItem;

        public NewsAndAnnouncementsViewModel(INewsService newsService, IMarketStructure marketStructure, IEventAggregator eventAggregator)
        {
            _newsService = newsService;
            _eventAggregator = eventAggregator;
            Symbols = marketStructure.GetFeedSymbols(FeedMessageTypes.News).ToList();
            Markets = marketStructure.TradingMarketsLookup.ToList();
            _sources = newsService.SourcesLookup.Select(s => new NewsSourceItem { Name = s.Name, Code = s.ID, IsSelected = true }).ToList();
            _newsService.TodayNews.ListChanged += (sender, e) => Dispatcher.BeginInvoke(new Action(RefreshNews));
            RefreshNews();
        }

        public NewsAndAnnouncementsView View { get; set; }

        public List<Symbol> Symbols { get; private set; }

        public List<MarketModel> Markets { get; private set; }

        public List<NewsSourceItem> Sources
        {
            get { return _sources; }
        }

        public BindingList<NewsFeedModel> News
        {
            get { return _news; }
        }

        public string StatusMessage
        {
            get { return string.Format("{0} / {1}", _news.Count, _newsService.TodayNews.Count); }
        }

        public bool IsProductNews
        {
            get { return _isProductNews; }
            set { _isProductNews = value; OnPropertyChanged("IsProductNews"); RefreshNews(); }
        }

        public bool IsMarketNews
        {
            get { return _isMarketNews; }
            set { _isMarketNews = value; OnPropertyChanged("IsMarketNews"); RefreshNews(); }
        }

        public bool IsBrokerNews
        {
            get { return _isBrokerNews; }
            set { _isBrokerNews = value; OnPropertyChanged("IsBrokerNews"); RefreshNews(); }
        }

        public bool ShowArabicNews
        {
            get { return _showArabicNews; }
            set { _showArabicNews = value; OnPropertyChanged("ShowArabicNews"); RefreshNews(); }
        }

        public bool ShowEnglishNews
        {
            get { return _showEnglishNews; }
            set { _showEnglishNews = value; OnPropertyChanged("ShowEnglishNews"); RefreshNews(); }
        }

        public Symbol SelectedSymbol
        {
            get { return _selectedSymbol; }
            set { _selectedSymbol = value; OnPropertyChanged("SelectedSymbol"); RefreshNews(); }
        }

        public MarketModel SelectedMarket
        {
            get { return _selectedMarket; }
            set { _selectedMarket = value; OnPropertyChanged("SelectedMarket"); RefreshNews(); }
        }

        public DateTime? FromDate
        {
            get { return _fromDate; }
            set { _fromDate = value; OnPropertyChanged("FromDate"); RefreshNews(); }
        }

        public DateTime? ToDate
        {
            get { return _toDate; }
            set { _toDate = value; OnPropertyChanged("ToDate"); RefreshNews(); }
        }

        public NewsFeedModel CurrentSelectedItem
        {
            get { return _currentSelectedItem; }
            set { _currentSelectedItem = value; OnPropertyChanged("CurrentSelectedItem"); }
        }

        public void ClearSelectedSources()
        {
            _sources.ForEach(s => s.IsSelected = false);
            RefreshNews();
        }

        public void SetSourceValue(string code, bool selected)
        {
            var source = _sources.FirstOrDefault(s => s.Code == code);
            if (source == null)
                return;
            source.IsSelected = selected;
            RefreshNews();
        }

        public void ShowNewsPopUp()
        {
            if (CurrentSelectedItem == null)
                return;
            _newsService.MarkNewsAsRead(CurrentSelectedItem);
            _eventAggregator.GetEvent<NewsOpeningEvent>().Publish(new NewsFeedEventModel { Window = View != null ? View.Window : null, NewsView = View, Feed = CurrentSelectedItem });
        }

        private bool Matches(NewsFeedModel news)
        {
            if (news == null)
                return false;
            if (FromDate.HasValue && news.ReceivedTime < FromDate.Value.Date)
                return false;
            if (ToDate.HasValue && news.ReceivedTime >= ToDate.Value.Date.AddDays(1))
                return false;
            if ((news.LanguageAsString == "ar" && !ShowArabicNews) || (news.LanguageAsString == "en" && !ShowEnglishNews))
                return false;
            if (!string.IsNullOrEmpty(news.Source) && _sources.Any(s => s.Code == news.Source && !s.IsSelected))
                return false;
            if (!IsProductNews && !IsMarketNews && !IsBrokerNews)
                return true;
            if (IsProductNews && news.IsSymbolNews && (SelectedSymbol == null || (news.ID == SelectedSymbol.ID && news.MarketID == SelectedSymbol.MarketID)))
                return true;
            if (IsMarketNews && !news.IsSymbolNews && (SelectedMarket == null || news.MarketID == SelectedMarket.ID))
                return true;
            return IsBrokerNews && news.Market != null && news.Market.IsBrokerMarket;
        }

        private void RefreshNews()
        {
            _news.RaiseListChangedEvents = false;
            _news.Clear();
            foreach (var news in _newsService.TodayNews.Where(Matches).ToList())
                _news.Add(news);
            _news.RaiseListChangedEvents = true;
            _news.ResetBindings();
            OnPropertyChanged("StatusMessage");
        }
    }
}

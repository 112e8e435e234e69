using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.NewsInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Commands;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.Services
{
    public class NewsService : INewsService
    {
        #region private fields
        private const string NewsFlagId = "Dont_Show_News_Flag_Cach_Manager";
        private object _intradayNewsLocker = new object();
        private readonly BlockingCollection<NewsFeedModel> _newsBlockingCollection = new BlockingCollection<NewsFeedModel>();
        private readonly QueuedBackgroundWorker _refreshSymbolsNewsDataQueuedbackgroundWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _todayNewsQueuedbackgroundWorker = new QueuedBackgroundWorker();
        private readonly BindingList<BaseLookup> _newsSources = new BindingList<BaseLookup>();
        private readonly BindingList<NewsFeedModel> _todayNews = new BindingList<NewsFeedModel>();
        private readonly Dictionary<string, NewsFeedModel> _symbolLastNews = new Dictionary<string, NewsFeedModel>();
        private bool _appExiting;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private readonly IHistoricalDataService _historicalDataService;
        private readonly IMarketStructure _marketStructure;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILookupsService _lookupsService;
        private int _readNewsCount;
        #endregion

        #region Constructor
        public NewsService(IWindowsManagerService windowsManagerService, ILogInStateManagerService logInStateManagerService, ILookupsService lookupsService, IHistoricalDataService historicalDataService, IMarketStructure marketStructure, IEventAggregator eventAggregator)
        {
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
            _historicalDataService = historicalDataService;
            _marketStructure = marketStructure;
            _eventAggregator = eventAggregator;
            _lookupsService = lookupsService;

            _eventAggregator.GetEvent<DownloadFinishedEvent>().Subscribe(dumyParam => RefreshSymbolsNewsData(), ThreadOption.PublisherThread, true,
                downloadElement => DownloadElements.Market.Equals(downloadElement));

            var fetchThread = new Thread(FetchNews) { Name = "Fetching Thread For Mark News As Read", IsBackground = true };
            fetchThread.Start();

            var exitCommand = new DelegateCommand<object>(AppExit, CanAppExit);
            GlobalCommands.ExitCommand.RegisterCommand(exitCommand);

            _eventAggregator.GetEvent<UserLogedInEvent>().Subscribe(HandleUserLogedIn);
            _eventAggregator.GetEvent<UserLogedOutEvent>().Subscribe(HandelUserLoggedOut);
        }

        private void HandelUserLoggedOut(User obj)
        {
            _eventAggregator.GetEvent<NewsReceivedEvent>().Unsubscribe(NewsRecivied);
        }

        #endregion

        #region TodayNews



        private void LoadTodayHistoricalNews()
        {
            _todayNewsQueuedbackgroundWorker.RunAsync(GetTodayNews, null, TodayHistoryLoaded);
        }

        private void TodayHistoryLoaded(object dummy, Exception error)
        {
            if (error != null)
            {
                _eventAggregator.GetEvent<NewsReadEvent>().Publish(null);
            }
        }
        private object GetTodayNews(object dummy)
        {
            _readNewsCount = 0;
            _todayNews.Clear();
            _symbolLastNews.Clear();
            _eventAggregator.GetEvent<NewsReceivedEvent>().Subscribe(NewsRecivied, ThreadOption.PublisherThread, true);
            var result = _historicalDataService.GetTodayItems<NewsFeedModel>(RequestType.News, SortType.SessionHigh, new SearchCriteria()).OrderByDescending(x => x.SequenceNumber);
            lock (_intradayNewsLocker)
                result.ForEach(AddHistoricalTodayNews);
            return null;
        }

        private void AddHistoricalTodayNews(NewsFeedModel model)
        {
            _todayNews.Add(model);
            if (model.IsRead)
                _readNewsCount++;

            if (model.IsSymbolNews)
            {
                AddSymbolNews(model);
                UpdateSymbolsNewsData(model, false);
            }
        }
        private void AddSymbolNews(NewsFeedModel model)
        {

            if (model.Symbol != null)
            {
                if (_symbolLastNews.ContainsKey(GetSymbolUniqueID(model.Symbol)))
                {
                    if (model.SequenceNumber > _symbolLastNews[GetSymbolUniqueID(model.Symbol)].SequenceNumber)
                    {
                        _symbolLastNews[GetSymbolUniqueID(model.Symbol)] = model;
                    }
                }
                else
                {
                    _symbolLastNews.Add(GetSymbolUniqueID(model.Symbol), model);
                }
            }
        }
        private string GetSymbolUniqueID(Symbol symbol)
        {
            return string.Format("{0}_{1}", symbol.ID, symbol.MarketID);
        }

        #endregion

        #region NewsSources

        private void HandleUserLogedIn(object dummy)
        {
            InjectSourcesLookup();
            LoadTodayHistoricalNews();
            RefreshSymbolsNewsData();
            LoadSettings();
        }
        private void InjectSourcesLookup()
        {
            //this code should be here because we would like this part of code in the main front thread 
            Application.Current.Dispatcher.Invoke(() => _lookupsService.AddLookup<NewsSource>(_newsSources, string.Empty));
        }

        #endregion

        #region INewsService Implementation
        private void LoadSettings()
        {
            if (_logInStateManagerService.CurrentUser != null)
            {
                try
                {
                    DontShowNewsPopUpSet = CacheManager<bool>.LoadByContext(NewsFlagId, typeof(NewsService).Name, _logInStateManagerService.CurrentUser.LoginID);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                    InfrastructureFacade.Instance.Logger.Log("Can  not load news settinga", Category.Exception, Priority.Medium);
                }
            }
        }
        private void FetchNews()
        {
            while (true)
            {
                try
                {
                    UpdateNewsAsRead(_newsBlockingCollection.Take());
                }
                catch (InvalidOperationException)
                {
                    break;
                }
            }
        }

        private void UpdateNewsAsRead(NewsFeedModel newsFeedModel)
        {
            if (!newsFeedModel.IsRead)
            {
                _historicalDataService.MarkNewsAsRead(newsFeedModel);
                newsFeedModel.IsRead = true;
                _readNewsCount++;

                if (newsFeedModel.IsSymbolNews)
                {
                    UpdateSymbolsNewsData(newsFeedModel, false);
                }

                _eventAggregator.GetEvent<NewsReadEvent>().Publish(newsFeedModel);
            }
        }

        private void AppExit(object obj)
        {
            _appExiting = true;
            _newsBlockingCollection.CompleteAdding();
        }

        private bool CanAppExit(object arg)
        {
            return true;
        }

        private void NewsRecivied(NewsFeedModel obj)
        {
            if (_todayNewsQueuedbackgroundWorker.IsBusy)
            {
                lock (_intradayNewsLocker)
                {
                    if (!string.IsNullOrEmpty(obj.Source) && _todayNews.FirstOrDefault(x => x.SequenceNumber == obj.SequenceNumber && x.Source == obj.Source) == null ||
                        _todayNews.FirstOrDefault(x => x.SequenceNumber == obj.SequenceNumber && x.MarketID == obj.MarketID) == null)
                    {
                        InsertTodayNews(obj);
                    }
                }
            }
            else
            {
                InsertTodayNews(obj);
            }
        }
        private void InsertTodayNews(NewsFeedModel obj)
        {
            _todayNews.Add(obj);
            if (obj != null && obj.IsSymbolNews)
            {
                AddSymbolNews(obj);
                UpdateSymbolsNewNewsData(obj);
            }
        }

        private void UpdateSymbolsNewNewsData(NewsFeedModel obj)
        {
            UpdateSymbolsNewsData(obj, true);
        }

        private void UpdateSymbolsNewsData(NewsFeedModel newsFeedModel, bool newNewsFeedModel)
        {
            if (newsFeedModel.Symbol == null)
                return;

            newsFeedModel.Symbol.HasTodayNews = SymbolHasTodayNews(newsFeedModel.Symbol);
            newsFeedModel.Symbol.HasUnReadNews = SymbolHasUnreadNews(newsFeedModel.Symbol);
            if (newNewsFeedModel)
            {
                newsFeedModel.Symbol.LastNewsDescription = newsFeedModel.Text;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void RefreshSymbolsNewsData()
        {
            try
            {
                _refreshSymbolsNewsDataQueuedbackgroundWorker.RunAsync(RefreshSymbolsNewsDataAsync, null, null);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
        private object RefreshSymbolsNewsDataAsync(object arg)
        {
            try
            {
                //using Parallel class is part of code optimization, as we rely on it we could do parallel processing of my function since those instructions doesn't affect one and another and this will improve the performance
                Parallel.ForEach(_marketStructure.GetFeedSymbols(FeedMessageTypes.News), o =>
                {
                    o.HasTodayNews = SymbolHasTodayNews(o);
                    if (o.HasTodayNews)
                    {
                        o.HasUnReadNews = SymbolHasUnreadNews(o);
                    }
                    NewsFeedModel lastNews = GetSymbolNews(o);
                    if (lastNews != null)
                    {
                        o.LastNewsDescription = lastNews.Text;
                    }
                });
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            return null;
        }

        /// <summary>
        /// Marks All News in today's news list which have not been read
        /// </summary>
        private void BulkMarkNewsAsRead(IEnumerable<NewsFeedModel> news)
        {
            foreach (var newsFeedModel in news.Where(n => (n.IsRead == false)))
            {
                newsFeedModel.IsRead = true;

                if (newsFeedModel.IsSymbolNews)
                {
                    UpdateSymbolsNewsData(newsFeedModel, false);
                }
            }
        }

        public void SaveSettings()
        {
            if (DontShowNewsPopUpSet)
            {
                _windowsManagerService.FilterNotificationQueue(IsNews);
            }
            if (_logInStateManagerService.CurrentUser != null)
            {
                try
                {
                    CacheManager<bool>.SaveByContext(NewsFlagId, typeof(NewsService).Name, DontShowNewsPopUpSet, false,
                        _logInStateManagerService.CurrentUser.LoginID);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                    InfrastructureFacade.Instance.Logger.Log("Can  not Save news settings", Category.Exception, Priority.Medium);
                }
            }
        }

        public void ShowNewsPopUp(string title, string subTitle, string message, Action<object> clickHandler, object dataContext)
        {
            if (!DontShowNewsPopUpSet)
            {
                _windowsManagerService.ShowNotificationWindow(title, subTitle, message, clickHandler, dataContext);
            }
        }
        #endregion

        #region INewsService Members

        public bool DontShowNewsPopUpSet { get; set; }

        public void MarkNewsAsRead(NewsFeedModel newsFeedModel)
        {
            if (!_appExiting)
            {
                _newsBlockingCollection.Add(newsFeedModel);
            }
        }

        public void RegisterNewsSource(NewsSource source)
        {
            _newsSources.Add(source);
            if (_logInStateManagerService.CurrentUser != null)
            {
                Application.Current.Dispatcher.Invoke(() => _lookupsService.AddLookup<NewsSource>(_newsSources, string.Empty));
            }
        }

        public void UnregisterNewsSource(NewsSource source)
        {
            _newsSources.Remove(source);
        }

        public BindingList<BaseLookup> SourcesLookup
        {
            get
            {
                return _lookupsService.GetLookup<NewsSource>(string.Empty);
            }
        }

        public bool IsNews(object item)
        {
            return (item != null) && (item is NewsFeedModel);
        }

        public int GetTodayNewsCount()
        {
            return _todayNews.Count;
        }

        public BindingList<NewsFeedModel> TodayNews
        {
            get { return _todayNews; }
        }

        public int ReadNewsCount
        {
            get { return _readNewsCount; }
        }

        public bool SymbolHasUnreadNews(Symbol symbol)
        {
            var symbolNews = GetSymbolNews(symbol);
            return symbolNews == null ? false : !symbolNews.IsRead;
        }

        public bool SymbolHasTodayNews(Symbol symbol)
        {
            return !(GetSymbolNews(symbol) == null);
        }

        public NewsFeedModel GetSymbolNews(Symbol symbol)
        {
            return _symbolLastNews.ContainsKey(GetSymbolUniqueID(symbol)) ? _symbolLastNews[GetSymbolUniqueID(symbol)] : null;
        }

        public int UnreadNewsCount
        {
            get
            {
                var toReturn = TodayNews.Count - ReadNewsCount;
                return toReturn >= 0? toReturn: 0 ; 
            }
        }

        public void MarkNewsAsRead(IEnumerable<NewsFeedModel> news, NewsSelectionCriteria criteria)
        {
            int readTodayNewsCount = _historicalDataService.MarkNewsAsRead(criteria);
            if (readTodayNewsCount > 0)
            {
                _readNewsCount = readTodayNewsCount;
                BulkMarkNewsAsRead(news);
                _eventAggregator.GetEvent<NewsReadEvent>().Publish(null);
            }
        }
        #endregion
    }
}

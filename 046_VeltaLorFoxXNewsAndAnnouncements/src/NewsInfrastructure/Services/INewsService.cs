using System;
using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.NewsInfrastructure.Services
{
    /// <summary>
    /// Today's news, their read state, the news sources and the news notification settings.
    /// </summary>
    public interface INewsService
    {
        bool DontShowNewsPopUpSet { get; set; }

        BindingList<NewsFeedModel> TodayNews { get; }

        BindingList<BaseLookup> SourcesLookup { get; }

        int ReadNewsCount { get; }

        int UnreadNewsCount { get; }

        void SaveSettings();

        void ShowNewsPopUp(string title, string subTitle, string message, Action<object> clickHandler, object dataContext);

        void MarkNewsAsRead(NewsFeedModel newsFeedModel);

        void MarkNewsAsRead(IEnumerable<NewsFeedModel> news, NewsSelectionCriteria criteria);

        void RegisterNewsSource(NewsSource source);

        void UnregisterNewsSource(NewsSource source);

        bool IsNews(object item);

        int GetTodayNewsCount();

        bool SymbolHasUnreadNews(Symbol symbol);

        bool SymbolHasTodayNews(Symbol symbol);

        NewsFeedModel GetSymbolNews(Symbol symbol);
    }
}

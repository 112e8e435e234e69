/*
 * Carries filter settings for selecting news: language flags, news-kind flags with a symbol or
 * market id, and a list of news sources that starts empty.
 */
using System.Collections.Generic;

namespace VeltaLor.FoxX.FeedInfrastructure.Models
{
    public class NewsSelectionCriteria
    {
        public NewsSelectionCriteria()
        {
            this.NewsSources = new List<string>();
        }

        public bool IsArabic { get; set; }

        public bool IsEnglish { get; set; }

        public bool IsProductNews { get; set; }

        public string SymbolId { get; set; }

        public bool IsMarketNews { get; set; }

        public string MarketId { get; set; }

        public bool IsBrokerNews { get; set; }

        public List<string> NewsSources { get; set; }
    }
}

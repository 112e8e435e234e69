/*
 * Holds one market's structure and settings: its symbols, indices, currencies and trading
 * sessions, the latest summary and status feeds, and options for trading, pricing and depth
 * display. The lookup properties build a fresh list on each read for selection controls, with an
 * "<All>" entry of ID "-1" first. SymbolsBindingList wraps a copy of Symbols in an observable
 * collection. Status drives IsOfflineMarket, and IsBrokerMarket returns the same value as
 * IsAvailableForTrading.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    [Serializable]
    public class MarketModel : BaseModel
    {
        #region FEED_STRUCTURE_MEMBERS
        /// <summary>
        /// Marked [NonSerialized], so formatter-based serialization of the market drops the price
        /// conversions; code reaches them through the TradingPriceConversions property.
        /// </summary>
        [NonSerialized]
        private List<TradingPriceConversion> _tradingPriceConversions;

        public List<Symbol> Symbols { get; set; }

        public ObservableCollection<Symbol> SymbolsBindingList {
            get {
                // Every read builds a new collection copied from Symbols, so adding or removing
                // items in it leaves Symbols unchanged; a null Symbols gives an empty collection.
                return this.Symbols != null ? new ObservableCollection<Symbol>(this.Symbols) : new ObservableCollection<Symbol>();
            }
        }

        public List<Index> Indices { get; set; }

        public List<Index> IndicesLookup {
            get
            {
                // The sentinel with ID "-1" comes first, so when Indices holds two entries the
                // list has three, and a null Indices gives just the sentinel.
                List<Index> indices = new List<Index>() { new Index() { ID = "-1", ArabicFullName = "<الكل>", EnglishFullName = "<All>" } };

                if (this.Indices != null)
                    indices.AddRange(this.Indices);

                return indices;
            }
        }

        public List<Currency> Currencies { get; set; }

        public Index MainIndex { get; set; }

        public List<TradingSession> TradingSessions { get; set; }

        public List<TradingSession> TradingSessionsLookup {
            get {
                // Built the same way as IndicesLookup: the "-1" sentinel first, then any sessions,
                // in a new list on each read.
                List<TradingSession> tradingSessions = new List<TradingSession> { new TradingSession() { ID = "-1", ArabicFullName = "<الكل>", EnglishFullName = "<All>" } };

                if (this.TradingSessions != null)
                    tradingSessions.AddRange(this.TradingSessions);

                return tradingSessions;
            }
        }

        /// <summary>
        /// Contains what is deleted only
        /// </summary>
        public List<Symbol> DeletedSymbols { get; set; }

        public string SourceId { get; set; }
        #endregion FEED_STRUCTURE_MEMBERS_END

        public string SourceMarketId { get; set; }

        public MarketSummaryFeedModel SummaryFeedModel { get; set; }

        public MarketStatusFeedModel StatusFeedModel { get; set; }

        public long DisclosedVolume { get; set; }

        public bool IsPostingOnlineEnabled { get; set; }

        public bool IsPostingOnlineEnabledSpecified { get; set; }

        public bool IsSameDayEnabled { get; set; }

        public bool IsSameDayEnabledSpecified { get; set; }

        public string ActiveSymbolStatus { get; set; }

        public string Status { get; set; }

        public string TickValue { get; set; }

        public string MarketOrderEvaluationPrice { get; set; }

        public string PortfolioEvaluationPrice { get; set; }


        public bool CalculateMarketDepthTotals { get; set; }

        public decimal AmountConversion { get; set; }

        /// <summary>
        /// Need to control how many levels of MBO or MBP to update and show in GUI
        /// </summary>
        public int MboRowCount { get; set; }

        /// <summary>
        /// Need to control how many levels of MBO or MBP to update and show in GUI
        /// </summary>
        public int MbpRowCount { get; set; }

        public FeedMessageTypes? SupportedMessageTypes { get; set; }

        public bool IsAvailableForTrading { get; set; }

        public bool IsBrokerMarket { get { return IsAvailableForTrading; } }

        public bool IsLoadedFromCache { get; set; }

        public List<TradingPriceConversion> TradingPriceConversions {
            get {
                return _tradingPriceConversions;
            }
            set {
                _tradingPriceConversions = value;
            }
        }

        public bool IsOfflineMarket {
            // An exact, case-sensitive match: Status "O" counts as offline, while "o", null or any
            // other value does not.
            get { return "O".Equals(this.Status); }
        }

        public string FeedTopic { get; set; }

        public bool IsDelayed { get; set; }
    }
}

/*
 * Tradable symbol that links its market, currency, sector and trading session with the live price
 * and depth feeds, and serves as an autocomplete search entry. The news setters raise change
 * notifications for their own property and for ThisSymbol, so bindings to the whole object
 * refresh. Equals and GetHashCode both rest on ID plus MarketID. MarketID falls back to the
 * market's ID when it has not been set directly.
 */
using System;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    [Serializable]
    public class Symbol : AutoCompleSearchableBase
    {
        string _marketID;
        bool _hasTodayNews;
        bool _hasUnReadNews;
        string _lastNewsDescription;

        /// <summary>
        /// Excluded from formatter-based serialization; the separately stored _marketID keeps
        /// MarketID available when Market is null after such a round trip.
        /// </summary>
        [NonSerialized]
        MarketModel _market;
        string _priceLossNotificationFlag;
        SymbolPriceFeedModel _priceFeedModel;

        public Symbol() {
        }

        public string ISINCode { get; set; }

        public string RICCode { get; set; }

        public Sector Sector { get; set; }

        public string MarketID {
            // A set value wins, even an empty one. If none was set, the market's ID is used, and
            // with no market the result is an empty string; assigning null brings back this
            // fallback.
            get { return _marketID == null ? (this.Market != null ? this.Market.ID : "") : _marketID; }
            set {
                _marketID = value;
            }
        }

        public bool HasTodayNews {
            get { return this._hasTodayNews; }
            set {
                this._hasTodayNews = value;
                this.OnPropertyChanged("HasTodayNews");
            }
        }

        /// <summary>
        /// The has un read news for Client only, do not send it in order message
        /// </summary>
        public bool HasUnReadNews {
            get { return this._hasUnReadNews; }
            set {
                this._hasUnReadNews = value;
                this.OnPropertyChanged("HasUnReadNews");
                // ThisSymbol is raised too because it returns the object itself, so bindings that
                // take the whole symbol re-evaluate when its news state changes.
                this.OnPropertyChanged("ThisSymbol");
            }
        }

        public string LastNewsDescription {
            get { return this._lastNewsDescription; }
            set {
                this._lastNewsDescription = value;
                this.OnPropertyChanged("LastNewsDescription");
                this.OnPropertyChanged("ThisSymbol");
            }
        }

        public MarketModel Market {
            get { return this._market; }
            set { this._market = value; }
        }

        public Currency Currency { get; set; }

        public string ProductType { get; set; }

        public int? NominalValue { get; set; }

        public TradingSession TradingSession { get; set; }

        public string PriceLossNotificationFlag {
            get { return this._priceLossNotificationFlag; }
            set {
                this._priceLossNotificationFlag = value;
                this.OnPropertyChanged("PriceLossNotificationFlag");
            }
        }

        public bool IsDeleted { get; set; }

        public bool IsDeletedSpecified { get; set; }

        public bool IsSupportDailyAllocation { get; set; }

        public bool IsSupportDailyAllocationSpecified { get; set; }

        public SymbolDepthByOrderFeedModel DepthByOrderFeedModel { get; set; }

        public SymbolDepthByPriceFeedModel DepthByPriceFeedModel { get; set; }

        public SymbolPriceFeedModel PriceFeedModel {
            get { return this._priceFeedModel; }
            set {
                this._priceFeedModel = value;
                // Points the new feed model's back-reference at this symbol; a null assignment
                // only clears the field.
                if (value != null)
                    value.SymbolModel = this;
            }
        }

        #region "AutoCompleSearchableBase"
        public override string ACS_ID {
            get { return this.ID; }
        }

        public override string ACS_Name {
            get { return base.ShortName; }
        }

        public override string ACS_MarketName {
            get {
                if (this.ACS_Market == null)
                    return null;

                return this.ACS_Market.ShortName;
            }
        }

        public override string ACS_CurrencyName {
            get {
                if (this.Currency == null)
                    return null;

                return this.Currency.ShortName;
            }
        }

        public override MarketModel ACS_Market {
            get { return this.Market; }
        }
        #endregion

        public override bool Equals(object comparedObject) {
            if (comparedObject == null || !(comparedObject is Symbol))
                return false;

            Symbol that = (Symbol)comparedObject;
            // Two symbols are equal when both ID and MarketID match, so the same ID in two markets
            // gives two distinct symbols.
            if (!this.ID.Equals(that.ID) || !this.MarketID.Equals(that.MarketID))
                return false;

            return true;
        }

        public string TickValue {
            get {
                // The session's tick value comes first, then the market's. A session with "0.01"
                // returns "0.01"; a session with an empty value falls back to Market.TickValue,
                // and with no market the result is null.
                if (this.TradingSession != null && !string.IsNullOrEmpty(this.TradingSession.TickValue))
                    return this.TradingSession.TickValue;

                return this.Market != null ? this.Market.TickValue : null;
            }
        }

        public override int GetHashCode() {
            // Hashes the same two fields that Equals compares, joined by an underscore: MarketID
            // "M1" and ID "100" hash the string "M1_100".
            return (MarketID + "_" + ID).GetHashCode();
        }

        public override string ToString() {
            // For ID "100", short name "ABC", market "MK" and currency "USD" this gives "100, ABC,
            // MK, USD". A missing market drops its part, and a missing currency leaves a trailing
            // separator.
            return this.ID + ", " + base.ShortName + ", " + (this.Market != null ? this.Market.ShortName + ", " : "") + (this.Currency != null ? this.Currency.ShortName : "");
        }

        public Symbol ThisSymbol {
            get {
                return this;
            }
        }

        public string OptionType {
            get; set;
        }
        public string UnderlyingAsset {
            get; set;
        }
        public DateTime? ExpirationDate {
            get; set;
        }
        public decimal? StrikePrice {
            get; set;
        }
    }
}

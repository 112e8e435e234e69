/*
 * Keeps the current market data of one symbol as a bindable model that feed updates are merged
 * into. UpdateFeedProperties runs the base merge and copies every non-null field of an incoming
 * SymbolPriceFeedModel through the property setters. It then picks an explicit change direction
 * for the last price. Each setter stores its value and raises change notification for itself and
 * for any property computed from it, such as Status, IsSuspended, AdjustedClosePrice and the
 * offer/bid ratio. The bid, offer and last setters also push their values into ColoredItem
 * wrappers created in the constructor, and equality rests on MarketID plus ID.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure.DataStructures;
using System.Xml.Serialization;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
    using Enums;
    using System.ComponentModel;

    /// <summary>
    /// Fields marked NonSerialized are left out of binary serialization, so a deserialized copy has
    /// a null SymbolModel and a null MarketActiveSymbolStatus until they are assigned again.
    /// </summary>
    [Serializable]
    public class SymbolPriceFeedModel : BaseFeedModel, IOHLCVItem, ITickItem
    {

        /// <summary>
        /// Reference value that Status compares StatusCode against; Status is ACTIVE only when the
        /// two strings match.
        /// </summary>
        [NonSerialized]
        private string _marketActiveSymbolStatus;

        public string MarketActiveSymbolStatus
        {
            get
            {
                return _marketActiveSymbolStatus;
            }
            set
            {
                _marketActiveSymbolStatus = value;

                // The setter notifies Status and IsSuspended rather than its own name, because
                // both are computed from this field; a binding on MarketActiveSymbolStatus itself
                // receives no notice from this setter.
                OnPropertyChanged(new PropertyChangedEventArgs("Status"));
                OnPropertyChanged(new PropertyChangedEventArgs("IsSuspended"));
            }
        }

        /// <summary>
        /// The Colored* wrappers must exist before any price or quantity is set, because the
        /// BidPrice, BidQuantity, OfferPrice, OfferQuantity and LastPrice setters write to their
        /// Value with no null check. ClearFeedProperties also goes through those setters, so it
        /// depends on this as well.
        /// </summary>
        public SymbolPriceFeedModel()
        {
            ColoredOfferQuantity = new ColoredItem();
            ColoredOfferPrice = new ColoredItem();
            ColoredLastPrice = new ColoredItem();
            ColoredBidQuantity = new ColoredItem();
            ColoredBidPrice = new ColoredItem();
        }

        /// <summary>
        /// Symbol reference data kept beside the live prices and excluded from both binary and XML
        /// serialization; the name, market, currency and option properties at the end of the class
        /// read through it.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private Symbol _symbolModel;

        /// <summary>
        /// The four name overrides fall back to empty text when this is null, but MarketShortName,
        /// SymbolFullName, SymbolShortName, CurrencyShortName and the option properties dereference
        /// it directly, so they need it assigned first.
        /// </summary>
        [XmlIgnore]
        public Symbol SymbolModel
        {
            get
            {
                return _symbolModel;
            }
            set
            {
                _symbolModel = value;

                OnPropertyChanged("SymbolModel");
            }
        }

        private decimal? _averagePrice;
        public decimal? AveragePrice
        {
            get
            {
                return _averagePrice;
            }
            set
            {
                _averagePrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("AveragePrice"));
            }
        }

        /// <summary>
        /// Display wrapper kept in step by BidPrice; assigning null here would make the next
        /// BidPrice assignment throw a NullReferenceException.
        /// </summary>
        private ColoredItem _coloredBidPrice;
        public ColoredItem ColoredBidPrice
        {
            get
            {
                return _coloredBidPrice;
            }
            set
            {
                _coloredBidPrice = value;
                OnPropertyChanged("ColoredBidPrice");
            }
        }

        private decimal? _bidPrice;
        public decimal? BidPrice
        {
            get
            {
                return _bidPrice;
            }
            set
            {
                // The value goes into the wrapper first, and "ColoredBidPrice" is raised because
                // the wrapper's content changed while its reference stayed the same; only then is
                // the plain field stored and BidPrice notified.
                ColoredBidPrice.Value = value;
                OnPropertyChanged("ColoredBidPrice");
                _bidPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("BidPrice"));
            }
        }

        private ColoredItem _coloredBidQuantity;
        public ColoredItem ColoredBidQuantity
        {
            get
            {
                return _coloredBidQuantity;
            }
            set
            {
                _coloredBidQuantity = value;
                OnPropertyChanged("ColoredBidQuantity");
            }
        }

        private int? _bidQuantity;
        public int? BidQuantity
        {
            get
            {
                return _bidQuantity;
            }
            set
            {
                // Same order as BidPrice: the wrapper is updated and announced before the plain
                // field, so both bindings see the new quantity.
                ColoredBidQuantity.Value = value;
                OnPropertyChanged("ColoredBidQuantity");
                _bidQuantity = value;

                OnPropertyChanged(new PropertyChangedEventArgs("BidQuantity"));
            }
        }

        /// <summary>
        /// Besides its own binding, a nonzero value here keeps UpdateFeedProperties from forcing
        /// the direction to NEUTRAL on a symbol with no trades.
        /// </summary>
        private decimal? _changePercentage;
        public decimal? ChangePercentage
        {
            get
            {
                return _changePercentage;
            }
            set
            {
                _changePercentage = value;

                OnPropertyChanged(new PropertyChangedEventArgs("ChangePercentage"));
            }
        }

        private decimal? _high52WeeksPrice;
        public decimal? High52WeeksPrice
        {
            get
            {
                return _high52WeeksPrice;
            }
            set
            {
                _high52WeeksPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("High52WeeksPrice"));
            }
        }

        /// <summary>
        /// Source of the High value reported through IOHLCVItem, where null becomes 0.
        /// </summary>
        private decimal? _highPrice;
        public decimal? HighPrice
        {
            get
            {
                return _highPrice;
            }
            set
            {
                _highPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("HighPrice"));
            }
        }

        /// <summary>
        /// Replacing the wrapper also notifies LastPriceChangeDirection, because that property
        /// reads straight from this wrapper.
        /// </summary>
        private ColoredItem _coloredLastPrice;
        public ColoredItem ColoredLastPrice
        {
            get
            {
                return _coloredLastPrice;
            }
            set
            {
                _coloredLastPrice = value;
                OnPropertyChanged("ColoredLastPrice");
                OnPropertyChanged("LastPriceChangeDirection");
            }
        }

        private decimal? _lastPrice;
        public decimal? LastPrice
        {
            get
            {
                return _lastPrice;
            }

            set
            {
                // LastPriceChangeDirection is raised here too, since it is read from the wrapper
                // whose Value was just written.
                ColoredLastPrice.Value = value;
                OnPropertyChanged("ColoredLastPrice");
                OnPropertyChanged("LastPriceChangeDirection");
                _lastPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("LastPrice"));
            }
        }

        private int? _lastVolumeTraded;
        public int? LastVolumeTraded
        {
            get
            {
                return _lastVolumeTraded;
            }
            set
            {
                _lastVolumeTraded = value;

                OnPropertyChanged(new PropertyChangedEventArgs("LastVolumeTraded"));
            }
        }

        private decimal? _low52WeeksPrice;
        public decimal? Low52WeeksPrice
        {
            get
            {
                return _low52WeeksPrice;
            }
            set
            {
                _low52WeeksPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("Low52WeeksPrice"));
            }
        }

        private decimal? _lowPrice;
        public decimal? LowPrice
        {
            get
            {
                return _lowPrice;
            }
            set
            {
                _lowPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("LowPrice"));
            }
        }

        private decimal? _marketCapitalization;
        public decimal? MarketCapitalization
        {
            get
            {
                return _marketCapitalization;
            }
            set
            {
                _marketCapitalization = value;

                OnPropertyChanged(new PropertyChangedEventArgs("MarketCapitalization"));
            }
        }

        /// <summary>
        /// A nonzero NetChange, like a nonzero ChangePercentage, stops UpdateFeedProperties from
        /// forcing NEUTRAL when there are no trades.
        /// </summary>
        private decimal? _netChange;
        public decimal? NetChange
        {
            get
            {
                return _netChange;
            }
            set
            {
                _netChange = value;

                OnPropertyChanged(new PropertyChangedEventArgs("NetChange"));
            }
        }

        /// <summary>
        /// Sign text from the feed. UpdateFeedProperties treats "+" as UP and "-" as DOWN; blank,
        /// whitespace-only or any other text counts as NEUTRAL.
        /// </summary>
        private string _netChangeDirection;
        public string NetChangeDirection
        {
            get
            {
                return _netChangeDirection;
            }
            set
            {
                _netChangeDirection = value;

                OnPropertyChanged(new PropertyChangedEventArgs("NetChangeDirection"));
                // NetChange and ChangePercentage are notified as well, so their bindings re-read
                // them whenever the sign changes, even if the numbers themselves did not change.
                OnPropertyChanged(new PropertyChangedEventArgs("NetChange"));
                OnPropertyChanged(new PropertyChangedEventArgs("ChangePercentage"));
            }
        }

        /// <summary>
        /// Null or 0 here, together with no nonzero NetChange or ChangePercentage, makes
        /// UpdateFeedProperties force the last-price direction to NEUTRAL.
        /// </summary>
        private int? _numberOfTrades;
        public int? NumberOfTrades
        {
            get
            {
                return _numberOfTrades;
            }
            set
            {
                _numberOfTrades = value;

                OnPropertyChanged(new PropertyChangedEventArgs("NumberOfTrades"));
            }
        }

        private ColoredItem _coloredOfferPrice;
        public ColoredItem ColoredOfferPrice
        {
            get
            {
                return _coloredOfferPrice;
            }
            set
            {
                _coloredOfferPrice = value;
                OnPropertyChanged("ColoredOfferPrice");
            }
        }

        private decimal? _offerPrice;
        public decimal? OfferPrice
        {
            get
            {
                return _offerPrice;
            }
            set
            {
                // The offer side follows the bid side: the wrapper value and its notification come
                // before the plain field.
                ColoredOfferPrice.Value = value;
                OnPropertyChanged("ColoredOfferPrice");
                _offerPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("OfferPrice"));
            }
        }

        private ColoredItem _coloredOfferQuantity;
        public ColoredItem ColoredOfferQuantity
        {
            get
            {
                return _coloredOfferQuantity;
            }
            set
            {
                _coloredOfferQuantity = value;
                OnPropertyChanged("ColoredOfferQuantity");
            }
        }

        private int? _offerQuantity;
        public int? OfferQuantity
        {
            get
            {
                return _offerQuantity;
            }
            set
            {
                // The wrapper is written before the field, as with the other quantities;
                // ColoredOfferQuantity is built in the constructor for this purpose.
                ColoredOfferQuantity.Value = value;
                OnPropertyChanged("ColoredOfferQuantity");
                _offerQuantity = value;

                OnPropertyChanged(new PropertyChangedEventArgs("OfferQuantity"));
            }
        }

        private decimal? _openPrice;
        public decimal? OpenPrice
        {
            get
            {
                return _openPrice;
            }
            set
            {
                _openPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("OpenPrice"));
            }
        }

        private decimal? _priceBookRatio;
        public decimal? PriceBookRatio
        {
            get
            {
                return _priceBookRatio;
            }
            set
            {
                _priceBookRatio = value;

                OnPropertyChanged(new PropertyChangedEventArgs("PriceBookRatio"));
            }
        }

        private decimal? _priceEarningRatio;
        public decimal? PriceEarningRatio
        {
            get
            {
                return _priceEarningRatio;
            }
            set
            {
                _priceEarningRatio = value;

                OnPropertyChanged(new PropertyChangedEventArgs("PriceEarningRatio"));
            }
        }

        /// <summary>
        /// Current status code from the feed. Status and IsSuspended are derived from it, so its
        /// setter notifies those two names instead of "StatusCode".
        /// </summary>
        private string _statusCode;
        public string StatusCode
        {
            get
            {
                return _statusCode;
            }
            set
            {
                _statusCode = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Status"));
                OnPropertyChanged(new PropertyChangedEventArgs("IsSuspended"));
            }
        }

        public SymbolStatus Status
        {
            get
            {
                // Example: MarketActiveSymbolStatus "X" with StatusCode "X" gives ACTIVE.
                // StatusCode "Y" or null, or a null or empty MarketActiveSymbolStatus, gives
                // NON_ACTIVE. string.Equals(string) compares ordinally, so case matters.
                if (string.IsNullOrEmpty(MarketActiveSymbolStatus) || (!MarketActiveSymbolStatus.Equals(StatusCode))) return SymbolStatus.NON_ACTIVE;
                else return SymbolStatus.ACTIVE;
            }
        }

        public bool IsSuspended
        {
            get
            {
                // Plain negation of ACTIVE, so a model whose status was never set, or was cleared,
                // reads as suspended.
                return Status == SymbolStatus.NON_ACTIVE;
            }
        }

        private decimal? _tolerancePriceHigh;
        public decimal? TolerancePriceHigh
        {
            get
            {
                return _tolerancePriceHigh;
            }
            set
            {
                _tolerancePriceHigh = value;

                OnPropertyChanged(new PropertyChangedEventArgs("TolerancePriceHigh"));
            }
        }

        private decimal? _tolerancePriceLow;
        public decimal? TolerancePriceLow
        {
            get
            {
                return _tolerancePriceLow;
            }
            set
            {
                _tolerancePriceLow = value;

                OnPropertyChanged(new PropertyChangedEventArgs("TolerancePriceLow"));
            }
        }

        private decimal? _totalTradeValue;
        public decimal? TotalTradeValue
        {
            get
            {
                return _totalTradeValue;
            }
            set
            {
                _totalTradeValue = value;

                OnPropertyChanged(new PropertyChangedEventArgs("TotalTradeValue"));
            }
        }

        /// <summary>
        /// Source of the Volume value reported through ITickItem; LastVolumeTraded is not used
        /// there.
        /// </summary>
        private long? _totalVolumeTraded;
        public long? TotalVolumeTraded
        {
            get
            {
                return _totalVolumeTraded;
            }
            set
            {
                _totalVolumeTraded = value;

                OnPropertyChanged(new PropertyChangedEventArgs("TotalVolumeTraded"));
            }
        }

        private decimal? _tradePrice;
        public decimal? TradePrice
        {
            get
            {
                return _tradePrice;
            }
            set
            {
                _tradePrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("TradePrice"));
            }
        }

        private int? _tradeQuantity;
        public int? TradeQuantity
        {
            get
            {
                return _tradeQuantity;
            }
            set
            {
                _tradeQuantity = value;

                OnPropertyChanged(new PropertyChangedEventArgs("TradeQuantity"));
            }
        }

        /// <summary>
        /// Source of TimeStamp, where null maps to DateTime.MinValue.
        /// </summary>
        private DateTime? _tradeTime;
        public DateTime? TradeTime
        {
            get
            {
                return _tradeTime;
            }
            set
            {
                _tradeTime = value;

                OnPropertyChanged(new PropertyChangedEventArgs("TradeTime"));
            }
        }

        private decimal? _yesterdayClosingPrice;
        public decimal? YesterdayClosingPrice
        {
            get
            {
                return _yesterdayClosingPrice;
            }
            set
            {
                _yesterdayClosingPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("YesterdayClosingPrice"));
                // AdjustedClosePrice falls back to this value, so it is notified whenever this
                // value changes.
                OnPropertyChanged(new PropertyChangedEventArgs("AdjustedClosePrice"));
            }
        }

        private decimal? _yield;
        public decimal? Yield
        {
            get
            {
                return _yield;
            }
            set
            {
                _yield = value;

                OnPropertyChanged(new PropertyChangedEventArgs("Yield"));
            }
        }

        private decimal? _totalBidQuantity;
        public decimal? TotalBidQuantity
        {
            get
            {
                return _totalBidQuantity;
            }
            set
            {
                _totalBidQuantity = value;

                OnPropertyChanged(new PropertyChangedEventArgs("TotalBidQuantity"));
                // This total is the ratio's denominator, so the ratio is notified with it.
                OnPropertyChanged(new PropertyChangedEventArgs("TotalOfferTototaleBidRatio"));
            }
        }

        private decimal? _totalOfferQuantity;
        public decimal? TotalOfferQuantity
        {
            get
            {
                return _totalOfferQuantity;
            }
            set
            {
                _totalOfferQuantity = value;

                OnPropertyChanged(new PropertyChangedEventArgs("TotalOfferQuantity"));
                // This total is the ratio's numerator, so the ratio is notified with it.
                OnPropertyChanged(new PropertyChangedEventArgs("TotalOfferTototaleBidRatio"));
            }
        }

        public decimal? TotalOfferTototaleBidRatio
        {
            get
            {
                // The result is null unless both totals are present and the bid total is nonzero,
                // which avoids a DivideByZeroException. Example: offer 3000 and bid 1500 give 2;
                // offer 3000 and bid 0 give null; a null offer also gives null.
                if (TotalOfferQuantity != null &&
                    TotalBidQuantity != null &&
                    TotalBidQuantity != 0)
                {
                    return TotalOfferQuantity / TotalBidQuantity;
                }

                return null;
            }
        }

        private string _sectorID;
        public string SectorID
        {
            get
            {
                return _sectorID;
            }
            set
            {
                _sectorID = value;

                OnPropertyChanged(new PropertyChangedEventArgs("SectorID"));
            }
        }

        /// <summary>
        /// The name overrides return string.Empty when no SymbolModel is attached, so a binding
        /// reads empty text instead of failing.
        /// </summary>
        public override string EnglishShortName
        {
            get
            {
                if (SymbolModel == null)
                {
                    return string.Empty;
                }
                return SymbolModel.EnglishShortName;
            }
        }

        public override string ArabicShortName
        {
            get
            {
                if (SymbolModel == null)
                {
                    return string.Empty;
                }
                return SymbolModel.ArabicShortName;
            }
        }

        public override string EnglishFullName
        {
            get
            {
                if (SymbolModel == null)
                {
                    return string.Empty;
                }
                return SymbolModel.EnglishFullName;
            }
        }

        public override string ArabicFullName
        {
            get
            {
                if (SymbolModel == null)
                {
                    return string.Empty;
                }
                return SymbolModel.ArabicFullName;
            }
        }

        /// <summary>
        /// Fixed type tag: every instance reports SymbolPriceFeed whatever its content.
        /// </summary>
        public override FeedMessageTypes MessageType
        {
            get
            {
                return FeedMessageTypes.SymbolPriceFeed;
            }
        }

        private decimal? _referencePrice;
        public decimal? ReferencePrice
        {
            get
            {
                return _referencePrice;
            }
            set
            {
                _referencePrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("ReferencePrice"));
            }
        }

        private decimal? _closePrice;
        public decimal? ClosePrice
        {
            get
            {
                return _closePrice;
            }
            set
            {
                _closePrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("ClosePrice"));
            }
        }

        private decimal? _unadjPrevClosingPrice;
        public decimal? UnadjPrevClosingPrice
        {
            get
            {
                return _unadjPrevClosingPrice;
            }
            set
            {
                _unadjPrevClosingPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("UnadjPrevClosingPrice"));
            }
        }

        private decimal? _equilibriumPrice;
        public decimal? EquilibriumPrice
        {
            get
            {
                return _equilibriumPrice;
            }
            set
            {
                _equilibriumPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("EquilibriumPrice"));
            }
        }

        private int? _equilibriumQuantity;
        public int? EquilibriumQuantity
        {
            get
            {
                return _equilibriumQuantity;
            }
            set
            {
                _equilibriumQuantity = value;

                OnPropertyChanged(new PropertyChangedEventArgs("EquilibriumQuantity"));
            }
        }

        private decimal? _officialClosingPrice;
        public decimal? OfficialClosingPrice
        {
            get
            {
                return _officialClosingPrice;
            }
            set
            {
                _officialClosingPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("OfficialClosingPrice"));
                // AdjustedClosePrice prefers this value, so it is notified whenever this value
                // changes.
                OnPropertyChanged(new PropertyChangedEventArgs("AdjustedClosePrice"));
            }
        }

        public decimal? AdjustedClosePrice
        {
            get
            {
                // The official price wins only when it is present and above zero. Example:
                // official 12.50 gives 12.50. Official null, 0 or -1 gives YesterdayClosingPrice,
                // which may itself be null.
                return !OfficialClosingPrice.HasValue ||
                        OfficialClosingPrice.GetValueOrDefault() <= 0M ? YesterdayClosingPrice : OfficialClosingPrice;
            }
        }

        private decimal? _timeWaPrice;
        public decimal? TimeWaPrice
        {
            get
            {
                return _timeWaPrice;
            }
            set
            {
                _timeWaPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("TimeWaPrice"));
            }
        }

        private decimal? _closeVolumeWaPrice;
        public decimal? CloseVolumeWaPrice
        {
            get
            {
                return _closeVolumeWaPrice;
            }
            set
            {
                _closeVolumeWaPrice = value;

                OnPropertyChanged(new PropertyChangedEventArgs("CloseVolumeWaPrice"));
            }
        }

		public decimal? _indicativePrice;
		public decimal? IndicativePrice
		{
			get
			{
				return _indicativePrice;
			}
			set
			{
				_indicativePrice = value;

				OnPropertyChanged(new PropertyChangedEventArgs("IndicativePrice"));
			}
		}

		public long? _indicativeVolume;
		public long? IndicativeVolume
		{
			get
			{
				return _indicativeVolume;
			}
			set
			{
				_indicativeVolume = value;

				OnPropertyChanged(new PropertyChangedEventArgs("IndicativeVolume"));
			}
		}

		#region BaseFeedModel Members
		/// <summary>
		/// Resets every feed field through its setter, so each own and derived notification fires
		/// and the Colored wrappers receive the new values. Numbers become non-null zeros rather
		/// than null. As a result, Open, High, Low and Price read 0 and the offer/bid ratio reads
		/// null. Because LastPrice 0 counts as missing, the next UpdateFeedProperties call takes
		/// its direction from NetChangeDirection.
		/// </summary>
		public override void ClearFeedProperties()
        {
            AveragePrice = default(decimal);
            BidPrice = default(decimal);
            BidQuantity = 0;
            ChangePercentage = default(decimal);
            High52WeeksPrice = default(decimal);
            HighPrice = default(decimal);
            LastPrice = default(decimal);
            LastVolumeTraded = 0;
            Low52WeeksPrice = default(decimal);
            LowPrice = default(decimal);
            MarketCapitalization = default(decimal);
            NetChange = default(decimal);
            NumberOfTrades = 0;
            OfferPrice = default(decimal);
            OfferQuantity = 0;
            OpenPrice = default(decimal);
            PriceBookRatio = default(decimal);
            PriceEarningRatio = default(decimal);
            TolerancePriceHigh = default(decimal);
            TolerancePriceLow = default(decimal);
            TotalTradeValue = default(decimal);
            TotalVolumeTraded = 0;
            TradePrice = default(decimal);
            TradeQuantity = 0;
            // Stored as DateTime.MinValue rather than null; TimeStamp reads MinValue in either
            // case.
            TradeTime = DateTime.MinValue;
            // A single space, which UpdateFeedProperties trims to empty and treats as NEUTRAL.
            NetChangeDirection = " ";
            YesterdayClosingPrice = default(decimal);
            Yield = default(decimal);
            TotalBidQuantity = default(decimal);
            TotalOfferQuantity = default(decimal);
            ReferencePrice = default(decimal);
            ClosePrice = default(decimal);
            UnadjPrevClosingPrice = default(decimal);
            EquilibriumPrice = default(decimal);
            EquilibriumQuantity = 0;
            OfficialClosingPrice = default(decimal);
            TimeWaPrice = default(decimal);
            CloseVolumeWaPrice = default(decimal);
            IndicativePrice = default(decimal);
            IndicativeVolume = 0;
            // With StatusCode null, Status becomes NON_ACTIVE and IsSuspended becomes true.
            // MarketActiveSymbolStatus, SectorID and SymbolModel are not reset here.
            StatusCode = null;
        }

        /// <summary>
        /// The previous LastPrice is captured before any merge so the direction check can tell
        /// whether a price existed both before and after. updateModel must not be null, because its
        /// IsSnapShot is read after the merge.
        /// </summary>
        public override void UpdateFeedProperties(BaseFeedModel updateModel)
        {
            decimal? oldLastPrice = LastPrice;
            base.UpdateFeedProperties(updateModel);
            // Only another SymbolPriceFeedModel carries the price fields; other BaseFeedModel
            // types get only the base merge before the direction checks run.
            if (updateModel is SymbolPriceFeedModel)
            {
                var symbolPriceFeedModel = updateModel as SymbolPriceFeedModel;
                UpdateFeedCustomProperties(symbolPriceFeedModel);
            }
            // The sign from NetChangeDirection is applied unless this is a non-snapshot update
            // with both the old and new LastPrice present and nonzero. Example: old LastPrice null
            // or 0, an incremental update to 10.5 and "+" give UP. A snapshot always uses the
            // sign. Old 10 and new 10.5 on an incremental update skip this block.
            if (!(updateModel.IsSnapShot == false && LastPrice != null && LastPrice != 0 && oldLastPrice != null && oldLastPrice != 0))
            {
                // The null-coalescing step guards Trim against a null sign; the single space
                // stored by ClearFeedProperties also lands here as NEUTRAL.
                if (string.IsNullOrEmpty((NetChangeDirection ?? "").Trim()))
                {
                    ColoredLastPrice.ExplicitChangeDirection = (int)ChangeDirection.NEUTRAL;
                }
                else if (NetChangeDirection.Equals("+"))
                {
                    ColoredLastPrice.ExplicitChangeDirection = (int)ChangeDirection.UP;
                }
                else if (NetChangeDirection.Equals("-"))
                {
                    ColoredLastPrice.ExplicitChangeDirection = (int)ChangeDirection.DOWN;
                }
                else
                {
                    ColoredLastPrice.ExplicitChangeDirection = (int)ChangeDirection.NEUTRAL;
                }
            }

            // This final check overrides whatever came before. With no trades (null or 0) and
            // neither NetChange nor ChangePercentage nonzero, the direction is forced to NEUTRAL.
            // Example: NumberOfTrades 0, NetChange 0, ChangePercentage null and sign "+" end
            // NEUTRAL, while NetChange 0.25 would keep UP.
            if ((NumberOfTrades == null || NumberOfTrades.Value == 0) &&
                !((NetChange != null && NetChange.Value != 0) || (ChangePercentage != null && ChangePercentage.Value != 0)))
            {
                ColoredLastPrice.ExplicitChangeDirection = (int)ChangeDirection.NEUTRAL;
            }
        }

        /// <summary>
        /// Copies only the fields the update actually carries: nullable values when non-null and
        /// strings when non-empty. A partial message therefore leaves earlier values in place, and
        /// no field can be cleared to null by an update. Zero counts as a value and does overwrite.
        /// Each assignment goes through its setter and raises notifications even when the value is
        /// unchanged.
        /// </summary>
        private void UpdateFeedCustomProperties(SymbolPriceFeedModel symbolPriceFeedModel)
        {
            // An empty StatusCode in the update keeps the current code, so Status can only change
            // when a code is sent.
            if (!String.IsNullOrEmpty(symbolPriceFeedModel.StatusCode))
            {
                StatusCode = symbolPriceFeedModel.StatusCode;
            }
            if (symbolPriceFeedModel.BidQuantity != null)
            {
                BidQuantity = symbolPriceFeedModel.BidQuantity;
            }
            if (symbolPriceFeedModel.OfferQuantity != null)
            {
                OfferQuantity = symbolPriceFeedModel.OfferQuantity;
            }
            if (symbolPriceFeedModel.BidPrice != null)
            {
                BidPrice = symbolPriceFeedModel.BidPrice;
            }
            if (symbolPriceFeedModel.OfferPrice != null)
            {
                OfferPrice = symbolPriceFeedModel.OfferPrice;
            }
            if (symbolPriceFeedModel.TradeTime != null)
            {
                TradeTime = symbolPriceFeedModel.TradeTime;
            }
            if (!string.IsNullOrEmpty(symbolPriceFeedModel.NetChangeDirection))
            {
                NetChangeDirection = symbolPriceFeedModel.NetChangeDirection;
            }
            if (symbolPriceFeedModel.NetChange != null)
            {
                NetChange = symbolPriceFeedModel.NetChange;
            }
            if (symbolPriceFeedModel.ChangePercentage != null)
            {
                ChangePercentage = symbolPriceFeedModel.ChangePercentage;
            }
            if (symbolPriceFeedModel.NumberOfTrades != null)
            {
                NumberOfTrades = symbolPriceFeedModel.NumberOfTrades;
            }
            if (symbolPriceFeedModel.TotalVolumeTraded != null)
            {
                TotalVolumeTraded = symbolPriceFeedModel.TotalVolumeTraded;
            }
            if (symbolPriceFeedModel.TotalTradeValue != null)
            {
                TotalTradeValue = symbolPriceFeedModel.TotalTradeValue;
            }
            if (symbolPriceFeedModel.YesterdayClosingPrice != null)
            {
                YesterdayClosingPrice = symbolPriceFeedModel.YesterdayClosingPrice;
            }
            if (symbolPriceFeedModel.High52WeeksPrice != null)
            {
                High52WeeksPrice = symbolPriceFeedModel.High52WeeksPrice;
            }
            if (symbolPriceFeedModel.Low52WeeksPrice != null)
            {
                Low52WeeksPrice = symbolPriceFeedModel.Low52WeeksPrice;
            }
            if (symbolPriceFeedModel.HighPrice != null)
            {
                HighPrice = symbolPriceFeedModel.HighPrice;
            }
            if (symbolPriceFeedModel.LowPrice != null)
            {
                LowPrice = symbolPriceFeedModel.LowPrice;
            }
            // This write also feeds ColoredLastPrice and notifies LastPriceChangeDirection;
            // UpdateFeedProperties may then set the wrapper's explicit direction after this method
            // returns.
            if (symbolPriceFeedModel.LastPrice != null)
            {
                LastPrice = symbolPriceFeedModel.LastPrice;
            }
            if (symbolPriceFeedModel.LastVolumeTraded != null)
            {
                LastVolumeTraded = symbolPriceFeedModel.LastVolumeTraded;
            }
            if (symbolPriceFeedModel.AveragePrice != null)
            {
                AveragePrice = symbolPriceFeedModel.AveragePrice;
            }
            if (symbolPriceFeedModel.OpenPrice != null)
            {
                OpenPrice = symbolPriceFeedModel.OpenPrice;
            }
            if (symbolPriceFeedModel.PriceEarningRatio != null)
            {
                PriceEarningRatio = symbolPriceFeedModel.PriceEarningRatio;
            }
            if (symbolPriceFeedModel.PriceBookRatio != null)
            {
                PriceBookRatio = symbolPriceFeedModel.PriceBookRatio;
            }
            if (symbolPriceFeedModel.Yield != null)
            {
                Yield = symbolPriceFeedModel.Yield;
            }
            if (symbolPriceFeedModel.MarketCapitalization != null)
            {
                MarketCapitalization = symbolPriceFeedModel.MarketCapitalization;
            }
            if (symbolPriceFeedModel.TradePrice != null)
            {
                TradePrice = symbolPriceFeedModel.TradePrice;
            }
            if (symbolPriceFeedModel.TradeQuantity != null)
            {
                TradeQuantity = symbolPriceFeedModel.TradeQuantity;
            }
            if (symbolPriceFeedModel.TolerancePriceLow != null)
            {
                TolerancePriceLow = symbolPriceFeedModel.TolerancePriceLow;
            }
            if (symbolPriceFeedModel.TolerancePriceHigh != null)
            {
                TolerancePriceHigh = symbolPriceFeedModel.TolerancePriceHigh;
            }
            if (symbolPriceFeedModel.TotalBidQuantity != null)
            {
                TotalBidQuantity = symbolPriceFeedModel.TotalBidQuantity;
            }
            if (symbolPriceFeedModel.TotalOfferQuantity != null)
            {
                TotalOfferQuantity = symbolPriceFeedModel.TotalOfferQuantity;
            }
            if (symbolPriceFeedModel.ReferencePrice != null)
            {
                ReferencePrice = symbolPriceFeedModel.ReferencePrice;
            }
            if (symbolPriceFeedModel.ClosePrice != null)
            {
                ClosePrice = symbolPriceFeedModel.ClosePrice;
            }
            if (symbolPriceFeedModel.UnadjPrevClosingPrice != null)
            {
                UnadjPrevClosingPrice = symbolPriceFeedModel.UnadjPrevClosingPrice;
            }
            if (symbolPriceFeedModel.EquilibriumPrice != null)
            {
                EquilibriumPrice = symbolPriceFeedModel.EquilibriumPrice;
            }
            if (symbolPriceFeedModel.EquilibriumQuantity != null)
            {
                EquilibriumQuantity = symbolPriceFeedModel.EquilibriumQuantity;
            }
            if (symbolPriceFeedModel.OfficialClosingPrice != null)
            {
                OfficialClosingPrice = symbolPriceFeedModel.OfficialClosingPrice;
            }
            if (symbolPriceFeedModel.TimeWaPrice != null)
            {
                TimeWaPrice = symbolPriceFeedModel.TimeWaPrice;
            }
            if (symbolPriceFeedModel.CloseVolumeWaPrice != null)
            {
                CloseVolumeWaPrice = symbolPriceFeedModel.CloseVolumeWaPrice;
            }
            if (symbolPriceFeedModel.IndicativePrice != null)
            {
                IndicativePrice = symbolPriceFeedModel.IndicativePrice;
            }
            if (symbolPriceFeedModel.IndicativeVolume != null)
            {
                IndicativeVolume = symbolPriceFeedModel.IndicativeVolume;
            }
        }

        #endregion

        #region IOHLCVItem Members

        /// <summary>
        /// Missing prices are mapped to 0 for the OHLCV interface, so 0 here stands for both a
        /// missing price and a true zero.
        /// </summary>
        public decimal Open
        {
            get
            {
                return OpenPrice != null ? (decimal)OpenPrice : 0;
            }
        }

        public decimal High
        {
            get
            {
                return HighPrice != null ? (decimal)HighPrice : 0;
            }
        }

        public decimal Low
        {
            get
            {
                return LowPrice != null ? (decimal)LowPrice : 0;
            }
        }

        public bool IsAggregate
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the base ID, the same key that Equals and GetHashCode combine with MarketID.
        /// </summary>
        public string Symbol
        {
            get
            {
                return ID;
            }
        }

        /// <summary>
        /// A null TradeTime maps to DateTime.MinValue, the same value ClearFeedProperties stores.
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return TradeTime != null ? (DateTime)TradeTime : DateTime.MinValue;
            }
        }

        #endregion

        #region ITickItem Members

        public decimal Price
        {
            get
            {
                // When LastPrice is null the result falls back to Open, which itself falls back to
                // 0. Example: LastPrice null and OpenPrice 9.8 give 9.8; both null give 0. A
                // LastPrice of 0 is returned as 0, not replaced by Open.
                return LastPrice != null ? (decimal)LastPrice : Open;
            }
        }

        public long Volume
        {
            get
            {
                // Reports the running total, TotalVolumeTraded, with null mapped to 0.
                return TotalVolumeTraded != null ? (long)TotalVolumeTraded : 0;
            }
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Two models are equal when ID and MarketID match, whatever their prices, so hashed
        /// collections treat every update for one symbol on one market as the same item.
        /// </summary>
        public override bool Equals(object obj)
        {
            // obj is typed object, so this comparison is a reference check.
            if (this == obj)
            {
                return true;
            }

            var symbolPriceFeedModel = obj as SymbolPriceFeedModel;
            if (symbolPriceFeedModel == null)
            {
                return false;
            }

            return ID == symbolPriceFeedModel.ID && MarketID == symbolPriceFeedModel.MarketID;
        }

        public override int GetHashCode()
        {
            // The hash is built from the same two keys as Equals, so equal models hash alike. The
            // string form of MarketID, an underscore and ID are joined, and the hash is taken of
            // that string.
            return (MarketID + "_" + ID).GetHashCode();
        }
        #endregion

        #region ITickItem Members

        public string MarketFullName
        {
            get
            {
                if (SymbolModel == null)
                {
                    // When no SymbolModel is attached, the symbol ID and market ID are written to
                    // the console and empty text is returned.
                    Console.WriteLine(this.Symbol + " - " + this.MarketID);
                    return string.Empty;
                }

                // Besides SymbolModel, this requires SymbolModel.Market to be non-null.
                return SymbolModel.Market.FullName;
            }
        }

        public string MarketShortName
        {
            get
            {
                // There is no null check, so SymbolModel and its Market must be assigned before
                // this is read.
                return SymbolModel.Market.ShortName;
            }
        }

        public string SymbolFullName
        {
            get
            {
                return SymbolModel.FullName;
            }
        }

        public string SymbolShortName
        {
            get
            {
                return SymbolModel.ShortName;
            }
        }

        /// <summary>
        /// This property has no setter; LastPrice and ColoredLastPrice raise its notification
        /// because both change the wrapper it reads from.
        /// </summary>
        public int? LastPriceChangeDirection
        {
            get
            {
                return ColoredLastPrice.ChangeDirection;
            }
        }

        public string CurrencyShortName
        {
            get
            {
                // SymbolModel and its Currency must both be set before this is read.
                return SymbolModel.Currency.ShortName;
            }
        }

        public string PriceLossNotificationFlag
        {
            // Passes the SymbolModel value through unchanged and needs SymbolModel assigned.
            get { return SymbolModel.PriceLossNotificationFlag; }
        }

        public string OptionType
        {
            get
            {
                // This property and the option fields after it pass SymbolModel values through
                // unchanged; each one needs SymbolModel assigned first.
                return SymbolModel.OptionType;
            }
        }

        public decimal? StrikePrice
        {
            get
            {
                return SymbolModel.StrikePrice;
            }
        }

        public string UnderlyingAsset
        {
            get
            {
                return SymbolModel.UnderlyingAsset;
            }
        }

        public DateTime? ExpirationDate
        {
            get
            {
                return SymbolModel.ExpirationDate;
            }
        }
        #endregion
    }
}

/*
 * Holds the live state of one market index from a price feed and merges each later message into
 * it. UpdateFeedProperties is the entry point. It copies each value the incoming model carries
 * through the property setters. Each tracked setter records the value it replaces, so the matching
 * Delta property can store the new value minus the old one. After merging, the method sets the
 * colour direction of the current value from the feed's sign text and rewrites that sign when
 * nothing moved. The same data is also exposed as OHLC and tick values, with missing numbers read
 * as zero.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
    /// <summary>
    /// Marked for binary serialization, but the Index reference is excluded by its field attribute.
    /// A deserialized copy therefore has no Index, and its name properties return empty strings.
    /// </summary>
    [Serializable]
    public class IndexFeedModel : BaseFeedModel, IOHLCVItem, ITickItem
    {
        #region Fields

        /// <summary>
        /// Excluded from both binary and XML serialization. Every member here that reads Index
        /// checks it for null first.
        /// </summary>
        [NonSerialized, XmlIgnore]private Index _index;
        /// <summary>
        /// Sign text from the feed. UpdateFeedProperties maps "+" to 1, "-" to -1 and anything else
        /// to 0, and writes "=" itself when net change and change percent are both zero or missing.
        /// </summary>
        private string _changeDirection;

        private decimal? _changePercent;
        private decimal? _highPrice;
        private decimal? _indexCurrentValue;
        private decimal? _initialOpenValue;
        private decimal? _lowPrice;
        private DateTime? _messageTime;
        private decimal? _netChange;
        private decimal? _previouslyClosed;
        private decimal? _totalValue;
        private decimal? _totalVolume;
        private bool? isMainIndex;

        /// <summary>
        /// Differences between the latest value and the one it replaced. They are written only by
        /// the Delta setters or copied raw by Clone. Each keeps its last result when the new value
        /// or the previous one is missing.
        /// </summary>
        private decimal? _deltaTotalVolume;
        private decimal? _deltaHighPrice;
        private decimal? _deltaLowPrice;
        private decimal? _deltaNetChange;
        private decimal? _deltaChangePercent;

        /// <summary>
        /// Initialised here and again in the constructor, so the IndexCurrentValue setter has an
        /// item to write into.
        /// </summary>
        private ColoredItem _coloredIndexCurrentValue = new ColoredItem();
        private decimal? _deltaIndexCurrentValue;
        private bool _isDeltaIndexCurrentValuePositive;

        #endregion

        /// <summary>
        /// Creates the three coloured items up front because the ChangePercent, NetChange and
        /// IndexCurrentValue setters write into them without a null check. Assigning null to one of
        /// these coloured properties would make the next value write throw a
        /// NullReferenceException.
        /// </summary>
        public IndexFeedModel()
        {
            ColoredIndexCurrentValue = new ColoredItem();
            ColoredNetChange = new ColoredItem();
            ColoredChangePercent = new ColoredItem();
        }

        #region Properties

        public ColoredItem ColoredChangePercent { get; set; }

        public ColoredItem ColoredNetChange { get; set; }

        /// <summary>
        /// Replacing the item also raises the change for ColoredIndexCurrentValueChangeDirection,
        /// since that property reads through this item.
        /// </summary>
        public ColoredItem ColoredIndexCurrentValue
        {
            get { return _coloredIndexCurrentValue; }
            set
            {
                _coloredIndexCurrentValue = value;
                OnPropertyChanged("ColoredIndexCurrentValue");
                OnPropertyChanged("ColoredIndexCurrentValueChangeDirection");
            }

        }

        public int? ColoredIndexCurrentValueChangeDirection
        {
            get { return ColoredIndexCurrentValue.ChangeDirection; }
        }

        [XmlIgnore]
        public Index Index
        {
            get { return _index; }
            set
            {
                _index = value;
                OnPropertyChanged("Index");
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when no Index is attached.
        /// </summary>
        public string ParentIndexName
        {
            get { return Index != null ? Index.FullName : ""; }
        }

        public string ChangeDirection
        {
            get { return _changeDirection; }
            set
            {
                _changeDirection = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ChangeDirection"));
            }
        }

        /// <summary>
        /// Tracked setters run in this order: push the new value into the coloured item, keep the
        /// old value, store the new one, notify, then pass the old value to the Delta setter. The
        /// Delta setter reads ChangePercent, so it must run after the field is updated. Example:
        /// 1.5 replaced by 2.0 gives DeltaChangePercent 0.5.
        /// </summary>
        public decimal? ChangePercent
        {
            get { return _changePercent; }
            set
            {
                ColoredChangePercent.Value = value;
                OnPropertyChanged("ColoredChangePercent");
                var oldChangePercentValue = _changePercent;
                _changePercent = value;
                
                OnPropertyChanged(new PropertyChangedEventArgs("ChangePercent"));

                DeltaChangePercent = oldChangePercentValue;
            }
        }

        /// <summary>
        /// Has no coloured item; only the delta is tracked. Example: 5100 replaced by 5125 gives
        /// DeltaHighPrice 25.
        /// </summary>
        public decimal? HighPrice
        {
            get { return _highPrice; }
            set
            {
                var oldIndexHighPriceValue = _highPrice;
                _highPrice = value;
                
                OnPropertyChanged(new PropertyChangedEventArgs("HighPrice"));

                DeltaHighPrice = oldIndexHighPriceValue;
            }
        }

        /// <summary>
        /// Also notifies ColoredIndexCurrentValueChangeDirection, because writing Value into the
        /// item may change the direction it reports. Setting null leaves the delta at its previous
        /// result, since DeltaIndexCurrentValue ignores a missing current value.
        /// </summary>
        public decimal? IndexCurrentValue
        {
            get { return _indexCurrentValue; }
            set
            {
                ColoredIndexCurrentValue.Value = value;
                OnPropertyChanged("ColoredIndexCurrentValue");
                OnPropertyChanged("ColoredIndexCurrentValueChangeDirection");
                var oldIndexCurrentValue = _indexCurrentValue;
                _indexCurrentValue = value;
                
                OnPropertyChanged(new PropertyChangedEventArgs("IndexCurrentValue"));

                DeltaIndexCurrentValue = oldIndexCurrentValue;
            }
        }

        /// <summary>
        /// Untracked: it has no delta or colour and only feeds Open.
        /// </summary>
        public decimal? InitialOpenValue
        {
            get { return _initialOpenValue; }
            set
            {
                _initialOpenValue = value;
                OnPropertyChanged(new PropertyChangedEventArgs("InitialOpenValue"));
            }
        }

        public decimal? LowPrice
        {
            get { return _lowPrice; }
            set
            {
                var oldLowPriceValue = _lowPrice;
                _lowPrice = value;
                OnPropertyChanged(new PropertyChangedEventArgs("LowPrice"));
                
                DeltaLowPrice = oldLowPriceValue;
            }
        }

        public DateTime? MessageTime
        {
            get { return _messageTime; }
            set
            {
                _messageTime = value;
                OnPropertyChanged(new PropertyChangedEventArgs("MessageTime"));
            }
        }

        public decimal? NetChange
        {
            get { return _netChange; }
            set
            {
                ColoredNetChange.Value = value;
                OnPropertyChanged("ColoredNetChange");
                var oldNetChangeValue = _netChange;
                _netChange = value;
                OnPropertyChanged(new PropertyChangedEventArgs("NetChange"));
                
                DeltaNetChange = oldNetChangeValue;
            }
        }

        public decimal? PreviouslyClosed
        {
            get { return _previouslyClosed; }
            set
            {
                _previouslyClosed = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PreviouslyClosed"));
            }
        }

        public decimal? TotalValue
        {
            get { return _totalValue; }
            set
            {
                _totalValue = value;
                OnPropertyChanged(new PropertyChangedEventArgs("TotalValue"));
            }
        }

        /// <summary>
        /// Each total update becomes a per-message volume in DeltaTotalVolume. Example: 1000 then
        /// 1250 gives 250, which Volume reports when IsAggregate is false.
        /// </summary>
        public decimal? TotalVolume
        {
            get { return _totalVolume; }
            set
            {
                var oldTotalVolumeValue = _totalVolume;
                _totalVolume = value;
                
                OnPropertyChanged(new PropertyChangedEventArgs("TotalVolume"));

                DeltaTotalVolume = oldTotalVolumeValue;
            }
        }

        public bool? IsMainIndex
        {
            get { return isMainIndex; }
            set
            {
                isMainIndex = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsMainIndex"));
            }
        }

        #region Deltas

        /// <summary>
        /// The value passed in is the previous total, not a delta; the setter stores TotalVolume
        /// minus it. When either side is null it returns without changing the stored delta or
        /// notifying, so the last delta stays in place.
        /// </summary>
        public decimal? DeltaTotalVolume
        {
            get { return _deltaTotalVolume; }
            set
            {
                if (!value.HasValue || !TotalVolume.HasValue)
                    return;

                _deltaTotalVolume = TotalVolume - value;
                OnPropertyChanged(new PropertyChangedEventArgs("DeltaTotalVolume"));
            }
        }

        /// <summary>
        /// Reads and writes the same field as DeltaTotalVolume, but raw, with no subtraction or
        /// notification. Clone needs it because going through DeltaTotalVolume on the new object
        /// would subtract from a TotalVolume not yet set there.
        /// </summary>
        public decimal? RappedDeltaTotalVolume
        {
            get { return _deltaTotalVolume; }
            set { _deltaTotalVolume = value; }
        }

        /// <summary>
        /// Follows the DeltaTotalVolume rule: the argument is the previous high and the result is
        /// HighPrice minus it. Null on either side leaves the old delta.
        /// </summary>
        public decimal? DeltaHighPrice
        {
            get { return _deltaHighPrice; }
            set
            {
                if (!value.HasValue || !HighPrice.HasValue)
                    return;

                _deltaHighPrice = HighPrice - value;
                OnPropertyChanged(new PropertyChangedEventArgs("DeltaHighPrice"));
            }
        }

        public decimal? DeltaLowPrice
        {
            get { return _deltaLowPrice; }
            set
            {
                if (!value.HasValue || !LowPrice.HasValue)
                    return;

                _deltaLowPrice = LowPrice - value;
                OnPropertyChanged(new PropertyChangedEventArgs("DeltaLowPrice"));
            }
        }

        public decimal? DeltaNetChange
        {
            get { return _deltaNetChange; }
            set
            {
                if (!value.HasValue || !NetChange.HasValue)
                    return;

                _deltaNetChange = NetChange - value;
                OnPropertyChanged(new PropertyChangedEventArgs("DeltaNetChange"));
            }
        }

        /// <summary>
        /// Stores ChangePercent minus the previous value. Null on either side leaves the old delta.
        /// </summary>
        public decimal? DeltaChangePercent
        {
            get { return _deltaChangePercent; }
            set
            {
                if (!value.HasValue || !ChangePercent.HasValue)
                    return;

                _deltaChangePercent = ChangePercent - value;
                OnPropertyChanged(new PropertyChangedEventArgs("DeltaChangePercent"));
            }
        }
        
        /// <summary>
        /// Also sets IsDeltaIndexCurrentValuePositive from the result. Example: 4000 replaced by
        /// 3990 gives -10, which sets the flag to false; a difference of 0 also gives false.
        /// </summary>
        public decimal? DeltaIndexCurrentValue
        {
            get { return _deltaIndexCurrentValue; }
            set
            {
                if (!value.HasValue || !IndexCurrentValue.HasValue)
                    return;

                _deltaIndexCurrentValue = IndexCurrentValue - value;
                OnPropertyChanged(new PropertyChangedEventArgs("DeltaIndexCurrentValue"));
                IsDeltaIndexCurrentValuePositive = _deltaIndexCurrentValue > 0;
            }
        }

        /// <summary>
        /// Raises no change notification, so a binding sees a new value only when it reads again,
        /// for example after the DeltaIndexCurrentValue notification.
        /// </summary>
        public bool IsDeltaIndexCurrentValuePositive
        {
            get { return _isDeltaIndexCurrentValuePositive; }
            set { _isDeltaIndexCurrentValuePositive = value; }
        }
        #endregion Deltas

        #endregion Properties

        /// <summary>
        /// The short names come from the attached Index, or are empty when none is attached.
        /// </summary>
        public override string EnglishShortName
        {
            get { return Index != null ? Index.EnglishShortName : ""; }
        }
         
      public override string ArabicShortName
        {
            get { return Index != null ? Index.ArabicShortName : ""; }
        }

        #region Methods

        public override FeedMessageTypes MessageType
        {
            get { return FeedMessageTypes.IndexSymbolFeed; }
        }


        /// <summary>
        /// Returns without calling the base update for any model that is not an IndexFeedModel. The
        /// current value is captured before merging so the check below can tell whether there was a
        /// previous value.
        /// </summary>
        public override void UpdateFeedProperties(BaseFeedModel updateModel)
        {
            var indexFeedModel = updateModel as IndexFeedModel;
            if (indexFeedModel == null)
                return;
            var oldIndexCurrentValue = IndexCurrentValue;
            base.UpdateFeedProperties(updateModel);
            UpdateFeedCustomProperties(indexFeedModel);
            // When the message is a snapshot, or either the new or the previous current value is
            // zero or missing, the colour direction is set from the sign text. "+" gives 1, "-"
            // gives -1, and empty or anything else gives 0.
            if (updateModel.IsSnapShot || IndexCurrentValue.GetValueOrDefault() == 0 || oldIndexCurrentValue.GetValueOrDefault() == 0)
            {
                if (string.IsNullOrEmpty(ChangeDirection))
                    ColoredIndexCurrentValue.ExplicitChangeDirection = 0;
                else if (ChangeDirection.Equals("+"))
                    ColoredIndexCurrentValue.ExplicitChangeDirection = 1;
                else if (ChangeDirection.Equals("-"))
                    ColoredIndexCurrentValue.ExplicitChangeDirection = -1;
                else
                    ColoredIndexCurrentValue.ExplicitChangeDirection = 0;
            }

            // Runs after the block above and overrides it. With no volume and no non-zero net
            // change or change percent, the direction is forced to 0. Example: TotalVolume null,
            // NetChange 0 and ChangePercent null set 0 even when ChangeDirection is "+".
            if (TotalVolume.GetValueOrDefault() == 0 &&
                (!(NetChange.HasValue && NetChange.Value != 0)) &&
                (!(ChangePercent.HasValue && ChangePercent.Value != 0)))
            {
                ColoredIndexCurrentValue.ExplicitChangeDirection = 0;
            }

            // Rewrites the sign as "=" when both changes are zero or missing. Checking first
            // avoids a property-change event when the sign is already "=".
            if (
                (NetChange.GetValueOrDefault() == 0 && ChangePercent.GetValueOrDefault() == 0) && !"=".Equals(ChangeDirection)
                )
            {
                ChangeDirection = "=";
            }
        }
        /// <summary>
        /// Copies only the values the incoming model carries, so a partial message leaves the other
        /// fields as they were. ChangeDirection is copied only when non-empty. Going through the
        /// setters means each tracked field also updates its delta and coloured item.
        /// </summary>
        private void UpdateFeedCustomProperties(IndexFeedModel indexFeedModel)
        {
            if (indexFeedModel.PreviouslyClosed.HasValue)
                PreviouslyClosed = indexFeedModel.PreviouslyClosed;
            if (indexFeedModel.IndexCurrentValue.HasValue)
                IndexCurrentValue = indexFeedModel.IndexCurrentValue;
            if (indexFeedModel.InitialOpenValue.HasValue)
                InitialOpenValue = indexFeedModel.InitialOpenValue;
            if (!string.IsNullOrEmpty(indexFeedModel.ChangeDirection))
                ChangeDirection = indexFeedModel.ChangeDirection;
            if (indexFeedModel.NetChange.HasValue)
                NetChange = indexFeedModel.NetChange;
            if (indexFeedModel.ChangePercent.HasValue)
                ChangePercent = indexFeedModel.ChangePercent;
            if (indexFeedModel.HighPrice.HasValue)
                HighPrice = indexFeedModel.HighPrice;
            if (indexFeedModel.LowPrice.HasValue)
                LowPrice = indexFeedModel.LowPrice;
            if (indexFeedModel.TotalVolume.HasValue)
                TotalVolume = indexFeedModel.TotalVolume;
            if (indexFeedModel.TotalValue.HasValue)
                TotalValue = indexFeedModel.TotalValue;
            if (indexFeedModel.MessageTime.HasValue)
                MessageTime = indexFeedModel.MessageTime;
        }

        /// <summary>
        /// The _delta fields are copied directly. Setting the tracked values on the new object
        /// passes null as the previous value, which leaves those fields as copied.
        /// IsDeltaIndexCurrentValuePositive is copied as a plain value, and Index is shared as the
        /// same reference.
        /// </summary>
        public override object Clone()
        {
            return new IndexFeedModel()
                {
                    ID = ID,
                    ArabicFullName = ArabicFullName,
                    EnglishFullName = EnglishFullName,
                    ArabicShortName = ArabicShortName,
                    ChangeDirection = ChangeDirection,
                    ChangePercent = ChangePercent,
                    _deltaChangePercent = _deltaChangePercent,
                    _deltaHighPrice = _deltaHighPrice,
                    _deltaIndexCurrentValue = _deltaIndexCurrentValue,
                    _deltaLowPrice = _deltaLowPrice,
                    _deltaNetChange = _deltaNetChange,
                    DeltaTotalVolume = DeltaTotalVolume,
                    IsDeltaIndexCurrentValuePositive = IsDeltaIndexCurrentValuePositive,
                    HideID = HideID,
                    MarketID = MarketID,
                    SequenceNumber = SequenceNumber,
                    IsAggregate = IsAggregate,
                    IsMainIndex = IsMainIndex,
                    IsSnapShot = IsSnapShot,
                    IdCanBeInt = IdCanBeInt,
                    Index = Index,
                    IndexCurrentValue = IndexCurrentValue,
                    InitialOpenValue = InitialOpenValue,
                    NetChange = NetChange,
                    PreviouslyClosed = PreviouslyClosed,
                    HighPrice = HighPrice,
                    LowPrice = LowPrice,
                    RappedDeltaTotalVolume = RappedDeltaTotalVolume,
                    EnglishShortName = EnglishShortName,
                    TotalValue = TotalValue,
                    TotalVolume = TotalVolume,
                    MessageTime = MessageTime,
                    // Shared with the copy only once its values are set, so that setting them leaves the live colours as they are.
                    ColoredChangePercent = ColoredChangePercent,
                    ColoredIndexCurrentValue = ColoredIndexCurrentValue,
                    ColoredNetChange = ColoredNetChange,
                    OperationResult =  OperationResult
                };
        }

        #endregion Methods

        #region IOHLCVItem Members

        /// <summary>
        /// Missing values read as 0.
        /// </summary>
        public decimal Open
        {
            get { return InitialOpenValue.HasValue ? InitialOpenValue.Value : 0; }
        }

        public decimal High
        {
            get { return HighPrice.HasValue ? HighPrice.Value : 0; }
        }

        public decimal Low
        {
            get { return LowPrice.HasValue ? LowPrice.Value : 0; }
        }

        /// <summary>
        /// Chooses what Volume reports: the running total when true, or the last per-message
        /// difference when false.
        /// </summary>
        public bool IsAggregate { get; set; }

        /// <summary>
        /// The symbol is the feed ID.
        /// </summary>
        public string Symbol
        {
            get { return ID; }
        }

        #endregion

        #region ITickItem Members

        /// <summary>
        /// DateTime.MinValue is returned when the message time is missing.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return MessageTime.HasValue ? MessageTime.Value : DateTime.MinValue; }
        }

        public decimal Price
        {
            get { return IndexCurrentValue.GetValueOrDefault(); }
        }

        /// <summary>
        /// The decimal is cast to long, which drops any fraction, and a missing value gives 0.
        /// Example: DeltaTotalVolume 250.7 gives 250.
        /// </summary>
        public long Volume
        {
            get
            {
                return (long)(IsAggregate ? TotalVolume.GetValueOrDefault() : DeltaTotalVolume.GetValueOrDefault());
            }
        }

        #endregion

    }

}

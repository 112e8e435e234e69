/*
 * Holds one symbol's depth-of-market snapshot as parallel bid and offer row lists of equal length,
 * plus four bid/offer totals each mirrored into a ColoredItem. Row lists are built lazily from
 * RowCount and filled with empty rows. UpdateFeedProperties merges an incoming model of the same
 * type: it updates rows in place, appends extra rows and copies non-null totals. It then
 * recomputes running quantities and, when IsTotalsCalculated is set, replaces the totals with sums
 * over the rows. The ColoredItem wrappers must exist before any total setter runs, so both
 * constructors create them first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
    [Serializable]
    public class SymbolDepthByPriceFeedModel : BaseFeedModel
    {

        /// <summary>
        /// These fields are left out of serialization, so a serialized copy keeps only
        /// auto-properties such as RowCount and IsTotalsCalculated; its rows are rebuilt empty on
        /// first access.
        /// </summary>
        [NonSerializedAttribute]
        FoxBindingList<MarketDepthFeedRowModel> _bidModels;
        [NonSerializedAttribute]
        FoxBindingList<MarketDepthFeedRowModel> _offerModels;
        [NonSerializedAttribute]
        decimal? _regularTotalBidQuantity;
        [NonSerializedAttribute]
        int? _regularTotalBidOrders;
        [NonSerializedAttribute]
        decimal? _regularTotalOfferQuantity;
        [NonSerializedAttribute]
        int? _regularTotalOfferOrders;
        [NonSerializedAttribute]
        ColoredItem _coloredRegularTotalBidQuantity = null;
        [NonSerializedAttribute]
        ColoredItem _coloredRegularTotalBidOrders = null;
        [NonSerializedAttribute]
        ColoredItem _coloredRegularTotalOfferQuantity = null;
        [NonSerializedAttribute]
        ColoredItem _coloredRegularTotalOfferOrders = null;


        /// <summary>
        /// When true, each merge overwrites the four totals with sums over the rows, replacing any
        /// totals copied from the incoming model.
        /// </summary>
        public bool IsTotalsCalculated { set; get; }
        public int RowCount { set; get; }

        /// <summary>
        /// Built on first read with RowCount empty rows, raising PropertyChanged once; while
        /// RowCount is 0 and nothing was built it returns null.
        /// </summary>
        public FoxBindingList<MarketDepthFeedRowModel> BidModels
        {
            get
            {
                if (_bidModels == null && RowCount != 0)
                {
                    _bidModels = GetNewCollection(RowCount);
                    OnPropertyChanged("BidModels");
                }
                return _bidModels;
            }
        }

        public FoxBindingList<MarketDepthFeedRowModel> OfferModels
        {
            get
            {
                if (_offerModels == null && RowCount != 0)
                {
                    _offerModels = GetNewCollection(RowCount);
                    OnPropertyChanged("OfferModels");
                }
                return _offerModels;
            }
        }

        public ColoredItem ColoredRegularTotalBidQuantity
        {
            get { return this._coloredRegularTotalBidQuantity; }
            set
            {
                this._coloredRegularTotalBidQuantity = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ColoredRegularTotalBidQuantity"));
            }
        }
        /// <summary>
        /// The value is pushed into the ColoredItem before the backing field is set, so
        /// ColoredRegularTotalBidQuantity must not be null when this setter runs.
        /// </summary>
        public decimal? RegularTotalBidQuantity
        {
            get { return this._regularTotalBidQuantity; }
            set
            {
                ColoredRegularTotalBidQuantity.Value = value;
                this._regularTotalBidQuantity = value;
                OnPropertyChanged(new PropertyChangedEventArgs("RegularTotalBidQuantity"));
            }
        }
        public ColoredItem ColoredRegularTotalBidOrders
        {
            get { return this._coloredRegularTotalBidOrders; }
            set
            {
                this._coloredRegularTotalBidOrders = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ColoredRegularTotalBidOrders"));
            }
        }
        /// <summary>
        /// The nullable int is widened to decimal? because ColoredItem.Value takes a decimal?.
        /// </summary>
        public int? RegularTotalBidOrders
        {
            get { return this._regularTotalBidOrders; }
            set
            {
                ColoredRegularTotalBidOrders.Value = (Decimal?)value;
                this._regularTotalBidOrders = value;
                OnPropertyChanged(new PropertyChangedEventArgs("RegularTotalBidOrders"));
            }
        }
        public ColoredItem ColoredRegularTotalOfferQuantity
        {
            get { return this._coloredRegularTotalOfferQuantity; }
            set
            {
                this._coloredRegularTotalOfferQuantity = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ColoredRegularTotalOfferQuantity"));
            }
        }
        public decimal? RegularTotalOfferQuantity
        {
            get { return this._regularTotalOfferQuantity; }
            set
            {
                ColoredRegularTotalOfferQuantity.Value = value;
                this._regularTotalOfferQuantity = value;
                OnPropertyChanged(new PropertyChangedEventArgs("RegularTotalOfferQuantity"));
            }
        }
        public ColoredItem ColoredRegularTotalOfferOrders
        {
            get { return this._coloredRegularTotalOfferOrders; }
            set
            {
                this._coloredRegularTotalOfferOrders = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ColoredRegularTotalOfferOrders"));
            }
        }
        public int? RegularTotalOfferOrders
        {
            get { return this._regularTotalOfferOrders; }
            set
            {
                ColoredRegularTotalOfferOrders.Value = (Decimal?)value;
                this._regularTotalOfferOrders = value;
                OnPropertyChanged(new PropertyChangedEventArgs("RegularTotalOfferOrders"));
            }
        }

        /// <summary>
        /// The ColoredItem wrappers are created here because the total setters write into them.
        /// RowCount stays 0, so the row lists stay null until RowCount is set.
        /// </summary>
        public SymbolDepthByPriceFeedModel() : base()
        {
            InitializeColoredItems();
        }

        private void InitializeColoredItems()
        {
            this.ColoredRegularTotalOfferOrders = new ColoredItem();
            this.ColoredRegularTotalOfferQuantity = new ColoredItem();
            this.ColoredRegularTotalBidOrders = new ColoredItem();
            this.ColoredRegularTotalBidQuantity = new ColoredItem();
        }

        /// <summary>
        /// RowCount is set before updateAccumulatedQ, whose first read of BidModels creates both
        /// row lists.
        /// </summary>
        public SymbolDepthByPriceFeedModel(int rowsCount) : base()
        {
            InitializeColoredItems();
            RowCount = rowsCount;
            updateAccumulatedQ();
        }

        /// <summary>
        /// The current row count is taken before merging, so only rows that already existed are
        /// updated in place. For example, with 5 existing rows and 7 incoming, rows 0-4 are updated
        /// and the incoming row objects 5 and 6 are added to this list themselves, not copies.
        /// Offer rows are indexed by the bid count, so both sides must have the same length.
        /// </summary>
        public override void UpdateFeedProperties(BaseFeedModel updateModel)
        {
            SymbolDepthByPriceFeedModel updatedDepthModel = (SymbolDepthByPriceFeedModel)updateModel;
            int currentRowCount = BidModels.Count;

            base.UpdateFeedProperties(updateModel);
            UpdateFeedCustomProperties(updatedDepthModel);

            for (int i = 0; i < updatedDepthModel.BidModels.Count; i++)
            {
                if (currentRowCount > i)
                {
                    BidModels[i].UpdateFeedProperties(updatedDepthModel.BidModels[i]);
                    OfferModels[i].UpdateFeedProperties(updatedDepthModel.OfferModels[i]);
                }
                else
                {
                    BidModels.Add(updatedDepthModel.BidModels[i]);
                    OfferModels.Add(updatedDepthModel.OfferModels[i]);
                }
            }
            // Running quantities are recomputed after every merge because an updated row changes
            // every later row's accumulated value.
            updateAccumulatedQ();
            if (IsTotalsCalculated) calculateTotals();
        }

        /// <summary>
        /// Only the rows are cleared here; the four totals keep their values.
        /// </summary>
        public override void ClearFeedProperties()
        {
            base.ClearFeedProperties();            
            foreach (MarketDepthFeedRowModel bidRow in BidModels)
            {
                bidRow.ClearFeedProperties();
            }
            foreach (MarketDepthFeedRowModel offerRow in OfferModels)
            {
                offerRow.ClearFeedProperties();
            }
        }

        /// <summary>
        /// A null total in the update means "not sent", so it leaves the current total in place
        /// rather than clearing it.
        /// </summary>
        private void UpdateFeedCustomProperties(SymbolDepthByPriceFeedModel updatedDepthModel)
        {
            if (updatedDepthModel.RegularTotalOfferQuantity != null)
                RegularTotalOfferQuantity = updatedDepthModel.RegularTotalOfferQuantity;

            if (updatedDepthModel.RegularTotalOfferOrders != null)
                RegularTotalOfferOrders = updatedDepthModel.RegularTotalOfferOrders;

            if (updatedDepthModel.RegularTotalBidQuantity != null)
                RegularTotalBidQuantity = updatedDepthModel.RegularTotalBidQuantity;

            if (updatedDepthModel.RegularTotalBidOrders != null)
                RegularTotalBidOrders = updatedDepthModel.RegularTotalBidOrders;

        }

        /// <summary>
        /// Sums start at 0 and null rows are skipped, because adding a null to an int? would make
        /// the whole sum null. For example, bid splits 3, null, 2 give 5. The int? quantity sum is
        /// widened to decimal? when assigned.
        /// </summary>
        protected virtual void calculateTotals()
        {
            int? totalBidSplits = 0;
            int? totalOfferSplits = 0;

            int? totalBidQ = 0;
            int? totalOfferQ = 0;

            // Offer rows are read at the bid index, so the offer list must be at least as long as
            // the bid list.
            for (int i = 0; i < BidModels.Count; i++)
            {
                if(BidModels[i].Split != null)
                    totalBidSplits += BidModels[i].Split;
                if (OfferModels[i].Split != null)
                    totalOfferSplits += OfferModels[i].Split;
                if (BidModels[i].Quantity != null)
                    totalBidQ += BidModels[i].Quantity;
                if (OfferModels[i].Quantity != null)
                    totalOfferQ += OfferModels[i].Quantity;
            }

            RegularTotalBidOrders = totalBidSplits;
            RegularTotalOfferOrders = totalOfferSplits;
            RegularTotalBidQuantity = totalBidQ;
            RegularTotalOfferQuantity = totalOfferQ;
        }

        /// <summary>
        /// Each row's accumulated quantity is its own quantity plus the previous row's accumulated
        /// quantity. The first row takes its quantity as is.
        /// </summary>
        protected virtual void updateAccumulatedQ()
        {
            for (int i = 0; i < BidModels.Count; i++)
            {
                if (i == 0)
                {
                    BidModels[i].AccumulatedQuantity = BidModels[i].Quantity;
                    OfferModels[i].AccumulatedQuantity = OfferModels[i].Quantity;
                }
                else
                {
                    // A zero quantity gives null, and lifted nullable addition carries that null
                    // onward. For example, quantities 100, 50, 0, 30 give 100, 150, null, null,
                    // and a null quantity also yields null.
                    BidModels[i].AccumulatedQuantity = BidModels[i].Quantity == 0 ? null : BidModels[i].Quantity + BidModels[i - 1].AccumulatedQuantity;
                    OfferModels[i].AccumulatedQuantity = OfferModels[i].Quantity == 0 ? null : OfferModels[i].Quantity + OfferModels[i - 1].AccumulatedQuantity;
                } 
            }
        }

        /// <summary>
        /// Fixes this model's message kind, independent of any instance state.
        /// </summary>
        public override FeedMessageTypes MessageType
        {
            get
            {
                return FeedMessageTypes.DepthByPriceFeed;
            }
        }

        /// <summary>
        /// The flag is pushed down to rows only when a list already exists. The backing fields are
        /// read instead of the properties so that setting the flag does not create empty rows.
        /// </summary>
        public override bool IsSnapShot
        {
            set
            {
                base.IsSnapShot = value;

                if (_bidModels != null)
                    _bidModels.ToList().ForEach(model =>
                    {
                        model.IsSnapShot = value;
                    });

                if (_offerModels != null)
                    _offerModels.ToList().ForEach(model =>
                    {
                        model.IsSnapShot = value;
                    });
            }
        }

        #region Static Functions

        /// <summary>
        /// Each row is a new, empty MarketDepthFeedRowModel, so a fresh list has size entries with
        /// no data.
        /// </summary>
        protected static FoxBindingList<MarketDepthFeedRowModel> GetNewCollection(int size)
        {
            var collection = new FoxBindingList<MarketDepthFeedRowModel>(null);
            for (int i = 0; i < size; i++)
            {
                collection.Add(new MarketDepthFeedRowModel());
            }
            return collection;
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Reading BidModels and OfferModels here goes through the lazy getters, so with a nonzero
        /// RowCount and no lists yet, building the string creates them and raises PropertyChanged.
        /// </summary>
        public override string ToString()
        {
            string message = base.ToString();
            message += " , BidModels=";
            if (BidModels != null)
                foreach (var bidModel in BidModels)
                {
                    // Row strings are appended with no separator between them.
                    message += bidModel;
                }

            message += " , OfferModels=";
            if (OfferModels != null)
                foreach (var offerModel in OfferModels)
                {
                    message += offerModel;
                }

            return message;
        }
        #endregion
    }
}

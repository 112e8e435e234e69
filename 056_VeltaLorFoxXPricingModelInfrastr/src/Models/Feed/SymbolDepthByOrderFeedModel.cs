/*
 * Keeps a depth-by-order market snapshot: on top of the regular bid and offer rows of the
 * depth-by-price base model, it holds a second, special pair of bid and offer row lists with their
 * own quantity and order totals. Updates enter through UpdateFeedProperties, which runs the base
 * update, copies any non-null totals, merges rows index by index into the regular and then the
 * special lists, and finally recomputes running accumulated quantities and, when
 * IsTotalsCalculated is set, the totals. Bid and offer lists are walked as parallel lists: every
 * index read on the bid side is also read on the offer side. The special lists and totals are not
 * serialized, and the lists are built lazily from RowCount.
 */
using System.Linq;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
    /// <summary>
    /// Because the special fields are NonSerialized, a deserialized instance comes back with null
    /// special lists and totals; the lists are rebuilt by their getters on first access.
    /// </summary>
    [System.Serializable]
    public class SymbolDepthByOrderFeedModel : SymbolDepthByPriceFeedModel
    {
        #region Members

        /// <summary>
        /// Only the property getters create these lists. While RowCount is 0 they stay null, and
        /// the getters return null.
        /// </summary>
        [System.NonSerialized] private FoxBindingList<MarketDepthFeedRowModel> _specialOfferModels;
        [System.NonSerialized] private FoxBindingList<MarketDepthFeedRowModel> _specialBidModels;

        /// <summary>
        /// A null total means no value was supplied; UpdateFeedCustomProperties overwrites a total
        /// only when the incoming one has a value.
        /// </summary>
        [System.NonSerialized] private decimal? _specialTotalBidQuantity;
        [System.NonSerialized] private int? _specialTotalBidOrders;
        [System.NonSerialized] private decimal? _specialTotalOfferQuantity;
        [System.NonSerialized] private int? _specialTotalOfferOrders;
        
        #endregion

        #region ctor

        public SymbolDepthByOrderFeedModel()
        {
        }

        public SymbolDepthByOrderFeedModel(int rowsCount)
            : base(rowsCount)
        {
        }
        
        #endregion

        #region Properties

        public FoxBindingList<MarketDepthFeedRowModel> SpecialOfferModels
        {
            get
            {
                // The list is built on first read once RowCount is nonzero, and the change
                // notification is raised only at that moment so bound views pick up the new list.
                if (_specialOfferModels == null && RowCount != 0)
                {
                    _specialOfferModels = GetNewCollection(RowCount);

                    this.OnPropertyChanged("SpecialOfferModels");
                }

                return this._specialOfferModels;
            }
        }

        public FoxBindingList<MarketDepthFeedRowModel> SpecialBidModels
        {
            get
            {
                if (_specialBidModels == null && RowCount != 0)
                {
                    _specialBidModels = GetNewCollection(RowCount);

                    this.OnPropertyChanged("SpecialBidModels");
                }

                return this._specialBidModels;
            }
        }

        public decimal? SpecialTotalBidQuantity
        {
            get { return _specialTotalBidQuantity; }
            set
            {
                _specialTotalBidQuantity = value;
                this.OnPropertyChanged("SpecialTotalBidQuantity");
            }
        }

        public int? SpecialTotalBidOrders
        {
            get { return _specialTotalBidOrders; }
            set
            {
                _specialTotalBidOrders = value;
                this.OnPropertyChanged("SpecialTotalBidOrders");
            }
        }

        public decimal? SpecialTotalOfferQuantity
        {
            get { return _specialTotalOfferQuantity; }
            set
            {
                _specialTotalOfferQuantity = value;
                this.OnPropertyChanged("SpecialTotalOfferQuantity");
            }
        }

        public int? SpecialTotalOfferOrders
        {
            get { return _specialTotalOfferOrders; }
            set
            {
                _specialTotalOfferOrders = value;
                this.OnPropertyChanged("SpecialTotalOfferOrders");
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Appends every special bid row and then every special offer row after the base text;
        /// reading the properties here can create the lists.
        /// </summary>
        public override string ToString()
        {
            string result = base.ToString();

            result += " , SpeicalBidModels=";
            foreach (var specialBidModel in SpecialBidModels)
            {
                result += specialBidModel;
            }
            result += " , SpeicalOfferModels=";
            foreach (var specialOfferModel in SpecialOfferModels)
            {
                result += specialOfferModel;
            }
            return result;
        }
        public override void UpdateFeedProperties(BaseFeedModel updateModel)
        {
            // A model of any other feed type makes this cast throw InvalidCastException.
            SymbolDepthByOrderFeedModel updatedDepthModel = (SymbolDepthByOrderFeedModel)updateModel;

            // The count is taken before the base update runs. Indexes below it are updated in
            // place, and later indexes are appended from the update; for example, 3 existing rows
            // and 5 incoming rows give rows 0–2 updated and rows 3–4 added.
            var newRegularCount = this.BidModels.Count;
            base.UpdateFeedProperties(updateModel);
            // Only totals that carry a value are copied, so an update with missing totals keeps
            // the earlier ones.
            UpdateFeedCustomProperties(updatedDepthModel);

            for (int i = 0; i < updatedDepthModel.BidModels.Count; i++)
            {
                if (newRegularCount <= i)
                {
                    this.BidModels.Add(updatedDepthModel.BidModels[i]);
                    // The offer row is added at the same index as the bid row, so the update's
                    // OfferModels must be at least as long as its BidModels.
                    this.OfferModels.Add(updatedDepthModel.OfferModels[i]);
                }
                else
                {
                    this.BidModels[i].UpdateFeedProperties(updatedDepthModel.BidModels[i]);
                    this.OfferModels[i].UpdateFeedProperties(updatedDepthModel.OfferModels[i]);
                }
            }

            // The special lists are merged the same way, using the special bid count read just
            // before this loop.
            newRegularCount = this.SpecialBidModels.Count;
            for (int i = 0; i < updatedDepthModel.SpecialBidModels.Count; i++)
            {
                if (newRegularCount <= i)
                {
                    this.SpecialBidModels.Add(updatedDepthModel.SpecialBidModels[i]);
                    this.SpecialOfferModels.Add(updatedDepthModel.SpecialOfferModels[i]);
                }
                else
                {
                    this.SpecialBidModels[i].UpdateFeedProperties(updatedDepthModel.SpecialBidModels[i]);
                    this.SpecialOfferModels[i].UpdateFeedProperties(updatedDepthModel.SpecialOfferModels[i]);
                }
            }
            // Running sums are rebuilt only after both merges so they see the new quantities, and
            // totals are computed last.
            updateAccumulatedQ();
            if (IsTotalsCalculated)
                calculateTotals();
        }

        private void UpdateFeedCustomProperties(SymbolDepthByOrderFeedModel updatedDepthModel)
        {
            if (updatedDepthModel.RegularTotalOfferQuantity.HasValue)
                this.RegularTotalOfferQuantity = updatedDepthModel.RegularTotalOfferQuantity;

            if (updatedDepthModel.RegularTotalOfferOrders.HasValue)
                this.RegularTotalOfferOrders = updatedDepthModel.RegularTotalOfferOrders;

            if (updatedDepthModel.RegularTotalBidQuantity.HasValue)
                this.RegularTotalBidQuantity = updatedDepthModel.RegularTotalBidQuantity;

            if (updatedDepthModel.RegularTotalBidOrders.HasValue)
                this.RegularTotalBidOrders = updatedDepthModel.RegularTotalBidOrders;

            if (updatedDepthModel.SpecialTotalOfferQuantity.HasValue)
                this.SpecialTotalOfferQuantity = updatedDepthModel.SpecialTotalOfferQuantity;

            if (updatedDepthModel.SpecialTotalOfferOrders.HasValue)
                this.SpecialTotalOfferOrders = updatedDepthModel.SpecialTotalOfferOrders;

            if (updatedDepthModel.SpecialTotalBidQuantity.HasValue)
                this.SpecialTotalBidQuantity = updatedDepthModel.SpecialTotalBidQuantity;

            if (updatedDepthModel.SpecialTotalBidOrders.HasValue)
                this.SpecialTotalBidOrders = updatedDepthModel.SpecialTotalBidOrders;
        }

        /// <summary>
        /// After the base recomputes the regular rows, each special row gets a running sum of
        /// quantities from the top row down. For example, quantities 5, 3, 0, 4 give 5, 8, null,
        /// null.
        /// </summary>
        protected override void updateAccumulatedQ()
        {
            base.updateAccumulatedQ();
            //do spcial
            for (int i = 0; i < this.SpecialBidModels.Count; i++)
            {

                if (i == 0)
                {
                    this.SpecialBidModels[i].AccumulatedQuantity =
                     this.SpecialBidModels[i].Quantity;

                    this.SpecialOfferModels[i].AccumulatedQuantity =
                        this.SpecialOfferModels[i].Quantity;
                }
                else
                {
                    // A zero quantity yields null, and a null quantity or a null previous sum
                    // makes every later sum null as well, because nullable addition with null
                    // gives null.
                    this.SpecialBidModels[i].AccumulatedQuantity =
                     this.SpecialBidModels[i].Quantity == 0 ? null : this.SpecialBidModels[i].Quantity + this.SpecialBidModels[i - 1].AccumulatedQuantity;

                    this.SpecialOfferModels[i].AccumulatedQuantity = this.SpecialOfferModels[i].Quantity == 0 ? null :
                          this.SpecialOfferModels[i].Quantity + this.SpecialOfferModels[i - 1].AccumulatedQuantity;
                }
            }
        }

        /// <summary>
        /// Rows with null quantities are skipped in the sums. The loop runs over BidModels.Count,
        /// so OfferModels must be at least that long.
        /// </summary>
        protected override void calculateTotals()
        {
            int? totalBidQ = 0;
            int? totalOfferQ = 0;
            int? totalSpecBidQ = 0;
            int? totalSpecOfferQ = 0;

            for (int i = 0; i < BidModels.Count; i++)
            {
                if (BidModels[i].Quantity.HasValue)
                    totalBidQ = totalBidQ + BidModels[i].Quantity;

                if (OfferModels[i].Quantity.HasValue)
                    totalOfferQ = totalOfferQ + OfferModels[i].Quantity;

                // Special quantities are summed only for indexes below BidModels.Count, while the
                // special order counts further down cover every special row.
                if (this.SpecialBidModels.Count > 0 && i < this.SpecialBidModels.Count)
                {
                    if (SpecialBidModels[i].Quantity.HasValue)
                        totalSpecBidQ = totalSpecBidQ + SpecialBidModels[i].Quantity;
                }

                if (this.SpecialOfferModels.Count > 0 && i < this.SpecialOfferModels.Count)
                {
                    if (SpecialOfferModels[i].Quantity.HasValue)
                        totalSpecOfferQ = totalSpecOfferQ + SpecialOfferModels[i].Quantity;
                }
            }

            // Order counts include only rows whose quantity is above zero; null and zero rows are
            // not counted.
            this.RegularTotalBidOrders = this.BidModels.Count(model => model.Quantity > 0);
            this.RegularTotalOfferOrders = this.OfferModels.Count(model => model.Quantity > 0);
            this.RegularTotalBidQuantity = totalBidQ;
            this.RegularTotalOfferQuantity = totalOfferQ;

            this.SpecialTotalBidOrders = this.SpecialBidModels.Count(model => model.Quantity > 0);
            this.SpecialTotalOfferOrders = this.SpecialOfferModels.Count(model => model.Quantity > 0);
            this.SpecialTotalBidQuantity = totalSpecBidQ;
            this.SpecialTotalOfferQuantity = totalSpecOfferQ;
        }

        public override void ClearFeedProperties()
        {
            // Only the rows are cleared; the special totals keep their values.
            base.ClearFeedProperties();

            foreach (var specialBidModel in SpecialBidModels)
            {
                specialBidModel.ClearFeedProperties();
            }

            foreach (var specialOfferModel in SpecialOfferModels)
            {
                specialOfferModel.ClearFeedProperties();
            }
        }

        public override bool IsSnapShot
        {
            set
            {
                base.IsSnapShot = value;

                // The backing field is checked rather than the property so that setting the flag
                // does not create the lists; special rows created later do not receive this value.
                if (_specialBidModels != null)
                {
                    // ToList makes a copy of the rows so that List.ForEach can set the flag on
                    // each one.
                    SpecialBidModels.ToList().ForEach(model => { model.IsSnapShot = value; });
                }

                if (_specialOfferModels != null)
                {
                    SpecialOfferModels.ToList().ForEach(model => { model.IsSnapShot = value; });
                }
            }
        }
        #endregion

        /// <summary>
        /// Reports this model as a depth_by_order message, separate from the base depth-by-price
        /// model.
        /// </summary>
        public override FeedMessageTypes MessageType => FeedMessageTypes.depth_by_order;
    }
}

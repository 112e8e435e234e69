/*
 * Represents one price level of a depth-by-price book, updated in place by later feed messages.
 * UpdateFeedProperties merges the values an incoming row carries. The Price and Quantity setters
 * keep the row consistent: a price change resets the quantity's colour direction, and a zero or
 * missing quantity empties the price and split. Rows compare by reference, so each instance is its
 * own slot even when its values match another.
 */
using System;
using System.ComponentModel;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
    [Serializable]
    public class MarketDepthFeedRowModel : BaseFeedModel
    {
        private bool _isCompanyOrder;
        #region Fields

        private decimal? _price;
        private int? _quantity;
        private int? _split;
        private int? _accumulatedAuantity;

        #endregion

        public MarketDepthFeedRowModel()
        {
            ColoredQuantity = new ColoredItem();
            ColoredPrice = new ColoredItem();
        }

        #region Properties

        public ColoredItem ColoredPrice { get; set; }

        public decimal? Price
        {
            get { return _price; }
            set
            {
                ColoredPrice.Value = value;
                // Compared before the field is updated. A different price resets the quantity
                // colour, so it carries no direction over from the previous price.
                if (Price != value)
                    ColoredQuantity.ResetChangeDirection();

                _price = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Price"));
            }
        }

        public ColoredItem ColoredQuantity { get; set; }

        public int? Quantity
        {
            get { return _quantity; }
            set
            {
                ColoredQuantity.Value = value;
                _quantity = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Quantity"));

                // A zero or null quantity empties the row by setting Split and Price to null.
                // Clearing Price also resets the quantity colour when a price was set.
                if (_quantity.GetValueOrDefault() == 0)
                {
                    Split = null;
                    Price = null;
                }

            }
        }

        public int? Split
        {
            get { return _split; }
            set
            {
                _split = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Split"));
            }
        }


        public int? AccumulatedQuantity
        {
            get { return _accumulatedAuantity; }
            set
            {
                _accumulatedAuantity = value;
                OnPropertyChanged(new PropertyChangedEventArgs("AccumulatedQuantity"));
            }
        }

        #endregion Properties

        #region Methods

        public override FeedMessageTypes MessageType
        {
            get { return FeedMessageTypes.DEPTH_BY_PRICE; }
        }

        /// <summary>
        /// Write-only: any non-empty value other than "0" marks the row as a company order.
        /// </summary>
        public string Company
        {
            set
            {
                IsCompanyOrder = !string.IsNullOrEmpty(value) && !"0".Equals(value);
            }
        }

        public bool IsCompanyOrder
        {
            get { return _isCompanyOrder; }
            set {
                // Ignored unless the global EnableCompanyFlag is on; in that case both the value
                // and the event are skipped.
                if (Constants.EnableCompanyFlag)
                {
                    _isCompanyOrder = value; 
                    OnPropertyChanged(new PropertyChangedEventArgs("IsCompanyOrder"));
                }
            }
        }

        /// <summary>
        /// Returns for other model types and does not call the base update.
        /// </summary>
        public override void UpdateFeedProperties(BaseFeedModel updateModel)
        {
            var rowModel = updateModel as MarketDepthFeedRowModel;
            if (rowModel == null)
                return;
            if (rowModel.AccumulatedQuantity.HasValue)
                AccumulatedQuantity = rowModel.AccumulatedQuantity;

            if (rowModel.Split.HasValue)
                Split = rowModel.Split;

            // Price is applied before Quantity, so a new price resets the quantity colour before
            // the new quantity is written. A zero quantity then clears the price just set.
            if (rowModel.Price.HasValue)
                Price = rowModel.Price;
            
            if (rowModel.Quantity.HasValue)
                Quantity = rowModel.Quantity;

            // Copied even when false, so a row without a company flag clears an earlier one.
            IsCompanyOrder = rowModel.IsCompanyOrder;

        }
        
        public MarketDepthFeedRowModel Current
        {
            get { return this; }
        }


        public override void ClearFeedProperties()
        {
            // Quantity goes first; its setter already sets Price and Split to null.
            Quantity = null;
            Price = null;
            Split = null;
            AccumulatedQuantity = null;
        }


        /// <summary>
        /// Uses reference equality, so two rows with the same values are still different objects,
        /// for example when looked up in a collection.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override string ToString()
        {
            // Returns the quantity as text, or an empty string when it is null.
            return Quantity + "" ;
        }

        #endregion Methods
    }
}

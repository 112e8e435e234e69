/*
 * Trading ticker that either shows each trade feed item as it arrives or groups trades into one
 * on-screen item per key. The key is the symbol alone in LatestTrade mode and the symbol plus
 * trade price in AccumulatedVolumeByPrice mode. A trade whose key is already cached updates that
 * item in place instead of being enqueued again. The cache is emptied together with the base items
 * and loses keys when their items become unused. Changing TickerMode reloads everything through
 * InitializeData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure.Models;
using Symbol = VeltaLor.FoxX.PricingModelInfrastructure.Models.Symbol;

namespace VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl
{
    /// <summary>
    /// Trading ticker
    /// </summary>
    public class TradingTicker : TickerControl
    {
        /// <summary>
        /// Caps the initial load: a source of 35 items loads the first 20, and one of 7 loads all
        /// 7.
        /// </summary>
        public const int TRADING_TICKER_INITAL_ITEMS_COUNT = 20; 

        /// <summary>
        /// Maps each grouping key to the ticker item currently showing it, so later trades with
        /// that key reach the same item.
        /// </summary>
        private readonly Dictionary<SymbolPrice, TickerItem> _tickerItemsDictionary =
            new Dictionary<SymbolPrice, TickerItem>();



        #region Dependency Properties       

        /// <summary>
        /// The default mode is AccumulatedVolumeByPrice, and any change runs the reload callback.
        /// </summary>
        public static readonly DependencyProperty TickerModeProperty = DependencyProperty.Register("TickerMode",
            typeof (TradingTickerMode), typeof (TradingTicker),
            new FrameworkPropertyMetadata(TradingTickerMode.AccumulatedVolumeByPrice, DependencyPropertyChanged));

        #endregion

        #region Constructors

        public TradingTicker() : base(TickerType.Trading)
        {
        }
        #endregion

        #region Properties

        public TradingTickerMode TickerMode
        {
            get => (TradingTickerMode) GetValue(TickerModeProperty);
            set => SetValue(TickerModeProperty, value);
        }

        #endregion

        #region TickerControl Methods

        /// <summary>
        /// Reloads the ticker when the ticker mode changes
        /// </summary>
        private static void DependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TradingTicker tradingTicker))
            {
                return;
            }

            if (e.Property == TickerModeProperty)
            {
                tradingTicker.InitializeData();
            }
        }

        /// <summary>
        /// Re-adds items through AddTickerItem so the current mode's grouping also applies to the
        /// initial data, all while the ticker is suspended.
        /// </summary>
        protected override void InitializeData()
        {
            //Suspend
            SuspendTicker();

            // Clear
            ClearAll();

            // Add Initial Items
            var rangedList = DataSource.ToList();
            // Math.Min keeps GetRange within bounds when the source has fewer than 20 items.
            foreach (var item in rangedList.GetRange(0, Math.Min(rangedList.Count, TRADING_TICKER_INITAL_ITEMS_COUNT)))
            {
                AddTickerItem(item);
            }

            // Calculate Animation Speed
            RefreshAnimationSpeed();

            //Resume
            ResumeTicker();
        }

        protected override void ClearAll()
        {
            _tickerItemsDictionary.Clear();
            base.ClearAll();
        }

        protected override void AddTickerItem(BaseModel item)
        {
            // ActualFeed, or a non-trading type, bypasses grouping and the cache entirely.
            if (TickerType != TickerType.Trading || TickerMode == TradingTickerMode.ActualFeed)
            {
                base.AddTickerItem(item);
                return;
            }

            // In a grouping mode, items that are not trades are dropped.
            var tradeFeedModel = item as TradeFeedModel;

            if (tradeFeedModel == null)
            {
                return;
            }

            // This returns the cached item when the key exists; otherwise it returns a new item
            // wrapping a TickerTradeModel with TradeCount 1.
            var tickerItem = GetTickerItem(item);
            var symbolPriceObject = GetSymbolPriceObject(tradeFeedModel);

            if (_tickerItemsDictionary.ContainsKey(symbolPriceObject))
            {
                var tickerTradeModel = tickerItem.Content as TickerTradeModel;
                // This rebuilds the content if the cached item does not hold a TickerTradeModel,
                // so the update below has a model to change.
                if (tickerTradeModel == null)
                {
                    tickerItem.Content = new TickerTradeModel(tradeFeedModel);
                    tickerTradeModel = (TickerTradeModel) tickerItem.Content;
                }

                switch (TickerMode)
                {
                    case TradingTickerMode.LatestTrade:
                        tickerTradeModel.UpdateAllProperties(tradeFeedModel);
                        break;
                    // Example: two trades with the same symbol and price and quantities 100 and 50
                    // first create an item with quantity 100 and count 1, which becomes quantity
                    // 150 and count 2.
                    case TradingTickerMode.AccumulatedVolumeByPrice:
                        tickerTradeModel.TradeQuantity += tradeFeedModel.TradeQuantity;
                        tickerTradeModel.TradeCount++;
                        break;
                    // ActualFeed has already returned above, so only the two grouping modes arrive
                    // here.
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Notify the property change
                tickerTradeModel.FirePropertyChanged();

                return;
            }

            // Cache regarding Symbol//Price 
            _tickerItemsDictionary.Add(symbolPriceObject, tickerItem);

            // Enqueue tickeritem
            EnqueTickerItem(tickerItem);
        }

        /// <summary>
        /// Under LatestTrade, Price is set to zero so every trade of a symbol shares one key; under
        /// AccumulatedVolumeByPrice, each distinct price gets its own key.
        /// </summary>
        private SymbolPrice GetSymbolPriceObject(TradeFeedModel tradeFeedModel)
        {
            var symbolPriceObject = new SymbolPrice {Symbol = tradeFeedModel.Symbol};

            switch (TickerMode)
            {
                case TradingTickerMode.LatestTrade:
                    symbolPriceObject.Price = decimal.Zero;
                    break;
                case TradingTickerMode.AccumulatedVolumeByPrice:
                    symbolPriceObject.Price = tradeFeedModel.TradePrice;
                    break;
            }

            return symbolPriceObject;
        }

        /// <summary>
        /// Looks up the cached item for a trade's key in grouping modes so repeated trades resolve
        /// to the item already shown.
        /// </summary>
        protected override TickerItem GetTickerItem(BaseModel item)
        {
            if (TickerType != TickerType.Trading || TickerMode == TradingTickerMode.ActualFeed)
            {
                return base.GetTickerItem(item);
            }

            var tradeFeedModel = item as TradeFeedModel;

            if (tradeFeedModel != null)
            {
                var symbolPriceObject = GetSymbolPriceObject(tradeFeedModel);

                if (_tickerItemsDictionary.ContainsKey(symbolPriceObject))
                {
                    return _tickerItemsDictionary[symbolPriceObject];
                }
            }

            // Wraps the trade so the new item's content carries TradeCount; a non-trade item
            // passes null, and the wrapper's constructor leaves it empty.
            return base.GetTickerItem(new TickerTradeModel(item as TradeFeedModel));
        }

        protected override void ClearInvisibleItems()
        {
            // Taking the count first means only items that the base call has just moved into
            // UnusedAnimatedItems are scanned.
            var currentCount = UnusedAnimatedItems.Count;

            base.ClearInvisibleItems();

            for (var index = currentCount; index < UnusedAnimatedItems.Count; index++)
            {
                var tickerItem = UnusedAnimatedItems[index];
                // TickerTradeModel derives from TradeFeedModel, so grouped items match this cast.
                var tradeModel = tickerItem.Content as TradeFeedModel;

                if (tradeModel != null)
                {
                    var symbolPriceObject = GetSymbolPriceObject(tradeModel);
                    if (_tickerItemsDictionary.ContainsKey(symbolPriceObject))
                    {
                        // The key is recomputed with the current mode and removed, so a later
                        // trade with that key creates a fresh item.
                        _tickerItemsDictionary.Remove(symbolPriceObject);
                    }
                }
            }
        }

        #endregion

        #region Trading Ticker Extra Classes

        /// <summary>
        /// Key of a ticker item by symbol and price
        /// </summary>
        private class SymbolPrice
        {
            public Symbol Symbol { get; set; }
            public decimal Price { get; set; }

            /// <summary>
            /// Two keys are equal when their symbols and prices are equal; a key with a null Symbol
            /// cannot be compared this way.
            /// </summary>
            public override bool Equals(object otherObj)
            {
                var other = otherObj as SymbolPrice;
                if (other == null) return false;
                if (ReferenceEquals(this, other)) return true;

                return Symbol.Equals(other.Symbol) && other.Price.Equals(Price);
            }

            public override int GetHashCode()
            {
                // Combines both hashes, using 0 for a null symbol, so equal keys hash alike, as
                // the dictionary requires.
                return ((Symbol != null ? Symbol.GetHashCode() : 0) * 397) ^ Price.GetHashCode();
            }
        }

        /// <summary>
        /// Trade model for grouped items that adds a running trade count to the feed fields.
        /// </summary>
        private class TickerTradeModel : TradeFeedModel
        {
            private int _tradeCount;

            public int TradeCount
            {
                get => _tradeCount;
                set
                {
                    _tradeCount = value;
                    OnPropertyChanged(nameof(TradeCount));
                }
            }

            /// <summary>
            /// A null trade leaves the model with default values and TradeCount 0.
            /// </summary>
            public TickerTradeModel(TradeFeedModel tradeFeedModel)
            {
                if (tradeFeedModel == null)
                {
                    return;
                }

                TradeCount = 1;
                UpdateAllProperties(tradeFeedModel);
            }

            /// <summary>
            /// Raises change notifications for the count and every trade field shown, after an
            /// in-place update.
            /// </summary>
            public void FirePropertyChanged()
            {
                OnPropertyChanged(nameof(TradeCount));
                OnPropertyChanged(nameof(ChangeDirection));
                OnPropertyChanged(nameof(Change));
                OnPropertyChanged(nameof(ChangePercentage));
                OnPropertyChanged(nameof(TradePrice));
                OnPropertyChanged(nameof(TradeQuantity));
            }

        }

        #endregion

    }
}

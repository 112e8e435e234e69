using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// Order type domain lookup. The ID is the order type code ("1" market, "2" limit, "3" stop,
    /// "4" stop limit, "K" hit or take, "B" / "S" all buy / all sell types); the high value is the
    /// side the type is for ("B" buy, "S" sell, empty both).
    /// </summary>
    [Serializable]
    public class OrderType : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "ORDER_TYPE";

        public const string MarketOrderId = "1";
        public const string LimitOrderId = "2";
        public const string StopOrderId = "3";
        public const string StopLimitOrderId = "4";
        public const string HitOrTakeId = "K";
        public const string AllBuyId = "B";
        public const string AllSellId = "S";
        #endregion

        #region Properties
        public bool IsBuy { get; set; }

        public bool IsSell { get; set; }

        public bool IsBasicMarketOrder
        {
            get { return MarketOrderId.Equals(ID); }
        }

        public bool IsHitOrTake
        {
            get { return HitOrTakeId.Equals(ID); }
        }

        public bool IsMarketOrder
        {
            get { return IsBasicMarketOrder || IsHitOrTake; }
        }

        public bool IsLimitOrder
        {
            get { return LimitOrderId.Equals(ID); }
        }

        public bool IsStopOrder
        {
            get { return StopOrderId.Equals(ID) || StopLimitOrderId.Equals(ID); }
        }

        public string BuySellName
        {
            get { return IsBuy == IsSell ? string.Empty : (IsBuy ? "Buy " : "Sell "); }
        }
        #endregion

        #region Methods
        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();

            IsBuy = string.IsNullOrEmpty(HighValue) || HighValue.ToUpper().Equals("B");
            IsSell = string.IsNullOrEmpty(HighValue) || HighValue.ToUpper().Equals("S");
        }

        /// <summary>
        /// Keeps the real order types, leaving out the "all buy" / "all sell" ones
        /// </summary>
        public static bool FilterRealOrders(BaseLookup baseLookup)
        {
            return baseLookup != null && !AllBuyId.Equals(baseLookup.ID) && !AllSellId.Equals(baseLookup.ID);
        }
        #endregion
    }
}

/*
 * Lookup item that wraps an OrderSide enum value. It offers buy and sell shortcuts and an ID
 * derived from the side instead of stored.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
    [Serializable]
    public class OrderSideModel : BaseLookup
    {
        public OrderSide Side { get; set; }

        public bool IsBuy
        {
            get
            {
                return Side == OrderSide.BUY;
            }
        }

        public bool IsSell
        {
            get
            {
                return Side == OrderSide.SELL;
            }
        }
        public override string ID
        {
            get
            {
                // For example, BUY gives "Buy", SELL gives "Sell", and any other side gives its
                // enum name through string.Format. The ID therefore changes whenever Side is set.
                return IsBuy ? "Buy" : IsSell ? "Sell" : string.Format("{0}",Side);
            }
        }
    }
}

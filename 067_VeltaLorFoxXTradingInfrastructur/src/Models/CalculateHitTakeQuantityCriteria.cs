using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;

namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    /// <summary>
    /// What a hit or take quantity is calculated for.
    /// </summary>
    public class CalculateHitTakeQuantityCriteria
    {
        public long? AccountNumber { get; set; }

        public string CashAccountNumber { get; set; }

        public string ClientID { get; set; }

        public string CustodianID { get; set; }

        public MarketModel Market { get; set; }

        public decimal? OrderAmount { get; set; }

        /// <summary>
        /// The side calculated for, take (buy) or hit (sell); the connector sends its number.
        /// </summary>
        public OrderSide OrderType { get; set; }

        public Symbol Symbol { get; set; }
    }
}

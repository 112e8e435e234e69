/*
 * Holds money amounts for a portfolio position, each nullable so that a missing value stays
 * distinct from zero.
 */
using System;

namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    public class PortfolioPositionModel
    {
        public Nullable<decimal> PurchasePower { get; set; }
        public Nullable<decimal> CashAmount { get; set; }
        public Nullable<decimal> BlockedAmount { get; set; }
        public Nullable<decimal> OutstandingBuyAmount { get; set; }
    }
}

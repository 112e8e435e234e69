/*
 * A trading summary row whose fees are stored directly rather than derived. The display names come
 * from the order type and symbol.
 */
using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class TradingSummaryTransactionModel
    {
        

        public decimal FeesAmount { get; set; }

        public decimal Buy { get; set; }

        public string OrderNumber { get; set; }

        public OrderType OrderType { get; set; }

        /// <summary>
        /// BuySellName (String)      
        /// </summary>
        public string BuySellName
        {
            // Returns an empty string when OrderType is null, or the type's full name otherwise.
            get
            {
                if (OrderType == null)
                {
                    return "";
                }
                else
                {
                    return OrderType.FullName;
                }
            }
        }

        public decimal Price { get; set; }

        public long Quantity { get; set; }

        public decimal Sell { get; set; }

        public DateTime? TransactionDate { get; set; }

        public Symbol Symbol { get; set; }

        /// <summary>
        /// Uses the symbol's full name, not its short name, and an empty string when no symbol is
        /// set.
        /// </summary>
        public string SymbolName
        {
            get
            {
                if (Symbol == null)
                {
                    return "";
                }
                else
                {
                    return Symbol.FullName;
                }
            }
        }
    }
}

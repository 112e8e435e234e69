/*
 * A statement-period trade whose fees and realized gain are derived from the stored totals, price
 * and quantity. A missing OrderType counts as neither buy nor sell.
 */
using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;


namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class StatementPeriodTransactionModel
    {
       

        public decimal AverageProductCost { get; set; }

        public DateTime? SettlmentDate { get; set; }

        public decimal Buy { get; set; }

        public string OrderNumber { get; set; }

        public string ordertypestring
        {
            get
            {
                if (OrderType == null)
                {
                    return string.Empty;
                }
                return OrderType.FullName;
            }
        }
        public OrderType OrderType { get; set; }

        public decimal Price { get; set; }

        public long Quantity { get; set; }

        /// <summary>
        /// Fees are the gap between the recorded total and price × quantity. For example, a buy of
        /// 100 at 10 with Buy 1005 gives fees of 5. Without an order type, or when the type is
        /// neither buy nor sell, fees are 0.
        /// </summary>
        public decimal Fees
        {
            get
            {
                if(OrderType != null)
                {
                    if (OrderType.IsBuy)
                    {
                        // Abs keeps fees positive whether the total is above or below the gross
                        // amount.
                        return Math.Abs(Buy - Price * Quantity);
                    }
                    else if(OrderType.IsSell)
                    {
                        return Math.Abs(Sell - Price * Quantity);
                    }else
                        return 0;
                }else
                    return 0;
            }
        }
        public decimal GainLoss
        {
            get
            {
                // Buys realize nothing.
                if (OrderType != null && OrderType.IsBuy)
                    return 0;
                // For example, a sell of 100 at 12 with Sell 1195 has fees of 5, and an average
                // cost of 10 gives 1200 − 5 − 1000 = 195. A null OrderType also reaches this
                // formula, with fees of 0.
                return Price * Quantity - Fees - AverageProductCost * Quantity;
            }
        }

        public decimal Sell { get; set; }

        public DateTime? TransactionDate { get; set; }

        public Symbol Symbol { get; set; }

        public string ShortName
        {
            get
            {
                if (Symbol == null)
                {
                    return string.Empty;
                }
                return Symbol.ShortName;
            }
        }

    }
}

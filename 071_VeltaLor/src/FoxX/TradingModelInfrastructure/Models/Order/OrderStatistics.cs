/*
 * Plain aggregate of order figures for one symbol and currency. It holds average buy and sell
 * prices, commission, order count, net positions, and quantity and amount totals for each side,
 * split into active and executed. Quantities are whole numbers (long) and amounts are decimals. It
 * has no logic and raises no change notifications.
 */
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.Infrastructure.Models;


namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    public class OrderStatistics
    {
        #region Properties(16)

        public decimal AverageBuyPrice { get; set; }

        public decimal AverageSellPrice { get; set; }

        public Symbol Symbol { get; set; }

        public decimal Comission { get; set; }

        public Currency Currency { get; set; }

        /// <summary>
        /// Net positions are stored on their own; nothing here derives them from the buy and sell
        /// totals.
        /// </summary>
        public decimal NetPositionActive { get; set; }

        public decimal NetPositionExecuted { get; set; }

        public long OrderCount { get; set; }

        public decimal TotalBuyAmountActive { get; set; }

        public decimal TotalBuyAmountExecuted { get; set; }

        public long TotalBuyQuantityActive { get; set; }

        public long TotalBuyQuantityExecuted { get; set; }

        public decimal TotalSellAmountActive { get; set; }

        public decimal TotalSellAmountExecuted { get; set; }

        public long TotalSellQuantityActive { get; set; }

        public long TotalSellQuantityExecuted { get; set; }

        #endregion Properties
    }
}

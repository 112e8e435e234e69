using System;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    /// <summary>
    /// A cross order between two clients on one symbol. After placement it carries the order number,
    /// amount, trade amount and fees of each side (the second side in the "2" members).
    /// </summary>
    [Serializable]
    public class CrossOrderDetails : BaseBusiness
    {
        public OrderClientInfo FromClient { get; set; }
        public OrderClientInfo ToClient { get; set; }
        public string MarketId { get; set; }
        public string SymbolId { get; set; }
        public decimal Price { get; set; }
        public long Quantity { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string OrderPeriod { get; set; }

        public string OrderNumber { get; set; }
        public decimal OrderAmount { get; set; }
        public decimal TradeAmount { get; set; }
        public decimal OrderFees { get; set; }

        public string OrderNumber2 { get; set; }
        public decimal OrderAmount2 { get; set; }
        public decimal TradeAmount2 { get; set; }
        public decimal OrderFees2 { get; set; }
    }
}

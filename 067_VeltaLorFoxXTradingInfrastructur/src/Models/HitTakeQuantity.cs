using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    /// <summary>
    /// The quantity calculated for a hit or take order.
    /// </summary>
    public class HitTakeQuantity : BaseBusiness
    {
        public decimal? Fees { get; set; }
        public decimal? InVatAmount { get; set; }
        public decimal? OrderAmount { get; set; }
        public decimal? OutVatAmount { get; set; }
        public decimal? Price { get; set; }
        public long Quantity { get; set; }
        public decimal? TradingAmount { get; set; }
        public decimal? VatAmount { get; set; }
    }
}

using System;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    /// <summary>
    /// A holding of a portfolio offered for liquidation: the symbol, the quantity available, and the
    /// sell order (quantity, price, type, time in force, expiry) to place on it.
    /// </summary>
    [Serializable]
    public class PortfolioLiquidationModel : BaseModel
    {
        public Symbol Symbol { get; set; }
        public long AvailableQuantity { get; set; }
        public long? SellQuantity { get; set; }
        public decimal? SellPrice { get; set; }
        public OrderType OrderType { get; set; }
        public OrderPeriod TimeToInforce { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public bool IsRowEnabled { get; set; }
    }
}

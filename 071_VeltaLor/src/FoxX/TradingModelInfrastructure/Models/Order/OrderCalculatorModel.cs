using System;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    /// <summary>
    /// Input and result of the order calculator: from an order amount or a quantity at a price it
    /// gives the quantity, trade amount, fees and VAT of an order on a symbol.
    /// </summary>
    [Serializable]
    public class OrderCalculatorModel : BaseModel
    {
        public OrderCalculatorType OrderCalculatorType { get; set; }
        public Client Client { get; set; }
        public Portfolio Portfolio { get; set; }
        public Symbol Symbol { get; set; }
        public decimal Price { get; set; }
        public long Quantity { get; set; }
        public decimal? OrderAmount { get; set; }
        public decimal? TradeAmount { get; set; }
        public decimal? Fees { get; set; }
        public decimal? VatAmount { get; set; }
        public decimal? InVatAmount { get; set; }
        public decimal? OutVatAmount { get; set; }
    }
}

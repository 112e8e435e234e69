using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;

namespace VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs
{
    /// <summary>
    /// What a screen hands the order entry when it opens it: the symbol, the selected client record,
    /// the portfolio and the order to start from.
    /// </summary>
    public class OpenOrderEntryCommandArgs
    {
        public bool Disabled { get; set; }

        public object SelectedRecord { get; set; }

        public Symbol Symbol { get; set; }

        public string PortfolioID { get; set; }

        public OrderDetails CurrentOrder { get; set; }

        public COSaveConditionalOrderModel CurrentConditionalOrder { get; set; }

        public decimal? Price { get; set; }

        public long? Quantity { get; set; }
    }
}

/*
 * Plain data holder for one liquidation order: basket and order numbers, symbol, short name and
 * status text, with no change notifications.
 */
#region

using VeltaLor.FoxX.PricingModelInfrastructure.Models;

#endregion

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    public class LiquidationOrdersModel
    {
        public string BasketOrderNumber { get; set; }
        public string OrderNumber { get; set; }
        public Symbol Symbol { get; set; }
        public string OrderStatus { get; set; }
        public string SymbolShortName { get; set; }
    }
}

using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.MarketPerformanceModule.Models
{
    /// <summary>
    /// One historical row of the security performance grid.
    /// </summary>
    public class MarketPerformanceSymbolFeedModel
    {
        public SymbolPriceFeedModel SymbolPriceModel { get; set; }
    }
}

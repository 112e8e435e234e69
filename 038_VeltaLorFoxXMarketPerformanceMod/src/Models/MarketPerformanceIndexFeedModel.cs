using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.MarketPerformanceModule.Models
{
    /// <summary>
    /// One historical row of the indices performance grid.
    /// </summary>
    public class MarketPerformanceIndexFeedModel
    {
        public IndexFeedModel IndexModel { get; set; }
    }
}

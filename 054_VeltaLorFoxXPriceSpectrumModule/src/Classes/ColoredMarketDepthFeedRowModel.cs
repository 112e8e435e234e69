using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.PriceSpectrumModule.Classes
{
    /// <summary>
    /// One bid or offer level of the symbol's depth by price, placed in the spectrum row of its price.
    /// </summary>
    public class ColoredMarketDepthFeedRowModel : MarketDepthFeedRowModel
    {
        public ColoredMarketDepthFeedRowModel(MarketDepthFeedRowModel level)
        {
            UpdateFeedProperties(level);
        }
    }
}

/*
 * Adds nothing to the shared market-performance view except a function code, and its constructor
 * passes the view model, both feeds and the MPType straight to the base.
 */
using VeltaLor.FoxX.MarketPerformanceModule.Helpers;
using VeltaLor.FoxX.MarketPerformanceModule.ViewModels;
using VeltaLor.FoxX.MarketPerformanceModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.MarketPerformanceModule.Views
{
    public class SecurityPerformanceView : MarketPerformanceView
    {
        public const string FunctionCode = "FOXX10810";

        /// <summary>
        /// All setup happens in the base constructor, because this body is empty.
        /// </summary>
        public SecurityPerformanceView(SecurityPerformanceViewModel viewModel, SymbolPriceFeedModel si, IndexFeedModel index,
            MPType mpType) : base(viewModel, si, index, mpType)
        {

        }
    }
}

/*
 * Indices version of the shared performance screen: it passes IsIndices true with a non-empty
 * FromLoad to the base view, which sets Indices mode and may preselect the injected index.
 */
using VeltaLor.FoxX.MarketPerformanceModule.Helpers;
using VeltaLor.FoxX.MarketPerformanceModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.MarketPerformanceModule.Views
{
    public class IndicesPerformanceView : MarketPerformanceView
    {
        public const string FunctionCode = "FOXX10805";
        #region Constructors

        public IndicesPerformanceView(IndicesPerformanceViewModel vm, SymbolPriceFeedModel si, IndexFeedModel index) : base(vm,si,index,new MPType() { IsIndices= true, FromLoad = "TRUE" })
        {
        }

        #endregion
    }
}

//| -------------------------------------------------------------------------------------------------------------------------
//| Project  : FoxX
//| Module   : MarketPerformancesModule
//| -------------------------------------------------------------------------------------------------------------------------

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure.Linking;
using System.Windows;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.MarketPerformanceModule.Helpers;

namespace VeltaLor.FoxX.MarketPerformanceModule.ViewModels
{
    /// <summary>
    /// View model for the security performance screen that adds nothing to
    /// MarketPerformanceViewModel. Its constructor forwards the market structure, historical data
    /// service, linking manager and Unity container unchanged. SecurityPerformanceView receives it
    /// from Unity and passes it to the shared base view. Security mode and any preselected symbol are
    /// set there, so all behaviour comes from the base class and the MPType that the view supplies.
    /// </summary>
    public class SecurityPerformanceViewModel : MarketPerformanceViewModel 
    {
        #region Constructors

        public SecurityPerformanceViewModel(IMarketStructure marketstructure, IHistoricalDataService historicalDataService, ILinkingManager linkingManager, IUnityContainer container)
            : base(marketstructure, historicalDataService, linkingManager, container)
        {
        }

        #endregion
    }
}

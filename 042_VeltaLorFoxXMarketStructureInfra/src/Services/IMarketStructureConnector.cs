using System.Linq;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.MarketStructureInfrastructure.Services
{
    /// <summary>
    /// Provide market structure cusomized for current login customer
    /// </summary>
    public interface IMarketStructureConnector
    {

        /// <summary>
        /// Fetch market structure from pricing engine
        /// </summary>
        /// <returns>Current Market structure</returns>
        MarketStructureModel FetchMarketStructureFromWebService();

    }
}

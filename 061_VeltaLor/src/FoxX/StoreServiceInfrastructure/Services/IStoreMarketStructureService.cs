using System.Collections.Generic;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    /// <summary>
    /// Interface for the global market and four level Structure service. 
    /// </summary>
    public interface IStoreMarketStructureService
    {
        /// <summary>
        /// Method Responsible for getting all the Global Markets and the filtering for the User Markets. 
        /// and it returns the all the availabale Markets in the system.  
        /// </summary>
        /// <param name="marketIds"> Market Ids are required to Get the Markets and its structure </param>
        /// <returns> It returns all the Markets</returns>
        MarketStructureModel RetriveStoreMarketStructure(IEnumerable<string> marketIds);

        /// <summary>
        /// Method Responsible for getting the cached Global Markets.     
        /// </summary>
        /// <returns>
        /// It returns all the cached Markets if Found in the system.
        /// </returns>
        MarketStructureModel LoadCachedStoreMarketStructure(string storeLoginId);
        /// <summary>
        /// Method responsible for Saving the market to a XML file.
        /// </summary>
        /// <param name="storeMarketModel"> Invoke When the user requested to the remember the request</param>
        void CacheStoreMarkets(MarketStructureModel storeMarketModel, string storeLoginId);

    }
}

using System.Collections.Generic;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services.MarketStructure
{
    /// <summary>
    /// Interface for the Markers Id, the Companies should implement this interface to subscribe themselves in the global markets. 
    /// </summary>
    public interface IMarketIdsProvider
    {
        /// <summary>
        /// Method Returns the Market Id when Client Request for the Global Markets.
        /// </summary>
        /// <returns>
        /// This method return the market Id as a enumeration object which contains the market and the feedMessageType.
        /// </returns>
        Dictionary<string, FeedMessageTypes> GetMarketIds();
        /// <summary>
        /// This method is called internally once all the requested markets are loaded.
        /// </summary>
        void MarketsLoaded();
    }
}

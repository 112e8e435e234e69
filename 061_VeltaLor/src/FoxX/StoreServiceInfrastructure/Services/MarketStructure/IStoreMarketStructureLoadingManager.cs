using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services.MarketStructure
{
    public interface IStoreMarketStructureLoadingManager
    {
        /// <summary>
        /// Manage the subscription to the loading markets. 
        /// </summary>
        /// <param name="marketIdsProvider">Needs to Provide the companies requesting the market</param>
        /// <param name="forceLoading">In the case of reloading of the markets it should be true</param>
        void Subscribe(IMarketIdsProvider marketIdsProvider, string storeLoginId, bool forceLoading = false);

        /// <summary>
        /// Unsubscribe the market service
        /// </summary>
        void UnSubscribe(IMarketIdsProvider marketIdsProvider);

        MarketStructureModel LoadeStoreMarkets(string storeLoginId, IMarketIdsProvider marketIdsProvider=null);
        /// <summary>
        /// Load the market data , if success it return true, if markets does not exist or error occured it returned false.
        /// </summary>
        /// <param name="loginId">the login id to be used when caching or retrieving the market model</param>
        void LoadCachedStoreMarkets(string loginId);

        /// <summary>
        /// Saves the global markets structure to Cached file.
        /// </summary>
        void CacheStoreMarkets(MarketStructureModel storeMarketModels, string storeLoginId);
        /// <summary>
        /// Unloads the Loaded Global markets.
        /// </summary>
        void UnLoadStoreMarkets();

    }
}

using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.StoreServiceInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    public interface IStoreService
    {
        StoreItemModel SubscribeStoreItem(string storeItemID);
        
        List<StoreItemModel> GetStoreItems(string serviceId = null);
        /// <summary>
        /// Responsible for fetching the Store Item Detail based on the index {tring the index is the serviceId}.
        /// </summary>
        /// <param name="serviceId">Indexer for the Store Item </param>
        /// <returns>It returns the details of the selected Store items</returns>
        StoreItemDetailsModel GetStoreItemDetails(string serviceId);

        BindingList<StoreCategoryModel> GetStoreCategories();

        List<StoreItemDetailsModel> StoreItemsDetail { get; set; }
        List<StoreItemModel> StoreItems { get; set; }
    }
}

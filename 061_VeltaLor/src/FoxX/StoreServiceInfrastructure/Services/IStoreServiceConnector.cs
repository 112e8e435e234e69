using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.StoreServiceInfrastructure.Models;
using VeltaLor.Infrastructure.Models;


namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    /// <summary>
    /// Interface for the StoreService connector service.
    /// This service manages the communication with the utilities web service.
    /// </summary>
    public interface IStoreServiceConnector
    {
        /// <summary>
        /// Responsible for the requesting subscription service to a store item.
        /// </summary>
        /// <param name="serviceId">This id is the identifier associated with the Store Item</param>
        /// <returns>It returns the the operation result object containing status and information for success and fail operations.</returns>
        OperationResult SubscribeStoreItem(string serviceId, out string message);


        /// <summary>
        /// Responsible for fetching the Store Items based on the user filtering.
        /// </summary>
        /// <returns>For the even grid population it returns the list of Store Items .`</returns>
        List<StoreItemModel> GetStoreItems(string serviceID = null);
        /// <summary>
        /// <see cref="StoreItemGridViewModel"/> This method is used to get the Store Item Details for when the user double clicks on the item
        /// </summary>
        /// <param name="serviceId">It requires the serviceId to Get the item details</param>
        /// <returns>It returns the Store Item Detail Model <see cref="StoreItemDetailsModel"/></returns>
        StoreItemDetailsModel GetStoreItemDetails(string serviceId);

        /// <summary>
        /// <see cref="StoreFeaturedItemViewModel"/>. When the users requests the store it is required to get the Store Categories.
        /// </summary>
        BindingList<StoreCategoryModel> GetStoreCategories();

    }
}

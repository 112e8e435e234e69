/*
 * Answers login and subscription questions for any view model from the store login state manager.
 * A missing manager, provider id or service list counts as not logged in or expired.
 */
using System.Collections.Generic;
using System.Linq;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.StoreServiceInfrastructure.Enums;
using VeltaLor.FoxX.StoreServiceInfrastructure.Services;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.ViewModels
{
    public static class WidgetViewModelExtensions
    {
        public static bool IsUserLoggedIn(this ViewModelBase viewModel, IStoreLoginStateManagerService storeLoginStateManager)
        {
            return storeLoginStateManager != null && storeLoginStateManager.IsLoggedIn;
        }

        /// <summary>
        /// Picks the first registered service for the provider that is not Expired and whose
        /// categories overlap the requested ones; null categories on either side match anything.
        /// Example: categories ["Equities"] match a service with ["Funds","Equities"] but not one
        /// with ["Funds"]. With no match the result is Expired.
        /// </summary>
        public static SubscriptionStatus GetServiceSubcription(this ViewModelBase viewModel, IStoreLoginStateManagerService storeLoginStateManager,
                                                               string providerId, List<string> categories = null)
        {
            if (storeLoginStateManager == null || string.IsNullOrEmpty(providerId))
                return SubscriptionStatus.Expired;

            var services = storeLoginStateManager.GetRegisteredServices(providerId);
            if (services == null)
                return SubscriptionStatus.Expired;
            var service = services.Where(u => u.RegisterationStatus != SubscriptionStatus.Expired &&
                                              (categories == null || u.Categories == null ||
                                               u.Categories.Intersect(categories).Count() > 0)).FirstOrDefault();

            return service != null ? service.RegisterationStatus : SubscriptionStatus.Expired;
        }
    }
}

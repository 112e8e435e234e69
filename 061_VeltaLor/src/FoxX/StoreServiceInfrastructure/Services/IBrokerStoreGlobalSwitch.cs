/*
 * Declares one contract for querying broker store state: registered services looked up by
 * provider, owner or service id, subscription status, whether a view model type is online, and the
 * login flag, session id and current user.
 */
using System;
using System.Collections.Generic;
using VeltaLor.FoxX.StoreServiceInfrastructure.Enums;
using VeltaLor.FoxX.StoreServiceInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    public interface IBrokerStoreGlobalSwitch
    {
        List<RegisteredStoreServiceModel> GetRegisteredServices(string providerId);
        List<RegisteredStoreServiceModel> GetRegisteredServicesWithOwner(string serviceOwner);
        bool IsRegistered(RegisteredStoreServiceModel IsRegister);
        bool IsOnline(Type viewModelType);
        bool IsLoggedIn { get; set; }
        string SessionId { get; }
        /// <summary>
        /// Subscription status comes in two overloads, by provider id alone or by owner and service
        /// id; both take an optional category list that defaults to null.
        /// </summary>
        SubscriptionStatus GetServiceSubcription(string providerId, List<string> categories = null);
        SubscriptionStatus GetServiceSubcription(string ownerId, string serviceId, List<string> categories = null);
        RegisteredStoreServiceModel GetRegisteredServicesById(string serviceID);
        User CurrentUser { get; }

    }
}

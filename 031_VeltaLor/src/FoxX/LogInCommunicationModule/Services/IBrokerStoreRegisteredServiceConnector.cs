/*
 * Declares how registered store services are fetched for a user session, service ID and language.
 */
using System.Collections.Generic;
using VeltaLor.FoxX.StoreServiceInfrastructure.Models;

namespace VeltaLor.FoxX.LogInCommunicationModule.Services
{
    public interface IBrokerStoreRegisteredServiceConnector
    {
        List<RegisteredStoreServiceModel> GetStoreUserRegisteredServices(string lang, string sessionId, string serviceId);
    }
}

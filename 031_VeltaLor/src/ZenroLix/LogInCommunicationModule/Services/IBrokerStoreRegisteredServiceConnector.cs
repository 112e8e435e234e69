using System.Collections.Generic;
using VeltaLor.ZenroLix.StoreServiceInfrastructure.Models;

namespace VeltaLor.ZenroLix.LogInCommunicationModule.Services
{
    public interface IBrokerStoreRegisteredServiceConnector
    {
        List<RegisteredStoreServiceModel> GetStoreUserRegisteredServices(string lang, string sessionId, string serviceId);
    }
}

using VeltaLor.FoxX.StoreServiceInfrastructure.Models;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;
using System.Collections.Generic;
using System.Security;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    /// <summary>
    /// LoginService is responsible to communicate with the hosted web service,
    /// It request the client proxy from the DataCenterProxyHostingService,
    /// Then it invokes its method through service agreement.
    /// </summary>
    public interface IStoreLoginServiceConnector
    {
        byte[] GetServerCertificate();
        User Login(LoginCredentials credentials, out LoginResult loginResult);
        ResponseBase Logout(string sessionId, string langId);
        OperationResult ForgetPassword(LoginCredentials credentials, out string message);
        OperationResult CreateNewStoreAccount(VeltaLorStoreLoginModel storeLoginModel, out string message);
        OperationResult ChangePassword(string sessionId, string lang, SecureString oldPassword, SecureString newPassword, out string message);
        OperationResult ModifyStoreAccount(string sessionId, VeltaLorStoreLoginModel storeLoginModel, out string message);

        List<RegisteredStoreServiceModel> GetStoreUserRegisteredServices(string lang, string sessionId, string serviceId);
    }
}

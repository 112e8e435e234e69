/*
 * Declares the store account contract: server certificate fetch, login and logout, password reset
 * and change, account creation and update, and listing a user's registered services.
 */
using VeltaLor.FoxX.StoreServiceInfrastructure.Models;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;
using System.Collections.Generic;
using System.Security;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    public interface IStoreLoginService
    {
        byte[] GetServerCertificate();
        /// <summary>
        /// Login returns the user and reports the outcome separately through the out loginResult.
        /// </summary>
        User Login(LoginCredentials credentials, out LoginResult loginResult);
        void Logout(string sessionId, string lang);
        OperationResult ForgetPassword(string email, out string message);
        OperationResult CreateNewStoreAccount(VeltaLorStoreLoginModel storeLoginModel, out string message);
        /// <summary>
        /// Both passwords are passed as SecureString, and the change is tied to a session id and
        /// language.
        /// </summary>
        OperationResult ChangePassword(string sessionId, string lang, SecureString oldPassword, SecureString newPassword, out string message);
        OperationResult ModifyStoreAccount(string sessionId, VeltaLorStoreLoginModel storeLoginModel, out string message);
        List<RegisteredStoreServiceModel> GetStoreUserRegisteredServices(string lang, string sessionId, string serviceId);
    }
}

namespace VeltaLor.LogInInfrastructure.Services
{
    using System.Security;
    using VeltaLor.Infrastructure.Models;
    using VeltaLor.LogInInfrastructure.Models;

    public interface ILogInService
    {

        /// <summary>
        ///  login with the webservice
        /// </summary>
        /// <param name="credentials"></param>
        /// <param name="isSmsLogin"></param>
        /// <param name="loginResult"></param>
        /// <returns></returns>
        User Login(LoginCredentials credentials, bool isSmsLogin, out LoginResult loginResult);
        /// <summary>
        ///  login with the webservice for etrade login with password
        /// </summary>
        /// <param name="credentials"></param>
        /// <param name="loginResult"></param>
        /// <returns></returns>
        User ETradeLogin(LoginCredentials credentials, out LoginResult loginResult);

        // if user is logging in for the first time then the password should be changed

        User LoginFirstTime(LoginCredentials credentials, out LoginResult loginResult);

        /// <summary>
        /// forget password
        /// </summary>
        /// <param name="loginID"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        
        OperationResult ForgetPassword(string loginID, out string message);

        /// <summary>
        /// logout
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="message"></param>
        /// <returns></returns>

        OperationResult Logout(string sessionId, out string message);

        /// <summary>
        ///  change password
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="oldPassword"></param>
        /// <param name="newPassword"></param>
        /// <param name="message"></param>
        /// <returns></returns>

        OperationResult ChangePassword(string sessionId, SecureString oldPassword, SecureString newPassword, out string message);
    }
}

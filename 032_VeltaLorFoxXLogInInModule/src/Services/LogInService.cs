using System.Security;
using VeltaLor.FoxX.LogInInModule.Security;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.LogInInModule.Services
{
    /// <summary>
    /// Hands the log in calls to the authentication connector and the calls of a running session
    /// to the post log in connector, in the language the user works in.
    /// </summary>
    public class LogInService : ILogInService
    {
        private readonly ILogInServiceConnector _logInServiceConnector;
        private readonly IPostLogInServiceConnector _postLogInServiceConnector;

        public LogInService(ILogInServiceConnector logInServiceConnector, IPostLogInServiceConnector postLogInServiceConnector)
        {
            _logInServiceConnector = logInServiceConnector;
            _postLogInServiceConnector = postLogInServiceConnector;
        }

        public User Login(LoginCredentials credentials, bool isSmsLogin, out LoginResult loginResult)
        {
            return _logInServiceConnector.Login(credentials, isSmsLogin, out loginResult);
        }

        public User ETradeLogin(LoginCredentials credentials, out LoginResult loginResult)
        {
            return _logInServiceConnector.InterChannelLogin(credentials, out loginResult);
        }

        public User LoginFirstTime(LoginCredentials credentials, out LoginResult loginResult)
        {
            return _logInServiceConnector.Login(credentials, false, out loginResult);
        }

        public OperationResult ForgetPassword(string loginID, out string message)
        {
            return _logInServiceConnector.ForgetPassword(new LoginCredentials
            {
                LoginId = loginID,
                Language = Constants.WebServiceLang,
                ChannelId = Constants.ChannelId,
                SymmetricKey = MessageInspector._AESKeyToken
            }, out message);
        }

        public OperationResult Logout(string sessionId, out string message)
        {
            return _postLogInServiceConnector.Logout(sessionId, Constants.WebServiceLang, out message);
        }

        public OperationResult ChangePassword(string sessionId, SecureString oldPassword, SecureString newPassword, out string message)
        {
            return _postLogInServiceConnector.ChangePassword(sessionId, Constants.WebServiceLang, oldPassword, newPassword, out message);
        }
    }
}

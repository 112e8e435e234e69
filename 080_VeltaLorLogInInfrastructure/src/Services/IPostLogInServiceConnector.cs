/*
 * Connector contract for calls made within an existing session: logging out and changing the
 * password. Each call is keyed by session id and language and returns a message text.
 */
using System.Security;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;

namespace VeltaLor.LogInInfrastructure.Services
{
    public interface IPostLogInServiceConnector
    {
        OperationResult Logout(string sessionId, string lang, out string message);

        OperationResult ChangePassword(string sessionId, string lang, SecureString oldPassword, SecureString newPassword, out string message);
    }
}

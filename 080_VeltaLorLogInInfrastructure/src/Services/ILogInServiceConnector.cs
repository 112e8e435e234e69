/*
 * Connector contract for calls made before a session exists. It offers credential log-in with an
 * SMS switch and inter-channel log-in, both returning a User plus a LoginResult, and a
 * forgotten-password request.
 */
namespace VeltaLor.LogInInfrastructure.Services
{
    using System.Security;
    using VeltaLor.Infrastructure.Models;
    using VeltaLor.LogInInfrastructure.Models;

    public interface ILogInServiceConnector
    {
        User Login(LoginCredentials credentials, bool isSmsLogin, out LoginResult loginResult);
        User InterChannelLogin(LoginCredentials credentials, out LoginResult loginResult);
        OperationResult ForgetPassword(LoginCredentials credentials, out string message);
    }
}

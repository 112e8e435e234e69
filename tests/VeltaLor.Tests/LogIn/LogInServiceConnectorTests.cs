using System;
using System.Security;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LogInCommunicationModule;
using VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.ZenroLix.TradingLookupsModule.Services;
using Xunit;

namespace VeltaLor.Tests.LogIn
{
    /// <summary>
    /// Plain stand-in of the authentication service: accepts USER1 with the password "secret", and USER2 with
    /// "first" once the log in brings the new password "fresh" (asking for it, reply code 1, until then).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class AuthenticationServiceStandIn : authenticationservicePortType
    {
        public loginResponse1 login(loginRequest1 request)
        {
            var r = request.request;
            var accepted = r.loginID == "USER1" && r.password == "secret" || r.loginID == "USER2" && r.password == "first" && r.newPassword == "fresh";
            var mustChange = r.loginID == "USER2" && r.password == "first" && string.IsNullOrEmpty(r.newPassword);
            return new loginResponse1
            {
                @return = accepted
                    ? new LoginResponse { replyCode = "0", sessionID = "S-" + r.symmetricKey, clientId = "C1", latinFullName = "User One", loginType = "C" }
                    : new LoginResponse { replyCode = mustChange ? "1" : "-2", replyMessage = mustChange ? "Choose a new password" : "Invalid password" }
            };
        }

        public RSALoginResponse RSALogin(RSALoginRequest1 request) { throw new NotSupportedException(); }
        public RSAUserInfoResponse1 RSAUserInfo(RSAUserInfoRequest request) { throw new NotSupportedException(); }
        public validateThirdPartySessionResponse validateThirdPartySession(validateThirdPartySessionRequest request) { throw new NotSupportedException(); }
        public interChannelLoginResponse interChannelLogin(interChannelLoginRequest1 request) { throw new NotSupportedException(); }
        public smsTokenLoginResponse smsTokenLogin(smsTokenLoginRequest1 request) { throw new NotSupportedException(); }
        public getLoginSetupInformationResponse getLoginSetupInformation(getLoginSetupInformationRequest request) { throw new NotSupportedException(); }
        public OTPLoginResponse1 OTPLogin(OTPLoginRequest1 request) { throw new NotSupportedException(); }
        public forgetPasswordResponse forgetPassword(forgetPasswordRequest1 request) { throw new NotSupportedException(); }
        public validateRSATokenResponse validateRSAToken(validateRSATokenRequest request) { throw new NotSupportedException(); }
    }

    public class LogInServiceConnectorTests : IDisposable
    {
        private const string Address = "http://127.0.0.1:8080/server/services/authenticationservice.authenticationserviceHttpSoap11Endpoint/";
        private readonly ServiceHost _host;
        private readonly ILogInServiceConnector _connector;

        public LogInServiceConnectorTests()
        {
            _host = new ServiceHost(new AuthenticationServiceStandIn(), new Uri(Address));
            _host.AddServiceEndpoint(typeof(authenticationservicePortType), new BasicHttpBinding(), "");
            // Mono opens its help page on a transaction-flow binding whose listener leaves a completed ambient
            // transaction on this thread, which later breaks Transaction.Current (as read by SQLite connections).
            _host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            _host.Open();

            var container = new UnityContainer();
            container.RegisterInstance(new LocalizationService());
            container.RegisterInstance<ILookupsService>(new TradingLookupsService(null, null));
            InfrastructureFacade.Instance.Container = container;
            new LogInCommunicationModule(container).Initialize();
            _connector = container.Resolve<ILogInServiceConnector>();
            // Mono's WCF looks the configured contract up through every loaded assembly's types, which
            // fails on the WPF ones; the client is given the configured address and binding directly.
            _connector.GetType().GetField("_authenticationClient", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(_connector, new authenticationservicePortTypeClient(new BasicHttpBinding(), new EndpointAddress(Address)));
        }

        public void Dispose()
        {
            _host.Close();
        }

        private static LoginCredentials Credentials(string password)
        {
            var secure = new SecureString();
            foreach (var c in password) secure.AppendChar(c);
            return new LoginCredentials { LoginId = "user1", Password = secure, Language = "en", ChannelId = "1", SymmetricKey = "K1" };
        }

        [Fact]
        public void AnAcceptedLogInKeepsTheSessionAndClient()
        {
            LoginResult result;
            var user = _connector.Login(Credentials("secret"), false, out result);

            Assert.Equal(LoginOpertionResult.Sucess, result.LoginOpertionResult);
            Assert.Equal("S-K1", user.SessionId);
            Assert.Equal("C1", user.ClientId);
        }

        [Fact]
        public void ARefusedPasswordReturnsTheServersMessageAndNoSession()
        {
            LoginResult result;
            var user = _connector.Login(Credentials("wrong"), false, out result);

            Assert.Equal(LoginOpertionResult.Unknow, result.LoginOpertionResult);
            Assert.Equal("Invalid password", result.Message);
            Assert.Null(user.SessionId);
        }
    }
}

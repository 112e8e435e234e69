using System;
using System.Security;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LogInCommunicationModule;
using VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference;
using VeltaLor.FoxX.LogInInModule;
using VeltaLor.FoxX.LogInInModule.Services;
using VeltaLor.FoxX.MarketStructureCom.MStructureServiceReference;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.Tests.MarketStructure;
using VeltaLor.Tests.Trading;
using Xunit;

namespace VeltaLor.Tests.LogIn
{
    /// <summary>Log-in through the log in state manager, as the log in view submits it, against the authentication and market structure stand-ins.</summary>
    public class LogInStateManagerTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();
        private readonly LogInStateManagerService _manager;
        private readonly string _session = Constants.SESSION_FOR_DEMO;
        private readonly SecureString _password = Constants.CLIENT_PASSWORD_FOR_DEMO;

        public LogInStateManagerTests()
        {
            new LogInCommunicationModule(_bed.Container).Initialize();
            new LogInInModule(_bed.Container).Initialize();
            _bed.Host<authenticationservicePortType, authenticationservicePortTypeClient>(new AuthenticationServiceStandIn(), "authenticationserviceHttpSoap11Endpoint",
                _bed.Container.Resolve<ILogInServiceConnector>(), "_authenticationClient");
            _bed.Host<marketstructureservicePortType, marketstructureservicePortTypeClient>(new MarketStructureServiceStandIn(), "marketstructureserviceHttpSoap11Endpoint",
                _bed.Container.Resolve<IMarketStructureConnector>(), "_serviceClient");
            _manager = _bed.Container.Resolve<LogInStateManagerService>();
        }

        public void Dispose()
        {
            _manager.TerminateAllStates();
            Constants.SESSION_FOR_DEMO = _session;
            Constants.CLIENT_PASSWORD_FOR_DEMO = _password;
            _bed.Dispose();
        }

        [Fact]
        public void ALogInLeavesTheUserSessionPasswordAndMarketsWhereTheirReadersReadThem()
        {
            var password = TradingTestBed.Password("secret");
            Assert.Null(_manager.LogIn("user1", password));

            Assert.Equal("USER1", _manager.CurrentUser.LoginID);
            Assert.Equal("USER1", Constants.LogedInUserName);
            Assert.Equal(_manager.SessionId, Constants.SESSION_FOR_DEMO);
            Assert.Same(password, Constants.CLIENT_PASSWORD_FOR_DEMO);
            // The market structure service was asked with the live session before the log-in was announced.
            var market = Assert.Single(_bed.Container.Resolve<IMarketStructure>().MarketModels);
            Assert.Equal("Market of session " + _manager.SessionId, market.EnglishFullName);
        }

        [Fact]
        public void AFirstLogInSendsTheNewPasswordWithTheLogInAndStartsTheSession()
        {
            // The server asks for a new password; the change password screen that takes it does not open under Mono.
            Assert.Equal("Choose a new password", _manager.LogIn("user2", TradingTestBed.Password("first")));
            Assert.False(_manager.IsLoggedIn);

            string message;
            Assert.True(_manager.ChangePassword(TradingTestBed.Password("first"), TradingTestBed.Password("fresh"), out message));
            Assert.Equal("USER2", _manager.CurrentUser.LoginID);
            Assert.Equal(LogInState.Online, _manager.LogInState);
        }
    }
}

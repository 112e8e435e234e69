using System;
using System.ComponentModel;
using System.Security;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LogInCommunicationModule;
using VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference;
using VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference;
using VeltaLor.FoxX.LogInInModule;
using VeltaLor.FoxX.LogInInModule.Services;
using VeltaLor.FoxX.MarketStructureCom.MStructureServiceReference;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.Tests.MarketStructure;
using VeltaLor.Tests.Trading;
using Xunit;
using PostLogInResponse = VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference.BaseResponse;

namespace VeltaLor.Tests.LogIn
{
    /// <summary>Plain stand-in of the post-authentication service: changes a password when the old one sent is "secret".</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class PostAuthenticationServiceStandIn : postauthenticationservicePortType
    {
        public changePasswordResponse changePassword(changePasswordRequest1 request)
        {
            return new changePasswordResponse(new PostLogInResponse { replyCode = request.request.changePasswordModel.oldPassword == "secret" ? "0" : "-1" });
        }

        public logoutResponse logout(logoutRequest request) { return new logoutResponse(new PostLogInResponse { replyCode = "0" }); }
    }

    /// <summary>Log-in through the log in state manager, as the log in view submits it, against the authentication and market structure stand-ins.</summary>
    public class LogInStateManagerTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();
        private readonly MarketStructureServiceStandIn _structureService = new MarketStructureServiceStandIn();
        private readonly LogInStateManagerService _manager;
        private readonly string _session = Constants.SESSION_FOR_DEMO;
        private readonly SecureString _password = Constants.CLIENT_PASSWORD_FOR_DEMO;

        public LogInStateManagerTests()
        {
            new LogInCommunicationModule(_bed.Container).Initialize();
            new LogInInModule(_bed.Container).Initialize();
            _bed.Host<authenticationservicePortType, authenticationservicePortTypeClient>(new AuthenticationServiceStandIn(), "authenticationserviceHttpSoap11Endpoint",
                _bed.Container.Resolve<ILogInServiceConnector>(), "_authenticationClient");
            _bed.Host<postauthenticationservicePortType, postauthenticationservicePortTypeClient>(new PostAuthenticationServiceStandIn(), "postauthenticationserviceHttpSoap11Endpoint",
                _bed.Container.Resolve<IPostLogInServiceConnector>(), "_postauthenticationClient");
            _bed.Host<marketstructureservicePortType, marketstructureservicePortTypeClient>(_structureService, "marketstructureserviceHttpSoap11Endpoint",
                _bed.Container.Resolve<IMarketStructureConnector>(), "_serviceClient");
            // The lookups module has loaded the currencies the market structure waits for.
            _bed.Container.Resolve<ILookupsService>().AddLookup<Currency>(new BindingList<BaseLookup> { new Currency { ID = "1" } });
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

            // The order entries send the password their readers read, the new one after a change.
            string message;
            var newPassword = TradingTestBed.Password("secret2");
            Assert.True(_manager.ChangePassword(password, newPassword, out message) && ReferenceEquals(newPassword, Constants.CLIENT_PASSWORD_FOR_DEMO));
        }

        [Fact]
        public void ALogInAfterALogOutHandsOutTheSymbolsOfTheChangedStructure()
        {
            var structure = _bed.Container.Resolve<IMarketStructure>();
            Assert.Null(_manager.LogIn("user1", TradingTestBed.Password("secret")));
            Assert.Equal("First", structure.GetSymbol("P1", "M-ENG").EnglishFullName);
            _manager.LogOut();

            _structureService.ProductName = "Renamed";
            Assert.Null(_manager.LogIn("user1", TradingTestBed.Password("secret")));
            // The feed lays its prices on the symbols of the loaded markets; the screens ask GetSymbol for them.
            var symbol = Assert.Single(Assert.Single(structure.MarketModels).Symbols);
            Assert.Same(symbol, structure.GetSymbol("P1", "M-ENG"));
            Assert.Equal("Renamed", symbol.EnglishFullName);
        }

        [Fact]
        public void AFirstLogInSendsTheNewPasswordWithTheLogInAndStartsTheSession()
        {
            // The server asks for a new password and the log-in opens the change password screen, which cannot load under Mono.
            Assert.ThrowsAny<Exception>(() => _manager.LogIn("user2", TradingTestBed.Password("first")));
            Assert.False(_manager.IsLoggedIn);

            string message;
            Assert.True(_manager.ChangePassword(TradingTestBed.Password("first"), TradingTestBed.Password("fresh"), out message));
            Assert.Equal("USER2", _manager.CurrentUser.LoginID);
            Assert.Equal(LogInState.Online, _manager.LogInState);
        }
    }
}

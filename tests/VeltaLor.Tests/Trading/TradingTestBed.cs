using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Security;
using System.ServiceModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientServices;
using VeltaLor.FoxX.MarketStructureCom;
using VeltaLor.FoxX.MarketStructureModule;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModule;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.ZenroLix.TradingLookupsModule.Services;

namespace VeltaLor.Tests.Trading
{
    /// <summary>Plain stand-in of the login state: records the messages it was asked to log out and in again with.</summary>
    public class ReLogInRecorder : ILogInStateManagerService
    {
        public readonly List<string> ReLogIns = new List<string>();
        public LogInSession LogOutAndReLogIn(string message = null) { ReLogIns.Add(message); return null; }

        public User CurrentUser => null;
        public LogInState LogInState => LogInState.Online;
        public string SessionId => "S1";
        public byte[] SymmetricKey => null;
        public byte[] SymmetricIv => null;
        public string ClientId => "C1";
        public Action UserInfoAction { get; set; }
        public bool IsLoggedIn { get; set; }
        public bool SuspendOnlineState(User user) => throw new NotSupportedException();
        public void TerminateOnlineState() => throw new NotSupportedException();
        public void TerminateAllStates() => throw new NotSupportedException();
        public void LogOutAndExit() => throw new NotSupportedException();
        public void LogOut() => throw new NotSupportedException();
        public bool ChangePassword(SecureString password, SecureString newPassword, out string message) => throw new NotSupportedException();
        public OperationResult CheckLinkState() => throw new NotSupportedException();
        public LogInSession CreateLogInSession(string msg = null) => throw new NotSupportedException();
        public void ShowUserInfo() => throw new NotSupportedException();
        public void GetBroadCastMessages() => throw new NotSupportedException();
        public void ToggleConnectionState() => throw new NotSupportedException();
        public ConcurrentBag<FunctionCode> GetUserFunctionCodes() => throw new NotSupportedException();
        public bool IsAuthorized(Type type, bool suppressOnlineCheck = false) => throw new NotSupportedException();
        public FunctionCode GetFunctionCode(Type type) => throw new NotSupportedException();
        public FunctionCode GetFunctionCodeObject(string functionCode) => throw new NotSupportedException();
        public string GetFunctionCodeString(Type type) => throw new NotSupportedException();
        public bool HasFunction(string functionCode) => throw new NotSupportedException();
        public bool HasAction(string functionCode, string actionCode) => throw new NotSupportedException();
        public void AddApplicationScreeensMapings(string screenName, string functionCode) => throw new NotSupportedException();
        public bool IsOnline(Type viewModelType) => throw new NotSupportedException();
    }

    /// <summary>
    /// Starts the market structure, trading communication, trading and client services modules as the shell
    /// does, on a container holding what the shell registers before them, and hosts a service stand-in.
    /// </summary>
    public class TradingTestBed : IDisposable
    {
        public const string Server = "http://127.0.0.1:8080/server/services/";
        public readonly UnityContainer Container = new UnityContainer();
        public readonly ReLogInRecorder LogIn = new ReLogInRecorder();
        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        public TradingTestBed()
        {
            Container.RegisterInstance(new LocalizationService());
            Container.RegisterInstance<IEventAggregator>(new EventAggregator());
            Container.RegisterInstance<ILoggerFacade>(InfrastructureFacade.Instance.Logger);
            Container.RegisterInstance<ILookupsService>(new TradingLookupsService(null, null));
            Container.RegisterInstance<ILogInStateManagerService>(LogIn);
            Container.RegisterType<IConnectionStateManager, ConnectionStateManager>(new ContainerControlledLifetimeManager());
            InfrastructureFacade.Instance.Container = Container;
            new MarketStructureCom(Container).Initialize();
            new MarketStructureModule(Container).Initialize();
            Container.RegisterInstance<FoxX.FeedInfrastructure.Services.IStreamingServersManager>(new ConverterRegistry());
            new FoxX.TradingCommunicationModule.TradingCommunicationModule(Container).Initialize();
            new TradingModule(Container).Initialize();
            new ClientServicesModule().Initialize();
            // The market structure is loaded from its own service at log-in; here it holds one market.
            var markets = new MarketStructureModel(true);
            markets.MarketModels.Add(new MarketModel { ID = "3", EnglishFullName = "Main market" });
            Container.Resolve<IMarketStructure>().GetType().GetProperty("MarketStructureModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(Container.Resolve<IMarketStructure>(), markets);
        }

        /// <summary>Hosts the stand-in at the shell's address for the endpoint and hands the connector a client of it.</summary>
        public void Host<TContract, TClient>(object standIn, string endpoint, object connector, string clientField) where TContract : class
        {
            var address = Server + endpoint.Replace("HttpSoap11Endpoint", "") + "." + endpoint + "/";
            var host = new ServiceHost(standIn, new Uri(address));
            host.AddServiceEndpoint(typeof(TContract), new BasicHttpBinding(), "");
            // Mono opens its help page on a transaction-flow binding whose listener leaves a completed ambient
            // transaction on this thread, which later breaks Transaction.Current (as read by SQLite connections).
            host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            host.Open();
            _hosts.Add(host);
            // Mono's WCF looks the configured contract up through every loaded assembly's types, which
            // fails on the WPF ones; the client is given the configured address and binding directly.
            connector.GetType().GetField(clientField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(connector, Activator.CreateInstance(typeof(TClient), new BasicHttpBinding(), new EndpointAddress(address)));
        }

        public static SecureString Password(string text)
        {
            var secure = new SecureString();
            foreach (var c in text) secure.AppendChar(c);
            return secure;
        }

        public void Dispose()
        {
            _hosts.ForEach(h => h.Close());
        }
    }
}

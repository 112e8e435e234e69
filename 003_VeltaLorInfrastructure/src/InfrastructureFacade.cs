/*
 * The process-wide entry point of the infrastructure: one instance holding the container, the
 * logger, localization, the dispatcher, the main page and the splash, with the helpers every part
 * calls (exception handling, tracing, resources, secure strings).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.Dispatchers;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Logging;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.PricingServer;
using VeltaLor.Infrastructure.Theming.Models;
using Page = System.Windows.Controls.Page;

namespace VeltaLor.Infrastructure
{
    public partial class InfrastructureFacade
    {
        /// <summary>
        /// Name of the Enterprise Library exception policy HandleException applies.
        /// </summary>
        public const string ExceptionPolicyName = "Global Policy";

        private static readonly Lazy<InfrastructureFacade> _instance = new Lazy<InfrastructureFacade>(() => new InfrastructureFacade());

        private IUnityContainer _sharedContainer;
        private ILogger _logger;
        private LocalizationService _localization;
        // Held as object so that this class loads where PresentationFramework does not.
        private object _mainWindow;
        private readonly int _mainThreadId = Thread.CurrentThread.ManagedThreadId;
        private readonly List<ActiveMqwsConfigurationModel> _activeMqwsConfigurationModels = new List<ActiveMqwsConfigurationModel>();

        private InfrastructureFacade()
        {
        }

        public static InfrastructureFacade Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// True when the client runs hosted in a browser.
        /// </summary>
        public static bool IsXbap { get; set; }

        /// <summary>
        /// True when the client was started by the ActiveX host (with a token and login id).
        /// </summary>
        public static bool IsActiveX { get; set; }

        public string ActiveXTokenId { get; set; }

        public string ActiveXLoginId { get; set; }

        /// <summary>
        /// The application's logger; until one is set, a Log4NetLogger.
        /// </summary>
        public ILogger Logger
        {
            get { return _logger ?? (_logger = new Log4NetLogger()); }
            set { _logger = value; }
        }

        /// <summary>
        /// The localization service: the container's (registered as a singleton by the shell),
        /// kept once read.
        /// </summary>
        public LocalizationService Localization
        {
            get { return _localization ?? (_localization = Container.Resolve<LocalizationService>()); }
            set { _localization = value; }
        }

        public ThreadDispatcher ThreadDispatcher
        {
            get { return ThreadDispatcher.Instance; }
        }

        public Page MainWindow
        {
            get { return (Page)_mainWindow; }
            set { _mainWindow = value; }
        }

        public ISplashApplication Splash { get; set; }

        public IEventAggregator EventAggregatorService
        {
            get { return Container.Resolve<IEventAggregator>(); }
        }

        public IPersistenceConnector PersistenceManager
        {
            get { return Container.Resolve<IPersistenceConnector>(); }
        }

        public IConnectionStateManager ConnectionStateManager
        {
            get { return Container.Resolve<IConnectionStateManager>(); }
        }

        /// <summary>
        /// False until a connection state manager is registered (during start-up).
        /// </summary>
        public bool IsFoxXOnline
        {
            get { return Container.IsRegistered<IConnectionStateManager>() && ConnectionStateManager.IsOnline; }
        }

        public bool IsZenroLixOnline
        {
            get { return IsFoxXOnline; }
        }

        public bool IsMainThread
        {
            get { return Thread.CurrentThread.ManagedThreadId == _mainThreadId; }
        }

        public VeltaLorTheme AppliedTheme { get; set; }

        public List<ActiveMqwsConfigurationModel> ActiveMqwsConfigurationModels
        {
            get { return _activeMqwsConfigurationModels; }
        }

        /// <summary>
        /// First IPv4 address of this machine, or the loopback address when it has none.
        /// </summary>
        public string LocalIpAddress
        {
            get
            {
                IPAddress address = Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                return (address ?? IPAddress.Loopback).ToString();
            }
        }

        /// <summary>
        /// Passes the exception through the exception policy; when the policy is not configured
        /// or does not cover the exception, it is written to the exceptions log.
        /// </summary>
        public void HandleException(Exception exception)
        {
            if (exception == null)
                return;
            bool notHandled;
            try
            {
                notHandled = ExceptionPolicy.HandleException(exception, ExceptionPolicyName);
            }
            catch (Exception policyException)
            {
                Logger.Log(policyException.ToString(), Category.Exception, Priority.High, "exceptions.log");
                notHandled = true;
            }
            if (notHandled)
                Logger.Log(exception.ToString(), Category.Exception, Priority.High, "exceptions.log");
        }

        /// <summary>
        /// Puts an interface interceptor on the type, so the tracing policy's handlers run on
        /// its calls.
        /// </summary>
        public void InjectTracing(Type type)
        {
            Container.Configure<Interception>().SetInterceptorFor(type, new InterfaceInterceptor());
        }

        /// <summary>
        /// Looks the key up in the application's resources; null when there is no application
        /// or no such resource.
        /// </summary>
        public object GetResource(string key)
        {
            var application = System.Windows.Application.Current;
            return application == null ? null : application.TryFindResource(key);
        }

        public string GetStackTrace()
        {
            return new StackTrace(1, true).ToString();
        }

        public string DecryptSecureString(SecureString value)
        {
            if (value == null)
                return string.Empty;
            IntPtr pointer = IntPtr.Zero;
            try
            {
                pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(pointer) ?? string.Empty;
            }
            finally
            {
                if (pointer != IntPtr.Zero)
                    Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }

        public bool CompareSecureString(SecureString first, SecureString second)
        {
            return string.Equals(DecryptSecureString(first), DecryptSecureString(second), StringComparison.Ordinal);
        }

        /// <summary>
        /// Doubles single quotes, so the text can stand inside a quoted SQL literal.
        /// </summary>
        public string EscapeCharacters(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        public string GetModuleEntryDllPath()
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return entry.Location;
        }

        /// <summary>The calling module's folder, Modules\&lt;module assembly&gt; beside the exe, where its pictures lie.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetModuleResourcesExecutionPath()
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modules", Assembly.GetCallingAssembly().GetName().Name);
        }

        public string GetCurrentReleaseVersion()
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return entry.GetName().Version.ToString();
        }
    }
}

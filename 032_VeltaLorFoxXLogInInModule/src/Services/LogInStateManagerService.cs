using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LogInInModule.Security;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.ConnectionState.Events;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LoginControl;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.LogInInModule.Services
{
    /// <summary>
    /// Holds the user's session: opens the log in view, authenticates through ILogInService, keeps
    /// the session id, client id and the symmetric key and IV the message inspector made for it,
    /// beats the heart of the session, answers the function code checks of the views, and logs out.
    /// </summary>
    public class LogInStateManagerService : ILogInStateManagerService
    {
        private const string LogInModuleResx = "VeltaLor.FoxX.LogInInModule.Properties.Resources";

        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly ConcurrentDictionary<string, string> _screensFunctionCodes = new ConcurrentDictionary<string, string>();
        private readonly object _sessionLock = new object();
        private Timer _heartBeatTimer;
        private LogInSession _logInSession;
        private LoginCredentials _firstLogInCredentials;
        private LogInState _logInState = LogInState.None;
        private bool _reLoggingIn;

        public LogInStateManagerService(IUnityContainer container, IEventAggregator eventAggregator)
        {
            _container = container;
            _eventAggregator = eventAggregator;
            _eventAggregator.GetEvent<SessionExpiredEvent>().Subscribe(HandleSessionExpired, ThreadOption.UIThread, true);
            MessageInspector.ResetTimer = ResetHeartBeatTimer;
        }

        #region Session

        public User CurrentUser { get; private set; }

        public LogInState LogInState
        {
            get { return _logInState; }
        }

        public string SessionId { get; private set; }

        public byte[] SymmetricKey { get; private set; }

        public byte[] SymmetricIv { get; private set; }

        public string ClientId { get; private set; }

        public Action UserInfoAction { get; set; }

        public bool IsLoggedIn { get; set; }

        public LogInSession CreateLogInSession(string msg = null)
        {
            _logInSession = null;
            _firstLogInCredentials = null;
            SetLogInState(LogInState.NotAuthenticated);
            ReadServerCertificate();
            if (!ShowLogInView(msg))
            {
                SetLogInState(LogInState.Offline);
            }
            return _logInSession;
        }

        /// <summary>
        /// The log in view's submit: null when the user is in, otherwise the text the view shows
        /// while it stays open.
        /// </summary>
        public string LogIn(string loginId, SecureString password)
        {
            if (string.IsNullOrEmpty(loginId) || password == null || password.Length == 0)
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(LogInModuleResx, "EmptyUserNameOrPassword");
            }
            return LogIn(new LoginCredentials
            {
                LoginId = loginId,
                Password = password,
                Language = Constants.WebServiceLang,
                ChannelId = Constants.ChannelId,
                SymmetricKey = MessageInspector._AESKeyToken
            }, false);
        }

        /// <summary>
        /// A first log in the server answers by asking for a new password opens the change password
        /// screen, which sends it with the log in again (LoginFirstTime, through ChangePassword).
        /// </summary>
        private string LogIn(LoginCredentials credentials, bool firstTime)
        {
            User user;
            LoginResult loginResult;
            try
            {
                var logInService = _container.Resolve<ILogInService>();
                user = firstTime ? logInService.LoginFirstTime(credentials, out loginResult) : logInService.Login(credentials, false, out loginResult);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(LogInModuleResx, "CannotConnect");
            }
            if (!firstTime && loginResult.LoginOpertionResult == LoginOpertionResult.FirstLogin)
            {
                _firstLogInCredentials = credentials;
                return ShowFirstLogInView() ? null : loginResult.Message;
            }
            if (loginResult.LoginOpertionResult != LoginOpertionResult.Sucess || user == null || string.IsNullOrEmpty(user.SessionId))
            {
                return loginResult.Message;
            }
            _firstLogInCredentials = null;
            user.Password = firstTime ? credentials.NewPassword : credentials.Password;
            StartSession(user);
            return null;
        }

        private void StartSession(User user)
        {
            lock (_sessionLock)
            {
                CurrentUser = user;
                Constants.LogedInUserName = user.LoginID;
                Constants.SESSION_FOR_DEMO = user.SessionId;
                Constants.CLIENT_PASSWORD_FOR_DEMO = user.Password;
                SessionId = user.SessionId;
                ClientId = user.ClientId;
                SymmetricKey = MessageInspector.SymmetricKey;
                SymmetricIv = MessageInspector.SymmetricIv;
                MessageInspector.SessionID = user.SessionId;
                IsLoggedIn = true;
                _logInSession = new LogInSession { User = user, Online = true };
            }
            LoadMarketStructure(user.LoginID);
            _eventAggregator.GetEvent<BeforeLogedInEvent>().Publish(user);
            SetLogInState(LogInState.Online);
            _eventAggregator.GetEvent<UserLogedInEvent>().Publish(user);
            StartHeartBeats(user.HeartBeatInterval);
        }

        /// <summary>
        /// The markets kept from the user's last session, then the server's latest, before anything
        /// that reads them hears of the log in.
        /// </summary>
        private void LoadMarketStructure(string loginId)
        {
            try
            {
                var marketStructure = _container.Resolve<IMarketStructure>();
                marketStructure.LoadMarketStructure(loginId);
                marketStructure.RefreshMarketStructure(loginId);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public void LogOut()
        {
            var user = CurrentUser;
            if (IsLoggedIn)
            {
                try
                {
                    string message;
                    _container.Resolve<ILogInService>().Logout(SessionId, out message);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
            TerminateAllStates();
            if (user != null)
            {
                _eventAggregator.GetEvent<UserLogedOutEvent>().Publish(user);
            }
        }

        public LogInSession LogOutAndReLogIn(string message = null)
        {
            lock (_sessionLock)
            {
                if (_reLoggingIn)
                {
                    return null;
                }
                _reLoggingIn = true;
            }
            try
            {
                LogOut();
                return CreateLogInSession(message);
            }
            finally
            {
                _reLoggingIn = false;
            }
        }

        public void LogOutAndExit()
        {
            LogOut();
            Environment.Exit(0);
        }

        public bool SuspendOnlineState(User user)
        {
            if (!IsLoggedIn || !Equals(user, CurrentUser))
            {
                return false;
            }
            StopHeartBeats();
            SetLogInState(LogInState.Offline);
            return true;
        }

        public void TerminateOnlineState()
        {
            StopHeartBeats();
            SetLogInState(LogInState.Offline);
        }

        public void TerminateAllStates()
        {
            StopHeartBeats();
            lock (_sessionLock)
            {
                IsLoggedIn = false;
                CurrentUser = null;
                Constants.LogedInUserName = null;
                SessionId = null;
                ClientId = null;
                SymmetricKey = null;
                SymmetricIv = null;
                MessageInspector.SessionID = string.Empty;
                MessageInspector.SymmetricKey = null;
                MessageInspector.SymmetricIv = null;
                _logInSession = null;
            }
            SetLogInState(LogInState.Offline);
        }

        /// <summary>
        /// Changes the session's password and keeps the new one where its readers read it; while a
        /// first log in waits for its new password, sends it with that log in instead.
        /// </summary>
        public bool ChangePassword(SecureString password, SecureString newPassword, out string message)
        {
            var firstLogInCredentials = _firstLogInCredentials;
            if (!IsLoggedIn && firstLogInCredentials != null)
            {
                firstLogInCredentials.Password = password;
                firstLogInCredentials.NewPassword = newPassword;
                message = LogIn(firstLogInCredentials, true);
                return message == null;
            }
            if (_container.Resolve<ILogInService>().ChangePassword(SessionId, password, newPassword, out message) != OperationResult.Success)
            {
                return false;
            }
            CurrentUser.Password = newPassword;
            Constants.CLIENT_PASSWORD_FOR_DEMO = newPassword;
            return true;
        }

        public void ToggleConnectionState()
        {
            if (_logInState == LogInState.Online)
            {
                TerminateOnlineState();
            }
            else if (IsLoggedIn)
            {
                SetLogInState(LogInState.TryingReConnecting);
                CheckLinkState();
                StartHeartBeats(CurrentUser.HeartBeatInterval);
            }
        }

        private void HandleSessionExpired(string sessionId)
        {
            if (IsLoggedIn && (string.IsNullOrEmpty(sessionId) || sessionId == SessionId))
            {
                LogOutAndReLogIn(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(LogInModuleResx, "SessionExpired"));
            }
        }

        private void SetLogInState(LogInState state)
        {
            bool wasOnline = _logInState == LogInState.Online;
            if (_logInState == state)
            {
                return;
            }
            _logInState = state;
            _eventAggregator.GetEvent<LogInStateChanged>().Publish(state);
            if (wasOnline != (state == LogInState.Online))
            {
                _eventAggregator.GetEvent<ConnectionStateChangedEvent>().Publish(new ConnectionState { IsOnline = state == LogInState.Online });
            }
        }

        private void ReadServerCertificate()
        {
            try
            {
                MessageInspector.ServerCertBlob = _container.Resolve<ICertificateServiceConnector>().GetServerCertificate();
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        #endregion

        #region Heart beats and link state

        /// <summary>
        /// A beat tells the server the session is alive: a refused session logs the user out and
        /// asks for the log in again, a beat that gets no answer leaves the state trying.
        /// </summary>
        public OperationResult CheckLinkState()
        {
            string message;
            OperationResult result;
            try
            {
                result = _container.Resolve<IHeartBeatsServiceConnector>().SendABeat(SessionId, Constants.WebServiceLang, out message);
            }
            catch (WSSecurityException ex)
            {
                var dispatcher = Application.Current != null ? Application.Current.Dispatcher : null;
                if (dispatcher != null)
                {
                    dispatcher.BeginInvoke(new Action(() => LogOutAndReLogIn(ex.Message)));
                }
                else
                {
                    LogOutAndReLogIn(ex.Message);
                }
                return OperationResult.Fail;
            }
            if (IsLoggedIn)
            {
                SetLogInState(result == OperationResult.Success ? LogInState.Online : LogInState.TryingReConnecting);
            }
            return result;
        }

        private void StartHeartBeats(int intervalSeconds)
        {
            StopHeartBeats();
            if (intervalSeconds > 0)
            {
                _heartBeatTimer = new Timer(state => CheckLinkState(), null, intervalSeconds * 1000, intervalSeconds * 1000);
            }
        }

        private void StopHeartBeats()
        {
            var timer = _heartBeatTimer;
            _heartBeatTimer = null;
            if (timer != null)
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Every call the message inspector sends keeps the session alive, so the next beat waits a
        /// full interval from it.
        /// </summary>
        private void ResetHeartBeatTimer()
        {
            var timer = _heartBeatTimer;
            var user = CurrentUser;
            if (timer != null && user != null && user.HeartBeatInterval > 0)
            {
                timer.Change(user.HeartBeatInterval * 1000, user.HeartBeatInterval * 1000);
            }
        }

        #endregion

        #region Function codes

        public ConcurrentBag<FunctionCode> GetUserFunctionCodes()
        {
            var user = CurrentUser;
            return user != null ? user.FunctionsCodes : new ConcurrentBag<FunctionCode>();
        }

        public bool IsAuthorized(Type type, bool suppressOnlineCheck = false)
        {
            return GetFunctionCode(type) != null && (suppressOnlineCheck || IsOnline(type));
        }

        /// <summary>
        /// A screen can work while the client holds a live session with the server.
        /// </summary>
        public bool IsOnline(Type viewModelType)
        {
            return _logInState == LogInState.Online;
        }

        public FunctionCode GetFunctionCode(Type type)
        {
            return GetFunctionCodeObject(GetFunctionCodeString(type));
        }

        public FunctionCode GetFunctionCodeObject(string functionCode)
        {
            if (string.IsNullOrEmpty(functionCode))
            {
                return null;
            }
            return GetUserFunctionCodes().FirstOrDefault(code => string.Equals(code.Code, functionCode, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A view names its function code in its FunctionCode constant; a screen without one is
        /// found by its name, the type's name less "View", among the mappings the modules add.
        /// </summary>
        public string GetFunctionCodeString(Type type)
        {
            if (type == null)
            {
                return null;
            }
            FieldInfo field = type.GetField("FunctionCode", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            if (field != null && field.FieldType == typeof(string))
            {
                return (string)field.GetValue(null);
            }
            string screenName = type.Name.EndsWith("View") ? type.Name.Substring(0, type.Name.Length - "View".Length) : type.Name;
            string functionCode;
            return _screensFunctionCodes.TryGetValue(screenName, out functionCode) ? functionCode : null;
        }

        public bool HasFunction(string functionCode)
        {
            return GetFunctionCodeObject(functionCode) != null;
        }

        public bool HasAction(string functionCode, string actionCode)
        {
            var code = GetFunctionCodeObject(functionCode);
            return code != null && code.Actions.Contains(actionCode);
        }

        public void AddApplicationScreeensMapings(string screenName, string functionCode)
        {
            _screensFunctionCodes[screenName] = functionCode;
        }

        #endregion

        #region Views

        private bool ShowLogInView(string msg)
        {
            var dispatcher = Application.Current != null ? Application.Current.Dispatcher : null;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                return (bool)dispatcher.Invoke(new Func<string, bool>(ShowLogInView), msg);
            }
            var view = new LogInView(LogIn) { Message = msg };
            var popup = new FoxXPopup(string.Empty, string.Empty, new Size(view.Width, view.Height), PlacementMode.Center)
            {
                FoxXPopupContent = view
            };
            return popup.ShowDialog() == true;
        }

        private bool ShowFirstLogInView()
        {
            var view = new ChangePasswordScreen(new ChangePasswordViewModel(OpenMode.FirstLogIn, this));
            var popup = new FoxXPopup(string.Empty, string.Empty, new Size(view.Width, view.Height), PlacementMode.Center)
            {
                FoxXPopupContent = view
            };
            return popup.ShowDialog() == true;
        }

        public void ShowUserInfo()
        {
            var viewModel = new UserInfoViewModel(CurrentUser, _logInState == LogInState.Online);
            var view = new UserInfoView(viewModel);
            viewModel.View = view;
            var popup = new FoxXPopup(string.Empty, string.Empty, new Size(view.Width, view.Height), PlacementMode.Center, false)
            {
                FoxXPopupContent = view,
                DisablePlacementTargetOnPopup = false
            };
            popup.ShowDialog();
        }

        /// <summary>
        /// Shows each broadcast message in the user's language, tells the server it was seen, and
        /// then shows the user info.
        /// </summary>
        public void GetBroadCastMessages()
        {
            try
            {
                var connector = _container.Resolve<IBroadCastMessageServiceConnector>();
                List<BroadCastMessageModel> messages = connector.GetBroadCastMessages() ?? new List<BroadCastMessageModel>();
                foreach (var message in messages)
                {
                    MessageBox.Show(InfrastructureFacade.Instance.Localization.IsArabic ? message.MessageTextArabic : message.MessageTextEnglish);
                    string reply;
                    OperationResult result;
                    connector.SendBroadcastSeen(message.MessageId, out reply, out result);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            ShowUserInfo();
        }

        #endregion
    }
}

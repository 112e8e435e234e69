namespace VeltaLor.LogInInfrastructure.Services
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Security;
    using VeltaLor.LogInInfrastructure.Models;
    using VeltaLor.Infrastructure.Models;

    public enum LogInState
    {
        Online = 0,     // connected to the web service
        Offline = 1,    // disconnected from the web service (the user was not login or lost the connection)
        TryingConnecting = 2,   // trying to connect to the web service
        TryingReConnecting = 3, // connection is lost an now trying to reconnect to the web service
        None = 4,
        Trying = TryingConnecting,  // the state converter's names for the two trying states
        PartiallyOffline = TryingReConnecting,
        NotAuthenticated = 5    // not logged in yet: the log in view is open
    }

    public interface ILogInStateManagerService
    {
        User CurrentUser { get;}

        LogInState LogInState { get;}

        string SessionId { get;}

        byte[] SymmetricKey { get;}

        byte[] SymmetricIv { get;}

        string ClientId { get; }

        Action UserInfoAction { get; set; }

        bool IsLoggedIn { get; set; }

        bool SuspendOnlineState(User user);

        void TerminateOnlineState();

        void TerminateAllStates();

        void LogOutAndExit();

        LogInSession LogOutAndReLogIn(string message = null);

        void LogOut();

        bool ChangePassword(SecureString password, SecureString newPassword, out string message);

        OperationResult CheckLinkState();

        LogInSession CreateLogInSession(string msg = null);

        void ShowUserInfo();

        void GetBroadCastMessages();

        void ToggleConnectionState();

        ConcurrentBag<FunctionCode> GetUserFunctionCodes();

        // returns true if the user has the code functions otherwise false
        bool IsAuthorized(Type type,bool suppressOnlineCheck = false);

        FunctionCode GetFunctionCode(Type type);

        FunctionCode GetFunctionCodeObject(string functionCode);
      
        string GetFunctionCodeString(Type type);

        bool HasFunction(string functionCode);

        bool HasAction(string functionCode, string actionCode);

        void AddApplicationScreeensMapings(string screenName, string functionCode);

        bool IsOnline(Type viewModelType);

    }
}

/*
 * View model of the change password screen. ChangePassword checks that both passwords are given
 * and that the new one was typed the same twice, then asks the login state service to change it;
 * it answers null on success, otherwise the text to show.
 */
using System.Security;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.LoginControl
{
    public class ChangePasswordViewModel : ViewModelBase
    {
        private const string LoginControlResx = "VeltaLor.LoginControl.Properties.Resources";

        private readonly ILogInStateManagerService _logInStateManagerService;

        public ChangePasswordViewModel(OpenMode openMode, ILogInStateManagerService logInStateManagerService)
        {
            OpenMode = openMode;
            _logInStateManagerService = logInStateManagerService;
        }

        public OpenMode OpenMode { get; private set; }

        public override string DisplayName => InfrastructureFacade.Instance.Localization.GetResourceValue<string>(LoginControlResx, "ChangePassword");

        public string ChangePassword(SecureString oldPassword, SecureString newPassword, SecureString confirmPassword)
        {
            if (oldPassword == null || oldPassword.Length == 0 || newPassword == null || newPassword.Length == 0)
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(LoginControlResx, "EmptyPassword");
            }
            if (!InfrastructureFacade.Instance.CompareSecureString(newPassword, confirmPassword))
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(LoginControlResx, "PasswordsDoNotMatch");
            }
            string message;
            return _logInStateManagerService.ChangePassword(oldPassword, newPassword, out message) ? null : message;
        }
    }
}

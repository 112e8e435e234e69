/*
 * Provides a shared, localized menu command that opens the change password screen in a centered
 * popup. The GlobalCommand is built on first access and cached, with its text read from resources
 * in the current culture and in Arabic. It can run only when the arguments carry a window and a
 * non-null "ChangePasswordArgs" entry, the user is past the log in, and the login state
 * service reports the change password screen as online. Running it resolves the view model through
 * Unity, places the view in a popup, and sends any exception to the shared handler.
 */
using System;
using System.Globalization;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.LoginControl.Navigation
{
    public class ChangePasswordParameterizedNavigation
    {
        public ChangePasswordParameterizedNavigation(IWindowsManagerService windowsManagerService,ILogInStateManagerService logInStateManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
        }

        /// <summary>
        /// Each read builds a new DelegateCommand. It is read only when the cached GlobalCommand is
        /// first created, so that one instance stays in use.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenChangePasswordInnerCommand => new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenChangePasswordGlobalCommand, CanExecuteOpenChangePasswordGlobalCommand);


        public GlobalCommand OpenChangePasswordGlobalCommand
        {
            get
            {
                // Text is resolved only once, so a later culture change does not update the cached
                // command's text.
                if (_openChangePasswordGlobalCommand == null)
                {
                    _openChangePasswordGlobalCommand = new GlobalCommand()
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(LoginControlResx,ChangePasswordKey),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(LoginControlResx, ChangePasswordKey,new CultureInfo("ar")),
                        Command = OpenChangePasswordInnerCommand,
                        FunctionCode = "FOXX00000"
                    };
                }
                return _openChangePasswordGlobalCommand;
            }
        }

        private bool CanExecuteOpenChangePasswordGlobalCommand(GlobalCommandEventArgs e)
        {
            // The checks short-circuit from left to right, so e is tested before e.Window and
            // e.Data, and the key's presence is tested before the indexer reads it.
            return e != null && e.Window != null && e.Data.ContainsKey(ChangePasswordArgsKey) && _logInStateManagerService.LogInState != LogInState.NotAuthenticated  && e.Data[ChangePasswordArgsKey]!=null && _logInStateManagerService.IsOnline(typeof(ChangePasswordScreen));
        }
        private void ExecuteOpenChangePasswordGlobalCommand(GlobalCommandEventArgs e)
        {
            try
            {
                // This repeats only the argument checks. It does not check the login state or the
                // online state again.
                if (e != null && e.Window != null && e.Data.ContainsKey(ChangePasswordArgsKey) && e.Data[ChangePasswordArgsKey] != null)
                {
                    // The ParameterOverride fills the "openMode" constructor argument with
                    // SoloPassword. Unity resolves the other dependencies.
                    var view = new ChangePasswordScreen(_container.Resolve<ChangePasswordViewModel>(new ParameterOverride("openMode", OpenMode.SoloPassword)));
                    // The popup takes its size from the view's Width and Height and is centered.
                    FoxXPopup popup = new FoxXPopup(string.Empty, string.Empty, new System.Windows.Size(view.Width, view.Height), PlacementMode.Center, false)
                    {
                        FoxXPopupContent = view,
                        DisablePlacementTargetOnPopup = false
                    };

                    popup.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                // Failures from resolving the view or showing the popup go to the shared handler
                // instead of reaching the menu caller.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private readonly IUnityContainer _container;

        private readonly IWindowsManagerService _windowsManagerService;
                
        private readonly ILogInStateManagerService _logInStateManagerService;
        private const string LoginControlResx = "VeltaLor.LoginControl.Properties.Resources";
        private const string ChangePasswordKey = "ChangePassword";
        private const string ChangePasswordArgsKey = "ChangePasswordArgs";
        private GlobalCommand _openChangePasswordGlobalCommand;
    }
}

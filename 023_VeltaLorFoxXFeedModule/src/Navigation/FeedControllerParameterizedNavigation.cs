/*
 * Exposes a global command that opens the feed controller view inside a window taken from the
 * command arguments. The command is built on first access and cached, with its label read from the
 * module's resources in both the current culture and Arabic. Can-execute and execute both require
 * a non-null event, a window, and a non-null value under the args key. Can-execute also requires
 * the login state service to report the view as online. Execution resolves the view from the Unity
 * container and hands it to the window manager.
 */
#region Usings

using System;
using System.Globalization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.FoxX.FeedModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.LogInInfrastructure.Services;

#endregion

namespace VeltaLor.FoxX.FeedModule.Navigation
{
    internal class FeedControllerParameterizedNavigation
    {
        #region Fields

        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;

        /// <summary>
        /// Resource base name used with the key below to look up the command's label text.
        /// </summary>
        private const string FeedModuleResx = "VeltaLor.FoxX.FeedModule.Properties.Resources";
        private const string FeedControllerKey = "FeedController";
        /// <summary>
        /// Callers must put a non-null value under this key in the event data, or the command can't
        /// run.
        /// </summary>
        private const string FeedControllerArgsKey = "FeedControllerArgs";

        #region OpenFeedControllerGlobalCommand

        private GlobalCommand _openFeedControllerGlobalCommand;

        #endregion OpenFeedControllerGlobalCommand

        #endregion Fields

        #region Constructors

        public FeedControllerParameterizedNavigation(
			IWindowsManagerService windowsManagerService,
			ILogInStateManagerService logInStateManagerService,
			IUnityContainer container)
        {
			_container = container;
			_windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Each read builds a new delegate command, but the cached global command reads it only
        /// once.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenFeedControllerInnerCommand
        {
            get { return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenFeedControllerGlobalCommand, CanExecuteOpenFeedControllerGlobalCommand); }
        }

        public GlobalCommand OpenFeedControllerGlobalCommand
        {
            get
            {
                return _openFeedControllerGlobalCommand ?? (_openFeedControllerGlobalCommand = new GlobalCommand
                {
                    Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(FeedModuleResx, FeedControllerKey),
                    ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(FeedModuleResx, FeedControllerKey, new CultureInfo("ar")),
                    Command = OpenFeedControllerInnerCommand,
                    FunctionCode = "FOXX60110"
				});
            }
        }

        #endregion Properties

        #region Methods

        #region OpenFeedControllerGlobalCommand

        private bool CanExecuteOpenFeedControllerGlobalCommand(GlobalCommandEventArgs e)
        {
			// The online check is keyed on the view's type, not on this class.
			return e != null && e.Window != null && e.Data.ContainsKey(FeedControllerArgsKey) && e.Data[FeedControllerArgsKey] != null
                && _logInStateManagerService.IsOnline(typeof(FeedControllerView));
        }

		private void ExecuteOpenFeedControllerGlobalCommand(GlobalCommandEventArgs e)
		{
			try
            {
				// Repeats the argument checks, but not the online check, so a direct call still
				// needs a window and args.
				if (e != null && e.Window != null && e.Data.ContainsKey(FeedControllerArgsKey) && e.Data[FeedControllerArgsKey] != null)
				{
				    var view = _container.Resolve<FeedControllerView>();
                    _windowsManagerService.AddViewToWindow(e.Window, view, false, false, false);
                }
			}
			catch (Exception ex)
			{
				// Failures from resolving or adding the view are reported here instead of reaching
				// the caller.
				InfrastructureFacade.Instance.HandleException(ex);
			}
		}

        #endregion OpenFeedControllerGlobalCommand

        #endregion Methods
    }
}

/*
 * Builds a global command, bound to F3 and aimed at IClientProvider targets, that opens the client
 * information view inside the window that raised it. The can-execute check needs event args with a
 * window, a non-null entry in the data dictionary under the IClientProvider type name, and an
 * online login state for ClientInfoView. Execute repeats the data checks, resolves ClientInfoView
 * from the Unity container with that entry passed as its "Client" parameter, and adds the view to
 * the window. Any failure while resolving or adding goes to the shared exception handler.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Windows.Input;
using VeltaLor.FoxX.TradingModelInfrastructure.Interoperability;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure;
using System.Windows;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.ClientInformationModule.Views;

namespace VeltaLor.FoxX.ClientInformationModule.Navigation
{
    public class ClientInformationParameterizedNavigation
    {
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;

        private readonly ILogInStateManagerService _logInStateManagerService;

        private const string ResourceName = "VeltaLor.FoxX.ClientInformationModule.Properties.Resources";

        private GlobalCommand _openClientInformationGlobalCommand;
        public ClientInformationParameterizedNavigation(IWindowsManagerService windowsManagerService, ILogInStateManagerService logInStateManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;

        }
        /// <summary>
        /// Creates a new DelegateCommand on every read; it is read only once, when the cached
        /// global command is first built.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenClientInformationInnerCommand
        {
            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteClientInformationGlobalCommand, CanExecuteClientInformationGlobalCommand);
            }
        }
        public GlobalCommand OpenClientInformationGlobalCommand
        {
            get
            {
                // Built once on first access, so the localized texts are fixed in the culture that
                // was active at that moment.
                if (_openClientInformationGlobalCommand == null)
                {
                    _openClientInformationGlobalCommand = new GlobalCommand
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "clientinformation"),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "clientinformation", new System.Globalization.CultureInfo("ar")),
                        TargetType = typeof(IClientProvider),
                        Gesture = new InputGestureCollection { new KeyGesture(Key.F3) },
                        Command = OpenClientInformationInnerCommand,
                        FunctionCode = "FOXX30110"
                    };
                }

                return _openClientInformationGlobalCommand;
            }
        }
        private bool CanExecuteClientInformationGlobalCommand(GlobalCommandEventArgs e)
        {
            // The client is looked up by the simple type name "IClientProvider", the key under
            // which the caller puts it in the data dictionary.
            var key = typeof(IClientProvider).Name;

            return e != null && e.Window != null &&
                   e.Data.ContainsKey(key) && e.Data[key] != null
                    && _logInStateManagerService.IsOnline(typeof(ClientInfoView));
        }
        private void ExecuteClientInformationGlobalCommand(GlobalCommandEventArgs e)
        {
            var key = typeof(IClientProvider).Name;

            // Only the data checks are repeated here; the online check is done by CanExecute
            // alone.
            if (e != null && e.Window != null &&
                e.Data.ContainsKey(key) && e.Data[key] != null)
                try
                {
                    // The `as` cast passes null when the entry is not a Client. The override name
                    // "Client" must match the constructor parameter that ClientInfoView uses to
                    // receive the client.
                    _windowsManagerService.AddViewToWindow(e.Window, _container.Resolve<ClientInfoView>(new ParameterOverride("Client", e.Data[key] as TradingModelInfrastructure.Models.Portofolio.Client)), false, false, false);
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
        }
    }
}

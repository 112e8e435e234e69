/*
 * Builds a context-menu command that opens the maintain-order view for a client inside a given
 * window. The command is created lazily once and labelled from localized resources in the default
 * culture and in Arabic. It is bound to F8 unless running as a browser-hosted application. When
 * run, it reads the client and an optional portfolio id from the event data, resolves the view
 * from the Unity container with those values as constructor overrides, and adds the view to the
 * window. The command is available only when the same client data is present and the view is
 * reported online.
 */
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.MaintainOrderModule.Views;
using VeltaLor.FoxX.TradingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using Microsoft.Practices.Unity;
using System;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.MaintainOrderModule.Navigation
{
    public class MaintainOrderParameterizedNavigation
    {
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        /// <summary>
        /// The event data dictionary is looked up with this exact key text, so callers must use the
        /// same spelling.
        /// </summary>
        private const string ProtfolioIDKey = "ProtfolioID";
        private const string ResourceName = "VeltaLor.FoxX.MaintainOrderModule.Properties.Resources";
        public MaintainOrderParameterizedNavigation(IWindowsManagerService windowsManagerService, ILogInStateManagerService logInStateManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
        }

        /// <summary>
        /// Null until OpenMaintainOrderGlobalCommand is first read; afterwards every read returns
        /// this same instance.
        /// </summary>
        private VeltaLor.Infrastructure.ContextMenu.GlobalCommand _openMaintainOrderGlobalCommand;


        /// <summary>
        /// Each read creates a new DelegateCommand, but it is read only once, when the cached
        /// global command is built.
        /// </summary>
        private DelegateCommand<VeltaLor.Infrastructure.ContextMenu.GlobalCommandEventArgs> OpenMaintainOrderCommandInnerCommand
        {
            get
            {
                return new DelegateCommand<VeltaLor.Infrastructure.ContextMenu.GlobalCommandEventArgs>(this.ExecuteOpenMaintainOrderGlobalCommand, this.CanExecuteOpenMaintainOrderGlobalCommand);
            }
        }
        public VeltaLor.Infrastructure.ContextMenu.GlobalCommand OpenMaintainOrderGlobalCommand
        {
            get
            {
                if (_openMaintainOrderGlobalCommand == null)
                {
                    _openMaintainOrderGlobalCommand = new VeltaLor.Infrastructure.ContextMenu.GlobalCommand
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,"ViewOrder", null),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ViewOrder", new System.Globalization.CultureInfo("ar"), null),
                        TargetType = typeof(IClientProvider),
                        Command = this.OpenMaintainOrderCommandInnerCommand,
                        FunctionCode = "FOXX20115",
                        Gesture = new System.Windows.Input.InputGestureCollection()
                    };
                    // Outside browser-hosted mode the F8 key gesture is added; otherwise the
                    // gesture collection stays empty.
                    if (!InfrastructureFacade.IsXbap)
                        _openMaintainOrderGlobalCommand.Gesture.Add(new System.Windows.Input.KeyGesture(System.Windows.Input.Key.F8));
                }
                return _openMaintainOrderGlobalCommand;
            }
        }
        private void ExecuteOpenMaintainOrderGlobalCommand(VeltaLor.Infrastructure.ContextMenu.GlobalCommandEventArgs e)
        {
            // The client entry in the event data is keyed by the interface's simple type name,
            // "IClientProvider".
            var clientStr = typeof(IClientProvider).Name;
            // Apart from the login check, this repeats the CanExecute guard, so a missing window
            // or client makes the call do nothing.
            if (e != null && e.Window != null && e.Data.ContainsKey(clientStr) && e.Data[clientStr] != null)
            {
                try
                {
                    // With a portfolio id, both "client" and "portfolioId" constructor parameters
                    // are overridden; otherwise only "client" is. The "as" casts yield null rather
                    // than throwing when a value has another type.
                    if (e.Data.ContainsKey(ProtfolioIDKey) && e.Data[ProtfolioIDKey] != null)
                        this._windowsManagerService.AddViewToWindow(e.Window, this._container.Resolve<MaintainOrderView>(new ParameterOverride("client", e.Data[clientStr] as Client), new ParameterOverride("portfolioId", e.Data[ProtfolioIDKey] as string)), false, false, false);
                    else
                        this._windowsManagerService.AddViewToWindow(e.Window, this._container.Resolve<MaintainOrderView>(new ParameterOverride("client", e.Data[clientStr] as Client)), false, false, false);
                }
                catch (Exception ex)
                {
                    // Errors from resolving the view or adding it to the window go to the central
                    // handler instead of propagating to the caller.
                    VeltaLor.Infrastructure.InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }
        private bool CanExecuteOpenMaintainOrderGlobalCommand(VeltaLor.Infrastructure.ContextMenu.GlobalCommandEventArgs e)
        {
            var clientStr = typeof(IClientProvider).Name;
            // Also requires the login state service to report the view type as online, so the
            // command is disabled while offline.
            return e != null && e.Window != null && e.Data.ContainsKey(clientStr) && e.Data[clientStr] != null && this._logInStateManagerService.IsOnline(typeof(MaintainOrderView));
        }

    }
}

/*
 * Exposes a lazily built global command that opens a portfolio positioning view inside a window
 * supplied by whoever invokes it. The command's arguments carry that window and a data dictionary
 * holding a client under the IClientProvider type name, plus an optional portfolio id. Execution
 * resolves the view from the Unity container, passing those values as constructor parameter
 * overrides, and hands it to the windows manager. The command is available only while the login
 * state service reports the view type as online.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.PortfolioPositiongModule.Views;
using VeltaLor.FoxX.TradingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.FoxX.TradingModelInfrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.PortfolioPositiongModule.Navigation
{
    public class PortfolioPositiongParameterizedNavigation
    {
        #region Fields
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// Data key for the optional portfolio id; a non-null value is passed, cast as string, to
        /// the view's portfolioId parameter.
        /// </summary>
        private const string ProtfolioIDKey = "ProtfolioID";
        private readonly ILogInStateManagerService _logInStateManagerService;
        private const string ResourceName = "VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources";


        #endregion


        #region Constructor
        public PortfolioPositiongParameterizedNavigation(IWindowsManagerService windowsManagerService, ILogInStateManagerService logInStateManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
        }
        #endregion
        #region Commands
        private GlobalCommand _openPortfolioPositiongGlobalCommand;

        private DelegateCommand<GlobalCommandEventArgs> OpenPortfolioPositiongInnerCommand
        {
            get
            {
                // A new DelegateCommand is created on every read; the shown code reads it only
                // once, while the global command is being built.
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenPortfolioPositiongGlobalCommand, CanExecuteOpenPortfolioPositiongGlobalCommand);
            }
        }

        public GlobalCommand OpenPortfolioPositiongGlobalCommand
        {
            get
            {
                // Built on first access and reused afterwards, so the localized texts are looked
                // up once.
                if (_openPortfolioPositiongGlobalCommand == null)
                {
                    _openPortfolioPositiongGlobalCommand = new GlobalCommand();
                    _openPortfolioPositiongGlobalCommand.Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ViewPortfolio");
                    // The Arabic text comes from the same resource set, resolved for the "ar"
                    // culture.
                    _openPortfolioPositiongGlobalCommand.ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "viewPortfolio", new System.Globalization.CultureInfo("ar"));
                    _openPortfolioPositiongGlobalCommand.TargetType = typeof(IClientProvider);
                    _openPortfolioPositiongGlobalCommand.Command = OpenPortfolioPositiongInnerCommand;
                    _openPortfolioPositiongGlobalCommand.FunctionCode = "ZENROLIX20110";
                    // Under XBAP the gesture is Shift+F4; otherwise it is plain F4.
                    _openPortfolioPositiongGlobalCommand.Gesture = new InputGestureCollection { InfrastructureFacade.IsXbap ? new KeyGesture(Key.F4, ModifierKeys.Shift) : new KeyGesture(Key.F4) };
                }

                return _openPortfolioPositiongGlobalCommand;
            }
        }

        private void ExecuteOpenPortfolioPositiongGlobalCommand(GlobalCommandEventArgs e)
        {
            // Type.Name gives the simple name "IClientProvider", without its namespace.
            var providerKey = typeof(IClientProvider).Name ;
            // Repeats the CanExecute guard except for the online check, so a direct call with
            // incomplete arguments does nothing.
            if (e == null || e.Window == null || !e.Data.ContainsKey(providerKey) || e.Data[providerKey] == null)
                return;
            try
            {
                // The "as" casts yield null when a value has another type, so the view can still
                // receive a null client or portfolio id.
                if (e.Data.ContainsKey(ProtfolioIDKey) && e.Data[ProtfolioIDKey] != null)
                    _windowsManagerService.AddViewToWindow(e.Window, _container.Resolve<PortfolioPositioning>(new ParameterOverride("client", e.Data[providerKey] as Client), new ParameterOverride("portfolioId", e.Data[ProtfolioIDKey] as string)));
                else
                    _windowsManagerService.AddViewToWindow(e.Window, _container.Resolve<PortfolioPositioning>(new ParameterOverride("client", e.Data[providerKey] as Client)));
            }

            catch (System.Exception ex)
            {
                // Failures while resolving or adding the view go to the central exception handler
                // instead of propagating.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private bool CanExecuteOpenPortfolioPositiongGlobalCommand(GlobalCommandEventArgs e)
        {
            var providerKey = typeof(IClientProvider).Name ;
            // Short-circuiting reads Data only after e and Window are known to be non-null, and
            // the online check runs last.
            return e != null && e.Window != null && e.Data.ContainsKey(providerKey) && e.Data[providerKey] != null && _logInStateManagerService.IsOnline(typeof(PortfolioPositioning));
        }
        #endregion
    }
}

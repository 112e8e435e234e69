/*
 * Builds, once, a global command that opens a market depth view for a symbol in a given window.
 * The command has English and Arabic labels from resources, targets ISymbolProvider and is bound
 * to F5. Its inner delegate command uses the same check for whether it can run and whether it
 * acts. When it runs, it resolves the view from the Unity container with the symbol as the "si"
 * parameter and adds the view to the event's window.
 */
using System;
using System.Globalization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System.Windows;
using System.Windows.Input;
using VeltaLor.FoxX.MarketDepthModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.MarketDepthModule.Navigation
{
    public class MarketDepthParameterizedNavigation
    {
        #region Constructor

        public MarketDepthParameterizedNavigation(IWindowsManagerService windowsManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
        }

        #endregion

        #region Private members

        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private const string ResourceName = "VeltaLor.ZenroLix.MarketDepthModule.Properties.Resources";
       
        #endregion

        #region Public properties

        public GlobalCommand OpenMarketDepthGlobalCommand
        {
            get
            {
                // The command is built on the first get and cached, so later gets return the same
                // instance and the resources are read only once.
                if (_openMarketDepthGlobalCommand == null)
                {
                    _openMarketDepthGlobalCommand = new GlobalCommand
                    {
                        Text =
                            InfrastructureFacade.Instance.Localization
                                .GetResourceValue<string>(ResourceName, "marketdepthbyprice", null),
                        ArabicText =
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "marketdepthbyprice",       new CultureInfo("ar"), null),
                        TargetType = typeof (ISymbolProvider),
                        Command = OpenMarketDepthInnerCommand,
                        FunctionCode = "ZENROLIX10210",
                        Gesture = new InputGestureCollection { new KeyGesture(Key.F5)}
                    };
                }
                return _openMarketDepthGlobalCommand;
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Each get creates a new DelegateCommand, but it is read only while the cached
        /// GlobalCommand is being built.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenMarketDepthInnerCommand
        {
            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenMarketDepthGlobalCommand,
                    CanExecuteOpenMarketDepthGlobalCommand);
            }
        }

        private GlobalCommand _openMarketDepthGlobalCommand;

        #endregion

        #region Execute and Can Execute Methods

        private void ExecuteOpenMarketDepthGlobalCommand(GlobalCommandEventArgs e)
        {
            // The lookup key is the interface's simple name, "ISymbolProvider", so callers must
            // put the symbol in Data under that string.
            var key = typeof (ISymbolProvider).Name;
            // This repeats the CanExecute check, so a direct Execute call without that check
            // returns without doing anything.
            if (e == null || e.Window == null || !e.Data.ContainsKey(key) || e.Data[key] == null)
                return;
            try
            {
                // The "as" cast gives null if the stored value is not a Symbol, and null is then
                // passed for "si".
                var marketDepthView = _container.Resolve<MarketDepthView>(new ParameterOverride("si", e.Data[key] as Symbol));
                _windowsManagerService.AddViewToWindow(e.Window, marketDepthView, false, false, false);
            }
            catch (Exception ex)
            {
                // Resolution or window errors go to the shared exception handler instead of
                // reaching whoever invoked the command.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private static bool CanExecuteOpenMarketDepthGlobalCommand(GlobalCommandEventArgs e)
        {
            var key = typeof (ISymbolProvider).Name;
            return e != null && e.Window != null && e.Data.ContainsKey(key) && e.Data[key] != null;
        }

        #endregion
    }
}

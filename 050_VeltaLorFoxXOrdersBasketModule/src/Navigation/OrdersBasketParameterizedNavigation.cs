/*
 * Builds a global command that opens an orders basket view for a symbol inside a given window. The
 * command is created on the first read of the public property and cached. Its inner delegate
 * command routes to an execute and can-execute pair. Both require the log-in state to be online
 * for the view, a non-null window, and a non-null data entry keyed by the ISymbolProvider type
 * name. On execute, the container resolves the view with that symbol injected, and the windows
 * manager adds it to the window.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.OrdersBasketModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.OrdersBasketModule.Navigation
{
    /// <summary>
    /// The implementation of the OrdersBasketParameterizedNavigation class
    /// </summary>
    public class OrdersBasketParameterizedNavigation
    {
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;

        private const string ResourceName = "VeltaLor.FoxX.OrdersBasketModule.Properties.Resources";
        /// <summary>
        /// Stays null until OpenOrdersBasketGlobalCommand is first read, then holds the one
        /// instance that every later read returns.
        /// </summary>
        private GlobalCommand _openOrdersBasketGlobalCommand = null;

        /// <summary>
        /// Creates a new OrdersBasketParameterizedNavigation object.
        /// </summary>
        /// <param name="windowsManagerService">The windows manager service.</param> 
        /// <param name="logInStateManagerService">The log-in state manager service.</param>
        /// <param name="container">The container that we are going to use for resolving items with.</param>
        public OrdersBasketParameterizedNavigation(IWindowsManagerService windowsManagerService,
                                                   ILogInStateManagerService logInStateManagerService,
                                                   IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
        }

        /// <summary>
        /// Builds a new DelegateCommand on each read, so it is read only when the cached
        /// GlobalCommand is first built.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenOrdersBasketCommandInnerCommand
        {
            get { return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenOrdersBasketGlobalCommand, CanExecuteOpenOrdersBasketGlobalCommand); }
        }

        /// <summary>
        /// Gets the OpenOrdersBasketGlobalCommand object.
        /// </summary>
        public GlobalCommand OpenOrdersBasketGlobalCommand
        {
            get
            {
                // The resource lookups below run once, so the texts keep the values found at first
                // access.
                if (_openOrdersBasketGlobalCommand == null)
                {
                    // Text uses the current culture, while ArabicText forces the "ar" culture for
                    // the same resource key.
                    _openOrdersBasketGlobalCommand = new GlobalCommand
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ViewOrder"),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ViewOrder", new CultureInfo("ar")),
                        TargetType = typeof(ISymbolProvider),
                        Command = OpenOrdersBasketCommandInnerCommand,
                        FunctionCode = "FOXX20140"
                    };
                }
                return _openOrdersBasketGlobalCommand;
            }
        }

        private void ExecuteOpenOrdersBasketGlobalCommand(GlobalCommandEventArgs e)
        {
            // Repeats the online check from the can-execute method, so a direct execute call while
            // offline does nothing.
            if (!_logInStateManagerService.IsOnline(typeof(OrdersBasketView)))
            {
                return;
            }

            // Data is keyed by the interface's short name, "ISymbolProvider", not its full name.
            string symbolProviderTypeName = typeof(ISymbolProvider).Name;

            if (e != null && e.Window != null &&
                e.Data.ContainsKey(symbolProviderTypeName) && e.Data[symbolProviderTypeName] != null)
            {
                try
                {
                    // The override name "si" must match the view constructor's parameter name; the
                    // `as` cast passes null when the stored value is not a Symbol.
                    _windowsManagerService.AddViewToWindow(e.Window, _container.Resolve<OrdersBasketView>(new ParameterOverride("si", e.Data[symbolProviderTypeName] as Symbol)));
                }
                catch (Exception ex)
                {
                    // Failures in resolving the view or adding it are handed to the shared handler
                    // and not rethrown.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private bool CanExecuteOpenOrdersBasketGlobalCommand(GlobalCommandEventArgs e)
        {
            string symbolProviderTypeName = typeof(ISymbolProvider).Name;

            // ContainsKey is tested before the indexer so a missing key yields false instead of an
            // exception.
            return e != null && e.Window != null &&
                   e.Data.ContainsKey(symbolProviderTypeName) && e.Data[symbolProviderTypeName] != null &&
                   _logInStateManagerService.IsOnline(typeof(OrdersBasketView));
        }
    }
}

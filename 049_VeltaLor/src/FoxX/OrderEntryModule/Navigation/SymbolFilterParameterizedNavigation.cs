/*
 * Provides a lazily built, localized global command that opens a symbol filter view inside a given
 * window and hands it whatever object the caller put in the event data under the args key. The
 * command can run only when the event carries a window and a non-null entry under that key, and
 * the login state service reports the symbol filter view as online. Running it resolves a new view
 * from the Unity container, assigns the entry to its view model and adds the view to the window.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.OrderEntryModule.Options;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.OrderEntryModule.Navigation
{
    public class SymbolFilterParameterizedNavigation
    {
        #region Members

        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private readonly ILookupsService _lookupService;

        private const string OrderEntryResx = @"VeltaLor.FoxX.OrderEntryModule.Properties.Resources";
        private const string SymbolFilterKey = "SymbolFilter";
        /// <summary>
        /// Data dictionary key for the object passed on to the filter's view model.
        /// </summary>
        private const string SymbolFilterArgsKey = "SymbolFilterArgs";

        /// <summary>
        /// Created on the first read of OpenSymbolFilterGlobalCommand and reused afterwards.
        /// </summary>
        private GlobalCommand _openSymbolFilterGlobalCommand;
        #endregion

        public SymbolFilterParameterizedNavigation(ILookupsService lookupsService, IWindowsManagerService windowsManagerService, ILogInStateManagerService logInStateManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
            _lookupService = lookupsService;
        }

        /// <summary>
        /// New DelegateCommand per read; it is read once because the global command is cached.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenSymbolFilterInnerCommand
        {
            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenSymbolFilterGlobalCommand, CanExecuteOpenSymbolFilterGlobalCommand);
            }
        }

        public GlobalCommand OpenSymbolFilterGlobalCommand
        {
            get
            {
                if (_openSymbolFilterGlobalCommand == null)
                {
                    // Default and Arabic text both come from the same resource key, the latter
                    // through an explicit "ar" culture.
                    _openSymbolFilterGlobalCommand = new GlobalCommand
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, SymbolFilterKey),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, SymbolFilterKey, new System.Globalization.CultureInfo("ar")),
                        Command = OpenSymbolFilterInnerCommand,
                        FunctionCode = "FOXX20226"
                    };
                }

                return _openSymbolFilterGlobalCommand;
            }
        }

        private bool CanExecuteOpenSymbolFilterGlobalCommand(GlobalCommandEventArgs e)
        {
            // Checks run left to right, each null check guarding the next access.
            return e != null && e.Window != null && e.Data.ContainsKey(SymbolFilterArgsKey) && e.Data[SymbolFilterArgsKey] != null &&
                   _logInStateManagerService.IsOnline(typeof(SymbolFilterView));
        }

        private void ExecuteOpenSymbolFilterGlobalCommand(GlobalCommandEventArgs e)
        {
            try
            {
                if (e != null && e.Window != null && e.Data.ContainsKey(SymbolFilterArgsKey) && e.Data[SymbolFilterArgsKey] != null)
                {
                    SymbolFilterView newView = _container.Resolve<SymbolFilterView>();
                    SymbolFilterViewModel newModel = newView.Model as SymbolFilterViewModel;
                    // The entry is passed on as a plain object with no type check, so a view model
                    // of any type is accepted.
                    object orderEntryModel = e.Data[SymbolFilterArgsKey];

                    newModel.orderEntryViewModel = orderEntryModel;

                    _windowsManagerService.AddViewToWindow(e.Window, newView);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from resolving or populating the view go to the shared handler.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
    }
}

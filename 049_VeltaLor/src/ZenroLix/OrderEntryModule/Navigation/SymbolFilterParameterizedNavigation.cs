using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.Extensions;
using VeltaLor.ZenroLix.OrderEntryModule.Options;
using VeltaLor.ZenroLix.OrderEntryModule.ViewModels;
using VeltaLor.ZenroLix.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Extensions;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.ZenroLix.OrderEntryModule.Navigation
{
    public class SymbolFilterParameterizedNavigation
    {
        #region Members

        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private readonly ILookupsService _lookupService;

        private const string OrderEntryResx = @"VeltaLor.ZenroLix.OrderEntryModule.Properties.Resources";
        private const string SymbolFilterKey = "SymbolFilter";
        private const string SymbolFilterArgsKey = "SymbolFilterArgs";

        private GlobalCommand _openSymbolFilterGlobalCommand;
        #endregion

        public SymbolFilterParameterizedNavigation(ILookupsService lookupsService, IWindowsManagerService windowsManagerService, ILogInStateManagerService logInStateManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
            _lookupService = lookupsService;
        }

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
                    _openSymbolFilterGlobalCommand = new GlobalCommand
                    {
                        Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, SymbolFilterKey),
                        ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, SymbolFilterKey, new System.Globalization.CultureInfo("ar")),
                        Command = OpenSymbolFilterInnerCommand,
                        FunctionCode = "ZENROLIX20226"
                    };
                }

                return _openSymbolFilterGlobalCommand;
            }
        }

        private bool CanExecuteOpenSymbolFilterGlobalCommand(GlobalCommandEventArgs e)
        {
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
                    object orderEntryModel = e.Data[SymbolFilterArgsKey];

                    newModel.orderEntryViewModel = orderEntryModel;

                    _windowsManagerService.AddViewToWindow(e.Window, newView);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
    }
}

/*
 * Exposes a global command that opens the conditional-order add view inside a given window, for
 * either an order entry screen or a detailed order entry screen. The GlobalCommand is built once,
 * on first read. It carries an English and an Arabic label, both taken from this module's
 * resources under the same key. It wraps a DelegateCommand, and that command's can-execute and
 * execute methods apply the same check to the event args. Execution reads "Originator" to pick the
 * source view-model type and reads "Mode" to configure the view. Any exception goes to the
 * infrastructure's exception handler.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Globalization;
using System.Windows.Controls;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.OrderEntryModule.Navigation
{
    /// <summary>
    /// a class to define navigation to Add New Conditional Orders
    /// </summary>
    class OpenAddNewCoNavigtion
    {
        private readonly IUnityContainer _container;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private readonly ILookupsService _lookupService;

        private const string OrderEntryResx = "VeltaLor.FoxX.OrderEntryModule.Properties.Resources";
        private const string AddCoKey = "addCondition";
        private const string AddCoArgsKey = "AddConditionalOrderArgs";

        public OpenAddNewCoNavigtion(ILookupsService lookupsService, IWindowsManagerService windowsManagerService,
            ILogInStateManagerService logInStateManagerService, IUnityContainer container)
        {
            _container = container;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
            _lookupService = lookupsService;
        }

        /// <summary>
        /// Builds a new DelegateCommand each time it is read, but it is only read while the cached
        /// global command is first built, so one instance is kept.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenAddNewCoInnerCommand => new DelegateCommand<GlobalCommandEventArgs>(ExecuteOpenAddNewCoGlobalCommand, CanExecuteOpenAddNewCoGlobalCommand);

        private GlobalCommand _openAddNewCoGlobalCommand;
        public GlobalCommand OpenAddNewCoGlobalCommand
        {
            get
            {
                // Created on first access and cached. The labels are resolved only once, and the
                // Arabic one is requested explicitly with the "ar" culture.
                return _openAddNewCoGlobalCommand ?? (_openAddNewCoGlobalCommand = new GlobalCommand()
                {
                    Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, AddCoKey),
                    ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, AddCoKey, new CultureInfo("ar")),
                    Command = OpenAddNewCoInnerCommand,
                    FunctionCode = "AddCoFunctionCode"
                });
            }
        }

        private bool CanExecuteOpenAddNewCoGlobalCommand(GlobalCommandEventArgs e)
        {
            // The command can run only with non-null args, a target window and a non-null entry
            // under AddCoArgsKey.
            return e != null && e.Window != null && e.Data.ContainsKey(AddCoArgsKey) && e.Data[AddCoArgsKey] != null;
        }

        private void ExecuteOpenAddNewCoGlobalCommand(GlobalCommandEventArgs e)
        {
            try
            {
                // Repeats the can-execute test because Execute can be invoked directly without
                // CanExecute having been checked.
                if (e != null && e.Window != null && e.Data.ContainsKey(AddCoArgsKey) && e.Data[AddCoArgsKey] != null)
                {
                    // Only "OE" and "DOE" open a view; any other originator falls to default and
                    // does nothing.
                    var originator = e.Data["Originator"].ToString();
                    switch (originator)
                    {
                        case "OE":
                            //Get the current Order Entry ViewModel
                            var orderEntryConditionView = new ConditionalOrderAddView(e.Data[AddCoArgsKey] as OrderEntryViewModel, _lookupService, InfrastructureFacade.Instance.Container.Resolve<ConditionalOrderViewModel>(), e.Data["Mode"].ToString(), InfrastructureFacade.Instance.Container.Resolve<IWindowsManagerService>());

                            // The argument was cast with "as", so a value of another type reaches
                            // the view as null rather than throwing here.
                            if (orderEntryConditionView.Model is ConditionalOrderViewModel model)
                            {
                                // Mode "Add" gives the key "addCondition", the same text as
                                // AddCoKey; any other mode, such as "Edit", gives "editCondition".
                                model.ViewKey = e.Data["Mode"].ToString() == "Add" ? "addCondition" : "editCondition";
                            }
                            _windowsManagerService.AddViewToWindow(e.Window, orderEntryConditionView, false, false, false);
                            break;

                        // Same flow as "OE", except that the argument is cast to
                        // DetailedOrderEntryViewModel.
                        case "DOE":
                            //Get the current Order Entry ViewModel
                            var detailedOrderEntryConditionView = new ConditionalOrderAddView(e.Data[AddCoArgsKey] as DetailedOrderEntryViewModel, _lookupService, InfrastructureFacade.Instance.Container.Resolve<ConditionalOrderViewModel>(), e.Data["Mode"].ToString(), InfrastructureFacade.Instance.Container.Resolve<IWindowsManagerService>());

                            if (detailedOrderEntryConditionView.Model is ConditionalOrderViewModel conditionalOrderViewModel)
                            {
                                conditionalOrderViewModel.ViewKey = e.Data["Mode"].ToString() == "Add" ? "addCondition" : "editCondition";
                            }
                            _windowsManagerService.AddViewToWindow(e.Window, detailedOrderEntryConditionView, false, false, false);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from data lookups, view construction or adding the view are handled
                // here instead of escaping from the command.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
    }
}

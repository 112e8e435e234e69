/*
 * Opens a chart in a window for a symbol or an index that the caller supplies in the command's
 * event data. Each public property builds a GlobalCommand once and caches it. Each GlobalCommand
 * wraps a Prism DelegateCommand whose can-execute and execute methods look up e.Data by the
 * provider interface's type name. On execute, a new ChartingViewModel and ChartsView are added to
 * the window through the injected windows manager service. The selected item is then assigned, and
 * the period is set when a "FromDate" entry exists.
 */
using System;
using System.Globalization;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.ChartingModule.Properties;
using VeltaLor.FoxX.ChartingModule.ViewModels;
using VeltaLor.FoxX.ChartingModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using System.Windows.Input;

namespace VeltaLor.FoxX.ChartingModule.Navigation
{
    public class ChartParameterizedNavigation
    {

        private readonly IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// Optional entry in e.Data. Its value is unboxed straight to DateTime, so a value of any
        /// other type throws InvalidCastException, which the execute methods' catch blocks pass to
        /// the exception handler.
        /// </summary>
        private const string FromDateKey = "FromDate";
        /// <summary>
        /// Resource base name used in both commands to look up the "Charting" text.
        /// </summary>
        private const string ResourceName = "VeltaLor.FoxX.ChartingModule.Properties.Resources";
        /// <summary>
        /// Built on the first get of the matching public property and returned on every later get.
        /// </summary>
        private GlobalCommand _openSymbolChartGlobalCommand;
        private GlobalCommand _openIndexChartGlobalCommand;

        public ChartParameterizedNavigation(IWindowsManagerService windowsManagerService)
        {
            this._windowsManagerService = windowsManagerService;
        }


        #region Commands

        /// <summary>
        /// Each get returns a new DelegateCommand, but it is read only while the cached
        /// GlobalCommand is first built.
        /// </summary>
        private DelegateCommand<GlobalCommandEventArgs> OpenSymbolChartInnerCommand
        {
            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteSymbolOpenChartGlobalCommand, CanSymbolExecuteOpenChartGlobalCommand);
            }
        }

        private DelegateCommand<GlobalCommandEventArgs> OpenIndexChartInnerCommand
        {
            get
            {
                return new DelegateCommand<GlobalCommandEventArgs>(ExecuteIndexOpenChartGlobalCommand, CanIndexExecuteOpenChartGlobalCommand);
            }
        }

        public GlobalCommand OpenSymbolChartGlobalCommand
        {
            get
            {
                if (_openSymbolChartGlobalCommand == null)
                {
                    // Text uses the default localization lookup, while ArabicText reads the same
                    // "Charting" key with culture "ar" forced. The gesture is Shift+F10 when
                    // IsXbap is true and plain F10 otherwise.
                    _openSymbolChartGlobalCommand = new GlobalCommand
                    {
                        Text =
                            InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "Charting"),
                        ArabicText =
                            InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "Charting",
                                 new CultureInfo("ar")),
                        TargetType = typeof(ISymbolProvider),
                        Command = OpenSymbolChartInnerCommand,
                        FunctionCode = "FOXX10605",
                        CommandMode = "Symbol",
                        Gesture = new InputGestureCollection() { InfrastructureFacade.IsXbap ? new KeyGesture(Key.F10, ModifierKeys.Shift) : new KeyGesture(Key.F10) }
                    };
                }
                return _openSymbolChartGlobalCommand;
            }
        }

        public GlobalCommand OpenIndexChartGlobalCommand
        {
            get
            {
                if (_openIndexChartGlobalCommand == null)
                {
                    // Mirrors the symbol command but targets IIndexProvider with mode "Index". It
                    // shares the same function code, texts and gesture.
                    _openIndexChartGlobalCommand = new GlobalCommand
                    {
                        Text =
                            InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "Charting"),
                        ArabicText =
                            InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "Charting",
                                 new CultureInfo("ar")),
                        TargetType = typeof(IIndexProvider),
                        Command = OpenIndexChartInnerCommand,
                        FunctionCode = "FOXX10605",
                        CommandMode = "Index",
                        Gesture = new InputGestureCollection() { InfrastructureFacade.IsXbap ? new KeyGesture(Key.F10, ModifierKeys.Shift) : new KeyGesture(Key.F10) }
                    };
                }
                return _openIndexChartGlobalCommand;
            }
        }
        #endregion

        #region Command Implementation

        private void ExecuteSymbolOpenChartGlobalCommand(GlobalCommandEventArgs e)
        {
            // The key is the interface's simple name, "ISymbolProvider", so the sender must store
            // the symbol under exactly that key.
            string clientName = typeof(ISymbolProvider).Name;

            // Repeats the can-execute test because Execute can be invoked without CanExecute
            // having been checked first.
            if (e != null && e.Window != null && e.Data.ContainsKey(clientName) && e.Data[clientName] != null)
            {
                try
                {
                    var viewModel = new ChartingViewModel();
                    // The view is attached to the window before the item and period are assigned
                    // to its view model.
                    _windowsManagerService.AddViewToWindow(e.Window, new ChartsView(viewModel));
                    // With `as`, an entry that is not a Symbol gives null, so the chart opens with
                    // no selection instead of throwing.
                    viewModel.SelectedItem = e.Data[clientName] as Symbol;
                    if (e.Data.ContainsKey(FromDateKey))
                    {
                        viewModel.SetPeriod((DateTime)e.Data[FromDateKey]);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from building the view, adding it to the window or unboxing the date
                    // are reported here and not thrown back to the caller.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private bool CanSymbolExecuteOpenChartGlobalCommand(GlobalCommandEventArgs e)
        {
            string clientName = typeof(ISymbolProvider).Name;
            // Returns false for a null argument, no window, a missing key or a key mapped to null.
            // For example, Data { "ISymbolProvider": null } disables the command.
            return e != null && e.Window != null && e.Data.ContainsKey(clientName) && e.Data[clientName] != null;
        }

        private void ExecuteIndexOpenChartGlobalCommand(GlobalCommandEventArgs e)
        {
            // Here the key is "IIndexProvider", so index providers must store the item under that
            // name.
            string clientName = typeof(IIndexProvider).Name;

            if (e != null && e.Window != null && e.Data.ContainsKey(clientName) && e.Data[clientName] != null)
            {
                try
                {
                    var viewModel = new ChartingViewModel();
                    _windowsManagerService.AddViewToWindow(e.Window, new ChartsView(viewModel));
                    // An entry that is not an Index gives null, which leaves the chart without a
                    // selection.
                    viewModel.SelectedItem = e.Data[clientName] as Index;
                    if (e.Data.ContainsKey(FromDateKey))
                    {
                        viewModel.SetPeriod((DateTime)e.Data[FromDateKey]);
                    }
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        private bool CanIndexExecuteOpenChartGlobalCommand(GlobalCommandEventArgs e)
        {
            string clientName = typeof(IIndexProvider).Name;
            return e != null && e.Window != null && e.Data.ContainsKey(clientName) && e.Data[clientName] != null;
        }
        #endregion
    }
}

/*
 * Exports stored price history for a user-chosen set of symbols, writing one Excel or CSV file per
 * symbol into a chosen folder. Popup commands collect the symbols, the columns to keep and the
 * folder, and the Export command then starts a BackgroundWorker. For each symbol the worker
 * queries the historical data service, either for the full history or for the FromDate–ToDate
 * range. It then switches to the view's dispatcher to build a grid, hide unselected columns and
 * export it. Symbols that return no rows are collected and listed in a dialog when the run
 * completes. The worker's IsBusy flag drives both command availability and progress visibility.
 */
#region Imports

using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using System.ComponentModel;
using Xceed.Wpf.DataGrid;
using System.Windows;
using VeltaLor.FoxX.HistoryExportationModule.Views;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using ConfirmationDialog = VeltaLor.FoxX.HistoryExportationModule.Views.ConfirmationDialog;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using System.Collections.Concurrent;
using System.Windows.Threading;
using System.Windows.Controls;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using System.Linq;
using System.IO;
using System.Globalization;
using Infralution.Localization.Wpf;
#endregion

namespace VeltaLor.FoxX.HistoryExportationModule.ViewModel
{
    public class ExportHistoryViewModel : SavableViewModel<Dictionary<string, object>>
    {
        /// <summary>
        /// Assigned from outside through View; the worker uses its Dispatcher and
        /// CanExecuteExportCommand reads its FilePathTextBox, so it must be set before browsing or
        /// exporting.
        /// </summary>
        private ExportHistoryView _view;

        private IMarketStructure _marketStructure;

        private readonly IHistoricalDataService _historicalDataService;

        /// <summary>
        /// One worker is reused for every export; its IsBusy flag enables Cancel, disables Export
        /// and drives ProgressVisibility.
        /// </summary>
        private BackgroundWorker _worker = new BackgroundWorker();

        public DelegateCommand<Object> SelectSymbols { get; set; }

        public DelegateCommand<Object> ChooseCommand { get; set; }

        public DelegateCommand<Object> BrowseCommand { get; set; }

        public DelegateCommand<Object> ExportCommand { get; set; }

        public DelegateCommand<Object> CancelExportCommand { get; set; }

        public ExportHistoryView View
        {
            get { return _view; }
            set { _view = value; }
        }

        /// <summary>
        /// Stays null until the symbol search popup is confirmed, and Export stays disabled while
        /// it is null.
        /// </summary>
        private BindingList<Symbol> _selectedSymbols;

        /// <summary>
        /// Columns kept in exported files, matched by ID against each grid column's FieldName; null
        /// until the column popup is confirmed.
        /// </summary>
        private ObservableCollection<SymbolPriceFeedModelField> _selectedColumns;

        /// <summary>
        /// Folder chosen by Browse; each symbol is written inside it as the symbol ID plus ".xls"
        /// or ".csv".
        /// </summary>
        private string _filePath;

        private LocalizationService _localizationService;

        /// <summary>
        /// Two formats whose Arabic and English names are read from resources when the instance is
        /// created; the ID "XLS" selects Excel export and any other ID selects CSV.
        /// </summary>
        private List<FileFormat> _fileFormats = new List<FileFormat>
        {
            new FileFormat{ArabicShortName = VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "ExcelFormat", CultureInfo.GetCultureInfo("ar")),           EnglishShortName = VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "ExcelFormat", CultureInfo.GetCultureInfo("en")),           ID = "XLS"},
            new FileFormat{ArabicShortName = VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "CSVFormat", CultureInfo.GetCultureInfo("ar")),             EnglishShortName = VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "CSVFormat", CultureInfo.GetCultureInfo("en")),             ID = "CSV"},
        };

        private FileFormat _selectedFormat;

        private DateTime _toDate;

        private DateTime _fromDate;

        /// <summary>
        /// True exports every stored row of each symbol; false limits the query to FromDate through
        /// ToDate.
        /// </summary>
        private bool _isHistoryChecked = true;

        /// <summary>
        /// Incremented once per processed symbol, so it counts up to SelectedSymbolsCount; reset on
        /// completion, on cancellation and whenever the symbol selection changes.
        /// </summary>
        private int _progressBarValue;

        /// <summary>
        /// Symbols for which the service returned no rows; cleared when each export starts and
        /// shown in the confirmation dialog afterwards.
        /// </summary>
        private List<Symbol> _emptySymbols = new List<Symbol>();
        #region Contructors

        public ExportHistoryViewModel(IMarketStructure marketStructure, IHistoricalDataService historicalDataService, LocalizationService localizationService)
        {
            _marketStructure = marketStructure;
            _historicalDataService = historicalDataService;
            _localizationService = localizationService;

            PreferdWidth = 410;
            PreferdHeight = 300;
            LogicalRegion = LogicalRegion.RightTop;

            // Cancellation must be enabled, or CancelAsync would throw instead of setting
            // CancellationPending.
            _worker.WorkerSupportsCancellation = true;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
            _worker.DoWork += worker_DoWork;

            ProgressBarValue = 0;
            SelectSymbols = new DelegateCommand<Object>(ExecuteSelectSymbols);
            ChooseCommand = new DelegateCommand<Object>(ExecuteChooseCommand);
            BrowseCommand = new DelegateCommand<Object>(ExecuteBrowseCommand);
            ExportCommand = new DelegateCommand<Object>(ExecuteExportCommand, CanExecuteExportCommand);
            CancelExportCommand = new DelegateCommand<Object>(ExecuteCancelExportCommand, CanExecuteCancelExportCommand);

            // ToDate is set first so FromDate's check against ToDate succeeds; in the other order
            // FromDate would be compared with the unset ToDate and fall to its else branch.
            ToDate = DateTime.Now;
            FromDate = DateTime.Now.Date;

            if (FileFormats != null)
            {
                // The first entry is Excel, so new exports default to .xls files.
                SelectedFormat = FileFormats[0];
            }
        }

        #endregion

        #region Overriding Methods

        /// <summary>
        /// Re-raising FileFormats lets bound controls show the format names for the newly selected
        /// culture.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("FileFormats");
        }
        #endregion

        #region Private Methods

        private bool CanExecuteCancelExportCommand(Object arg)
        {
            if (!_worker.IsBusy)
                return false;

            return true;
        }

        /// <summary>
        /// Runs after the worker ends normally, by error or by cancellation; IsBusy is already
        /// false here, so refreshing both commands and ProgressVisibility re-enables Export and
        /// hides the progress bar.
        /// </summary>
        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProgressBarValue = 0;

            ExportCommand.RaiseCanExecuteChanged();
            CancelExportCommand.RaiseCanExecuteChanged();
            OnPropertyChanged("ProgressVisibility");

            if (e.Error != null)
            {
                VeltaLor.Infrastructure.InfrastructureFacade.Instance.HandleException(e.Error);
                return;
            }

            // A cancelled run shows no message at all.
            if (e.Cancelled)
                return;

            // If every symbol returned rows, a plain OK box is shown; otherwise a confirmation
            // dialog lists the symbols that had none.
            if (EmptySymbols.Count == 0)
            {
                CustomMessageBox messageBox = new CustomMessageBox();
                messageBox.Buttons = MessageBoxButton.OK;
                messageBox.Message = VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "AllFinished");
                new FoxXPopup(VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "ExportingFinished", new CultureInfo("ar")),
                               VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "ExportingFinished", new CultureInfo("en")),
                                new Size(messageBox.Width, messageBox.Height), PlacementMode.Center)
                {
                    FoxXPopupContent = messageBox,
                    PlacementTarget = View,
                    DisablePlacementTargetOnPopup = true
                }.ShowDialog();
            }
            else
            {
                var confirmationDialog = new ConfirmationDialog(EmptySymbols);

                var result = new FoxXPopup((string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "ExportingFinished", new CultureInfo("ar")), (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "ExportingFinished", new CultureInfo("en")),
               new Size(confirmationDialog.Width, confirmationDialog.Height), PlacementMode.Center, true)
                {
                    FoxXPopupContent = confirmationDialog,
                    PlacementTarget = View,
                    DisablePlacementTargetOnPopup = true
                }.ShowDialog();

                // Only an explicit false result clears the list; any other result leaves it filled
                // until the next export clears it.
                if (result == false)
                    EmptySymbols.Clear();
            }

        }

        /// <summary>
        /// Only requests a stop: the worker checks CancellationPending before each symbol, so the
        /// symbol in progress is still finished.
        /// </summary>
        private void ExecuteCancelExportCommand(Object obj)
        {
            _worker.CancelAsync();
        }

        /// <summary>
        /// Runs on the worker thread; IsBusy is already true, so raising these notifications here
        /// disables Export, enables Cancel and shows the progress bar.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<SymbolPriceFeedModel> priceFeedModels = new List<SymbolPriceFeedModel>();

            ExportCommand.RaiseCanExecuteChanged();
            CancelExportCommand.RaiseCanExecuteChanged();
            OnPropertyChanged("ProgressVisibility");

            if (SelectedSymbols != null)
            {
                foreach (var symbol in SelectedSymbols)
                {
                    // On cancellation the progress is reset through the dispatcher and e.Cancel is
                    // set, so the completion handler sees Cancelled and shows nothing.
                    if (_worker.CancellationPending)
                    {
                        View.Dispatcher.Invoke(() => { return ProgressBarValue = 0; });
                        e.Cancel = true;
                        break;
                    }
                    // Both queries use Snap requests sorted ascending, keyed by the symbol's
                    // market and ID.
                    if (IsHistoryChecked)
                    {
                        priceFeedModels = _historicalDataService.GetAllItems<SymbolPriceFeedModel>(
                               RequestType.Snap, SortType.Ascending,
                               new SearchCriteria { MarketId = symbol.MarketID, Id = symbol.ID });
                    }
                    else
                    {
                        priceFeedModels = _historicalDataService.GetItemsInRange<SymbolPriceFeedModel>(
                               RequestType.Snap, SortType.Ascending, FromDate, ToDate,
                               new SearchCriteria { MarketId = symbol.MarketID, Id = symbol.ID });
                    }

                    // The grid is a WPF control, so it is built on the UI thread; Invoke is
                    // synchronous, so each file is written before the next symbol is queried.
                    if (priceFeedModels.Count != 0)
                    {
                        View.Dispatcher.Invoke(new Action(() =>
                        {
                            if (View != null)
                            {
                                DataGridControl dataGridControl = new DataGridControl();
                                dataGridControl.ItemsSource = priceFeedModels;
                                dataGridControl.FlowDirection = VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.FlowDirection;
                                // A column stays visible and takes the selected ShortName only
                                // when exactly one selected column has its FieldName as ID; no
                                // match hides it, and a duplicate ID makes SingleOrDefault throw,
                                // so the catch hides it too.
                                foreach (Column col in dataGridControl.Columns)
                                {
                                    try
                                    {
                                        var search = _selectedColumns.SingleOrDefault(s => s != null && col != null && s.ID == col.FieldName);
                                        if (search == null)
                                            col.Visible = false;
                                        else
                                            col.Title = search.ShortName;
                                    }
                                    catch
                                    {
                                        col.Visible = false;
                                    }

                                }

                                // Example: folder "D:\Exports", symbol ID "ABC" and CSV format
                                // give "D:\Exports\ABC.csv"; an export error is passed to the
                                // exception handler and the loop goes on to the next symbol.
                                if (_filePath != null)
                                    try
                                    {
                                        if (SelectedFormat != null)
                                            if (SelectedFormat.ID == "XLS")
                                                dataGridControl.ExportToExcel(Path.Combine(_filePath, symbol.ID) + ".xls");
                                            else
                                                dataGridControl.ExportToCsv(Path.Combine(_filePath, symbol.ID) + ".csv");
                                    }
                                    catch (Exception ex) { VeltaLor.Infrastructure.InfrastructureFacade.Instance.HandleException(ex); }
                            }
                        }));
                    }
                    else
                    {
                        // A symbol that appears twice in the selection is recorded only once.
                        if (!EmptySymbols.Contains(symbol))
                            EmptySymbols.Add(symbol);
                    }
                    // Counted for empty symbols too, so the bar still reaches the number of
                    // selected symbols.
                    View.Dispatcher.Invoke(() => { return ProgressBarValue++; });

                }
            }
        }

        /// <summary>
        /// Requires symbols, columns, a non-empty folder box, a format and an idle worker; an empty
        /// but non-null symbol list still enables Export.
        /// </summary>
        private bool CanExecuteExportCommand(Object arg)
        {
            if (_selectedSymbols != null && _selectedColumns != null && View.FilePathTextBox.Text != "" && SelectedFormat != null && !_worker.IsBusy)
                return true;

            return false;
        }

        /// <summary>
        /// The previous run's empty-symbol list is cleared first; RunWorkerAsync throws if the
        /// worker is still busy, which the IsBusy check in CanExecute guards against.
        /// </summary>
        private void ExecuteExportCommand(Object obj)
        {
            EmptySymbols.Clear();
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Uses the Windows Forms folder picker; on OK the path is stored and shown in the text
        /// box, which CanExecuteExportCommand reads.
        /// </summary>
        private void ExecuteBrowseCommand(Object obj)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _filePath = folderBrowserDialog.SelectedPath;
                View.FilePathTextBox.Text = _filePath;

                ExportCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The popup is seeded with the current columns, and its result replaces them only when
        /// confirmed; Export is re-evaluated either way.
        /// </summary>
        private void ExecuteChooseCommand(Object obj)
        {
            CustomizeExportColumnsSettingsViewModel vm = new CustomizeExportColumnsSettingsViewModel(_selectedColumns, _localizationService);
            CustomizeExportColumnsDialog filterationSettingsWindow = new CustomizeExportColumnsDialog(vm);

            Nullable<bool> result = new FoxXPopup((string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "CustomizeExportColumns", new CultureInfo("ar")), (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "CustomizeExportColumns", new CultureInfo("en")),
                new Size(filterationSettingsWindow.Width, filterationSettingsWindow.Height), PlacementMode.Center, true)
            {
                FoxXPopupContent = filterationSettingsWindow,
                PlacementTarget = View

            }.ShowDialog();

            if (result == true)
            {
                _selectedColumns = vm.DestinationFilterationColumns;
                ExportCommand.RaiseCanExecuteChanged();
            }
            else
            {
                ExportCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Confirming replaces the selection through SelectedSymbols, whose setter resets progress
        /// and refreshes Export.
        /// </summary>
        private void ExecuteSelectSymbols(Object obj)
        {
            SymbolSearchSettingsViewModel vm = new SymbolSearchSettingsViewModel(_marketStructure, SelectedSymbols, _localizationService);
            SymbolSearchDialog symbolSearchDialog = new SymbolSearchDialog(vm);

            Nullable<bool> result = new FoxXPopup((string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "SymbolSearchDialog", new CultureInfo("ar")),
                               (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "SymbolSearchDialog", "en"),
                new Size(symbolSearchDialog.Width, symbolSearchDialog.Height), PlacementMode.Center, true)
            {
                FoxXPopupContent = symbolSearchDialog,
                PlacementTarget = View

            }.ShowDialog();

            if (result == true)
            {
                SelectedSymbols = vm.DestinationFilterationSymbols;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Values below DataMinDate clamp to it, values from FromDate up to now are kept, and
        /// anything else becomes now. Example: FromDate today 00:00 and a value of tomorrow gives
        /// the current time; a value before FromDate also gives now.
        /// </summary>
        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                if (value < Constants.DataMinDate)
                    _toDate = Constants.DataMinDate;
                else if (value >= FromDate && value <= DateTime.Now)
                    _toDate = value;
                else
                    _toDate = DateTime.Now;

                OnPropertyChanged("ToDate");
            }
        }

        /// <summary>
        /// Values below DataMinDate clamp to it, values not after ToDate or now are kept, and
        /// anything else becomes ToDate. Example: ToDate today 15:00 and a value of tomorrow gives
        /// today 15:00.
        /// </summary>
        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                if (value < Constants.DataMinDate)
                    _fromDate = Constants.DataMinDate;
                else if (value <= ToDate && value <= DateTime.Now)
                    _fromDate = value;
                else
                    _fromDate = ToDate;

                OnPropertyChanged("FromDate");
            }
        }

        public int ProgressBarValue
        {
            get { return _progressBarValue; }
            set
            {
                _progressBarValue = value;
                OnPropertyChanged("ProgressBarValue");
            }
        }

        /// <summary>
        /// Computed from IsBusy and not notified by itself; the worker and its completion handler
        /// raise its change.
        /// </summary>
        public Visibility ProgressVisibility => _worker.IsBusy ? Visibility.Visible : Visibility.Hidden;


        public List<Symbol> EmptySymbols
        {
            get { return _emptySymbols; }
            set
            {
                _emptySymbols = value;
                OnPropertyChanged("EmptySymbols");
            }
        }
        /// <summary>
        /// A new selection invalidates earlier progress, so the bar resets, the count is
        /// re-announced and Export is re-evaluated.
        /// </summary>
        public BindingList<Symbol> SelectedSymbols
        {
            get { return _selectedSymbols; }
            set
            {
                _selectedSymbols = value;
                OnPropertyChanged("SelectedSymbols");
                OnPropertyChanged("SelectedSymbolsCount");
                ProgressBarValue = 0;
                ExportCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Reports 0 while no selection has been made.
        /// </summary>
        public int SelectedSymbolsCount => SelectedSymbols != null ? SelectedSymbols.Count : 0;

        public List<FileFormat> FileFormats
        {
            get { return _fileFormats; }
        }
        public FileFormat SelectedFormat
        {
            get { return _selectedFormat; }
            set
            {
                _selectedFormat = value;
                OnPropertyChanged("SelectedFormat");
                ExportCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsHistoryChecked
        {
            get { return _isHistoryChecked; }
            set
            {
                _isHistoryChecked = value;
                OnPropertyChanged("IsHistoryChecked");
            }
        }

        /// <summary>
        /// Read from resources on every access, so it follows the current culture.
        /// </summary>
        public override string DisplayName { get { return VeltaLor.Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.HistoryExportationModule.Properties.Resources", "ExportHistory"); } }

        #endregion


        /// <summary>
        /// This view keeps no saved state: it has no view ID, returns no state object, ignores
        /// state it is given and treats any state as equal.
        /// </summary>
        public override string GetViewId()
        {
            return string.Empty;
        }

        public override Dictionary<string, object> GetStatObject()
        {
            return null;
        }

        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
        }

        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            return true;
        }
    }


}

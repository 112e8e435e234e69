/*
 * Code-behind for the execution ticker screen: it links the view model and this view in both
 * directions, and it turns the filter and settings commands into expander toggles. Filter controls
 * call back into the view model, either to FilterOrders or to
 * TransactionTypesListSelectionChanged. Double-clicking a grid cell walks up the visual tree to
 * find the cell and opens transaction details for the grid's current order. The client search
 * button shows a ClientSearchDialog in a popup, and a non-empty confirmed value is passed to the
 * view model to look up the client id. Font changes refit the grid rows.
 */
namespace VeltaLor.FoxX.ExecutionTickerModule.Views
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;

    using Microsoft.Practices.Prism.Commands;

    using VeltaLor.FoxX.ClientSearchModule.Dialogs;
    using VeltaLor.FoxX.ExecutionTickerModule.ViewModels;
    using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
    using VeltaLor.Infrastructure;
    using VeltaLor.Infrastructure.Controls.FoxXamColorPicker;
    using VeltaLor.Infrastructure.Controls.PopupWindow;
    using VeltaLor.Infrastructure.PrismExtensions;

    using Xceed.Wpf.DataGrid;

    using DataGrid = Xceed.Wpf.DataGrid.DataGridControl;

    public partial class ExecutionTickerView : FoxViewBase
    {
        public const bool IsOnlineOnly = true;

        /// <summary>
        /// Holds the instance given to the constructor; Model reads DataContext instead, so if
        /// Model is reassigned, handlers that cast Model see the new object while those using this
        /// field keep the old one.
        /// </summary>
        private readonly ExecutionTickerViewModel _viewModel;

        /// <summary>
        /// Created once in the constructor; the FilterCommand setter discards assignments, so this
        /// is the only instance ever exposed.
        /// </summary>
        private DelegateCommand<object> _filterCommand;

        private DelegateCommand<object> _settingsCommand;

        /// <summary>
        /// The function code
        /// </summary>
        public const string FunctionCode = "FOXX20120";

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionTickerView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public ExecutionTickerView(ExecutionTickerViewModel viewModel)
        {
            // DataContext is set before InitializeComponent so the XAML bindings already find the
            // view model when the elements are built.
            DataContext = viewModel;
            this.InitializeComponent();
            _viewModel = viewModel;
            // The view model gets this view as both View and OwnerView.
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);

            // The Preview (tunnelling) event reaches this handler before the grid itself handles
            // the double click.
            gridExecutionTicker.PreviewMouseDoubleClick += this.gridExecutionTicker_PreviewMouseDoubleClick;
        }

        private void gridExecutionTicker_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var dependencyObject = e.OriginalSource as DependencyObject;
            // Climbs from the clicked element through its visual parents; a click on a header or
            // on empty space never meets a DataCell, so the loop ends at the root and nothing
            // happens.
            while (VisualTreeHelper.GetParent(dependencyObject) != null)
            {
                if (dependencyObject is DataCell)
                {
                    // row double-clicked, but where?

                    var selectedItem = (e.Source as DataGrid).CurrentItem as OrderDetails;

                    // CurrentItem is null, or is not an OrderDetails, when no order row is
                    // current; break leaves the loop without opening anything.
                    if (selectedItem == null)
                    {
                        break;
                    }

                    // The order number of the grid's current item is used, which is not always the
                    // row under the clicked cell.
                    _viewModel.ExecuteOrderTransactionDetails(selectedItem.OrderNumber);

                    // Returning stops the walk after the first DataCell, so one double click opens
                    // one details view.
                    return;
                }


                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }
        }

        /// <summary>
        /// Gets or sets the view's view model as object.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public override ViewModelBase Model
        {
            get
            {
                // Yields null when the DataContext is not a ViewModelBase.
                return DataContext as ViewModelBase;
            }
            set
            {
                DataContext = value;
            }
        }

        /// <summary>
        /// Gets or sets the filter command.
        /// </summary>
        /// <value>
        /// The filter command.
        /// </value>
        public override ICommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
            // Assignments are ignored; the getter always returns the command built in the
            // constructor.
            set
            {
            }
        }

        /// <summary>
        /// Executes the filter command.
        /// </summary>
        /// <param name="args">The arguments.</param>
        protected void ExecuteFilterCommand(object args)
        {
            // Both are toggled on every call, so the group-by header and the filter panel flip
            // together.
            this.gridExecutionTicker.ToggleGroupByHeader();
            this.filteringexpander.ToggleExpansion();
        }

        /// <summary>
        /// Executes the settings command.
        /// </summary>
        /// <param name="args">The arguments.</param>
        protected void ExecuteSettingsCommand(object args)
        {
            this.settings_expander.ToggleExpansion();
        }


        /// <summary>
        /// Gets or sets the settings command.
        /// </summary>
        /// <value>
        /// The settings command.
        /// </value>
        public override ICommand SettingsCommand
        {
            get
            {
                return _settingsCommand;
            }
            // Assignments are ignored, just as for FilterCommand.
            set
            {
            }
        }

        /// <summary>
        /// The first focus control
        /// </summary>
        public override FrameworkElement FirstFocusControl
        {
            get
            {
                // Focus starts on the broker box, the first control in the filter panel.
                return this.AutoCompleteBoxUserBrokerName;
            }
        }

        /// <summary>
        /// Raised by each checkbox in the transaction types list template, so any tick or untick
        /// re-evaluates the selection.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            (Model as ExecutionTickerViewModel).TransactionTypesListSelectionChanged();
        }

        private void AutoCompleteBoxUserSymbolNameClient_SearchButtonClicked(object sender, EventArgs e)
        {
            var clientSearchDialog = new ClientSearchDialog
            { Window = Window };
            // The result handler is attached before the popup is shown so the dialog's result is
            // not missed.
            clientSearchDialog.DialogResultCreated += this.dialog_DialogResultCreated;

            // The popup takes an Arabic and an English title, both read from the "clientsearch"
            // resource. It is sized to the dialog and centred on this view.
            var foxXpopup = new FoxXPopup(
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                    "VeltaLor.FoxX.OrderStatisticsModule.Properties.Resources",
                    "clientsearch",
                    new CultureInfo("ar"),
                    null),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                    "VeltaLor.FoxX.OrderStatisticsModule.Properties.Resources",
                    "clientsearch",
                    new CultureInfo("en"),
                    null),
                new Size(clientSearchDialog.Width, clientSearchDialog.Height),
                PlacementMode.Center) { FoxXPopupContent = clientSearchDialog, PlacementTarget = this };

            foxXpopup.ShowDialog();
        }

        private void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            if (sender is ClientSearchDialog)
            {
                var resultInfos = (sender as ClientSearchDialog).Confirmed;
                // A null or empty confirmed value skips the client lookup.
                if (!string.IsNullOrEmpty(resultInfos))
                {
                    _viewModel.GetClientIdAsync(resultInfos);
                }
            }
        }

        /// <summary>
        /// The bank, portfolio and order side combos all lead to the same FilterOrders call.
        /// </summary>
        private void comboBanks_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (Model as ExecutionTickerViewModel).FilterOrders();
        }

        private void PortfolioCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (Model as ExecutionTickerViewModel).FilterOrders();
        }

        private void OrderSidesCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (Model as ExecutionTickerViewModel).FilterOrders();
        }

        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Rows are refitted so their heights follow the new font; the font size handler below
            // does the same.
            this.gridExecutionTicker.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            this.gridExecutionTicker.RowAutoFit();
        }
    }
}

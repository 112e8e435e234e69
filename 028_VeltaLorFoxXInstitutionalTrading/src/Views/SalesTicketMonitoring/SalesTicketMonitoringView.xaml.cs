/*
 * Code-behind for a sales ticket monitoring screen built on an Xceed DataGridControl whose rows
 * are Ticket objects and which can expand to show their SubTickets. The constructor wires the view
 * model, the grid mouse and keyboard handlers, the filter and settings commands and a sorting
 * timer, then runs the initial search. Most handlers climb the visual tree from the clicked
 * element to a DataRow and pass its Ticket to a view-model command or to SelectedTicket. The view
 * model's own work stays there; this class only translates UI events into those calls and keeps
 * the SubTickets columns in step with the main grid's.
 */
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels.SalesTicketMonitoring;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;
using Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Views.SalesTicketMonitoring
{
    /// <summary>
    /// Interaction logic for SalesTicketMonitoring.xaml
    /// </summary>
    public partial class SalesTicketMonitoringView : FoxViewBase
    {
        public const string FunctionCode = "ZENROLIX20220";
        public const bool IsOnlineOnly = true;

        private readonly SalesTicketMonitoringViewModel _viewModel;
        private readonly DelegateCommand<object> _filterCommand;
        private readonly DelegateCommand<object> _settingsCommand;
        /// <summary>
        /// One-shot delay used after a header context-menu press: EnableTimer starts it, and
        /// OnTimerEvent stops it before doing its work, so each enable produces a single
        /// reselection of the first row.
        /// </summary>
        readonly System.Timers.Timer _sortingTimer = new System.Timers.Timer();

        public SalesTicketMonitoringView(SalesTicketMonitoringViewModel viewModel)
        {
            // InitializeComponent must run first, because the grid fields, the expanders and the
            // "subTicketsDetailConfiguration" resource used below only exist after the XAML is
            // loaded.
            this.InitializeComponent();
            this.DataContext = viewModel;
            _viewModel = viewModel;
            // The view model gets both references before SearchCommand runs, so anything the
            // search does with its view already has them.
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            this.SalesTicketMonitoringGrid.PreviewMouseDoubleClick += SalesTicketMonitoringGrid_PreviewMouseDoubleClick;
            this.SalesTicketMonitoringGrid.PreviewMouseLeftButtonDown += SalesTicketMonitoringGrid_PreviewMouseLeftButtonDown;
               this.SalesTicketMonitoringGrid.PreviewMouseRightButtonDown += SalesTicketMonitoringGridPreviewMouseRightButtonDown;
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
            // Interval is in milliseconds, so the first row is reselected 600 ms after the
            // context-menu press that started the timer.
            _sortingTimer.Interval = 600;
            _sortingTimer.Elapsed += OnTimerEvent;
            
            this.PreviewKeyDown += SalesTicketMonitoringViewPreviewKeyDown;
            viewModel.SearchCommand.Execute(null);

            // Bind the DetailConfigurations columns with the MainGrid columns.
            SetDetailConfigurations();

        }
               

        public override ViewModelBase Model
        {
            get
            {
                // Returns null when the DataContext is not a ViewModelBase.
                return this.DataContext as ViewModelBase;
            }
            set
            {
                this.DataContext = value;
            }
        }
        public override ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            // The setter ignores the value, so callers always get the command created in the
            // constructor; the same holds for FilterCommand.
            set { }
        }
        protected void ExecuteSettingsCommand(object args)
        {
            settingexpander.ToggleExpansion();

        }
        protected void ExecuteFilterCommand(object args)
        {
            filter_expander.ToggleExpansion();
        }

        public override ICommand FilterCommand
        {
            get { return _filterCommand; }
            set {}
        }
        public override FrameworkElement FirstFocusControl
        {
            get { return this.AutoCompleteBoxClientSymbolName; }
        }

      
        /// <summary>
        /// Makes the SubTickets detail columns follow the main grid's columns and rebuilds any
        /// details that are already expanded. Returns early if the grid has not been created.
        /// </summary>
        private void SetDetailConfigurations()
        {
            if(this.SalesTicketMonitoringGrid == null)
            {
                return;
            }
            // Clean the collection before use it.
            this.SalesTicketMonitoringGrid.DetailConfigurations.Clear();

            // Add only the DetailConfiguration that is related with the SubTickets.
            this.SalesTicketMonitoringGrid.DetailConfigurations.Add((DetailConfiguration)this.Resources["subTicketsDetailConfiguration"]);

            // Bind the DetailConfigurations columns with the MainGrid columns.
            foreach (var column in this.SalesTicketMonitoringGrid.Columns)
            {
                // Detail columns are matched to main columns by FieldName; a main column without a
                // same-named detail column gets null here and is left unbound.
                var colHdr = this.SalesTicketMonitoringGrid.DetailConfigurations["SubTickets"].Columns[column.FieldName];
                if (colHdr != null)
                {
                    // OneWayToSource makes the main column the driver: whenever its Width changes,
                    // the value is written into the matching detail column, never the other way.
                    // The two bindings below do the same for VisiblePosition and Visible, so
                    // resizing, reordering or hiding a main column is mirrored in the sub-ticket
                    // rows.
                    BindingOperations.SetBinding(column, Xceed.Wpf.DataGrid.ColumnBase.WidthProperty, new Binding()
                    {
                        Source = colHdr,
                        Path = new PropertyPath(Xceed.Wpf.DataGrid.ColumnBase.WidthProperty.Name, new object[0]),
                        Mode = BindingMode.OneWayToSource
                    });
                    BindingOperations.SetBinding(column, Xceed.Wpf.DataGrid.ColumnBase.VisiblePositionProperty, new Binding()
                    {
                        Source = colHdr,
                        Path = new PropertyPath(Xceed.Wpf.DataGrid.ColumnBase.VisiblePositionProperty.Name, new object[0]),
                        Mode = BindingMode.OneWayToSource
                    });
                    BindingOperations.SetBinding(column, Xceed.Wpf.DataGrid.ColumnBase.VisibleProperty, new Binding()
                    {
                        Source = colHdr,
                        Path = new PropertyPath(Xceed.Wpf.DataGrid.ColumnBase.VisibleProperty.Name, new object[0]),
                        Mode = BindingMode.OneWayToSource
                    });  
                }
            }

            // Raise the refresh of Sub Tickets.
            foreach (DataGridContext sgdc in new List<DataGridContext>(this.SalesTicketMonitoringGrid.GetChildContexts()))
            {
                // Collapsing and then re-expanding each open detail makes the grid regenerate it
                // with the configuration just set. The loop runs over a List copy of the child
                // contexts, so collapsing a detail does not change the sequence being enumerated.
                sgdc.ParentDataGridContext.CollapseDetails(sgdc.ParentItem);
                sgdc.ParentDataGridContext.ExpandDetails(sgdc.ParentItem);
            }
        }

        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked(object sender, EventArgs e)
        {
            // Opens the client search dialog in a modal popup centred on this view and sized to
            // the dialog; the choice comes back through dialog_DialogResultCreated.
            ClientSearchDialog itemDialog = new ClientSearchDialog { Window = Window };
            itemDialog.DialogResultCreated += dialog_DialogResultCreated;
            // The same "clientsearch" resource is read twice, once for the Arabic culture and once
            // for the English one, and both strings are handed to the popup.
            var popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("ar"), null),
               InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("en"), null),
               new Size(itemDialog.Width, itemDialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = itemDialog,
                PlacementTarget = this
            };
            popup.ShowDialog();

        }
        void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            if (sender is ClientSearchDialog)
            {
                // Confirmed holds the chosen client number; a null or empty value means nothing
                // was picked, and no lookup is started.
                string clientNumber = ((ClientSearchDialog)sender).Confirmed;

                if (!string.IsNullOrEmpty(clientNumber))
                {
                    this._viewModel.GetClientIdAsync(clientNumber);
                }
            }
        }

        private void ActivateSuspendButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Starts from the clicked element's parent and climbs to the root. The loop does not
            // stop at the first match, so each enclosing DataRow whose DataContext is a Ticket is
            // passed to the command in turn, innermost first. The five handlers below use the same
            // walk with a different command.
            for (DependencyObject depObj = VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject); depObj != null; depObj = VisualTreeHelper.GetParent(depObj))
            {
                if (depObj is DataRow)
                {
                    if ((depObj as DataRow).DataContext is Ticket)
                        this._viewModel.ActivateSuspendCommand.Execute((depObj as DataRow).DataContext as Ticket);
                }
            }
        }

        private void ModifyButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            for (DependencyObject depObj = VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject); depObj != null; depObj = VisualTreeHelper.GetParent(depObj))
            {
                if (depObj is DataRow)
                {
                    if ((depObj as DataRow).DataContext is Ticket)
                        this._viewModel.ModifyCommand.Execute((depObj as DataRow).DataContext as Ticket);
                }
            }
        }

        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            for (DependencyObject depObj = VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject); depObj != null; depObj = VisualTreeHelper.GetParent(depObj))
            {
                if (depObj is DataRow)
                {
                    if ((depObj as DataRow).DataContext is Ticket)
                        this._viewModel.CancelCommand.Execute((depObj as DataRow).DataContext as Ticket);
                }
            }
        }

        private void CloseButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            for (DependencyObject depObj = VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject); depObj != null; depObj = VisualTreeHelper.GetParent(depObj))
            {
                if (depObj is DataRow)
                {
                    if ((depObj as DataRow).DataContext is Ticket)
                        this._viewModel.CloseCommand.Execute((depObj as DataRow).DataContext as Ticket);
                }
            }
        }

        private void DeleteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            for (DependencyObject depObj = VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject); depObj != null; depObj = VisualTreeHelper.GetParent(depObj))
            {
                if (depObj is DataRow)
                {
                    if ((depObj as DataRow).DataContext is Ticket)
                        this._viewModel.DeleteCommand.Execute((depObj as DataRow).DataContext as Ticket);
                }
            }
        }

        private void TicketSummaryButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            for (DependencyObject depObj = VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject); depObj != null; depObj = VisualTreeHelper.GetParent(depObj))
            {
                if (depObj is DataRow)
                {
                    if ((depObj as DataRow).DataContext is Ticket)
                        this._viewModel.ViewTicketSummaryCommand.Execute((depObj as DataRow).DataContext as Ticket);
                }
            }
        }

        private void cm_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Context-menu presses only start the delay; the grid is reselected later in
            // OnTimerEvent, after the menu action has had 600 ms to take effect.
            EnableTimer();

        }
        public void EnableTimer()
        {
            _sortingTimer.Enabled = true;

        }
        private void OnTimerEvent(object sender, EventArgs e)
        {
            // Disabled at once so the event fires only once for each EnableTimer call.
            _sortingTimer.Enabled = false;
            try
            {
                if (this.SalesTicketMonitoringGrid != null)
                {
                    // Elapsed on a System.Timers.Timer is raised on a thread-pool thread, so the
                    // grid is read and changed through its Dispatcher. Invoke blocks until the UI
                    // thread has run the action, and any exception it throws reaches the catch
                    // below.
                    this.SalesTicketMonitoringGrid.Dispatcher.Invoke(new Action(
                                            () =>
                                            {
                                                if (this.SalesTicketMonitoringGrid.Items.Count > 0)

                                                {
                                                    // With at least one item present, CurrentItem,
                                                    // SelectedIndex and the scroll position are all set
                                                    // to the first row. For example, after re-sorting 20
                                                    // tickets, whichever ticket is now first becomes
                                                    // current and is scrolled into view.
                                                    this.SalesTicketMonitoringGrid.CurrentItem = this.SalesTicketMonitoringGrid.Items[0];
                                                    this.SalesTicketMonitoringGrid.SelectedIndex = 0;
                                                    if (this.SalesTicketMonitoringGrid.Items[0] != null)
                                            this.SalesTicketMonitoringGrid.BringItemIntoView(this.SalesTicketMonitoringGrid.Items[0]);
                                                }
                                            }));
                }

            }
            catch (Exception ex)
            {
                // Failures are passed to the shared infrastructure handler rather than escaping on
                // the timer thread.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private void SalesTicketMonitoringGridPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike the button handlers, this walk starts at the original source itself and stops
            // at the first DataCell. The grid raising the event maps that cell back to its item,
            // which becomes SelectedTicket if it is a Ticket, or null otherwise. The element whose
            // parent is null is never tested.
            for (DependencyObject depObj = e.OriginalSource as DependencyObject; VisualTreeHelper.GetParent(depObj) != null; depObj = VisualTreeHelper.GetParent(depObj))
            {
                if (depObj is DataCell)
                {
                    _viewModel.SelectedTicket = (e.Source as DataGridControl).GetItemFromContainer(depObj) as Ticket;
                    return;
                }
            }
        }

        private void SalesTicketMonitoringGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            for (DependencyObject depObj = e.OriginalSource as DependencyObject; VisualTreeHelper.GetParent(depObj) != null; depObj = VisualTreeHelper.GetParent(depObj))
                if (depObj is DataCell)
                {
                    // The grid's CurrentItem is preferred; the item behind the double-clicked cell
                    // is used only when CurrentItem is not a Ticket. The result, possibly null,
                    // goes to DoubleClickActions.
                    var selectedTicket = (e.Source as DataGridControl).CurrentItem as Ticket;

                    if (selectedTicket == null)
                        selectedTicket = (e.Source as DataGridControl).GetItemFromContainer(depObj) as Ticket;

                    _viewModel.DoubleClickActions(selectedTicket);                        
                    return;
                }
        }

        private void SalesTicketMonitoringViewPreviewKeyDown(Object sender, KeyEventArgs e)
        {
            // Modifiers must equal Alt exactly, so Alt+Shift+D does not match. The D key is read
            // from the live keyboard state rather than from the event's key.
            if (System.Windows.Input.Keyboard.Modifiers == ModifierKeys.Alt && System.Windows.Input.Keyboard.IsKeyDown(Key.D))
            {
                // Each Ticket row above the focused element is assigned in turn, innermost first,
                // so the outermost Ticket row is the one left in SelectedTicket.
                for (DependencyObject depObj = VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject); depObj != null; depObj = VisualTreeHelper.GetParent(depObj))
                {
                    if (depObj is DataRow)
                    {
                        if ((depObj as DataRow).DataContext is Ticket)
                        {
                            _viewModel.SelectedTicket = (depObj as DataRow).DataContext as Ticket;
                        }
                    }
                }

            }
        }

        private void SalesTicketMonitoringGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The same full ancestor walk as the button handlers: nested Ticket rows are assigned
            // innermost first, and the last assignment is the one that remains.
            for (DependencyObject depObj = VisualTreeHelper.GetParent(e.OriginalSource as DependencyObject); depObj != null; depObj = VisualTreeHelper.GetParent(depObj))
            {
                if (depObj is DataRow)
                {
                    if ((depObj as DataRow).DataContext is Ticket)
                    {
                        _viewModel.SelectedTicket = (depObj as DataRow).DataContext as Ticket;
                    }
                }
            }
        }

        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            // A font change alters text height, so the rows are re-fitted; font size changes do
            // the same below.
            SalesTicketMonitoringGrid.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            SalesTicketMonitoringGrid.RowAutoFit();
        }

        private void CalculateVWAPPriceImagePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The VWAP price and market volume calculations, and the outstanding-orders check box,
            // are carried out entirely by the view model; these handlers only forward the click.
            _viewModel.CalculateVWAPPrice();
        }

        private void CalculateVWAPMarketVolumeImagePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _viewModel.CalculateVWAPMarketVolume();
        }

        private void ChkOutsandingOrders_Clicked(object sender, RoutedEventArgs e)
        {
            _viewModel.ChkOutstandingOrdersClickedHandler();
        }
    }
}

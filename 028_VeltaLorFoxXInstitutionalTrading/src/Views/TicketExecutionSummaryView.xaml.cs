/*
 * Code-behind for an order-ticket execution summary screen that passes nearly all work to a
 * TicketExecutionSummaryViewModel and keeps only UI wiring here. The constructor links the view
 * and view model in both directions, sets the view model as DataContext, and hooks grid
 * double-clicks, tab changes, the F9 key and a command binding. Grid and button events call
 * view-model methods to modify, activate or cancel orders, while the filter and settings commands
 * only toggle expanders. Checkbox handlers push check state onto each order in the view model's
 * Orders list, and FirstFocusControl picks the first focus target from ticket state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.DataGrid;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.HiddenExpander;
using VeltaLor.Infrastructure.Controls.Grid;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure.Controls.AutoCompleteBox;
using VeltaLor.Infrastructure.Controls.FoxXamColorPicker;
using VeltaLor.Infrastructure.Controls.FoxCommenSettingsControl;
using Infragistics.Windows.Editors;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Views
{
    /// <summary>
    /// Interaction logic for TicketExecutionSummaryView.xaml
    /// </summary>
    public partial class TicketExecutionSummaryView : FoxViewBase
    {


        public const string FunctionCode = "FOXX20205";
        public const bool IsOnlineOnly = true;

        /// <summary>
        /// Built once in the constructor and returned by FilterCommand; invoking it runs
        /// ExecuteFilterCommand.
        /// </summary>
        readonly DelegateCommand<object> _filterCommand;
        readonly TicketExecutionSummaryViewModel _viewModel;
        /// <summary>
        /// Built once in the constructor and returned by SettingsCommand; invoking it toggles the
        /// settings expander.
        /// </summary>
        readonly DelegateCommand<object> _settingsCommand;

        #region Ctor

        public TicketExecutionSummaryView(TicketExecutionSummaryViewModel viewModel)
        {
            InitializeComponent();
            Focusable = true;
            _viewModel = viewModel;
            // The view model receives this view as both View and OwnerView, so it can reach
            // controls such as the order generation views and their focus targets.
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            DataContext = viewModel;
            // This is a preview (tunnelling) event, so the handler sees the double-click before
            // the grid's own cells process it.
            MaintainOrderGrid.PreviewMouseDoubleClick += MaintainOrderGrid_PreviewMouseDoubleClick;
            var cb = new CommandBinding(_viewModel.ActivateSuspendUICommand);
            // CanExecute is always set to true, so the activate/suspend command stays enabled
            // within this view's scope whatever the order state.
            cb.CanExecute += new CanExecuteRoutedEventHandler(ActivateSuspendBinding_CanExecute);
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
            CommandBindings.Add(cb);
            subTicketSummaryTabctrl.SelectionChanged += subTicketSummaryTabctrl_SelectionChanged;
            // PreviewKeyDown tunnels down from the view, so F9 is caught here before any focused
            // child control sees it.
            PreviewKeyDown += MaintainOrderViewPreviewKeyDown;

        }

        /// <summary>
        /// SelectionChanged is a routed event, so it also bubbles up from ComboBoxes or grids
        /// inside the tabs; the TabItem check on the added item filters those out.
        /// </summary>
        private void subTicketSummaryTabctrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Focus is moved in a deferred dispatcher call so that it runs after the tab switch
            // has finished. Because the action runs later, its exceptions are caught inside it and
            // passed to the infrastructure handler rather than reaching this event.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (e.AddedItems != null && e.AddedItems.Count > 0 && e.AddedItems[0] is TabItem)
                    {
                        // This matches on each TabItem's TabIndex property, not its position: 0
                        // focuses the master order generation view's first control, 1 focuses the
                        // sub-ticket search box, and any other value leaves focus unchanged.
                        if ((e.AddedItems[0] as TabItem).TabIndex == 0)
                            _viewModel.MasterOrderGenerationView.FirstFocusControl.Focus();
                        else if ((e.AddedItems[0] as TabItem).TabIndex == 1)
                            AutoCompleteBoxSubTicketsSearch.Focus();
                    }
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }));

        }

        void MaintainOrderViewPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F9 opens the cancellation dialog only when the view model's cancel check passes;
            // marking the event handled stops the key from reaching child controls.
            if (e.Key == Key.F9 && _viewModel.CanExcudeCancel(null))
            {
                _viewModel.ShowCancelationDialog();
                e.Handled = true;
            }

        }

        /// <summary>
        /// This Method is used to modifiy the order when double clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MaintainOrderGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The walk goes up the visual tree from the element actually clicked. Only a click
            // inside a DataCell, when the grid's current item is an OrderDetails, opens the order
            // for modification, so double-clicks on headers or empty grid space do nothing.
            DependencyObject ParentObject = e.OriginalSource as DependencyObject;

            // The loop stops at the root, which is itself never tested; break ends the walk at the
            // first matching DataCell, so the order opens once.
            while (VisualTreeHelper.GetParent(ParentObject) != null)
            {
                OrderDetails item = (e.Source as Xceed.Wpf.DataGrid.DataGridControl).CurrentItem as OrderDetails;
                if (ParentObject is DataCell && item != null)
                {
                    _viewModel.OpenOrderEntryToModifyOrder();
                    break;
                }
                ParentObject = VisualTreeHelper.GetParent(ParentObject);
            }

        }

        #endregion

        #region Methods

        static void ActivateSuspendBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// This method will expand the filter settings
        /// </summary>
        /// <param name="args"></param>
        void ExecuteFilterCommand(Object args)
        {
            // Each call flips both the filter expander and the grid's group-by header, so repeated
            // calls toggle them together.
            expander1.ToggleExpansion();

            MaintainOrderGrid.ToggleGroupByHeader();

        }

        #endregion

        #region Private Properties


        public override ViewModelBase Model
        {
            get
            {
                // Returns null when the DataContext is not a ViewModelBase; the setter only
                // forwards to the base class.
                return this.DataContext as ViewModelBase;
            }
            set
            {
                base.Model = value;
            }
        }

        public override ICommand FilterCommand
        {
            get { return _filterCommand; }
            set
            {
            }

        }

        #endregion

        /// <summary>
        /// Called when Modify button is clicked to edit the selected order from the Grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModifyButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.OpenOrderEntryToModifyOrder();
        }

        /// <summary>
        /// Called when the Activate button is Clicked from the User Interface
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivateSuspendButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.ActivateOrder();
        }

        /// <summary>
        /// Called when the Cancel is clicked from the User Interface
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.ShowCancelationDialog();
        }

        protected void ExecuteSettingsCommand(Object args)
        {
            settingexpander.ToggleExpansion();
        }
        public override ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            set
            {
            }

        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The checked radio button's Content becomes the selected ticket order type (null if
            // it is not a BaseBusiness), and choosing a type clears the select-all flag.
            _viewModel.SelectedTicketOrderType = (sender as RadioButton).Content as BaseBusiness;
            _viewModel.IsAllSelected = false;
        }

        /// <summary>
        /// The First Control to Gain focus of the view
        /// </summary>
        public override FrameworkElement FirstFocusControl
        {
            get
            {
                // Checks run in order: a prorated master ticket focuses the master generation
                // view's quantity box. Otherwise, when opened from a UI command with an expandable
                // order generation view, that view's quantity box gets focus. Failing both, the
                // view itself takes focus, which the constructor made focusable.
                if (_viewModel.Ticket.IsProratedMasterTicket)
                    return _viewModel.MasterOrderGenerationView.TxtQuantity;
                else if (_viewModel.IsfromUiCommand && _viewModel.ISOrderGenerationViewExpandable)
                    return _viewModel.OrderGenerationView.TxtQuantity;
                else
                    return this;
            }
        }


        /// <summary>
        /// Select all the checkboxes when the header checkbox is on clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkClick(object sender, RoutedEventArgs e)
        {
            // Applies the header checkbox state to every order in Orders, so all rows end up
            // matching it.
            if ((sender as CheckBox).IsChecked.Value)
            {
                foreach (OrderDetails order in _viewModel.Orders)
                {
                    order.IsChecked = true;
                }
            }
            else
            {
                foreach (OrderDetails order in _viewModel.Orders)
                {
                    order.IsChecked = false;
                }
            }


        }

        /// <summary>
        /// If any one of the rows was unchecked by the end user, then the header checkbox gets 
        /// unchecked automatically.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckCellClick(object sender, RoutedEventArgs e)
        {
            // This only clears the select-all flag when a row is unchecked; checking every row
            // does not set the flag back to true here.
            if (!(sender as CheckBox).IsChecked.Value)
                _viewModel.IsAllSelected = false;
        }

        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            // After a font family or size change, row heights are refitted to match the new text
            // size.
            MaintainOrderGrid.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            MaintainOrderGrid.RowAutoFit();
        }





    }
}

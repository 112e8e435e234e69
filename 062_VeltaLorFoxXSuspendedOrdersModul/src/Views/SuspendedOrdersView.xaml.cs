/*
 * Code-behind for the suspended-orders screen. It takes an injected view model, registers itself
 * as that model's owner and makes the model its data context. It binds three Alt-key routed
 * commands, approve, reject and client position, whose execute and can-execute handlers forward to
 * the view model's commands. Two toolbar delegate commands toggle the filter and settings
 * expanders. Checkbox handlers keep the view model's select-all flag and selected order in line
 * with the rows the user checks.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.SuspendedOrdersModule.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;
using Microsoft.Practices.Prism.Commands;

namespace VeltaLor.FoxX.SuspendedOrdersModule.Views
{
    /// <summary>
    /// Interaction logic for SuspendedOrdersView.xaml
    /// </summary>
    public partial class SuspendedOrdersView : FoxViewBase
    {
        #region Constructors
        /// <summary>
        /// The module's login handler matches users' function codes against this value to decide
        /// whether the view stays in their list.
        /// </summary>
        public const string FunctionCode = "FOXX20127";

        public const bool IsOnlineOnly = true;

        private ICommand _filterCommand;
        private ICommand _settingsCommand;


        #region Constructors

        /// <summary>
        /// InitializeComponent runs first so that named elements such as the grid and expanders
        /// exist. The model is attached before the commands are wired, because every handler
        /// reaches it through ViewModel.
        /// </summary>
        public SuspendedOrdersView(SuspendedOrdersViewModel viewModel)
		{
			InitializeComponent();

			// Sets the owner view of the model (=this).
			viewModel.OwnerView = this;
            // ViewModel casts Model back to SuspendedOrdersViewModel, so command handlers depend
            // on this assignment.
            this.Model = viewModel;
            DataContext = viewModel;

            InitializeCommands();
        }

        private void InitializeCommands()
        {
            #region Create commands
            // Each view instance creates its own routed commands, owned by its runtime type; Alt+A
            // approves, Alt+R rejects and Alt+P gets the client position.
            var approveCommand = new RoutedUICommand("Approve", "Approve", GetType(), new InputGestureCollection { new KeyGesture(Key.A, ModifierKeys.Alt) });
			var rejectCommand = new RoutedUICommand("Reject", "Reject", GetType(), new InputGestureCollection { new KeyGesture(Key.R, ModifierKeys.Alt) });
			var getClientPositionCommand = new RoutedUICommand("GetClientPosition", "GetClientPosition", GetType(), new InputGestureCollection { new KeyGesture(Key.P, ModifierKeys.Alt) });
            
			#endregion
            #region CommandBinding
            // The bindings sit on the view itself, so the gestures work only while keyboard focus
            // is inside this view.
            CommandBindings.Add(new CommandBinding(approveCommand, ApproveOrderExecuted, CanExecuteApproveOrder));
            CommandBindings.Add(new CommandBinding(rejectCommand, RejectOrderExecuted, CanExecuteRejectOrder));
            CommandBindings.Add(new CommandBinding(getClientPositionCommand, GetClientPositionExecuted, CanExecuteGetClientPosition));
            #endregion
            #region Toolbar Commands

            // These fields back the overridable FilterCommand and SettingsCommand properties, so a
            // setter can replace the toolbar behaviour after construction.
            _filterCommand   = new DelegateCommand(ExecuteFilterCommand);
			_settingsCommand = new DelegateCommand(ExecuteSettingsCommand);
            #endregion
        }
        #endregion

        #region Event Handlers

        private void ApproveOrderExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.ApproveOrderCommand.Execute();
        }

        private void CanExecuteApproveOrder(object sender, CanExecuteRoutedEventArgs e)
        {
            // WPF's command system polls this handler, so enabling tracks the view model's
            // ApproveOrderCommand state at each query.
            e.CanExecute = ViewModel.ApproveOrderCommand.CanExecute();
        }

        private void RejectOrderExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.RejectOrderCommand.Execute();
        }

        private void CanExecuteRejectOrder(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ViewModel.RejectOrderCommand.CanExecute();
        }

        private void GetClientPositionExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.GetClientPositionCommand.Execute();
        }

        private void CanExecuteGetClientPosition(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ViewModel.GetClientPositionCommand.CanExecute();
        }
        #endregion
        #endregion

        #region Other external methods

        private void ExecuteFilterCommand()
		{
			// Each toolbar filter press flips the expander between open and closed.
			filteringexpander.ToggleExpansion();
		}

		private void ExecuteSettingsCommand()
		{
			// Each settings press flips the settings expander in the same way.
			SettingsExpander.ToggleExpansion();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the view model of this view.
		/// </summary>
		public SuspendedOrdersViewModel ViewModel
		{
			get { return Model as SuspendedOrdersViewModel; }
		}
		
		/// <summary>
		/// Gets or sets the command asociated with the FilterButton(s).
		/// </summary>
		public override ICommand FilterCommand
		{
			get { return _filterCommand; }
			set { _filterCommand = value; }
		}

		/// <summary>
		/// Gets or sets the command asociated with the SettingsButton(s).
		/// </summary>
		public override ICommand SettingsCommand
		{
			get { return _settingsCommand; }
			set { _settingsCommand = value; }
		}

		/// <summary>
		/// Gets the first control that should receive the focus when the user selects this view.
		/// </summary>
		public override FrameworkElement FirstFocusControl
		{
			// The grid receives focus when the user selects this view.
			get { return SuspendedOrdersGrid; }
		}
		#endregion

		

		#region SettingsControl Events

		private void SettingControlPropertyChanged(object sender, RoutedEventArgs e)
		{
			// Any settings change re-fits the grid's row heights, so changed display settings show
			// at once.
			SuspendedOrdersGrid.RowAutoFit();
		}
		

		#endregion
        #region Event Handlers

        private void ChkClick(object sender, RoutedEventArgs e)
        {
            // The header checkbox state is applied to every item, and can-execute is re-raised so
            // the approve and reject actions reflect the new selection.
            bool isAllSelected = (bool)(sender as CheckBox).IsChecked;
            ViewModel.HandleAllItemsSellection(isAllSelected);
            ViewModel.RaiseActionsCanExecuteCommands();
        }

        private void CheckCellClick(object sender, RoutedEventArgs e)
        {

            // Unchecking one row clears select-all at once, while checking a row asks the view
            // model whether every row is now checked; in both cases the selected order is
            // refreshed afterwards.
            if (!(bool)(sender as CheckBox).IsChecked)
            {
                ViewModel.IsAllSelected = false;
            }
            else
            {
                ViewModel.IsAllSelected = ViewModel.ValidateIsAllSelected();
            }
            ViewModel.UpdateSelectedOrder();
        }

        #endregion
    }




}

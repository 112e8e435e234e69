/*
 * Code-behind for the two-list symbol picker: buttons and double clicks move the selected symbols
 * between the view model's source and destination lists, and the filter box pushes its text into
 * the view model on each change. Each move loop takes the current selection one item at a time
 * until the view model reports that nothing is selected. After every item it raises the OK
 * command's can-execute change. Moves back to the source list go through the view model's
 * AddToSourceFilterationSymbols instead of a plain Add. The ViewModel property must be set before
 * any handler runs, because each handler dereferences it.
 */
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.HistoryExportationModule.ViewModel;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.HistoryExportationModule.Views
{
    public partial class SymbolSearchSettings : FoxViewBase
    {
        private SymbolSearchSettingsViewModel _viewModel;
        public SymbolSearchSettings()
        {
            this.InitializeComponent();
            // Hooked here so the filter updates on every text change.
            this.FilterTextBox.TextChanged += FilterTextBox_TextChanged;
        }

        public override ViewModelBase Model { get { return DataContext as ViewModelBase; } set { DataContext = value; } }

        public SymbolSearchSettingsViewModel ViewModel {
            set {
                // Also gives the view model a back-reference to this control.
                _viewModel = value;
                _viewModel.View = this;
                this.DataContext = _viewModel;
            }
            get {
                return _viewModel;
            }
        }

        private void Butt_moveright_Click(object sender, RoutedEventArgs e)
        {
            // The loop stops only when SelectedSourceSymbol reads null, so removing the item from
            // the source list must clear or move that selection, or the loop never ends.
            while (_viewModel.SelectedSourceSymbol != null)
            {
                // The item is added before it is removed, so the selection is read twice while it
                // still points at the same symbol.
                _viewModel.DestinationFilterationSymbols.Add(_viewModel.SelectedSourceSymbol);
                _viewModel.SourceFilterationSymbols.Remove(_viewModel.SelectedSourceSymbol);
                // Raised after each item so the OK button re-checks its state after every change
                // to the lists.
                _viewModel.OkCommand.RaiseCanExecuteChanged();
            }
        }

        private void Butt_MoveRightAll_Click(object sender, RoutedEventArgs e)
        {
            // Selecting everything first turns the loop below into a move of the whole source
            // list.
            this.lstsource.SelectAll();
            while (_viewModel.SelectedSourceSymbol != null)
            {
                _viewModel.DestinationFilterationSymbols.Add(_viewModel.SelectedSourceSymbol);
                _viewModel.SourceFilterationSymbols.Remove(_viewModel.SelectedSourceSymbol);
                _viewModel.OkCommand.RaiseCanExecuteChanged();
            }
        }

        private void Butt_MoveLeft_Click(object sender, RoutedEventArgs e)
        {
            while (_viewModel.SelectedDestinationSymbol != null)
            {

                // Goes back through the view-model method rather than a direct Add to the source
                // list.
                _viewModel.AddToSourceFilterationSymbols(_viewModel.SelectedDestinationSymbol);
                _viewModel.DestinationFilterationSymbols.Remove(_viewModel.SelectedDestinationSymbol);
                _viewModel.OkCommand.RaiseCanExecuteChanged();
            }
        }

        private void Butt_MoveLeftAll_Click(object sender, RoutedEventArgs e)
        {
            // Selects every destination item so the loop empties that list.
            this.lstDestination.SelectAll();
            while (_viewModel.SelectedDestinationSymbol != null)
            {

                _viewModel.AddToSourceFilterationSymbols(_viewModel.SelectedDestinationSymbol);
                _viewModel.DestinationFilterationSymbols.Remove(_viewModel.SelectedDestinationSymbol);
                _viewModel.OkCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// A double click performs the same move as the right-arrow button.
        /// </summary>
        private void lstsource_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            while (_viewModel.SelectedSourceSymbol != null)
            {
                _viewModel.DestinationFilterationSymbols.Add(_viewModel.SelectedSourceSymbol);
                _viewModel.SourceFilterationSymbols.Remove(_viewModel.SelectedSourceSymbol);
                _viewModel.OkCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// A double click performs the same move as the left-arrow button.
        /// </summary>
        private void lstDestination_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            while (_viewModel.SelectedDestinationSymbol != null)
            {

                _viewModel.AddToSourceFilterationSymbols(_viewModel.SelectedDestinationSymbol);
                _viewModel.DestinationFilterationSymbols.Remove(_viewModel.SelectedDestinationSymbol);
                _viewModel.OkCommand.RaiseCanExecuteChanged();
            }
        }

        private void FilterTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The type check guards the cast, and the filter receives whatever text the box
            // currently holds.
            if (sender is TextBox)
            {
                _viewModel.FilterText = (sender as TextBox).Text;
            }
        }
    }
}

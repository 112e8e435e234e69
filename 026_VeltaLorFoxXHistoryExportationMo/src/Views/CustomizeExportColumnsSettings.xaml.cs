/*
 * Moves export columns between the view model's source and destination collections when the arrow
 * buttons are clicked or a list is double-clicked. Each handler loops while that list's bound
 * selected column is non-null, adding it to one collection and removing it from the other.
 * Removing the selected item from a list also removes it from that list's selection, so the bound
 * property moves to the next selected item and finally to null, which ends the loop. After every
 * move, ApplyCommand is told to re-query, so the OK button bound to it can update whether it is
 * enabled.
 */
using Microsoft.Practices.Prism.Commands;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.HistoryExportationModule.ViewModel;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.HistoryExportationModule.Views
{
    /// <summary>
    /// Interaction logic for CustomizeExportColumnsSettings.xaml
    /// </summary>
    public partial class CustomizeExportColumnsSettings : FoxViewBase
    {
        #region Global Variables

        /// <summary>
        /// Holds the view model the handlers act on. Only the ViewModel setter assigns it, so that
        /// setter must run before any button is clicked.
        /// </summary>
        private CustomizeExportColumnsSettingsViewModel _viewModel = null;

        #endregion  //Global Variables

        #region Constructors
        public CustomizeExportColumnsSettings()
        {
            InitializeComponent();
        }
        #endregion  //Constructors

        #region Properties
        /// <summary>
        /// Reads and writes DataContext directly without touching _viewModel, so assigning through
        /// Model alone leaves the handlers without a view model.
        /// </summary>
        public override ViewModelBase Model
        {
            get { return DataContext as ViewModelBase; }
            set { DataContext = value; }
        }
        public CustomizeExportColumnsSettingsViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
            set
            {
                _viewModel = value;
                // The value must not be null, because its View is set here. The view model gets a
                // back-reference to this view before it becomes the binding source.
                _viewModel.View = this;
                this.DataContext = _viewModel;
            }
        }

        #endregion  //Properties

        #region Event Handlers
        private void Butt_moveright_Click(object sender, RoutedEventArgs e)
        {
            while (_viewModel.SelectedSourceColumn != null)
            {
                _viewModel.DestinationFilterationColumns.Add(_viewModel.SelectedSourceColumn);
                _viewModel.SourceFilterationColumns.Remove(_viewModel.SelectedSourceColumn);
                _viewModel.ApplyCommand.RaiseCanExecuteChanged();
            }
        }
        private void Butt_MoveRightAll_Click(object sender, RoutedEventArgs e)
        {
            // Selecting everything first lets the same loop used for a single move drain the whole
            // source list.
            lstsource.SelectAll();
            while (_viewModel.SelectedSourceColumn != null)
            {
                _viewModel.DestinationFilterationColumns.Add(_viewModel.SelectedSourceColumn);
                _viewModel.SourceFilterationColumns.Remove(_viewModel.SelectedSourceColumn);
                _viewModel.ApplyCommand.RaiseCanExecuteChanged();
            }
        }
        private void Butt_MoveLeft_Click(object sender, RoutedEventArgs e)
        {
            while (_viewModel.SelectedDestinationColumn != null)
            {
                // Adds the column only when source does not already hold it, so it is not listed
                // twice there. Destination loses it either way.
                if (!_viewModel.SourceFilterationColumns.Contains(_viewModel.SelectedDestinationColumn))
                {
                    _viewModel.SourceFilterationColumns.Add(_viewModel.SelectedDestinationColumn);
                }
                _viewModel.DestinationFilterationColumns.Remove(_viewModel.SelectedDestinationColumn);
                _viewModel.ApplyCommand.RaiseCanExecuteChanged();
            }
        }
        private void Butt_MoveLeftAll_Click(object sender, RoutedEventArgs e)
        {
            lstDestination.SelectAll();
            while (_viewModel.SelectedDestinationColumn != null)
            {
                _viewModel.SourceFilterationColumns.Add(_viewModel.SelectedDestinationColumn);
                _viewModel.DestinationFilterationColumns.Remove(_viewModel.SelectedDestinationColumn);
                _viewModel.ApplyCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Moves every selected source column, not just the one under the pointer, because the loop
        /// drains the whole selection.
        /// </summary>
        private void lstsource_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            while (_viewModel.SelectedSourceColumn != null)
            {
                _viewModel.DestinationFilterationColumns.Add(_viewModel.SelectedSourceColumn);
                _viewModel.SourceFilterationColumns.Remove(_viewModel.SelectedSourceColumn);
                _viewModel.ApplyCommand.RaiseCanExecuteChanged();
            }
        }

        private void lstDestination_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            while (_viewModel.SelectedDestinationColumn != null)
            {
                _viewModel.SourceFilterationColumns.Add(_viewModel.SelectedDestinationColumn);
                _viewModel.DestinationFilterationColumns.Remove(_viewModel.SelectedDestinationColumn);
                _viewModel.ApplyCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion  //Event Handlers
    }
}

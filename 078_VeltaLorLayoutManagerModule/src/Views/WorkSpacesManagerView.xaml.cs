/*
 * Hosts the workspace list and its action buttons, takes the view model through the constructor,
 * links it back to this view and makes it the data context. When the list selection changes, it
 * asks the delete, rename and set-as-default commands to re-check whether they can run, so their
 * bound buttons enable or disable. It supplies no settings, filter or link commands.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LayoutManagerModule.ViewModels;

namespace VeltaLor.LayoutManagerModule.Views
{
    /// <summary>
    /// Interaction logic for WorkSpacesManagerView.xaml
    /// </summary>
    public partial class WorkSpacesManagerView : FoxViewBase, INotifyPropertyChanged
    {
        private WorkSpacesManagerViewModel _viewModel;

        public WorkSpacesManagerView(WorkSpacesManagerViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            // Gives the view model a reference back to this view before it becomes the data
            // context.
            _viewModel.View = this;
            DataContext = _viewModel;
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>The model.</value>
        public override ViewModelBase Model
        {
            // Returns null when the data context is not a ViewModelBase.
            get { return DataContext as ViewModelBase; }
            set { DataContext = value; }
        }

        public override ICommand SettingsCommand
        {
            get { return null; }
            set { }
         }

        public override ICommand FilterCommand
        {
            get { return null; }
            set { }
        }

        public override ICommand LinkCommand
        {
            get { return null; }
            set { }
        }

        private void listWorkSpaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The handler is wired in XAML, so it could run during InitializeComponent, before the
            // view model is assigned.
            if (_viewModel != null)
            {
                _viewModel.DeleteWorkSpaceCommand.RaiseCanExecuteChanged();
                _viewModel.RenameWorkSpaceCommand.RaiseCanExecuteChanged();
                _viewModel.SetAsDefaultWorkSpaceCommand.RaiseCanExecuteChanged();
            }
        }

        public string Header
        {
            // Shows the model's display name as the view's header.
            get { return Model.DisplayName; }
        }


        #region Property changed stuff
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Raised only when at least one handler is attached.
                PropertyChanged(this,
                    new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}

/*
 * Language settings page that uses the injected view model as its DataContext and gives the view
 * model a reference back to the page. Model reads from DataContext, so the settings dialog reaches
 * the LocalizationSettingsViewModel through it.
 */
#region USING_DIRECTIVES
using VeltaLor.ApplicationSettingsModule.ViewModels;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
#endregion

namespace VeltaLor.ApplicationSettingsModule.Views
{
    public partial class LocalizationSettingsView : FoxViewBase
    {
        #region Private Members
        private readonly LocalizationSettingsViewModel _viewModel; 
        #endregion

        #region Ctors
        public LocalizationSettingsView(LocalizationSettingsViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = _viewModel;
            _viewModel.View = this;
        }
        #endregion

        #region Public Properties
        public override ViewModelBase Model
        {
            get
            {
                // Returns null if DataContext is not a ViewModelBase, and the settings dialog then
                // gives this page no tab.
                return DataContext as ViewModelBase;
            }
            set
            {
                base.Model = value;
            }
        }
        #endregion 
    }
}

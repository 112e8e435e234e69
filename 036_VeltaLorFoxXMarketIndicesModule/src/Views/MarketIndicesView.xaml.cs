/*
 * Code-behind for the market indices view, linked both ways with its view model. The constructor
 * makes the view model the DataContext and gives it a reference back to this view. The view model
 * uses that reference to reach the grid and expanders when saving or restoring state. The settings
 * and filter commands toggle those expanders and the grid's group-by header. A grid selection
 * change asks the view model to refresh its context-menu commands.
 */
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.MarketIndicesModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using Xceed.Wpf.DataGrid;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.MarketIndicesModule.Views
{
    /// <summary>
    /// Interaction logic for MarketIndicesView.xaml
    /// </summary>
    public partial class MarketIndicesView : FoxViewBase
    {
        /// <summary>
        /// The model is kept in DataContext, so reading it returns whatever the DataContext
        /// currently holds if that is a ViewModelBase.
        /// </summary>
        public override ViewModelBase Model
        {
            get { return this.DataContext as ViewModelBase; }
            set { this.DataContext = value; }
        }

        public const string FunctionCode = "FOXX10140";

        public override FrameworkElement FirstFocusControl
        {
            get { return marketIndicesGrid; }
        }

        private readonly MarketIndicesViewModel _viewModel;

        private readonly DelegateCommand<object> _settingsCommand;
        /// <summary>
        /// The setter ignores assignments, so the command created in the constructor stays in use.
        /// </summary>
        public override ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            set { }
        }

        private readonly DelegateCommand<object> _filterCommand;
        public override ICommand FilterCommand
        {
            get { return _filterCommand; }
            set { }
        }

        public MarketIndicesView(MarketIndicesViewModel viewModel)
        {
            InitializeComponent();

            DataContext = viewModel;
            _viewModel = viewModel;
            // The view model needs this reference for GetStatObject, PopulateStateObject and the
            // combo rebinding on a language change.
            _viewModel.View = this;
            _viewModel.OwnerView = this;

            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
            
            marketIndicesGrid.SelectionChanged += MarketIndicesGridSelectionChanged;
        }

        protected void ExecuteSettingsCommand(object args)
        {
            settings_expander.ToggleExpansion();
        }

        protected void ExecuteFilterCommand(object args)
        {
            // The group-by header and the filtering expander are toggled together, matching
            // PopulateStateObject, which gives both the same saved value.
            marketIndicesGrid.ToggleGroupByHeader();
            filteringexpander.ToggleExpansion();
        }

        private void SettingControlSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Row heights are fitted again after a settings selection changes.
            marketIndicesGrid.RowAutoFit();
        }

        private void MarketIndicesGridSelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            _viewModel.RefreshArgs();
        }
    }
}

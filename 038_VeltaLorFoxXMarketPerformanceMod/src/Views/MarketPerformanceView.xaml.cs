/*
 * Code-behind shared by both performance screens, driven by one view model whose mode comes from
 * the MPType passed in. The constructor links view and view model in both directions, sets Indices
 * or Security mode, and may preselect an index or a symbol from the view model's own lists. The
 * filter and settings commands each toggle their expander panel. The filter command also toggles
 * the group-by header on the grid that matches the current mode.
 */
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.MarketPerformanceModule.Helpers;
using VeltaLor.FoxX.MarketPerformanceModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.MarketPerformanceModule.Views
{
    public partial class MarketPerformanceView : FoxViewBase
    {
        #region Fields
        private readonly DelegateCommand<object> _filterCommand;
        private readonly MarketPerformanceViewModel _viewModel;
        private readonly DelegateCommand<object> _settingsCommand;
        #endregion


        #region Constructors

        public MarketPerformanceView(MarketPerformanceViewModel viewModel, SymbolPriceFeedModel si, IndexFeedModel index, MPType mpType)
        {
            InitializeComponent();
            base.DataContext = viewModel;
            _viewModel = viewModel;
            
            // The view model holds a back-reference to this view under both View and OwnerView.
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            // A mode is set only when mpType is non-null and FromLoad is non-empty; otherwise
            // MPerformanceType keeps whatever value the view model already holds.
            if (mpType != null && mpType.IsIndices && !string.IsNullOrEmpty(mpType.FromLoad))
            {
                _viewModel.MPerformanceType = MarketPerformanceViewModel.MarketPerformanceType.Indices;
                // An index is preselected only when both ID and MarketID are non-empty, and the
                // lookup matches on both. Nothing is preselected if Indices has no such entry.
                if (index != null && !string.IsNullOrEmpty(index.ID) && !string.IsNullOrEmpty(index.MarketID))
                {
                    var match = _viewModel.Indices.FirstOrDefault(s => s.ID == index.ID && s.Market != null && s.Market.ID == index.MarketID);
                    if (match != null)
                        _viewModel.SelectedIndex = match;
                }
            }else if (mpType != null && !mpType.IsIndices && !string.IsNullOrEmpty(mpType.FromLoad))
            {
                _viewModel.MPerformanceType = MarketPerformanceViewModel.MarketPerformanceType.Security;
                if (si != null && !string.IsNullOrEmpty(si.ID) )
                {
                    // Symbols are matched by the ID of each symbol's price feed model; First
                    // throws if no symbol carries si.ID.
                    _viewModel.SelectedSymbol = _viewModel.Symbols.First(s => s.PriceFeedModel.ID == si.ID);
                }
            }

            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
            // The filter panel starts out open.
            filter_expander.IsExpanded = true;
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
        }

        #endregion

        #region Properties

        public override ViewModelBase Model
        {
            get { return _viewModel; }
            set { DataContext = value; }
        }

        #endregion

        #region Event Handlers
        private void btn_OpenChart_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.ExecuteChartingCommand();
        }
        /// <summary>
        /// A font change alters text height, so both grids re-fit their rows, whichever one is
        /// showing.
        /// </summary>
        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            Grid_MarketPerformance_Indices.RowAutoFit();
            Grid_MarketPerformance_Security.RowAutoFit();
        }
        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            Grid_MarketPerformance_Indices.RowAutoFit();
            Grid_MarketPerformance_Security.RowAutoFit();
        }
        #endregion

        #region FilterComand

        public override ICommand FilterCommand
        {
            get { return _filterCommand; }
        }

        public override FrameworkElement FirstFocusControl
        {
            get
            {
                if (_viewModel.IsIndices == Visibility.Collapsed)
                    return AutoCompleteBox;
                return AutoCompleteBoxUserSymbolName;
            }
        }

        protected void ExecuteFilterCommand(object args)
        {
            // Only the grid for the current mode toggles its group-by header. For example, in
            // Security mode the indices grid is left unchanged. The filter panel toggles in both
            // modes.
            if (_viewModel.MPerformanceType == MarketPerformanceViewModel.MarketPerformanceType.Indices)
            {
                Grid_MarketPerformance_Indices.ToggleGroupByHeader();
            }
            else
            {
                Grid_MarketPerformance_Security.ToggleGroupByHeader();
            }
            filter_expander.ToggleExpansion();
        }
        #endregion FilterComand


        #region SettingsCommand

        public override ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            // Assignments are ignored, so the getter always returns the command created in the
            // constructor.
            set { }
        }

        protected void ExecuteSettingsCommand(object args)
        {
            settings_expander.ToggleExpansion();
        }
        #endregion
    }
}

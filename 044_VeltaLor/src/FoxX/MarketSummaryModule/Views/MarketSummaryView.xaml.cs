/*
 * Code-behind for the market summary screen. The constructor takes the injected view model, makes
 * it the data context, hands it back-references to the view, seeds the mini chart's selection from
 * it and builds the filter command. Of the overridden base command properties, only FilterCommand
 * exposes a command, which toggles the expander; the rest return null. Keyboard focus starts on
 * the market combo box.
 */
using System.Windows.Controls;

using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.MarketSummaryModule.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.MarketSummaryModule.Views;

namespace VeltaLor.FoxX.MarketSummaryModule.Views
{
    /// <summary>
    /// Interaction logic for MarketSummmaryView.xaml
    /// </summary>
    public partial class MarketSummaryView : FoxViewBase
    {
        #region Variables
        /// <summary>
        /// Created once in the constructor and never replaced, since the FilterCommand setter
        /// discards assigned values.
        /// </summary>
        private readonly DelegateCommand<object> _filterCommand;
        private readonly MarketSummaryViewModel _viewModel;
        public const string FunctionCode = "FOXX10130";
        #endregion

        #region Constructor
        public MarketSummaryView(MarketSummaryViewModel viewModel)
        {
            
            // This must run first, because the named elements such as miniChart and expander1 only
            // exist after the XAML is loaded.
            InitializeComponent();
            _viewModel = viewModel;
            this.DataContext = viewModel;
            // The view model receives the view through both View and OwnerView.
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            // The selection is copied once at construction from the view model's current main
            // index value.
            miniChart.SelectedItem = _viewModel.SelectedmarketMainIndex;
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            
        }
        #endregion

        #region Functions
        protected void ExecuteFilterCommand(object args)
        {
            expander1.ToggleExpansion();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads the data context as a ViewModelBase, giving null if it is some other type; setting
        /// it swaps the data context but leaves _viewModel pointing at the constructor's instance.
        /// </summary>
        public override ViewModelBase Model 
        { 
            get 
            { 
                return DataContext as ViewModelBase; 
            } 
            set 
            { 
                DataContext = value; 
            } 
        }
        public System.Windows.Input.ICommand OprationsCommand
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        public override System.Windows.Input.ICommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
            set
            {
            }
        }
        public override System.Windows.Input.ICommand LinkCommand
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        public override System.Windows.Input.ICommand SettingsCommand
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// Assignments are stored through the base property, yet this getter still reports null.
        /// </summary>
        public override System.Windows.Input.ICommand SaveSettingsAsDefaultCommand 
        {
            get
            {
                return null;
            }
            set
            {
                base.SaveSettingsAsDefaultCommand = value;
            }
        }
        public override System.Windows.Input.ICommand RestoreDefaultSettingsCommand 
        {
            get
            {
                return null;
            }
            set
            {
                base.RestoreDefaultSettingsCommand = value;
            }
        }
        public override System.Windows.Input.ICommand ResetSettingsCommand 
        {
            get
            {
                return null;
            }
            set
            {
                base.ResetSettingsCommand = value;
            }
        }
        /// <summary>
        /// Focus starts on combomarket, the element named in the XAML.
        /// </summary>
        public override System.Windows.FrameworkElement FirstFocusControl
        {
            get
            {
                return combomarket;
            }
        }
        #endregion
    }
}

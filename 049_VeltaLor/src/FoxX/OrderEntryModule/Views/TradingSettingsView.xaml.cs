/*
 * Binds the trading settings view to its injected view model, setting the data context and giving
 * the view model a reference back to this view.
 */
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.Views
{
    public partial class TradingSettingsView 
    {
        public TradingSettingsView(TradingSettingsViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = _viewModel;
            _viewModel.View = this;
        }

        /// <summary>
        /// The getter reads DataContext, not the value the setter passes to the base, and yields
        /// null when DataContext is not a ViewModelBase.
        /// </summary>
        public override ViewModelBase Model
        {
            get { return DataContext as ViewModelBase; }
            set { base.Model = value; }
        }

        private readonly TradingSettingsViewModel _viewModel;
    }
}

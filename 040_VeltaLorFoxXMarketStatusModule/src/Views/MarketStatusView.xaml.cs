/*
 * Code-behind for the market status view. The constructor loads the XAML, sets the injected view
 * model as data context, and gives the view model a reference back to this view, which it uses for
 * dispatching and layout metadata.
 */
using System.Windows.Controls;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.MarketStatusModule.ViewModels;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using System.Windows;


namespace VeltaLor.FoxX.MarketStatusModule.Views
{
    /// <summary>
    /// Interaction logic for MarketStatusView.xaml
    /// </summary>
    public partial class MarketStatusView : FoxViewBase
    {
        public const string FunctionCode = "FOXX10105";
        MarketStatusViewModel _viewModel;
        IWindowsManagerService _windowsManagerService;
        
        public MarketStatusView(MarketStatusViewModel viewModel, IWindowsManagerService windowsManagerService)
        {
            InitializeComponent();
            DataContext = viewModel;
            _viewModel = viewModel;
            _windowsManagerService = windowsManagerService; 
            _viewModel.View = this;
            _viewModel.OwnerView = this;
        }
        /// <summary>
        /// Model reads and writes through DataContext, so replacing it rebinds the view.
        /// </summary>
        public override ViewModelBase Model
        {
            get { return DataContext as ViewModelBase; }
            set { DataContext = value; }
        }

    }
}

using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.TradingInfrastructure.Dialogs
{
    /// <summary>
    /// Interaction logic for GroupActionsResultGrid.xaml
    /// </summary>
    public partial class GroupActionsResultGrid
    {
        private readonly GroupActionResultGridViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupActionsResultGrid"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public GroupActionsResultGrid(GroupActionResultGridViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = _viewModel;
            _viewModel.View = this;
            _viewModel.OwnerView = this;
        }
    }
}

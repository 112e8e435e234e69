using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels.SubTicketsModificationGrid;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Views.SubTicketsModificationGrid
{
    /// <summary>
    /// Interaction logic for SubTicketModificationGridView.xaml
    /// </summary>
    public partial class SubTicketModificationGridView : FoxViewBase
    {
        public SubTicketModificationGridView(SubTicketsModificationGridViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.View = this;
            viewModel.OwnerView = this;
        }

        public override ViewModelBase Model
        {
            get { return DataContext as ViewModelBase; }
            set { base.Model = value; }
        }
    }
}

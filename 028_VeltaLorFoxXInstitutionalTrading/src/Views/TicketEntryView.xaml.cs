using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Views
{
    /// <summary>
    /// Interaction logic for TicketEntryView.xaml
    /// </summary>
    public partial class TicketEntryView : FoxViewBase
    {
        public const string FunctionCode = "FOXX20210";
        public const bool IsOnlineOnly = true;

        public TicketEntryView(TicketEntryViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.OwnerView = this;
            viewModel.View = this;
        }

        public override ViewModelBase Model
        {
            get { return DataContext as ViewModelBase; }
            set { base.Model = value; }
        }
    }
}

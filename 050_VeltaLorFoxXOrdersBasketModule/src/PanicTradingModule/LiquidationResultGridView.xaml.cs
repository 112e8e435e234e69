/*
 * Result grid of a basket submit or simulation; its Model is the LiquidationResultGridViewModel
 * handed in by the container.
 */
using VeltaLor.FoxX.PanicTradingModule.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.PanicTradingModule.Views
{
    public partial class LiquidationResultGridView : FoxViewBase
    {
        public LiquidationResultGridView(LiquidationResultGridViewModel viewModel)
        {
            InitializeComponent();

            viewModel.OwnerView = this;
            Model = viewModel;
        }
    }
}

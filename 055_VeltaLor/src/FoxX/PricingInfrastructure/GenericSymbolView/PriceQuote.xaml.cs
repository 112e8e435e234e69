/*
 * Code-behind for the price quote view: the live prices of one symbol. The constructor loads the
 * XAML layout and sets the injected view model as the data context; whoever opens the view then
 * sets the model's SymbolInfo.
 */
using VeltaLor.FoxX.PricingInfrastructure.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.PricingInfrastructure.GenericSymbolView
{
    /// <summary>
    /// Interaction logic for PriceQuote.xaml
    /// </summary>
    public partial class PriceQuote : FoxViewBase
    {
        private readonly PriceQuoteViewModel _viewModel;

        public PriceQuote(PriceQuoteViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            _viewModel.OwnerView = this;
            DataContext = _viewModel;
        }
    }
}

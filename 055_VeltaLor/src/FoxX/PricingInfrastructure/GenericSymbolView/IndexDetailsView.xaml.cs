/*
 * Code-behind for the index summary view. The constructor loads the XAML layout, sets the injected
 * view model as the data context, and then gives the model a reference back to this view through
 * its View property.
 */
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.PricingInfrastructure.ViewModels;
using VeltaLor.Infrastructure;
using System.Windows.Controls;
using VeltaLor.FoxX.PricingInfrastructure.Navigation.CommandArgs;
using System.Windows;
using System.Windows.Threading;

namespace VeltaLor.FoxX.PricingInfrastructure.GenericSymbolView
{
    /// <summary>
    /// Interaction logic for IndexDetailsView.xaml
    /// </summary>
    public partial class IndexDetailsView : FoxViewBase
    {
        #region Variables
        public const string FunctionCode = "FOXX10140";

        private readonly IndexDetailsViewModel _viewModel;
        #endregion
        public IndexDetailsView(IndexDetailsViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            this.DataContext = _viewModel;
            _viewModel.View = this;
        }
    }
}

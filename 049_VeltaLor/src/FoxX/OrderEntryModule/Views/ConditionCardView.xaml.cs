/*
 * A WPF card view that binds to either an order-entry view model or its detailed counterpart,
 * depending on which constructor is called, and then switches validation on for that model. Each
 * instance sets only one of the two fields; the other stays null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;

namespace VeltaLor.FoxX.OrderEntryModule.Views
{
    /// <summary>
    /// Interaction logic for ConditionCardView.xaml
    /// </summary>
    public partial class ConditionCardView : UserControl
    {
        private OrderEntryViewModel _viewModelOE;
        private DetailedOrderEntryViewModel _viewModelDOE;

        public ConditionCardView(OrderEntryViewModel viewModel)
        {
            // The DataContext is assigned before InitializeComponent, so bindings created while
            // the XAML loads already see this model.
            this.DataContext = viewModel;
            InitializeComponent();
            _viewModelOE = viewModel;
            // Validation is enabled only after the view has been built.
            _viewModelOE.CanValidate = true;
        }
        public ConditionCardView(DetailedOrderEntryViewModel viewModel)
        {
            this.DataContext = viewModel;
            InitializeComponent();
            _viewModelDOE = viewModel;
            _viewModelDOE.CanValidate = true;
        }
    }
}

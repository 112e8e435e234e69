/*
 * Code-behind that binds a ConditionalOrderViewModel as data context, gives the model a reference
 * back to this control and enables its validation.
 */
using System.Windows.Controls;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;

namespace VeltaLor.FoxX.OrderEntryModule.Views
{
	/// <summary>
	/// Interaction logic for ExpressionUserControl.xaml
	/// </summary>
	public partial class ExpressionUserControl : UserControl
	{
		private ConditionalOrderViewModel _viewModel;

		public ExpressionUserControl(ConditionalOrderViewModel viewModel)
		{
			DataContext = viewModel;
			InitializeComponent();
			_viewModel = viewModel;
			_viewModel.View = this;
			_viewModel.CanValidate = true;
		}
	}
}

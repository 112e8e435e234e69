using System.Windows.Controls;

using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.ChartingInfrastructure.Controls
{
	/// <summary>
	/// A small chart of the selected index's ticks.
	/// </summary>
	public partial class MiniChartsView : UserControl
	{
		public MiniChartsView()
		{
			InitializeComponent();
			ViewModel = new MiniChartsViewModel(chart);
			DataContext = ViewModel;
		}

		public MiniChartsViewModel ViewModel { get; private set; }

		public AutoCompleSearchableBase SelectedItem
		{
			get { return ViewModel.SelectedItem; }
			set { ViewModel.SelectedItem = value; }
		}
	}
}

using System.ComponentModel;

using ModulusFE;

using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.ChartingInfrastructure.Controls
{
	public class MiniChartsViewModel : ViewModelBase
	{
		private readonly StockChartX _chart;
		private readonly TickChartAppender _appender;
		private AutoCompleSearchableBase _selectedItem;
		private ITickItem _tickItem;

		public MiniChartsViewModel(StockChartX chart)
		{
			_chart = chart;
			_appender = new TickChartAppender(chart);
		}

		public AutoCompleSearchableBase SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				Release();
				_selectedItem = value;
				var index = value as Index;
				_tickItem = index != null ? index.IndexFeedModel : null;
				if (_tickItem != null)
				{
					_chart.AddOHLCSeries(_tickItem.Symbol, _chart.AddChartPanel().Index);
					((INotifyPropertyChanged)_tickItem).PropertyChanged += TickItemPropertyChanged;
				}
				OnPropertyChanged("SelectedItem");
			}
		}

		private void TickItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IndexCurrentValue")
				_appender.AppendValue(_tickItem);
		}

		private void Release()
		{
			if (_tickItem != null)
				((INotifyPropertyChanged)_tickItem).PropertyChanged -= TickItemPropertyChanged;
			_chart.ClearAll();
			_appender.ClearOpenPrices();
		}

		public override void ViewClosing()
		{
			Release();
			base.ViewClosing();
		}
	}
}

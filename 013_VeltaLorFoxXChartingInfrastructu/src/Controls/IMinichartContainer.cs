using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.ChartingInfrastructure.Controls
{
	public interface IMinichartContainer
	{
		AutoCompleSearchableBase MiniChartSelectedItem { get; }
	}
}

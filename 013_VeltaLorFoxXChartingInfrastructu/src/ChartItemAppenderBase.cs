/*
 * Keeps the first price recorded per symbol and, when the chart has a "<symbol>.Comparison"
 * series, appends each tick's percent change from that price. Subclasses do the chart appends and
 * must record the price first.
 */
using System.Collections.Generic;

using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.ChartingInfrastructure
{
	public abstract class ChartItemAppenderBase
	{
		protected Dictionary<string, decimal> _openPrices = new Dictionary<string, decimal>();

		public abstract void AppendValue(ITickItem dataItem);

		public void ClearOpenPrices()
		{
			_openPrices.Clear();
		}

		protected void AddComparisonValues(ModulusFE.StockChartX stockChartX, ITickItem dataItem)
		{
			var serie = stockChartX.GetSeriesByName(dataItem.Symbol + ".Comparison");
			// The open price is read before the series check, so a symbol must already be in
			// _openPrices. Example: open 50 and price 51 give (51 - 50) * 100 / 50 = 2.
			var openPrice = _openPrices[dataItem.Symbol];
			if (serie != null)
				stockChartX.AppendValue(dataItem.Symbol + ".Comparison", dataItem.TimeStamp, (double?)((dataItem.Price - openPrice) * 100 / openPrice));
		}
	}
}

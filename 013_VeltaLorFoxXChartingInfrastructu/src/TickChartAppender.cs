/*
 * Feeds raw ticks into a StockChartX set up to compress them into time-based OHLC bars. When the
 * tick append reports no series, it falls back to a single-value series, and it updates the
 * percent comparison series after either path.
 */
using System;

using ModulusFE;

using ModulusFE.Exceptions;

using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ChartingInfrastructure
{
	public class TickChartAppender : ChartItemAppenderBase
	{
		StockChartX _stockChartX;

		public TickChartAppender(StockChartX stockChartX)
		{
			if (stockChartX != null)
			{
				stockChartX.ChartType = ChartTypeEnum.OHLC;
				stockChartX.TickCompressionType = TickCompressionEnum.Time;
				stockChartX.RealTimeXLabels = true;

				_stockChartX = stockChartX;
			}
		}

		public override void AppendValue(ITickItem dataItem)
		{
			// The first tick for a symbol sets its open price, which stays until ClearOpenPrices,
			// so later ticks are compared against it.
			if (!_openPrices.ContainsKey(dataItem.Symbol))
				_openPrices.Add(dataItem.Symbol, dataItem.Price);
			try
			{
				// Price and Volume are cast to plain double here, while the fallback passes a
				// nullable double.
				_stockChartX.AppendTickValue(dataItem.Symbol, dataItem.TimeStamp, (double)dataItem.Price, (double)dataItem.Volume);
				AddComparisonValues(_stockChartX, dataItem);
			}
			catch (SeriesDoesNotExistsException)
			{
				try
				{
					// sima series
					_stockChartX.AppendValue(dataItem.Symbol, dataItem.TimeStamp, (double?)dataItem.Price);
					AddComparisonValues(_stockChartX, dataItem);
				}
				catch (Exception innerEx)
				{
					InfrastructureFacade.Instance.HandleException(innerEx);
				}
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.HandleException(ex);
			}
		}
	}
}

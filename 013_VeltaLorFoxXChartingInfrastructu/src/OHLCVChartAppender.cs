/*
 * Feeds price items into a StockChartX as candles with volume. When the chart lacks the OHLC
 * series, it falls back to a single-value series, and it updates the percent comparison series
 * after either path.
 */
using System;

using ModulusFE;

using ModulusFE.Exceptions;

using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.ChartingInfrastructure
{
	public class OHLCVChartAppender : ChartItemAppenderBase
	{
		private StockChartX _stockChartX;

		/// <summary>
		/// A null chart is not stored, so later appends fail inside the try and are passed to
		/// HandleException.
		/// </summary>
		public OHLCVChartAppender(StockChartX stockChartX)
		{
			if (stockChartX != null)
			{
				stockChartX.RealTimeXLabels = false;
				_stockChartX = stockChartX;
			}
		}
		public override void AppendValue(ITickItem dataItem)
		{
			// Items that are not IOHLCVItem are dropped before their price can become the symbol's
			// open price.
			var item = dataItem as IOHLCVItem;
			if (item == null)
				return;

			if (!_openPrices.ContainsKey(dataItem.Symbol))
				_openPrices.Add(dataItem.Symbol, dataItem.Price);

			try
			{
				_stockChartX.AppendOHLCValues(item.Symbol, item.TimeStamp, (double?)item.Open, (double?)item.High, (double?)item.Low, (double?)item.Price);
				_stockChartX.AppendVolumeValue(item.Symbol, item.TimeStamp, (double?)item.Volume);
				// The chart type is set on each successful append, after the OHLC and volume data
				// are in.
				_stockChartX.ChartType = ChartTypeEnum.CandleVolume;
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
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.HandleException(ex);
			}
		}
	}
}

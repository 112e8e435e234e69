using System.Globalization;
using ModulusFE.Interfaces;

namespace VeltaLor.FoxX.ChartingModule.Views
{
    /// <summary>
    /// Shows a horizontal line's value with the chart's scale precision.
    /// </summary>
    public class CustomHorLineValueGetter : ILineStudyValueGetter
    {
        private readonly ModulusFE.StockChartX _stockChartX;

        public CustomHorLineValueGetter(ModulusFE.StockChartX stockChartX)
        {
            _stockChartX = stockChartX;
        }

        public string GetValue(double value)
        {
            return value.ToString("F" + _stockChartX.ScalePrecision, CultureInfo.CurrentCulture);
        }
    }
}

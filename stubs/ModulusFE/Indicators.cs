/*
 * Stand-in for ModulusFE.StockChartX, written for this project: indicator series and the list of
 * indicators the chart offers. The indicators' formulas belong to the charting engine, which is not
 * rebuilt: an indicator here is a series in its panel with its parameters, without computed values.
 */
using System.Collections.Generic;
using ModulusFE.Indicators;

namespace ModulusFE.Indicators
{
    public enum IndicatorType
    {
        SD,
        CustomIndicator
    }

    public class Indicator : Series
    {
        private readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();

        internal Indicator(string name, IndicatorType indicatorType, ChartPanel panel)
            : base(name, SeriesTypeOHLC.Indicator, panel)
        {
            IndicatorType = indicatorType;
        }

        public IndicatorType IndicatorType { get; private set; }

        public void SetParameterValue(int index, object value)
        {
            _parameters[index] = value;
        }
    }
}

namespace ModulusFE
{
    public static class StockChartX_IndicatorsParameters
    {
        public class IndicatorParameters
        {
            public IndicatorType IndicatorType { get; set; }
            public string IndicatorRealName { get; set; }
        }

        public static readonly IEnumerable<IndicatorParameters> Indicators = new[]
        {
            new IndicatorParameters { IndicatorType = IndicatorType.SD, IndicatorRealName = "Standard Deviation" },
            new IndicatorParameters { IndicatorType = IndicatorType.CustomIndicator, IndicatorRealName = "Custom Indicator" }
        };
    }
}

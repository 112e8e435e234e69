/*
 * Turns an executed amount and a total into a fraction for display. It returns 0 when either value
 * is missing, empty or not a number, or when the total is not positive.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Converters
{
    public class ExecutedRatioConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 2
                || values[0] == null || values[0].ToString() == ""
                || values[1] == null || values[1].ToString() == "")
                return 0d;
            try
            {
                // Parsing uses the current culture, not the culture argument.
                double vExecuted = double.Parse(values[0].ToString());
                double vTotal = double.Parse(values[1].ToString());
                if (vTotal > 0)
                {
                    double vRatio = vExecuted / vTotal;
                    // A ratio of 1 or more is capped just below 1: 150 of 100 yields 0.9999999,
                    // while 30 of 120 yields 0.25.
                    return vRatio >= 1 ? 0.9999999 : vRatio;// display 100% when ratio = 1  
                }
            }
            catch
            {
                return 0d;
            }
            return 0d;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}

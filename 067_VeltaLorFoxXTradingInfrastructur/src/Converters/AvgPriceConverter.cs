/*
 * Formats a decimal average price for a WPF binding as text, using the shared price format and the
 * native digits of the current culture. Zero, null, non-decimal values and formatting failures all
 * show "N/A". The conversion is one-way, and ConvertBack yields null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.FoxX.TradingInfrastructure.Converters
{
    public class AvgPriceConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The passed culture is replaced by a clone of the current culture, because only a
                // writable copy lets DigitSubstitution be set.
                culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                culture.NumberFormat.DigitSubstitution = DigitShapes.NativeNational;

                if (value != null && value is decimal)
                {
                    if ((decimal)value != 0)
                    {
                        try
                        {
                            return string.Format(culture, Constants.PriceFormat, value);
                        }
                        catch
                        {
                            return "N/A";
                        }
                    }
                    else
                    {
                        return "N/A";
                    }
                }
            }
            catch
            {
                return "N/A";
            }
            // Reached when value is null or not a decimal; for example, a boxed double 1.5 ends
            // here as "N/A".
            return "N/A";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}

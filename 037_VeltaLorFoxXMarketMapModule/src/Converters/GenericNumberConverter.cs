/*
 * Formats a bound number as display text for a multi-binding: the first value is the number and
 * the second can be a feed field that picks the format. Decimals use the shared price format when
 * the field's ID contains "price", and two fixed decimals otherwise. Ints get group separators.
 * Text is always built with the current culture set to native digits, and formatting never goes
 * back to the source.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
namespace VeltaLor.FoxX.MarketMapModule.Converters
{
    public class GenericNumberConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The binding's culture is replaced by a writable clone of the current culture, so
                // native digit shapes can be set without changing the shared culture.
                culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                culture.NumberFormat.DigitSubstitution = DigitShapes.NativeNational;
                if (values[0] is decimal || values[0] is decimal?)
                {
                    // Matching on "price" ignores case, so an ID such as "LastPrice" takes the
                    // price format.
                    if (values[1] is SymbolPriceFeedModelField && ((SymbolPriceFeedModelField)values[1]).ID.ToLower().Contains("price"))
                    {
                        return string.Format(culture, Constants.PriceFormat, values[0]);
                    }
                    else
                    {
                        // For example, 1234.5 becomes "1,234.50" under an English culture.
                        return string.Format(culture, "{0:###,###,###,0.00}", values[0]);
                    }
                }
                else if (values[0] is int || values[0] is int? || values[0] is Int32?)
                {
                    return string.Format(culture, "{0:n0}", values[0]);
                }
                // Null or any other type shows as "0.00" rather than as empty text.
                return "0.00";
            }
            catch (Exception)
            {
                // Any error, such as a missing second value, returns UnsetValue so the binding
                // falls back to its fallback value.
                return DependencyProperty.UnsetValue;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Passes the bound value through unchanged, null included. Converting back throws
 * NotSupportedException, so it works only in one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Converters
{
    public class SubTicketsModificationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                return value;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

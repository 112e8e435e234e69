/*
 * Returns the bound value unchanged, null included. ConvertBack throws NotSupportedException, so
 * the binding can only flow from source to target.
 */
using System;
using System.Windows.Data;

namespace VeltaLor.FoxX.ClientInformationModule.Converters
{
    public class DocumentDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value != null)
                return value;

            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

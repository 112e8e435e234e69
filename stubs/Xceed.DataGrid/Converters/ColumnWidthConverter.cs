// Stand-in for the Xceed DataGrid for WPF, written for this project: reads and writes a column
// width as text, as XAML and the saved grid settings hold it.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Xceed.Wpf.DataGrid.Converters
{
    public class ColumnWidthConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || sourceType == typeof(double) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is double)
                return new ColumnWidth((double)value);

            var text = value as string;
            if (text != null)
                return new ColumnWidth(double.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture));

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ColumnWidth)
                return ((ColumnWidth)value).Value.ToString("R", CultureInfo.InvariantCulture);

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}

/*
 * Joins the values of a WPF multi-binding into one comma-separated display string for a filter box
 * item, skipping null and unset values. Converting back is not supported.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace VeltaLor.Infrastructure.Controls.AutoCompleteBox
{
    public class FilterBoxItemDisplayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            foreach (object value in values)
            {
                if ((value != null) && (value != DependencyProperty.UnsetValue))
                {
                    // The counter i counts only appended values, so a separator goes before every
                    // kept value except the first: ("A", null, "B") gives "A, B".
                    if (i != 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(value.ToString());
                    i++;
                }
            }

            return sb.ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * Converts a Visibility to a bool, true only for Visible, and a bool back to Visible or Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace VeltaLor.ShellControls.Converters
{
    public class VisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Hidden and Collapsed both give false; null or another type fails the cast and
                // also gives false.
                return ((Visibility)value) == Visibility.Visible;
            }
            catch
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return ((bool)value) == true ? Visibility.Visible : Visibility.Collapsed;
            }
            // ConvertBack returns only Visible or Collapsed, so Hidden is never produced.
            return Visibility.Collapsed;
        }
    }
}

/*
 * Turns a LayoutType into true only for CascadingLayout, and turns a bool back into
 * CascadingLayout or TabbedLayout.
 */
using System;
using System.Windows.Data;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;

namespace VeltaLor.ShellControls.Converters
{
    public class LayoutTypeToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Null or a value of another type fails the cast, and the catch returns false.
                return ((LayoutType)value) == LayoutType.CascadingLayout;
            }
            catch
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                return ((bool)value) == true ? LayoutType.CascadingLayout : LayoutType.TabbedLayout;
            }
            // False, null or any non-bool value gives TabbedLayout.
            return LayoutType.TabbedLayout;
        }
    }
}

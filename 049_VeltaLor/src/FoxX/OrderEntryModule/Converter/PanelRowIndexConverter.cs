/*
 * Maps the position of the panel named by the converter parameter within a settings model's panel
 * list to 4, 6 or 8; any other position, or a null list, gives -1, and converting back throws.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;

namespace VeltaLor.FoxX.OrderEntryModule.Converter
{
    public class PanelRowIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var panelName = parameter.ToString();
            var panels = ((DetailedOrderEntrySettingsModel)value).Panels;

            if (panels == null)
            {
                return -1;
            }

            var panel = panels.FirstOrDefault(p => p.ID == panelName);

            var index = panels.IndexOf(panel);

            // Position n from 0 to 2 maps to 4 + 2n, so the second panel (index 1) gives 6.
            switch (index)
            {
                case 0:
                    return 4;
                case 1:
                    return 6;
                case 2:
                    return 8;
                default:
                    return -1;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

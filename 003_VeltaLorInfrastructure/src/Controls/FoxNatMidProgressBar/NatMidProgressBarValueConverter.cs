/*
 * Computes the horizontal offset of a marker on a range bar and, as a side effect, colours the
 * marker path as valid or invalid. The inputs arrive by index: 0 is the marker Path, 2 the
 * Rectangle that acts as the bar, 3 and 4 the minimum and maximum, and 6 the current value.
 * In-range values are scaled to the bar's width.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace VeltaLor.Infrastructure.Controls.FoxNatMidProgressBar
{
    internal class NatMidProgressBarValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] == null ||
                values[6] == DependencyProperty.UnsetValue ||
                values[2] == null ||
                values[3] == null ||
                values[4] == null ||
                values[5] == null ||
                values[6] == null)
            {
                return null;
            }

            if (Enumerable.Count(values) < 7)
            {
                return null;
            }

            var path = values[0] as Path;
            var Value = (double)values[6];
            var rect = values[2] as Rectangle;
            var minValue = (double)values[3];
            var maxValue = (double)values[4];

            rect.UpdateLayout();//Call UpdateLayout to force recalculation of the delayed layout
            var range = maxValue - minValue;
            // Fraction of the range the value covers: with min 0, max 200 and value 50 this is
            // 0.25, so on a 400-wide bar the offset is 100. Equal min and max would give a zero
            // divisor, so the scale is then taken as 0.
            var scale = range == 0 ? 0d : (double)(Value - minValue) / range;

            if (Value >= minValue && Value <= maxValue)
            {
                path.Fill = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_NatMidProgressBarValueConverter_ValidValueColor");
            }
            else
            {
                path.Fill = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_NatMidProgressBarValueConverter_InvalidValueColor");
            }

            // Out-of-range values sit 10 units outside the bar on the matching side: below the
            // minimum the offset is -10, and above the maximum it is the bar's width plus 10.
            if (minValue > Value)
            {
                return -10d;
            }

            if (Value > maxValue)
            {
                return (10 + rect.ActualWidth);
            }
            else
            {
                return (scale * rect.ActualWidth);
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}

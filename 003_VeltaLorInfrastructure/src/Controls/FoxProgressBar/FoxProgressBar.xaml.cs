/*
 * Works out the pixel width of a progress fill from a value and its min and max. It also sets the
 * fill brush by which third of the range the value lies in. The converter expects, in this order,
 * a Path, the value, a Rectangle spanning the full track, Min and Max.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace VeltaLor.Infrastructure.Controls.FoxProgressBar
{
    internal class ProgressBarValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Path pth = values[0] as Path;
            // Unboxing casts throw if a value or bound arrives as anything other than a double.
            double MyVal = (double)values[1];
            Rectangle rect = values[2] as Rectangle;
            double Min = (double)values[3];
            double Max = (double)values[4];
            // Forcing a layout pass makes ActualWidth reflect the current size instead of a stale
            // or zero width.
            rect.UpdateLayout();
            double Range = Max - Min;
            // Example: Min 0, Max 200 and value 50 give 0.25. When Min equals Max, the division
            // yields NaN or infinity.
            var normalizedVal = (MyVal - Min) / Range;

            // Anything outside 0 to 1 matches no branch and the fill keeps its previous brush.
            if (normalizedVal >= 0 && normalizedVal < 0.333)
            {
                pth.Fill = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_ProgressBarValue_Range1Brush");
            }
            else if (normalizedVal >= 0.333 && normalizedVal < 0.666)
            {
                pth.Fill = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_ProgressBarValue_Range2Brush");
            }
            else if (normalizedVal >= 0.666 && normalizedVal <= 1)
            {
                pth.Fill = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_ProgressBarValue_Range3Brush");
            }

            // Example: 0.25 times a 400-wide rectangle returns 100. The result is not clamped.
            return normalizedVal * rect.ActualWidth;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,

        System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Interaction logic for FoxProgressBar.xaml
    /// </summary>
    public partial class FoxProgressBar : UserControl
    {
        public FoxProgressBar()
        {
            InitializeComponent();
        }
    }
}

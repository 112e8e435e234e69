using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VeltaLor.Infrastructure.PrismExtensions
{
    /// <summary>
    /// The busy overlay of a screen: a translucent cover with a running progress bar.
    /// </summary>
    public class LoadingWait : ContentControl
    {
        public LoadingWait()
        {
            Background = new SolidColorBrush(Color.FromArgb(0x60, 0xFF, 0xFF, 0xFF));
            HorizontalContentAlignment = HorizontalAlignment.Center;
            VerticalContentAlignment = VerticalAlignment.Center;
            Content = new ProgressBar { IsIndeterminate = true, Width = 120, Height = 14 };
        }
    }
}

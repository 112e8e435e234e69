// Stand-in for the Infragistics WPF control Infragistics.Windows.Ribbon.RibbonGroup, written for this project from its callers.
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Ribbon
{
    public enum RibbonToolSizingMode
    {
        ImageAndTextNormal,
        ImageAndTextLarge
    }

    /// <summary>
    /// The tools of a ribbon tab that belong together, shown side by side above their Caption.
    /// </summary>
    public class RibbonGroup : ItemsControl
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            "Caption", typeof(string), typeof(RibbonGroup), new PropertyMetadata(string.Empty));

        /// <summary>
        /// The largest size a tool placed in a group may take; ImageAndTextLarge shows its large image.
        /// </summary>
        public static readonly DependencyProperty MaximumSizeProperty = DependencyProperty.RegisterAttached(
            "MaximumSize", typeof(RibbonToolSizingMode), typeof(RibbonGroup), new PropertyMetadata(RibbonToolSizingMode.ImageAndTextNormal));

        static RibbonGroup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonGroup), new FrameworkPropertyMetadata(typeof(RibbonGroup)));
        }

        public static RibbonToolSizingMode GetMaximumSize(DependencyObject tool)
        {
            return (RibbonToolSizingMode)tool.GetValue(MaximumSizeProperty);
        }

        public static void SetMaximumSize(DependencyObject tool, RibbonToolSizingMode value)
        {
            tool.SetValue(MaximumSizeProperty, value);
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
    }
}

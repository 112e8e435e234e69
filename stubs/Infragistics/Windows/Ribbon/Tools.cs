// Stand-in for the Infragistics WPF ribbon tools of Infragistics.Windows.Ribbon, written for this project from their callers.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Infragistics.Windows.Ribbon
{
    /// <summary>
    /// A ribbon button showing its Caption under its image: the large image when the group's
    /// MaximumSize for it is ImageAndTextLarge, the small one otherwise.
    /// </summary>
    public class ButtonTool : Button
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            "Caption", typeof(string), typeof(ButtonTool), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty SmallImageProperty = DependencyProperty.Register(
            "SmallImage", typeof(ImageSource), typeof(ButtonTool));

        public static readonly DependencyProperty LargeImageProperty = DependencyProperty.Register(
            "LargeImage", typeof(ImageSource), typeof(ButtonTool));

        static ButtonTool()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonTool), new FrameworkPropertyMetadata(typeof(ButtonTool)));
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public ImageSource SmallImage
        {
            get { return (ImageSource)GetValue(SmallImageProperty); }
            set { SetValue(SmallImageProperty, value); }
        }

        public ImageSource LargeImage
        {
            get { return (ImageSource)GetValue(LargeImageProperty); }
            set { SetValue(LargeImageProperty, value); }
        }
    }

    /// <summary>
    /// A ribbon label showing its Caption.
    /// </summary>
    public class LabelTool : Control
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            "Caption", typeof(string), typeof(LabelTool), new PropertyMetadata(string.Empty));

        static LabelTool()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LabelTool), new FrameworkPropertyMetadata(typeof(LabelTool)));
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
    }

    /// <summary>
    /// Lays ribbon tools out in columns, top to bottom.
    /// </summary>
    public class ToolVerticalWrapPanel : WrapPanel
    {
        public ToolVerticalWrapPanel()
        {
            Orientation = Orientation.Vertical;
        }
    }
}

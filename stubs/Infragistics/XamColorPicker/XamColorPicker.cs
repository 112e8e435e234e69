// Stand-in for the Infragistics WPF control Infragistics.Controls.Editors.XamColorPicker, written for this project from its callers.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Editors")]

namespace Infragistics.Controls.Editors
{
    public class SelectedColorChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A drop-down of colour swatches, the named colours of WPF followed by any other colour
    /// SelectedColor was given. Choosing a swatch sets SelectedColor; each change of SelectedColor
    /// sets ColorForAdvancedEditor to it (transparent black when none) and then raises
    /// SelectedColorChanged.
    /// </summary>
    public class XamColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color?), typeof(XamColorPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        public static readonly DependencyProperty ColorForAdvancedEditorProperty = DependencyProperty.Register(
            "ColorForAdvancedEditor", typeof(Color), typeof(XamColorPicker), new PropertyMetadata(Color.FromArgb(0, 0, 0, 0)));

        public XamColorPicker()
        {
            foreach (var named in typeof(Colors).GetProperties().Select(p => (Color)p.GetValue(null, null)).Distinct())
                Items.Add(Swatch(named));

            var swatch = new FrameworkElementFactory(typeof(Rectangle));
            swatch.SetValue(WidthProperty, 40.0);
            swatch.SetValue(HeightProperty, 14.0);
            swatch.SetValue(Shape.StrokeProperty, Brushes.Gray);
            swatch.SetBinding(Shape.FillProperty, new System.Windows.Data.Binding());
            ItemTemplate = new DataTemplate { VisualTree = swatch };
        }

        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public Color ColorForAdvancedEditor
        {
            get { return (Color)GetValue(ColorForAdvancedEditorProperty); }
            set { SetValue(ColorForAdvancedEditorProperty, value); }
        }

        public event EventHandler<SelectedColorChangedEventArgs> SelectedColorChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var brush = SelectedItem as SolidColorBrush;
            if (brush != null)
                SetCurrentValue(SelectedColorProperty, brush.Color);
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (XamColorPicker)d;
            var color = (Color?)e.NewValue;
            if (color.HasValue)
            {
                var item = picker.Items.OfType<SolidColorBrush>().FirstOrDefault(b => b.Color == color.Value);
                if (item == null)
                    picker.Items.Add(item = Swatch(color.Value));
                picker.SetCurrentValue(SelectedItemProperty, item);
            }
            else
            {
                picker.SetCurrentValue(SelectedItemProperty, null);
            }

            picker.ColorForAdvancedEditor = color ?? Color.FromArgb(0, 0, 0, 0);
            if (picker.SelectedColorChanged != null)
                picker.SelectedColorChanged(picker, new SelectedColorChangedEventArgs());
        }

        private static SolidColorBrush Swatch(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
    }
}

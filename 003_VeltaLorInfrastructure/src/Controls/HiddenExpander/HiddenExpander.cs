using System.Windows;
using System.Windows.Controls;

namespace VeltaLor.Infrastructure.Controls.HiddenExpander
{
    /// <summary>
    /// A panel with no header of its own: its content shows only while it is expanded, and the
    /// screen's own buttons expand and collapse it.
    /// </summary>
    public class HiddenExpander : ContentControl
    {
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
            "IsExpanded", typeof(bool), typeof(HiddenExpander),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsExpandedChanged));

        public HiddenExpander()
        {
            Visibility = Visibility.Collapsed;
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public void ToggleExpansion()
        {
            IsExpanded = !IsExpanded;
        }

        private static void OnIsExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HiddenExpander)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}

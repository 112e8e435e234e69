// Stand-in for the Infragistics WPF control Infragistics.Windows.DockManager.PaneToolWindow, written for this project from its callers.
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.DockManager
{
    /// <summary>
    /// The content of the window in which a floating split pane of a XamDockManager is shown.
    /// </summary>
    public class PaneToolWindow : ContentControl
    {
        public static readonly DependencyProperty UseOSNonClientAreaProperty = DependencyProperty.Register(
            "UseOSNonClientArea", typeof(bool), typeof(PaneToolWindow), new PropertyMetadata(true, OnUseOSNonClientAreaChanged));

        public PaneToolWindow()
        {
            Loaded += (sender, e) => ApplyNonClientArea();
        }

        public SplitPane Pane
        {
            get { return Content as SplitPane; }
        }

        /// <summary>
        /// True shows the system frame around the hosting window; false a tool window frame.
        /// </summary>
        public bool UseOSNonClientArea
        {
            get { return (bool)GetValue(UseOSNonClientAreaProperty); }
            set { SetValue(UseOSNonClientAreaProperty, value); }
        }

        public string Theme { get; set; }

        private static void OnUseOSNonClientAreaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PaneToolWindow)d).ApplyNonClientArea();
        }

        private void ApplyNonClientArea()
        {
            var window = Window.GetWindow(this);
            if (window != null && window.Content == this)
                window.WindowStyle = UseOSNonClientArea ? WindowStyle.SingleBorderWindow : WindowStyle.ToolWindow;
        }
    }
}

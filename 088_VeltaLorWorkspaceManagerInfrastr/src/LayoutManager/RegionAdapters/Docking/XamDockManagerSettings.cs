using System.Windows;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.RegionAdapters.Docking
{
    /// <summary>
    /// Attached settings of the dock manager's floating tool windows. ToolWindowHeaderVisibility tells
    /// the tool window template whether to show its header; it defaults to Visible.
    /// </summary>
    public static class XamDockManagerSettings
    {
        public static readonly DependencyProperty ToolWindowHeaderVisibilityProperty =
            DependencyProperty.RegisterAttached("ToolWindowHeaderVisibility", typeof(Visibility),
                typeof(XamDockManagerSettings),
                new FrameworkPropertyMetadata(Visibility.Visible));

        public static Visibility GetToolWindowHeaderVisibility(DependencyObject obj)
        {
            return (Visibility)obj.GetValue(ToolWindowHeaderVisibilityProperty);
        }

        public static void SetToolWindowHeaderVisibility(DependencyObject obj, Visibility value)
        {
            obj.SetValue(ToolWindowHeaderVisibilityProperty, value);
        }
    }
}

/*
 * Defines two attached properties that any WPF element can carry: a ViewMetaData object, which
 * defaults to null, and a Visibility value, which defaults to Visible. Each registration is paired
 * with static Get and Set accessors whose names follow the WPF pattern, so XAML can set them as
 * ViewsAttachedProperties.ViewMetaData and ViewsAttachedProperties.ViewVisibility.
 */
using System.Windows;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties
{
    public class ViewsAttachedProperties
    {

        /// <summary>
        /// An element that was never given metadata reads back null, so callers of GetViewMetaData
        /// must handle that case.
        /// </summary>
        public static readonly DependencyProperty ViewMetaDataProperty =
            DependencyProperty.RegisterAttached("ViewMetaData", typeof(ViewMetaData),
                typeof(ViewsAttachedProperties),
                new FrameworkPropertyMetadata(null));
 
        public static ViewMetaData GetViewMetaData(DependencyObject obj)
        {
            return (ViewMetaData)obj.GetValue(ViewMetaDataProperty);
        }

        public static void SetViewMetaData(DependencyObject obj, ViewMetaData value)
        {
            obj.SetValue(ViewMetaDataProperty, value);
        }

        public static readonly DependencyProperty ViewVisibilityProperty =
            DependencyProperty.RegisterAttached("ViewVisibility", typeof(Visibility),
                typeof(ViewsAttachedProperties),
                new FrameworkPropertyMetadata(Visibility.Visible));

        public static Visibility GetViewVisibility(DependencyObject obj)
        {
            return (Visibility)obj.GetValue(ViewVisibilityProperty);
        }

        public static void SetViewVisibility(DependencyObject obj, Visibility value)
        {
            obj.SetValue(ViewVisibilityProperty, value);
        }

    }
}

using System.Windows;
using System.Windows.Media;

namespace VeltaLor.Infrastructure.Utilities
{
    /// <summary>
    /// Visual tree helpers.
    /// </summary>
    public static class UtilityMethods
    {
        /// <summary>
        /// Nearest visual ancestor of type T, the element itself excluded.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject element) where T : DependencyObject
        {
            DependencyObject current = element == null ? null : VisualTreeHelper.GetParent(element);
            while (current != null && !(current is T))
                current = VisualTreeHelper.GetParent(current);
            return current as T;
        }
    }
}

using System.ComponentModel;
using System.Windows;

namespace VeltaLor.Infrastructure.Utilities
{
    /// <summary>
    /// Helpers for raising change notifications and walking the element tree.
    /// </summary>
    public static class UIExtensionMethods
    {
        public static void DoPropertyChanged(PropertyChangedEventHandler handler, object sender, string propertyName)
        {
            if (handler != null)
                handler(sender, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Nearest ancestor of type T in the logical tree, the element itself excluded.
        /// </summary>
        public static T FindLogicalAnchestor<T>(this DependencyObject element) where T : DependencyObject
        {
            DependencyObject current = element == null ? null : LogicalTreeHelper.GetParent(element);
            while (current != null && !(current is T))
                current = LogicalTreeHelper.GetParent(current);
            return current as T;
        }
    }
}

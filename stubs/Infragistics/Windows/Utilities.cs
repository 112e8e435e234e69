// Stand-in for the Infragistics WPF helper class Infragistics.Windows.Utilities, written for this project from its callers.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Infragistics.Windows
{
    public static class Utilities
    {
        /// <summary>
        /// Searches the visual tree below the element, nearest levels first, and returns the first
        /// element of the given type, or of a type derived from it when matchDerivedTypes is true;
        /// null when there is none. The element itself is not a candidate.
        /// </summary>
        public static DependencyObject GetDescendantFromType(DependencyObject element, Type type, bool matchDerivedTypes)
        {
            if (element == null || type == null)
                return null;

            var pending = new Queue<DependencyObject>();
            pending.Enqueue(element);
            while (pending.Count > 0)
            {
                var current = pending.Dequeue();
                if (!(current is Visual) && !(current is Visual3D))
                    continue;

                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(current); i++)
                {
                    var child = VisualTreeHelper.GetChild(current, i);
                    if (child.GetType() == type || (matchDerivedTypes && type.IsInstanceOfType(child)))
                        return child;
                    pending.Enqueue(child);
                }
            }
            return null;
        }
    }
}

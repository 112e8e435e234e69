/*
 * Helpers for drag and drop over items controls: finds the data item that lies under a point.
 */
using System.Windows;
using System.Windows.Controls;

namespace VeltaLor.Infrastructure.Utilities.ItemsControls.Dragging
{
    public static class DragDropHelper
    {
        /// <summary>
        /// Returns the data item whose container lies under the point (relative to the items
        /// control), or null when the point is over no item.
        /// </summary>
        public static object GetObjectDataFromPoint(ItemsControl source, Point point)
        {
            var element = source.InputHitTest(point) as DependencyObject;
            if (element == null)
                return null;

            var container = ItemsControl.ContainerFromElement(source, element);
            if (container == null)
                return null;

            var data = source.ItemContainerGenerator.ItemFromContainer(container);
            return data == DependencyProperty.UnsetValue ? null : data;
        }
    }
}

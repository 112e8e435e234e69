/*
 * Builds a VisualBrush that paints the given visual, with both its Viewport and Viewbox set to a
 * rectangle at the origin of the given size.
 */
using System.Windows;
using System.Windows.Media;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Helper
{
    public static class GraphicsHelper
    {
        public static VisualBrush GetThumbnailRect(Visual visualObject, Size size, Brush StrockColor)
        {
            var brush = new VisualBrush(visualObject);
            brush.Viewport = new Rect(size);
            brush.Viewbox = new Rect(size);

            return brush;
        }
    }
}

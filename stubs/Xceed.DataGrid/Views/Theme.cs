// Stand-in for the Xceed DataGrid for WPF, written for this project: a grid theme, the brushes a
// DataGridControl paints its headers, rows and selection with.
using System.Windows;
using System.Windows.Media;

namespace Xceed.Wpf.DataGrid.Views
{
    public abstract class Theme : DependencyObject
    {
        protected Theme(Color header, Color row, Color alternateRow, Color selection, Color gridLine, Color foreground)
        {
            HeaderBackground = Frozen(header);
            RowBackground = Frozen(row);
            AlternateRowBackground = Frozen(alternateRow);
            SelectionBackground = Frozen(selection);
            GridLineBrush = Frozen(gridLine);
            Foreground = Frozen(foreground);
        }

        public Brush HeaderBackground { get; set; }

        public Brush RowBackground { get; set; }

        public Brush AlternateRowBackground { get; set; }

        public Brush SelectionBackground { get; set; }

        public Brush GridLineBrush { get; set; }

        public Brush Foreground { get; set; }

        private static Brush Frozen(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
    }
}

// Stand-in for the Infragistics WPF control Infragistics.Windows.Chart.XamChart, written for this project from its callers.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace Infragistics.Windows.Chart
{
    /// <summary>
    /// Draws its first pie series: one slice a data point, sized by its share of the total of the
    /// positive values, filled with its Fill and marked with its Label. It redraws when the series
    /// or their points change.
    /// </summary>
    [ContentProperty("Series")]
    public class XamChart : Control
    {
        private readonly SeriesCollection series = new SeriesCollection();

        public XamChart()
        {
            series.CollectionChanged += OnSeriesChanged;
        }

        public SeriesCollection Series
        {
            get { return series; }
        }

        private void OnSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (Series old in e.OldItems)
                    old.DataPoints.CollectionChanged -= OnDataPointsChanged;
            if (e.NewItems != null)
                foreach (Series added in e.NewItems)
                    added.DataPoints.CollectionChanged += OnDataPointsChanged;
            InvalidateVisual();
        }

        private void OnDataPointsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            var pie = series.FirstOrDefault(s => s.ChartType == ChartType.Pie);
            var radius = Math.Min(ActualWidth, ActualHeight) / 2 - 2;
            if (pie == null || radius <= 0)
                return;

            var points = pie.DataPoints.Where(p => p.Value > 0).ToList();
            var total = points.Sum(p => p.Value);
            var center = new Point(ActualWidth / 2, ActualHeight / 2);
            var outline = new Pen(Brushes.White, 1);
            var start = -Math.PI / 2;
            foreach (var point in points)
            {
                var sweep = point.Value / total * 2 * Math.PI;
                var fill = point.Fill ?? Brushes.Gray;
                if (points.Count == 1)
                {
                    drawingContext.DrawEllipse(fill, outline, center, radius, radius);
                }
                else
                {
                    var figure = new PathFigure { StartPoint = center, IsClosed = true };
                    figure.Segments.Add(new LineSegment(PointAt(center, radius, start), true));
                    figure.Segments.Add(new ArcSegment(PointAt(center, radius, start + sweep), new Size(radius, radius), 0,
                        sweep > Math.PI, SweepDirection.Clockwise, true));
                    drawingContext.DrawGeometry(fill, outline, new PathGeometry(new[] { figure }));
                }

                if (!string.IsNullOrEmpty(point.Label))
                {
                    var text = new FormattedText(point.Label, CultureInfo.CurrentUICulture, FlowDirection,
                        new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground ?? Brushes.Black,
                        VisualTreeHelper.GetDpi(this).PixelsPerDip);
                    var middle = PointAt(center, radius * 0.6, start + sweep / 2);
                    drawingContext.DrawText(text, new Point(middle.X - text.Width / 2, middle.Y - text.Height / 2));
                }
                start += sweep;
            }
        }

        private static Point PointAt(Point center, double radius, double angle)
        {
            return new Point(center.X + radius * Math.Cos(angle), center.Y + radius * Math.Sin(angle));
        }
    }
}

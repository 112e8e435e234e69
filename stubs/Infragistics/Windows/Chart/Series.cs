// Stand-in for the Infragistics WPF chart series of Infragistics.Windows.Chart, written for this project from its callers.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows.Chart
{
    public enum ChartType
    {
        Pie
    }

    /// <summary>
    /// One value of a series, with its label and its fill.
    /// </summary>
    public class DataPoint
    {
        public double Value { get; set; }
        public string Label { get; set; }
        public Brush Fill { get; set; }
    }

    public class DataPointCollection : ObservableCollection<DataPoint>
    {
    }

    public class Series : DependencyObject
    {
        private readonly DataPointCollection dataPoints = new DataPointCollection();

        public ChartType ChartType { get; set; }

        public DataPointCollection DataPoints
        {
            get { return dataPoints; }
        }
    }

    public class SeriesCollection : ObservableCollection<Series>
    {
    }
}

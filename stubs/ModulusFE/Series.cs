/*
 * Stand-in for ModulusFE.StockChartX, written for this project: a series of the chart and the
 * values it keeps, one per record time. The chart's drawing engine is not rebuilt; a series is
 * kept and can be read, not painted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

namespace ModulusFE
{
    /// <summary>What a series shows: one of a symbol's price series, its volume, or a single line.</summary>
    public enum SeriesTypeOHLC
    {
        Open,
        High,
        Low,
        Last,
        Volume,
        Indicator
    }

    public enum TickBoxPosition
    {
        None,
        Lines
    }

    /// <summary>One value of a series.</summary>
    public class DataEntry
    {
        public DateTime TimeStamp { get; set; }
        public double? Value { get; set; }
    }

    /// <summary>The values of a series, in time order.</summary>
    public class SeriesEntry
    {
        private readonly List<DataEntry> _data = new List<DataEntry>();

        public List<DataEntry> Data
        {
            get { return _data; }
        }

        /// <summary>Sets the value at a time: replaces the value kept for it, or inserts it in order.</summary>
        internal void SetValue(DateTime timeStamp, double? value)
        {
            int index = _data.Count;
            while (index > 0 && _data[index - 1].TimeStamp > timeStamp)
                index--;
            if (index > 0 && _data[index - 1].TimeStamp == timeStamp)
                _data[index - 1].Value = value;
            else
                _data.Insert(index, new DataEntry { TimeStamp = timeStamp, Value = value });
        }

        internal DataEntry EntryAt(DateTime timeStamp)
        {
            for (int i = _data.Count - 1; i >= 0 && _data[i].TimeStamp >= timeStamp; i--)
                if (_data[i].TimeStamp == timeStamp)
                    return _data[i];
            return null;
        }
    }

    public class Series : INotifyPropertyChanged
    {
        public SeriesTypeOHLC _seriesTypeOHLC;
        public Color _strokeColor;
        public ChartPanel _chartPanel;
        private readonly SeriesEntry _seriesEntry = new SeriesEntry();

        internal Series(string name, SeriesTypeOHLC type, ChartPanel panel)
        {
            Name = name;
            Title = name;
            _seriesTypeOHLC = type;
            _chartPanel = panel;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; private set; }

        public string FullName
        {
            get { return Name; }
        }

        public SeriesTypeOHLC OHLCType
        {
            get { return _seriesTypeOHLC; }
        }

        public ChartPanel Panel
        {
            get { return _chartPanel; }
        }

        public SeriesEntry SeriesEntry
        {
            get { return _seriesEntry; }
        }

        public string Title { get; set; }
        public Brush TitleBrush { get; set; }
        public Color UpColor { get; set; }
        public Color DownColor { get; set; }
        public double StrokeThickness { get; set; }
        public TickBoxPosition TickBox { get; set; }

        /// <summary>Raises PropertyChanged("StrokeColor") only when the colour changes.</summary>
        public Color StrokeColor
        {
            get { return _strokeColor; }
            set
            {
                if (_strokeColor == value)
                    return;
                _strokeColor = value;
                InvokePropertyChanged("StrokeColor");
            }
        }

        public void InvokePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Takes the series off the screen; nothing is drawn here, so nothing is left to take off.</summary>
        public void RemovePaint()
        {
        }
    }
}

/*
 * Shows a list of arbitrary objects as pie slices in an Infragistics XamChart series, reading each
 * slice's value, label and fill by reflection through the three property-name settings. Assigning
 * Points clears the series, hooks the list's ListChanged event when it has one, and builds one
 * DataPoint per item. After that, list edits add, remove or replace single points at matching
 * indexes. Set the property names before Points, because points are built as soon as Points is
 * assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Chart;

namespace VeltaLor.Infrastructure.Controls.Chart
{
    public partial class PieChart : UserControl
    {
        public PieChart()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty PointsProperty =
           DependencyProperty.Register("Points", typeof(IList), typeof(PieChart), new FrameworkPropertyMetadata(OnPointsChanged));

        public BindingList<object> Points
        {
            get { return (BindingList<object>)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }

        public string ValuePropertyName { get; set; }

        public string ColorPropertyName { get; set; }

        public string LabelPropertyName { get; set; }

        public void AddPoint(DataPoint dp)
        {
            Seires.DataPoints.Add(dp);
        }

        public void InsertPoint(int index, DataPoint dp)
        {
            Seires.DataPoints.Insert(index, dp);
        }

        public void RemovePoint(int index)
        {
            Seires.DataPoints.RemoveAt(index);
        }

        /// <summary>
        /// Keeps the series in step with the list: ItemAdded inserts the point built from
        /// list[e.NewIndex] at that index, ItemDeleted removes the point at that index, and ItemChanged removes
        /// it and reinserts a new one at the same index. Reset rebuilds all points from the list, ItemMoved
        /// changes nothing, and any other change type throws ArgumentOutOfRangeException.
        /// </summary>
        private void PointsListChanged(object sender, ListChangedEventArgs e)
        {
            var list = sender as IList;
            if (list == null)
                return;

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    var dp = GetDataPoint(list[e.NewIndex], this);
                    InsertPoint(e.NewIndex, dp);
                    break;
                case ListChangedType.ItemDeleted:
                    RemovePoint(e.NewIndex);
                    break;
                case ListChangedType.ItemChanged:
                    RemovePoint(e.NewIndex);
                    dp = GetDataPoint(list[e.NewIndex], this);
                    InsertPoint(e.NewIndex, dp);
                    break;
                case ListChangedType.Reset:
                    FillPoints(list);
                    break;
                case ListChangedType.ItemMoved:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void FillPoints(IList list)
        {
            Seires.DataPoints.Clear();
            for (var i = 0; i < list.Count; i++)
            {
                var dp = GetDataPoint(list[i], this);
                AddPoint(dp);
            }
        }

        private static void OnPointsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pieChart = d as PieChart;

            if (pieChart == null)
                return;

            pieChart.Seires.DataPoints.Clear();

            // PointsListChanged is private, so the lookup needs the NonPublic flag.
            var method = pieChart.GetType().GetMethod("PointsListChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
            if (e.OldValue != null)
            {
                var oldEvt = e.OldValue.GetType().GetEvent("ListChanged");
                if (oldEvt != null && method != null)
                    oldEvt.RemoveEventHandler(e.OldValue, Delegate.CreateDelegate(oldEvt.EventHandlerType, pieChart, method));
            }

            if (e.NewValue is IList)
            {
                // The event is found by name, so any list type with a ListChanged event, such as
                // BindingList, is tracked; a plain list is drawn once and not followed.
                var evt = e.NewValue.GetType().GetEvent("ListChanged");
                if (evt != null && method != null)
                {
                    var handler = Delegate.CreateDelegate(evt.EventHandlerType, pieChart, method);
                    evt.AddEventHandler(e.NewValue, handler);
                }

                pieChart.FillPoints((IList)e.NewValue);
            }
            else
            {
                pieChart.Seires.DataPoints.Clear();
            }
        }

        private static DataPoint GetDataPoint(object o, PieChart pieChart)
        {
            var lab = GetProperty<string>(o, pieChart.LabelPropertyName);
            var val = GetProperty<decimal?>(o, pieChart.ValuePropertyName);
            var brush = GetProperty<System.Windows.Media.Brush>(o, pieChart.ColorPropertyName);

            // A missing value property yields default(decimal?), which is null, so it throws here
            // just as an actual null value does.
            if (!val.HasValue)
                throw new Exception("Data point value can not be null");

            return new DataPoint { Value = (double)val, Label = lab, Fill = brush  };
        }

        /// <summary>
        /// Returns default(T) when the type has no property of that name. The cast unboxes the
        /// property value, so the value property must be decimal or decimal?, the label a string
        /// and the color a Brush; any other type causes an InvalidCastException.
        /// </summary>
        private static T GetProperty<T>(object o, string propertyName)
        {
            var pi = o.GetType().GetProperty(propertyName);
            return pi != null ? (T)pi.GetValue(o, null) : default(T);
        }
    }
}

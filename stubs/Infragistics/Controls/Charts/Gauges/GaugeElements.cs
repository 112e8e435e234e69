// Stand-in for the Infragistics gauge elements (Infragistics.Controls.Charts: IHaveZIndex, GaugeScaleElement,
// GaugeBarMarkerBase, GaugeNeedleBase, GaugeAnimation, Label, TickMarkEdgeAlignment, LabelAddingEventArgs),
// written for this project from its callers. Declarations only: the gauge engine that draws and places them is not
// rebuilt. Their members take the scale types of part 005, so 005's project compiles this folder (see its csproj).
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// An element of a gauge drawn in the order of its ZIndex.
    /// </summary>
    internal interface IHaveZIndex
    {
        int ZIndex { get; }
    }

    /// <summary>
    /// An element drawn on a gauge scale: tick marks, labels, markers and needles.
    /// </summary>
    public abstract class GaugeScaleElement : Control, IHaveZIndex
    {
        public GaugeScaleBase Scale { get; internal set; }

        public int ZIndex { get; set; }
    }

    /// <summary>
    /// A marker that shows a value as a bar on a scale, between StartExtent and EndExtent of the scale's breadth.
    /// </summary>
    public abstract class GaugeBarMarkerBase : GaugeScaleElement
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(GaugeBarMarkerBase),
            new PropertyMetadata(0.0, (d, e) => ((GaugeBarMarkerBase)d).OnValueChanged((double)e.OldValue, (double)e.NewValue)));

        public double Value
        {
            get { return (double)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        public double StartExtent { get; set; }

        public double EndExtent { get; set; }

        protected virtual void OnValueChanged(double oldValue, double newValue)
        {
            this.Invalidate();
        }

        internal virtual void Invalidate()
        {
        }

        internal virtual void UpdatePosition(GaugeScaleBase gaugeScale)
        {
        }
    }

    /// <summary>
    /// A needle pointing at a value of a scale.
    /// </summary>
    public abstract class GaugeNeedleBase : GaugeScaleElement
    {
        internal virtual void Invalidate()
        {
        }

        internal virtual void UpdatePosition(GaugeScaleBase gaugeScale)
        {
        }
    }

    /// <summary>
    /// How a measure moves to its value.
    /// </summary>
    public class GaugeAnimation : DependencyObject
    {
        internal DoubleAnimation CreateDoubleAnimation()
        {
            return new DoubleAnimation();
        }
    }

    /// <summary>
    /// A label of a scale, placed at its value.
    /// </summary>
    public class Label : ContentControl
    {
        public double Value { get; set; }
    }

    /// <summary>
    /// The edge of a scale that tick marks stand on.
    /// </summary>
    public enum TickMarkEdgeAlignment
    {
        InnerEdge
    }

    /// <summary>
    /// Raised as a label group adds a label.
    /// </summary>
    public class LabelAddingEventArgs : EventArgs
    {
    }
}

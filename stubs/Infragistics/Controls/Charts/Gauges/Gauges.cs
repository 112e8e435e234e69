// Stand-in for the Infragistics gauge controls and their groups (Infragistics.Controls.Charts: XamLinearGauge,
// XamRadialGauge, XamBulletGraph, ComparativeMeasure, the linear, radial and bullet-graph tick-mark and label groups,
// needles, bar markers and ranges), written for this project from its callers. Declarations only: the gauge engine
// that lays them out, draws and animates them is not rebuilt.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Infragistics.Controls.Charts
{
    public class XamLinearGauge : Control
    {
        internal void ArrangeElements()
        {
        }
    }

    public class XamRadialGauge : Control
    {
        internal void ArrangeElements()
        {
        }
    }

    /// <summary>
    /// A bullet graph: one quantitative scale with its featured and comparative measures.
    /// </summary>
    public class XamBulletGraph : Control
    {
        public ObservableCollection<FeaturedMeasure> FeaturedMeasures { get; set; }

        public ObservableCollection<ComparativeMeasure> ComparativeMeasures { get; set; }

        internal QuantitativeScale InnerScale { get; set; }

        internal Grid RootElement { get; set; }

        internal bool IsArranged { get; set; }
    }

    /// <summary>
    /// The line a bullet graph compares its featured measure with.
    /// </summary>
    public class ComparativeMeasure : GaugeBarMarkerBase
    {
        public GaugeAnimation Animation { get; set; }

        internal double AnimationFromValue { get; }

        internal DoubleAnimation GetDoubleAnimation()
        {
            return null;
        }

        internal void StartAnimation(Storyboard storyboard, DoubleAnimation doubleAnimation)
        {
        }

        internal void StartAnimation(Storyboard storyboard, DoubleAnimation doubleAnimation, double from, double to)
        {
        }
    }

    public class BulletGraphTickMarkGroup : GaugeScaleElement
    {
        public TickMarkEdgeAlignment EdgeAlignment { get; set; }

        public double Length { get; set; }

        internal void Draw()
        {
        }
    }

    public class BulletGraphLabelGroup : GaugeScaleElement
    {
        internal void Draw()
        {
        }
    }

    public class LinearGaugeTickMarkGroup : GaugeScaleElement
    {
        internal void Draw()
        {
        }
    }

    public class LinearGaugeLabelGroup : GaugeScaleElement
    {
        internal event System.EventHandler<LabelAddingEventArgs> LabelAdding;

        internal void Draw()
        {
        }
    }

    public class LinearGaugeNeedle : GaugeNeedleBase
    {
    }

    public class LinearGaugeBarMarker : GaugeBarMarkerBase
    {
    }

    public class LinearGaugeRange : Control, IHaveZIndex
    {
        public LinearGaugeScale Scale { get; internal set; }

        public int ZIndex { get; set; }
    }

    /// <summary>
    /// An element drawn on a radial scale.
    /// </summary>
    public abstract class RadialGaugeScaleElement : Control, IHaveZIndex
    {
        public RadialGaugeScale Scale { get; internal set; }

        public int ZIndex { get; set; }
    }

    public class RadialGaugeTickMarkGroup : RadialGaugeScaleElement
    {
        internal void Draw()
        {
        }
    }

    public class RadialGaugeLabelGroup : RadialGaugeScaleElement
    {
        internal event System.EventHandler<LabelAddingEventArgs> LabelAdding;

        internal void Draw()
        {
        }
    }

    /// <summary>
    /// A needle turned to its value, from StartExtent to EndExtent of the radius.
    /// </summary>
    public class RadialGaugeNeedle : RadialGaugeScaleElement
    {
        public double Value { get; set; }

        public double StartExtent { get; set; }

        public double EndExtent { get; set; }

        public bool InverseBrushRotation { get; set; }

        internal void Invalidate()
        {
        }
    }

    public class RadialGaugeRange : Control, IHaveZIndex
    {
        public RadialGaugeScale Scale { get; internal set; }

        public int ZIndex { get; set; }
    }
}

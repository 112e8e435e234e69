// Stand-in for the Infragistics chart utilities (Infragistics.Controls.Charts: GeometryUtil, MathUtil, BrushUtil) and
// the gauges' automation peers (Infragistics.Controls.Charts.AutomationPeers), written for this project from their callers.
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
    internal static class GeometryUtil
    {
        /// <summary>
        /// The same angle in degrees, from 0 up to 360.
        /// </summary>
        internal static double SimplifyAngle(double angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
    }

    internal static class MathUtil
    {
        internal static double Degrees(double radians)
        {
            return radians * 180 / System.Math.PI;
        }
    }

    internal static class BrushUtil
    {
        internal static Brush Duplicate(Brush brush)
        {
            return brush == null ? null : brush.Clone();
        }
    }
}

namespace Infragistics.Controls.Charts.AutomationPeers
{
    public class FeaturedMeasureAutomationPeer : FrameworkElementAutomationPeer
    {
        public FeaturedMeasureAutomationPeer(FeaturedMeasure owner) : base(owner)
        {
        }
    }

    public class QualitativeRangeAutomationPeer : FrameworkElementAutomationPeer
    {
        public QualitativeRangeAutomationPeer(QualitativeRange owner) : base(owner)
        {
        }
    }

    public class QuantitativeScaleAutomationPeer : FrameworkElementAutomationPeer
    {
        public QuantitativeScaleAutomationPeer(QuantitativeScale owner) : base(owner)
        {
        }
    }
}

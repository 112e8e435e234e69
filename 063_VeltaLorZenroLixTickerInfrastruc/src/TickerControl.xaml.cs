/*
 * Holds the rest of the ticker's shared state: the storyboard in use, the limits of the speed band
 * used by RefreshAnimationSpeed, and the counter that numbers new items.
 */
using System.Collections.Specialized;

namespace VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl
{
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    public partial class TickerControl : System.Windows.Controls.UserControl
    {
        private Storyboard _sb;
        private const double SpeedRangeMin = 0.05;
        private const double SpeedRangeMax = 0.5;
        private const double AnimationDurationRange = 0.045;
        private int _itemCounter;
    }
}

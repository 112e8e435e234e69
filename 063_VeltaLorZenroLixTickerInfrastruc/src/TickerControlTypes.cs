/*
 * Declares the ticker kinds, the three trading display modes, and the handler signature for
 * double-clicks on ticker items.
 */
using System.Windows.Input;

namespace VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl
{
    public enum TickerType
    {
        Announcements,
        Pricing,
        Trading
    }

    public enum TradingTickerMode
    {
        ActualFeed,
        LatestTrade,
        AccumulatedVolumeByPrice
    }

    public delegate void TickerItemDoubleClickHandler(object sender, MouseButtonEventArgs e);
}

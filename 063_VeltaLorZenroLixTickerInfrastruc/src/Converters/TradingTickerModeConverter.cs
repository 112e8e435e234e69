/*
 * Turns a TradingTickerMode into a bool that is true only when it matches the mode named by the
 * converter parameter, and turns a bool back into a mode. A true value yields the parameter's mode
 * and remembers it in a static field shared by every instance of this converter. A false value
 * yields that remembered mode.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl.Converters
{
    public class TradingTickerModeConverter : IValueConverter
    {
        private static TradingTickerMode _lastMode = TradingTickerMode.AccumulatedVolumeByPrice;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed TradingTickerMode, and the parameter must not be null.
            var mode = (TradingTickerMode) value;

            switch (parameter.ToString())
            {
                case "ActualFeed":
                    return mode == TradingTickerMode.ActualFeed;
                case "LatestTrade":
                    return mode == TradingTickerMode.LatestTrade;
                case "AccumulatedVolumeByPrice":
                    return mode == TradingTickerMode.AccumulatedVolumeByPrice;
                // An unknown parameter maps to false for every mode.
                default:
                    return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A false value leaves the selection as it last was: it returns the mode stored by the
            // most recent true conversion, which starts as AccumulatedVolumeByPrice.
            if (!(bool) value)
            {
                return _lastMode;
            }

            switch (parameter.ToString())
            {
                case "ActualFeed":
                    _lastMode = TradingTickerMode.ActualFeed;
                    return TradingTickerMode.ActualFeed;
                case "LatestTrade":
                    _lastMode = TradingTickerMode.LatestTrade;
                    return TradingTickerMode.LatestTrade;
                case "AccumulatedVolumeByPrice":
                    _lastMode = TradingTickerMode.AccumulatedVolumeByPrice;
                    return TradingTickerMode.AccumulatedVolumeByPrice;
                default:
                    // A true value with a parameter that names no mode throws.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}

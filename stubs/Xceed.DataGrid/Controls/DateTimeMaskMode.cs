// Stand-in for the Xceed WPF controls (Xceed.Wpf.Controls), written for this project: the kinds of
// date/time mask that DateTimeTextBox and DatePicker build from the culture's patterns.
namespace Xceed.Wpf.Controls
{
    public enum DateTimeMaskMode
    {
        Custom,
        ShortDate,
        ShortTime,
        LongTime,
        ShortDateAndShortTime,
        ShortDateAndLongTime
    }
}

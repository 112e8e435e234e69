/*
 * Ticker control preset to the Announcements type, which makes it run as a looping marquee.
 */
namespace VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl
{
    public class AnnouncementsTicker : TickerControl
    {

        public AnnouncementsTicker() : base(TickerType.Announcements)
        {
        }
    }
}

// Stand-in for the Xceed DataGrid for WPF, written for this project: the grid themes the project
// applies, each a set of brushes close to the look its name tells of.
using System.Windows.Media;
using Xceed.Wpf.DataGrid.Views;

namespace Xceed.Wpf.DataGrid.ThemePack
{
    public class WMP11Theme : Theme
    {
        public WMP11Theme()
            : base(Color.FromRgb(0x2B, 0x2B, 0x2B), Color.FromRgb(0x1C, 0x1C, 0x1C), Color.FromRgb(0x26, 0x26, 0x26),
                   Color.FromRgb(0x3A, 0x6E, 0xA5), Color.FromRgb(0x40, 0x40, 0x40), Colors.WhiteSmoke)
        {
        }
    }

    public class Office2007BlueTheme : Theme
    {
        public Office2007BlueTheme()
            : base(Color.FromRgb(0xD5, 0xE4, 0xF2), Colors.White, Color.FromRgb(0xEE, 0xF4, 0xFB),
                   Color.FromRgb(0xFF, 0xE0, 0x8F), Color.FromRgb(0xC5, 0xD6, 0xEA), Colors.Black)
        {
        }
    }

    public class Office2007SilverTheme : Theme
    {
        public Office2007SilverTheme()
            : base(Color.FromRgb(0xE4, 0xE6, 0xEB), Colors.White, Color.FromRgb(0xF2, 0xF3, 0xF5),
                   Color.FromRgb(0xFF, 0xE0, 0x8F), Color.FromRgb(0xD0, 0xD3, 0xD9), Colors.Black)
        {
        }
    }
}

// Stand-in for the Xceed DataGrid for WPF, written for this project: the grid themes the project
// applies.
using Xceed.Wpf.DataGrid.Views;

namespace Xceed.Wpf.DataGrid.ThemePack
{
    public class WMP11Theme : Theme
    {
    }

    public class Office2007BlueTheme : Theme
    {
    }

    public class Office2007SilverTheme : Theme
    {
    }
}

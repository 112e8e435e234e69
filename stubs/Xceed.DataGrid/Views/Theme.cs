// Stand-in for the Xceed DataGrid for WPF, written for this project: a grid theme a view is given.
using System.Windows;

namespace Xceed.Wpf.DataGrid.Views
{
    public abstract class Theme : DependencyObject
    {
    }
}

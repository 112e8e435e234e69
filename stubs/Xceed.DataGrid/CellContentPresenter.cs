// Stand-in for the Xceed DataGrid for WPF, written for this project: the presenter that shows a
// cell's content. A plain ContentPresenter; callers recognise a cell's content by its type.
using System.Windows.Controls;

namespace Xceed.Wpf.DataGrid
{
    public class CellContentPresenter : ContentPresenter
    {
    }
}

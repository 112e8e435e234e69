using System.Windows.Input;

namespace VeltaLor.Infrastructure.Controls.Grid
{
    /// <summary>
    /// Commands a grid's context menu runs.
    /// </summary>
    public interface IFoxXGridCommandController
    {
        ICommand PrintGrid { get; set; }

        ICommand ExportToExcel { get; set; }

        ICommand SetSelectionType { get; set; }

        ICommand Copy { get; set; }

        ICommand OpenView { get; set; }
    }
}

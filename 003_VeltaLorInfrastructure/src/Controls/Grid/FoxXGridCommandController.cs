namespace VeltaLor.Infrastructure.Controls.Grid
{
    using System.Windows.Input;

    /// <summary>
    /// Represents the command controller for the <see cref="FoxXDataGridControl"/>.
    /// </summary>
    public class FoxXGridCommandController : IFoxXGridCommandController
    {
        /// <summary>
        /// Represents the command for printing the grid.
        /// </summary>
        public ICommand PrintGrid
        {
            get;
            set;
        }

        /// <summary>
        /// Represents the command for exporting to excel.
        /// </summary>
        public ICommand ExportToExcel
        {
            get;
            set;
        }

        /// <summary>
        /// Represents the command for setting row selection type.
        /// </summary>
        public ICommand SetSelectionType
        {
            get;
            set;
        }

        /// <summary>
        /// Represents the command for copy option.
        /// </summary>
        public ICommand Copy
        {
            get;
            set;
        }

        /// <summary>
        /// Represents the command for exposing a row datacontext in a view through datatemplates.
        /// </summary>
        public ICommand OpenView
        {
            get;
            set;
        }
    }
}

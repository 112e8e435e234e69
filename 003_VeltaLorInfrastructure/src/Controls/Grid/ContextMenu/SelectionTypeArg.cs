using Xceed.Wpf.DataGrid;

namespace VeltaLor.Infrastructure.Controls.Grid.ContextMenu
{
    public class SelectionTypeArg
    {
        /// <summary>
        /// the parent item that will contain the selected child
        /// </summary>
        public object ParentItem { get; set; }

        /// <summary>
        /// Type of the current grid selection unit
        /// </summary>
        public SelectionUnit SelectionType { get; set; }

        /// <summary>
        /// selected item to switch
        /// </summary>
        public object SelectedItem { get; set; }

        /// <summary>
        /// reference to the current grid
        /// </summary>
        public DataGridControl Grid { get; set; }
    }
}

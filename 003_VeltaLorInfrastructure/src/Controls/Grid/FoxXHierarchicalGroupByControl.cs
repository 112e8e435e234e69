namespace VeltaLor.Infrastructure.Controls.Grid
{
    using System.Windows;

    using VeltaLor.Infrastructure.Controls;

    using Xceed.Wpf.DataGrid;

    /// <summary>
    /// Represents a <see cref="HierarchicalGroupByControl"/> that mimic a <see cref="FoxXDataGridControl"/> visual style in order to
    /// make it consistent with the rest of the <see cref="FoxXDataGridControl"/> controls.
    /// </summary>
    public class FoxXHierarchicalGroupByControl : HierarchicalGroupByControl
    {
        protected override void OnPreviewDragEnter(DragEventArgs e)
        {
            base.OnPreviewDragEnter(e);
        }
    }
}

/*
 * Code-behind for a resource dictionary whose header templates start drag-and-drop of a docked
 * pane or a tile. A left-button press records the pointer position in _startPoint. Later preview
 * mouse moves compare the current position with it. Once the pointer has moved past the system
 * minimum drag distance with the left button still held, they find the enclosing TNContentPane or
 * TNTile and wrap its content, plus any selected link context, in DraggingData. They then run a
 * Move drag under the "Data" format.
 */
using System;
using System.Windows;
using System.Windows.Input;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.WorkspaceManagerInfrastructure.Linking;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.CustomControls.Docking;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.CustomControls.Tile;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Template
{
    /// <summary>
    /// Interaction logic for HeaderTemplates.xaml
    /// </summary>
	public partial class HeaderTemplates : ResourceDictionary
    {
        #region Fields

        /// <summary>
        /// Pointer position at the last left-button press, relative to the top-level element,
        /// shared by both move handlers; it is (0,0) until the first press.
        /// </summary>
        private Point _startPoint;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
		public HeaderTemplates()
        {
			this.InitializeComponent();
        }

        #endregion Constructor

        #region HelperFunctions
        private void LinkingCanvas_PreviewMouseMove_Dock(object sender, MouseEventArgs e)
        {
            // Get the current mouse position
            Point mousePos = e.GetPosition(null);
            // Example: start (100,100) and pointer (103,98) give diff (-3,2); if both minimum drag
            // distances were 4, neither exceeds it and no drag starts.
            Vector diff = this._startPoint - mousePos;
            if (e.LeftButton == MouseButtonState.Pressed &&
                (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance
                    || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                // Get the dragged container.
                TNContentPane container = HelperMethods.FindAnchestor<TNContentPane>(sender as DependencyObject);
                DraggingData dragData;
                // The link context goes into the drag data only when one is selected.
                if (container.CurrentViewModel.SelectedLinkContext != null)
                    dragData = new DraggingData(container.Content as VeltaLor.Infrastructure.PrismExtensions.FoxViewBase, container.CurrentViewModel.SelectedLinkContext);
                else
                    dragData = new DraggingData(container.Content as VeltaLor.Infrastructure.PrismExtensions.FoxViewBase);
                // DoDragDrop blocks until the drop ends, so dragData is disposed only after the
                // target has used it.
                using (dragData)
                {
                    // Initialize the drag and drop operation. 
                    DataObject dragObject = new DataObject("Data", dragData);
                    // The drop side must read the payload under the same "Data" format key.
                    DragDrop.DoDragDrop(e.OriginalSource as DependencyObject, dragObject, DragDropEffects.Move);
                }
            }
            // Left unhandled so other handlers still receive the move.
            e.Handled = false;
        }
        /// <summary>
        /// Same logic as the dock handler, but it searches for an enclosing TNTile.
        /// </summary>
        private void LinkingCanvas_PreviewMouseMove_Tile(object sender, MouseEventArgs e)
        {
            // Get the current mouse position
            Point mousePos = e.GetPosition(null);
            Vector diff = this._startPoint - mousePos;
            if (e.LeftButton == MouseButtonState.Pressed &&
                (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance
                    || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                // Get the dragged container.
                TNTile container = HelperMethods.FindAnchestor<TNTile>(sender as DependencyObject);
                DraggingData dragData;
                if (container.CurrentViewModel.SelectedLinkContext != null)
                    dragData = new DraggingData(container.Content as VeltaLor.Infrastructure.PrismExtensions.FoxViewBase, container.CurrentViewModel.SelectedLinkContext);
                else
                    dragData = new DraggingData(container.Content as VeltaLor.Infrastructure.PrismExtensions.FoxViewBase);
                using (dragData)
                {
                    // Initialize the drag and drop operation. 
                    DataObject dragObject = new DataObject("Data", dragData);
                    DragDrop.DoDragDrop(e.OriginalSource as DependencyObject, dragObject, DragDropEffects.Move);
                }
            }
            e.Handled = false;
        }

        /// <summary>
        /// This must fire before the move handlers, or they measure distance from a stale or
        /// default start point.
        /// </summary>
        private void LinkingCanvas_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Save starting point, used later when determining how much to scroll.
            this._startPoint = e.GetPosition(null);
            e.Handled = false;
        }

        #endregion HelperFunctions
    }
}

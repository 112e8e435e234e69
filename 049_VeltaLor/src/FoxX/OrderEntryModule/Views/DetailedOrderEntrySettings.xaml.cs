/*
 * Lets the user rearrange order-entry fields by drag and drop between a grid of visible cells and
 * a wrap panel of hidden fields, and keeps the view model in step. On start, field names listed in
 * the view model's HiddenFields are moved out of the grid into the panel. A mouse press clears
 * MovingContainerClicked; a later mouse move with that field set starts a drag whose data is the
 * container under the "Border" key. The drop and drag-over handlers turn the pointer position into
 * a grid cell and then move, swap or refuse the field. After each move, and on OK, the grid's
 * reading order is saved as tab indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DragDropEffects = System.Windows.DragDropEffects;
using DataObject = System.Windows.DataObject;
using Infragistics.Controls.Editors;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.OrderEntryModule.UI;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.Views
{
	/// <summary>
	/// Interaction logic for DetailedOrderEntrySettings.xaml
	/// </summary>
	public partial class DetailedOrderEntrySettings : DialogContentBase
	{
		// to get which setting is dragged.
		public MovingContainer MovingContainerClicked;
		private readonly DetailedOrderEntrySettingsViewModel _viewModel;

		#region constructor
		public DetailedOrderEntrySettings(DetailedOrderEntrySettingsViewModel orderentrySettingsViewModel)
			: base()
		{
			InitializeComponent();
			
			// The same handler is attached to the preview and bubbling enter/over events, so the
			// drag effect is set at both stages.
			VisibleFieldsContainer.PreviewDragEnter += VisibleFieldsContainerDragging;
			VisibleFieldsContainer.DragEnter += VisibleFieldsContainerDragging;
			VisibleFieldsContainer.PreviewDragOver += VisibleFieldsContainerDragging;
			VisibleFieldsContainer.DragOver += VisibleFieldsContainerDragging;
			PreviewMouseDown += DetailedOrderEntrySettings_PreviewMouseDown;
			PreviewMouseMove += DetailedOrderEntrySettings_PreviewMouseMove;

			orderentrySettingsViewModel.View = this;
			DataContext = orderentrySettingsViewModel;
			_viewModel = orderentrySettingsViewModel;
			// This must follow the assignment of _viewModel, because AdjustVisibleFields reads
			// HiddenFields from it.
			AdjustVisibleFields();
			Date.View = this;
			MinQuantity.View = this;
			SameDay.View = this;
			Suspended.View = this;
			DiscVolume.View = this;
			TriggerPrice.View = this;
			TriggerPriceType.View = this;
			StopLossDirection.View = this;
			Contract.View = this;
			Comments.View = this;
			FillTerm.View = this;
			Custodian.View = this;
			CashAccount.View = this;
			OrderOriginator.View = this;
		}

		#region drag/drop

		private void DetailedOrderEntrySettings_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			// A drag starts only while a container is recorded; the preview mouse-down handler
			// clears it on every press.
			if (MovingContainerClicked == null)
				return;

			if (MovingContainer.IsDragging(MovingContainerClicked.DragStartPoint, e))
			{
				// The container is stored under the "Border" format, which both drop handlers read
				// back as a Border; DoDragDrop does not return until the drag ends.
				DataObject data = new DataObject("Border", MovingContainerClicked);
				DragDrop.DoDragDrop(MovingContainerClicked, data, DragDropEffects.Move);
				e.Handled = true;
			}
		}

		private void DetailedOrderEntrySettings_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			MovingContainerClicked = null;
		}

		private void AdjustVisibleFields()
		{
			if (_viewModel.HiddenFields == null)
				return;

			// hide fields from Grid and put them in WrapPanel
			foreach (var key in _viewModel.HiddenFields)
			{
				MoveFieldToInvisibleArea(key);
			}
		}

		private void MoveFieldToInvisibleArea(string key)
		{
			// A name that matches no element in the grid is skipped, so stale hidden-field keys do
			// no harm.
			var border = VisibleFieldsContainer.FindName(key) as UIElement;
			if (border == null)
				return;
			VisibleFieldsContainer.Children.Remove(border);
			HiddenFieldsPanel.Children.Add(border);
		}
		#endregion

		#endregion

		#region properties

		public ViewModelBase Model
		{
			get
			{
				// Returns null when the data context is not a ViewModelBase.
				return DataContext as ViewModelBase;
			}
			set
			{
				DataContext = value;
			}
		}
		#endregion

		#region Events

		private void BtnCanclClick(object sender, RoutedEventArgs e)
		{
			FireDialogClosing(false);
		}

		private void BtnOkClick(object sender, RoutedEventArgs e)
		{
			FireDialogClosing(true);
			SaveTabIndices();
			_viewModel.SaveDefaultSettings();
		}
		#endregion

		#region drag/drop events

		private void WrapPanelDrop(object sender, DragEventArgs e)
		{
			var border = e.Data.GetData("Border") as Border;
			// A drop coming from the panel itself is ignored; otherwise the field leaves the grid,
			// stops accepting drops and is reported hidden.
			if (border == null || sender.Equals(border.Parent))
				return;
			border.AllowDrop = false;
			border.Opacity = 1;
			VisibleFieldsContainer.Children.Remove(border);
			HiddenFieldsPanel.Children.Add(border);
			_viewModel.HideField(border.Name);
			SaveTabIndices();
		}

		private void VisibleFieldsContainerDrop(object sender, DragEventArgs e)
		{
			var border = e.Data.GetData("Border") as Border;
			if (border != null)
			{
				var grid = sender as Grid;
				var dropReference = e.GetPosition(grid);

				// Cell lookup uses the grid's actual row heights and column widths, so a drop at
				// x=150 over columns 100 wide lands in column 1.
				var column = GetColumnIndex(grid, dropReference);
				var row = GetRowIndex(grid, dropReference);
				var targetElement = GetElementAt(row, column);

				var oldColumn = border.GetValue(Grid.ColumnProperty);
				var oldRow = border.GetValue(Grid.RowProperty);

				border.SetValue(Grid.ColumnProperty, column);
				border.SetValue(Grid.RowProperty, row);

				border.AllowDrop = true;

				// A field from the panel enters the grid only on an empty cell; a field already in
				// the grid dropped on an occupied cell swaps positions with that occupant.
				if (!border.Parent.Equals(sender) && targetElement == null)
				{
					HiddenFieldsPanel.Children.Remove(border);
					VisibleFieldsContainer.Children.Add(border);
					_viewModel.ShowField(border.Name);
				}
				else if (border.Parent.Equals(sender) && targetElement != null)
				{
					targetElement.SetValue(Grid.ColumnProperty, oldColumn);
					targetElement.SetValue(Grid.RowProperty, oldRow);
				}
				border.Opacity = 1;

				SaveTabIndices();
			}
		}

		private void VisibleFieldsContainerDragging(object sender, DragEventArgs e)
		{
			var grid = sender as Grid;
			if (grid == null) 
				return;

			var border = e.Data.GetData("Border") as Border;
			if (border == null)
				return;
			var reference = e.GetPosition(grid);

			var column = GetColumnIndex(grid, reference);
			var row = GetRowIndex(grid, reference);
			var targetElement = GetElementAt(row, column);

			// A move is allowed inside the grid, or from the panel onto an empty cell; a panel
			// field over an occupied cell is refused and the event marked handled.
			if (border.Parent == grid)
				e.Effects = DragDropEffects.Move;
			else if (border.Parent != grid && targetElement == null)
				e.Effects = DragDropEffects.Move;
			else if (border.Parent != grid && targetElement != null)
			{
				e.Effects = DragDropEffects.None;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Counts the rows whose top edge is at or above the point. With rows 30 high and Y=45, row
		/// 0 then row 1 pass and row 2 (top 60) stops, giving 1. It gives -1 with no rows or a
		/// negative Y, and the last row below the grid.
		/// </summary>
		public int GetRowIndex(Grid grid, Point position)
		{
			var rowNumber = -1;
			double rowTop = 0;
			foreach (var currentRow in grid.RowDefinitions)
			{
				if (position.Y < rowTop)
					break;
				rowNumber++;
				rowTop += currentRow.ActualHeight;
			}
			return rowNumber;
		}

		/// <summary>
		/// Works like GetRowIndex but on X and column widths.
		/// </summary>
		public int GetColumnIndex(Grid grid, Point position)
		{
			double columnLeft = 0;
			var columnNumber = -1;
			foreach (var currentColumn in grid.ColumnDefinitions)
			{
				if (position.X < columnLeft)
					break;
				columnNumber++;
				columnLeft += currentColumn.ActualWidth;
			}
			return columnNumber;
		}
		
		/// <summary>
		/// saves current tab indices of the fields in dictionary to a property to be accessible when applying local settings
		/// </summary>
		private void SaveTabIndices()
		{
			var indices = new Dictionary<string, int>();
			var index = 0;
			// Scans a fixed 3-by-4 area row by row and numbers only occupied cells from 0, so
			// empty cells leave no gaps in the order.
			for (var row = 0; row < 3; row++)
			{
				for (var col = 0; col < 4; col++)
				{
					var element = GetElementAt(row, col);
					if (element != null)
						indices.Add(element.Name, index++);
				}
			}
			_viewModel.FieldsIndices = indices;
		}

		public FrameworkElement GetElementAt(int row, int column)
		{
			// Matches on each child's attached Row and Column and returns the first hit, or null
			// for an empty cell.
			return VisibleFieldsContainer.Children.Cast<FrameworkElement>().FirstOrDefault(e => (int)e.GetValue(Grid.RowProperty) == row && (int)e.GetValue(Grid.ColumnProperty) == column);
		}
		#endregion

		private void RadBTN_Checked(object sender, RoutedEventArgs e)
		{
			var rb = sender as RadioButton;
			// The check also covers Checked events raised inside InitializeComponent, before
			// _viewModel is assigned; the button's name becomes the default order side.
			if (rb == null || _viewModel == null)
				return;
			_viewModel.DefaultOrderSide = rb.Name;
		}

	}
}

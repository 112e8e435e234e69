using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.OrderEntryModule.Views;

namespace VeltaLor.FoxX.OrderEntryModule.UI
{
	/// <summary>
	/// A field of the detailed order entry settings that the user drags between the visible grid and the hidden panel.
	/// </summary>
	public class MovingContainer : Border
	{
		public DetailedOrderEntrySettings View { get; set; }

		public Point DragStartPoint { get; private set; }

		protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnPreviewMouseLeftButtonDown(e);
			if (View == null)
				return;
			DragStartPoint = e.GetPosition(null);
			View.MovingContainerClicked = this;
		}

		public static bool IsDragging(Point dragStartPoint, MouseEventArgs e)
		{
			if (e.LeftButton != MouseButtonState.Pressed)
				return false;
			var position = e.GetPosition(null);
			return Math.Abs(position.X - dragStartPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
				   Math.Abs(position.Y - dragStartPoint.Y) > SystemParameters.MinimumVerticalDragDistance;
		}
	}
}

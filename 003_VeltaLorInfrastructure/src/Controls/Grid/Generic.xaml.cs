/*
 * Code-behind for a resource dictionary's templates. ContentPresenter_Loaded ties the properties
 * of the MenuItem hosting a presenter to the DataItem behind it. The resize handlers drag-resize
 * the NavigationWindow that templates the sender Rectangle: a mouse-down on an edge sets
 * isResizing and resizeType, each mouse move while resizing sets the window size from the pointer,
 * and a mouse-up clears the flag and releases mouse capture. The two fields are shared by every
 * handler on this dictionary instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;

using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Utilities;

namespace VeltaLor.Infrastructure.Controls.Grid
{
    public partial class GenericResourceHandler : ResourceDictionary
    {
        /// <summary>
        /// Handles the loaded event for <see cref="ContentPresenter"/> within a <see cref="MenuItem"/>.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected void ContentPresenter_Loaded(object sender, RoutedEventArgs e)
        {
            // Walks up the visual tree from the loaded presenter to its MenuItem; that MenuItem's
            // DataContext supplies the DataItem used as the source of every binding below.
            MenuItem menu = UtilityMethods.FindVisualParent<MenuItem>(sender as ContentPresenter);
            DataItem item = menu.DataContext as DataItem;
            // Each binding sets Source explicitly to the item, so it does not depend on the
            // MenuItem's own inherited DataContext. Most bindings are TwoWay, so a change on
            // either side updates the other.
            Binding _enableBinding = new Binding("IsEnabled");
            _enableBinding.Mode = BindingMode.TwoWay;
            _enableBinding.Source = item;
            menu.SetBinding(MenuItem.IsEnabledProperty, _enableBinding);

            Binding _checkableBinding = new Binding("IsCheckable");
            _checkableBinding.Mode = BindingMode.TwoWay;
            _checkableBinding.Source = item;
            menu.SetBinding(MenuItem.IsCheckableProperty, _checkableBinding);

            Binding _checkedBinding = new Binding("IsChecked");
            _checkedBinding.Mode = BindingMode.TwoWay;
            _checkedBinding.Source = item;
            menu.SetBinding(MenuItem.IsCheckedProperty, _checkedBinding);

            // No Mode is set here, so this binding keeps WPF's default mode for CommandParameter.
            Binding _commandParameterBinding = new Binding("CommandParameter");
            _commandParameterBinding.Source = item;
            menu.SetBinding(MenuItem.CommandParameterProperty, _commandParameterBinding);

            Binding _commandBinding = new Binding("Command");
            _commandBinding.Mode = BindingMode.TwoWay;
            _commandBinding.Source = item;
            menu.SetBinding(MenuItem.CommandProperty, _commandBinding);

            Binding _iconBinding = new Binding("Icon");
            _iconBinding.Mode = BindingMode.TwoWay;
            _iconBinding.Source = item;
            menu.SetBinding(MenuItem.IconProperty, _iconBinding);

            Binding _visibilityBinding = new Binding("Visibility");
            _visibilityBinding.Mode = BindingMode.TwoWay;
            _visibilityBinding.Source = item;
            menu.SetBinding(MenuItem.VisibilityProperty, _visibilityBinding);

            // The item's ID is stored in the MenuItem's Tag.
            Binding _IdBinding = new Binding("ID");
            _IdBinding.Mode = BindingMode.TwoWay;
            _IdBinding.Source = item;
            menu.SetBinding(MenuItem.TagProperty, _IdBinding);          
        }


       #region ResizeRectangles
            /// <summary>
            /// Set by the mouse-down handlers and read by window_Resize on every mouse move.
            /// </summary>
            private bool isResizing;
            private ResizeType resizeType;

            [Flags()]
            private enum ResizeType
            {
                Width = 0,
                Height = 1,
            }

            private void window_initiateResizeWE(object sender, MouseButtonEventArgs e)
            {
                isResizing = true;
                resizeType = ResizeType.Width;
            }

            private void window_endResize(object sender, MouseButtonEventArgs e)
            {
                // Releases the capture taken in window_Resize so other elements receive mouse
                // input again.
                isResizing = false;
                ((Rectangle)sender).ReleaseMouseCapture();
            }

            private void window_Resize(object sender, MouseEventArgs e)
            {
                Rectangle rect = (Rectangle)sender;
                // The cast throws InvalidCastException if the rectangle is not templated by a
                // NavigationWindow.
                System.Windows.Navigation.NavigationWindow window = (System.Windows.Navigation.NavigationWindow)rect.TemplatedParent;
                if (isResizing == true)
                {
                    // Capturing the mouse keeps move events arriving even when the pointer leaves
                    // the thin rectangle during the drag.
                    rect.CaptureMouse();
                    if (resizeType == ResizeType.Width)
                    {
                        // Pointer X plus 5 becomes the width. For example, X = 295 gives 300,
                        // which is applied only if it is strictly greater than MinWidth.
                        double newWidth = e.GetPosition(window).X + 5;
                        if (newWidth > 0 && newWidth > window.MinWidth)
                        {
                            window.Width = newWidth;
                        }
                    }
                    // resizeType holds one value, so only one of the two branches runs on each
                    // move.
                    if (resizeType == ResizeType.Height)
                    {
                        double newHeight = e.GetPosition(window).Y + 5;
                        if (newHeight > 0 && newHeight > window.MinHeight)
                        {
                            window.Height = newHeight;
                        }
                    }
                }
            }

            private void window_initiateResizeNS(object sender, MouseButtonEventArgs e)
            {
                isResizing = true;
                resizeType = ResizeType.Height;
            }

        #endregion

    }
}

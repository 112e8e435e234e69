/*
 * Code behind the shell window resource dictionary handles the title bar drag, the minimize and
 * restore buttons, edge rectangles that resize the hosting NavigationWindow, and the main menu
 * button that opens the shared context menu. Each handler reaches its window or view through the
 * sender's TemplatedParent, so the elements must sit inside a template applied to a Page or
 * NavigationWindow. Resize state lives in fields of the dictionary: the initiate handlers set it,
 * the mouse-move handler reads it, and the end handler clears it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Shapes;
using VeltaLor.Infrastructure;
using VeltaLor.ShellControls.Views;

namespace VeltaLor.ShellControls.Templates
{
    public partial class ShelWinowTemplate : ResourceDictionary
    {
        #region Variables
        /// <summary>
        /// Shared by every element whose template comes from this dictionary instance, so only one
        /// resize can be tracked at a time.
        /// </summary>
        bool isResizing;
        ResizeType resizeType;
        [Flags]
        enum ResizeType
        {
            Width,
            Height,
        }
        #endregion
        #region Public Constructor
        public ShelWinowTemplate()
        {
        }
        #endregion

        #region Window Methods
        private void window_initiateResizeWE(object sender, MouseEventArgs e)
        {
            isResizing = true;
            resizeType = ResizeType.Width;
        }

        private void window_initiateResizeNS(object sender, MouseEventArgs e)
        {
            isResizing = true;
            resizeType = ResizeType.Height;
        }

        private void window_endResize(object sender, MouseEventArgs e)
        {
            isResizing = false;
            var rec = (Rectangle)sender;
            rec.ReleaseMouseCapture();
        }

        /// <summary>
        /// Captures the mouse on the first move so the drag keeps reporting moves after the pointer
        /// leaves the thin rectangle. The size is the pointer position plus 5 pixels, so a pointer
        /// at X 795 gives width 800, which is applied only if it is above MinWidth.
        /// </summary>
        private void window_Resize(object sender, MouseEventArgs e)
        {
            var rec = (Rectangle)sender;
            var window = (NavigationWindow)rec.TemplatedParent;
            if (isResizing)
            {
                rec.CaptureMouse();

                if (resizeType == ResizeType.Width)
                {
                    var width = e.GetPosition(window).X + 5d;

                    if (width > 0 && width > window.MinWidth)
                        window.Width = width;

                }
                if (resizeType == ResizeType.Height)
                {
                    var height = e.GetPosition(window).Y + 5d;

                    if (height > 0 && height > window.MinHeight)
                        window.Height = height;

                }

            }
        }
        /// <summary>
        /// DragMove needs the left button down, which this event guarantees; nothing happens when
        /// running as an XBAP or when the page is not hosted in a NavigationWindow.
        /// </summary>
        private void titleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Page page = (Page)((FrameworkElement)sender).TemplatedParent;
            if (page.Parent != null)
                if (InfrastructureFacade.IsXbap == false)
                    (page.Parent as NavigationWindow)?.DragMove();
        }

        /// <summary>
        /// Maximized goes to Normal; any other state, including Minimized, goes to Maximized.
        /// </summary>
        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            Page page = (Page)((FrameworkElement)sender).TemplatedParent;
            if (InfrastructureFacade.IsXbap == false && page != null && page.Parent is NavigationWindow)
                if ((page.Parent as NavigationWindow).WindowState == WindowState.Maximized)
                    (page.Parent as NavigationWindow).WindowState = WindowState.Normal;
                else
                    (page.Parent as NavigationWindow).WindowState = WindowState.Maximized;
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            Page page = (Page)((FrameworkElement)sender).TemplatedParent;
            if (InfrastructureFacade.IsXbap == false && page != null && page.Parent is NavigationWindow)
                (page.Parent as NavigationWindow).WindowState = WindowState.Minimized;
        }
        #endregion

        #region Menu Methods
        /// <summary>
        /// PlacementTarget was set by MainMenu_Click before the menu opened. Its TemplatedParent
        /// must be a ShellViewBase whose DataContext is a ShellViewModelBase, and that view model
        /// refills the saved workspaces item on every opening.
        /// </summary>
        private void MainMenu_Opened(object sender, RoutedEventArgs e)
        {
            (((ShellViewBase)(((FrameworkElement)(sender as ContextMenu).PlacementTarget).TemplatedParent)).DataContext as ViewModels.ShellViewModelBase).PopulateSavedWorkSpacesMenuItem(SavedWorkSpacesMenuItem);
        }
        #endregion

        private void MainMenu_Click(object sender, RoutedEventArgs e)
        {
            // Target and placement are set before IsOpen so the Opened handler can find the shell;
            // a second click closes the menu.
            // The menu's items bind to the commands of the shell view model behind the button.
            MainContextMenu.DataContext = ((FrameworkElement)sender).DataContext;
            MainContextMenu.PlacementTarget = sender as UIElement;
            MainContextMenu.Placement = PlacementMode.Bottom;
            MainContextMenu.IsOpen = !MainContextMenu.IsOpen;
        }

        /// <summary>
        /// Marking the event handled stops a right-click from opening a context menu on the button,
        /// leaving the left-click toggle as the way in.
        /// </summary>
        private void MainButton_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            e.Handled = true;
        }

        private void NotificationArea_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}

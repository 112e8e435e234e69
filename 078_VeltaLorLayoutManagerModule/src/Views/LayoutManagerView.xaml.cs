/*
 * Lists the windows of the current workspace and lets the user drag an entry from a view list onto
 * a window entry to move that view there. Mouse-down on a view list starts a drag whose payload is
 * the item under the pointer. Drag-over shows no drop effect when the payload carries no
 * ViewMetaData or the pointer is not over an item. The drop handler finds the target window item
 * and asks the windows manager service to move the view. GetObjectDataFromPoint, which maps a
 * pointer position to the bound item, serves all three handlers. The IViewbaseFacade commands and
 * ViewOperations return null and discard any value assigned to them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LayoutManagerModule.ViewModels;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using VeltaLor.WindowsManagerServiceFacade;

namespace VeltaLor.LayoutManagerModule.Views
{
    /// <summary>
    /// Interaction logic for LayoutManagerView.xaml
    /// </summary>
    public partial class LayoutManagerView : System.Windows.Controls.UserControl, IViewbase, IViewbaseFacade
    {
        #region Fields

        private readonly LayoutManagerViewModel _viewModel;
        private readonly IWindowsManagerService _windowsManagerService;

        /// <summary>
        /// Set to the list where a drag starts; this class does not read it anywhere else.
        /// </summary>
        private ListBox _dragSource;

        #endregion

        #region Initialization

        /// <summary>
        /// LayoutManagerView constructor
        /// </summary>
        /// <param name="viewModel">View model</param>
        /// <param name="windowsManagerService">Windows manager service</param>
        public LayoutManagerView(LayoutManagerViewModel viewModel, IWindowsManagerService windowsManagerService)
        {
            InitializeComponent();

            _viewModel = viewModel;
            // DataContext also backs the Model property, so assigning Model later replaces this
            // view model for every binding.
            this.DataContext = _viewModel;

            _windowsManagerService = windowsManagerService;
        }

        #endregion

        #region Event handlers

        private void listWindows_PreviewDrop(object sender, DragEventArgs e)
        {
            
        }
        
        private void listViewsInWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ListBox parent = (ListBox)sender;
            _dragSource = parent;
            // The position is taken relative to the list, so the hit test below works in the
            // list's own coordinates.
            object data = GetObjectDataFromPoint(parent, e.GetPosition(parent));

            if (data != null)
            {
                // DoDragDrop returns only when the drop completes or is cancelled, and the drop
                // side reads the payload in the ViewMetaData format.
                DragDrop.DoDragDrop(parent, data, DragDropEffects.Move);
            }
        }

        private void DropHandler(object sender, DragEventArgs e)
        {
            ListBox parent = (ListBox)sender;
            // A null result means the drop landed outside any item, and nothing is moved.
            object data = GetObjectDataFromPoint(parent, e.GetPosition(parent));

            if (data != null)
            {
                // The target window comes from the item under the pointer, and the moved view
                // comes from the drag payload.
                WindowMetaData windowMtaData = data as WindowMetaData;
                ViewMetaData viewMetaData = e.Data.GetData(typeof(ViewMetaData)) as ViewMetaData;
                _windowsManagerService.MoveViewToWindow(windowMtaData.Window, viewMetaData);
            }
        }

        private void listWindows_DragOver(object sender, DragEventArgs e)
        {
            // If the DataObject doesn't support our custom form then show no effect
            // cursor and mark the event as handled.
            if (e.Data.GetData(typeof(ViewMetaData)) == null)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            // Get the item that the mouse is currently over, if any.
            ListBox parent = (ListBox)sender;
            object data = GetObjectDataFromPoint(parent, e.GetPosition(parent));

            // If there isn't an item with the required DataObject format
            // present at the current mouse location then update the drag drop effect.
            if (data == null)
            {
                // Over a valid item the effect is left as the drag source offered it, which is
                // Move here.
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Hit-tests the list at the point, then climbs the visual tree until an element is one of
        /// the list's item containers, and returns the item bound to it. Example: a press on a
        /// TextBlock inside a ListBoxItem gives UnsetValue for the TextBlock, then for its parents,
        /// until the ListBoxItem maps to its bound item.
        /// </summary>
        private static object GetObjectDataFromPoint(ListBox source, Point point)
        {
            UIElement element = source.InputHitTest(point) as UIElement;
            if (element != null)
            {
                object data = DependencyProperty.UnsetValue;
                while (data == DependencyProperty.UnsetValue)
                {
                    // ItemFromContainer returns UnsetValue for any element that is not a container
                    // generated by this list.
                    data = source.ItemContainerGenerator.ItemFromContainer(element);
                    if (data == DependencyProperty.UnsetValue)
                    {
                        element = VisualTreeHelper.GetParent(element) as UIElement;
                    }

                    // Reaching the list itself means the point was on empty list space or list
                    // chrome, not on an item.
                    if (element == source)
                    {
                        return null;
                    }
                }
                if (data != DependencyProperty.UnsetValue)
                {
                    return data;
                }
            }
            return null;
        }

        #endregion

        #region IViewbase Members

        /// <summary>
        /// Window where ViewbaseFacade will be shown
        /// </summary>
        public Page Window { get; set; }

        /// <summary>
        /// View model
        /// </summary>
        public ViewModelBase Model
        {
            get 
            {
                // Yields null when the DataContext is not a ViewModelBase.
                return this.DataContext as ViewModelBase;
            }
            set 
            { 
                this.DataContext = value; 
            }
        }

        #region IViewbaseFacade Members

        /// <summary>
        /// Like every command below, this returns null and drops assigned values, so the view
        /// offers none of these facade commands.
        /// </summary>
        public ICommand SaveSettingsAsDefaultCommand
        {
            get { return null; }
            set { }
        }

        public ICommand RestoreDefaultSettingsCommand
        {
            get { return null; }
            set { }
        }

        public ICommand ResetSettingsCommand
        {
            get { return null; }
            set { }
        }

        public ICommand OprationsCommand
        {
            get { return null; }
            set { }
        }

        public ICommand FilterCommand
        {
            get { return null; }
            set { }
        }

        public ICommand RefreshCommand
        {
            get { return null; }
            set { }
        }

        public ICommand LinkCommand
        {
            get { return null; }
            set { }
        }

        public ICommand SettingsCommand
        {
            get { return null; }
            set { }
        }

        public DataItemCollection ViewOperations
        {
            get { return null; }
            set { }
        }

        public virtual bool IsSavable
        {
            // True unless a derived view overrides it.
            get { return true; }
        }

        #endregion

        #endregion
    }
}

/*
 * Notification icon control: its button opens a popup that lists news. Pressing Enter on a list
 * item, or pressing the mouse over one, asks the view model to show that item's pop-up. The view
 * interfaces are met with plain auto-properties, which the shell can set and read without this
 * control using them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities.ItemsControls.Dragging;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.Views
{
    public partial class NotificationIconView: UserControl, IViewbase, IViewbaseFacade
    {

        public const string FunctionCode = "FOXX10110";
        private readonly NotificationIconViewModel _viewModel;
        /// <summary>
        /// Initializes a new instance of the NotificationIconView class.
        /// </summary>
        public NotificationIconView(NotificationIconViewModel viewModel)
        {
            _viewModel = viewModel;
            _viewModel.View = this;
            this.DataContext = _viewModel;
            InitializeComponent();
        }

        #region IViewbase Implementation

        public Page Window { get; set; }

        public ViewModelBase Model
        {
            get
            {
                return _viewModel;
            }
            set
            {
                // As in the news grid view, the setter replaces only DataContext, and Model still
                // returns the constructor's view model.
                this.DataContext = value;
            }
        }

        public DataItemCollection ViewOperations { get; set; }

        public ICommand SettingsCommand { get; set; }

        public ICommand FilterCommand { get; set; }

        public ICommand RefreshCommand { get; set; }

        public ICommand LinkCommand { get; set; }

        public ICommand SaveSettingsAsDefaultCommand { get; set; }

        public ICommand RestoreDefaultSettingsCommand { get; set; }

        public ICommand ResetSettingsCommand { get; set; }
        #endregion

        private void btnShow_Click(object sender, RoutedEventArgs e)
        {
            popup.IsOpen = true;
            // Set keyboard focus.
            object popupControl = popup.FindName("listNews");
            if (popupControl != null && popupControl is ListBox)
                (popupControl as ListBox).Focus();
        }

        private void listNews_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // OriginalSource is the focused element, so Enter does nothing on anything but a
            // ListBoxItem or on an item whose data is not a NewsFeedModel.
            if (e.Key == Key.Return)
            {
                var item = e.OriginalSource as ListBoxItem;
                var message = item != null ? item.DataContext as NewsFeedModel : null;
                if (message != null)
                    _viewModel.ShowNewsPopUp(message);
            }
        }

        private void listNews_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var listBox = sender as ListBox;
            // The press position is hit-tested to find the item data under the pointer. This runs
            // in the preview phase, so the pop-up opens on press even for an already selected
            // item, and presses outside any news item are ignored.
            var newsItem = DragDropHelper.GetObjectDataFromPoint(listBox, e.GetPosition(listBox));
            if (newsItem is NewsFeedModel)
                _viewModel.ShowNewsPopUp(newsItem as NewsFeedModel);
        }

        /// <summary>
        /// Virtual, so a derived view can report a different value.
        /// </summary>
        public virtual bool IsSavable
        {
            get
            {
                return true;
            }
        }

    }
}

/*
 * Code-behind for a notification control that lists tickets in a popup and opens a ticket's
 * approval screen. The constructor links the view model and the view both ways. The show button
 * opens the popup and focuses its list. Pressing Enter on a list item, or pressing the mouse over
 * a ticket, sends that Ticket to the view model's ShowTicketApprovalScreen.
 */
using Microsoft.Practices.Prism.Modularity;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Utilities.ItemsControls.Dragging;
using VeltaLor.WindowsManagerServiceFacade;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Views
{
    /// <summary>
    /// Interaction logic for TicketApprovalNotificationIconView.xaml
    /// </summary>
    public partial class TicketApprovalNotificationIconView : UserControl, VeltaLor.Infrastructure.PrismExtensions.IViewbase
    {
        public const bool IsOnlineOnly = true;
        public const string FunctionCode ="FOXX20220";
        TicketApprovalNotificationIconViewModel _viewModel;
        public TicketApprovalNotificationIconView(TicketApprovalNotificationIconViewModel viewModel)
        {
            // The view model gets a back reference to this view. DataContext is set before
            // InitializeComponent, so bindings from the XAML pick up the view model as soon as
            // they are created.
            _viewModel = viewModel;
            _viewModel.View = this;
            DataContext = _viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// The setter always replaces DataContext. If the value is not a
        /// TicketApprovalNotificationIconViewModel, _viewModel becomes null, and the getter then
        /// returns null.
        /// </summary>
        public VeltaLor.Infrastructure.PrismExtensions.ViewModelBase Model
        {
            get
            {
                return _viewModel;
            }
            set
            {
                DataContext = value;
                _viewModel = value as TicketApprovalNotificationIconViewModel;
            }
        }

        public DataItemCollection ViewOperations
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        private void btnShow_Click(object sender, RoutedEventArgs e)
        {
            // The popup is opened first, and only then is listTickets looked up in the popup's
            // name scope. Focusing the ListBox lets the keyboard reach the list and its
            // PreviewKeyDown handler.
            popup.IsOpen = true;

            object listBox = popup.FindName("listTickets");
            if (listBox != null && listBox is ListBox)
            {
                (listBox as ListBox).Focus();
            }
        }

        private void listTickets_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Return is handled. The ticket is taken from OriginalSource, so the key event
            // must come from a ListBoxItem; if it comes from the list box itself, nothing happens.
            if (e.Key == Key.Return)
            {
                ListBoxItem item = e.OriginalSource as ListBoxItem;
                Ticket ticket = item != null ? item.DataContext as Ticket : null;
                if(ticket != null)
                    _viewModel.ShowTicketApprovalScreen(ticket);
            }
        }

        private void listTickets_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
             // The click position is taken relative to the list box, and DragDropHelper maps it to
             // the data item at that point. Clicks that land on anything other than a Ticket, such
             // as empty space, are ignored.
             ListBox listBox = sender as ListBox;
                Point p = e.GetPosition(listBox);
                object dataItem = DragDropHelper.GetObjectDataFromPoint(listBox, p);

                if (dataItem is Ticket)
                {
                    _viewModel.ShowTicketApprovalScreen(dataItem as Ticket);
                }
        }

        #region IViewbase Implementation

        public Page Window { get; set; }

        /// <summary>
        /// Returns true here, and it is virtual so derived views can change it.
        /// </summary>
        public virtual bool IsSavable
        {
            get { return true; }
        }

        public ICommand SettingsCommand
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public ICommand FilterCommand
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public ICommand LinkCommand
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public ICommand SaveSettingsAsDefaultCommand
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public ICommand RestoreDefaultSettingsCommand
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public ICommand ResetSettingsCommand
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion
  }
}

using System;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.FoxX.MaintainOrderModule.ViewModels;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.MaintainOrderModule.Views
{
    /// <summary>
    /// Asks the new price for a group modify; the price steps by the symbol's tick.
    /// </summary>
    public partial class GroupPriceModificationView : UserControl
    {
        private readonly MaintainOrderViewModel _viewModel;

        public GroupPriceModificationView(MaintainOrderViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = viewModel;
        }

        public event EventHandler DialogResultCreated;

        public bool Confirmed { get; private set; }

        private void GroupPriceModificationView_Loaded(object sender, RoutedEventArgs e)
        {
            btnOk.Command = _viewModel.EnableModifyButtonUICommand;
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.SetNextPriceAccordingToTickValue(true);
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.SetNextPriceAccordingToTickValue(false);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Close(true);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close(false);
        }

        private void Close(bool confirmed)
        {
            Confirmed = confirmed;
            if (DialogResultCreated != null)
                DialogResultCreated(this, EventArgs.Empty);
            var popup = Window.GetWindow(this) as FoxXPopup;
            if (popup != null)
                popup.Close();
        }
    }
}

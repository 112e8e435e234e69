using System;
using System.Windows;
using VeltaLor.FoxX.ClientInformationModule.ViewModels;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.ClientInformationModule.Views
{
    /// <summary>
    /// Shows the result message of a client information update; OK raises DialogResultCreated and closes the popup.
    /// </summary>
    public partial class UpdateClientInfoDialog : DialogContentBase
    {
        public UpdateClientInfoDialog(ClientInfoViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        public event EventHandler DialogResultCreated;

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            DialogResultCreated?.Invoke(this, EventArgs.Empty);
            FireDialogClosing(true);
        }
    }
}

using System;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.FoxX.MaintainOrderModule.ViewModels;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.MaintainOrderModule.Views
{
    /// <summary>
    /// Asks a supervisor's user name and password before a group action runs.
    /// </summary>
    public partial class DualApprovalView : UserControl
    {
        private readonly MaintainOrderViewModel _viewModel;

        public DualApprovalView(MaintainOrderViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
        }

        public event EventHandler DialogResultCreated;

        public bool Confirmed { get; private set; }

        public string SupervisorUserName
        {
            get { return SupervisorUserNameTextBox.Text; }
        }

        public SecureString Password
        {
            get { return SupervisorPasswordBox.SecurePassword; }
        }

        public void Clear()
        {
            SupervisorUserNameTextBox.Clear();
            SupervisorPasswordBox.Clear();
            Confirmed = false;
        }

        private void DualApprovalView_Loaded(object sender, RoutedEventArgs e)
        {
            btnOk.Command = _viewModel.EnableButtonUICommand;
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

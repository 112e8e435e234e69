/*
 * Asks for the old password and the new one twice and hands them to its ChangePasswordViewModel:
 * a null answer closes the screen with true, any other answer is shown and the screen stays open.
 * Cancel closes it with false.
 */
using System.Windows;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.LoginControl
{
    public partial class ChangePasswordScreen : DialogContentBase
    {
        private readonly ChangePasswordViewModel _viewModel;

        public ChangePasswordScreen(ChangePasswordViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = viewModel;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            string result = _viewModel.ChangePassword(OldPassword.SecurePassword, NewPassword.SecurePassword, ConfirmPassword.SecurePassword);
            if (result == null)
            {
                FireDialogClosing(true);
            }
            else
            {
                MessageText.Text = result;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            FireDialogClosing(false);
        }
    }
}

/*
 * Asks for a user name and a password. Log in hands both to the logIn function it was built with:
 * a null answer closes the dialog with true, any other answer is shown as the message and the
 * dialog stays open. Cancel closes it with false.
 */
using System;
using System.Security;
using System.Windows;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.LoginControl
{
    public partial class LogInView : DialogContentBase
    {
        private readonly Func<string, SecureString, string> _logIn;

        public LogInView(Func<string, SecureString, string> logIn)
        {
            InitializeComponent();
            _logIn = logIn;
        }

        public string Message
        {
            get { return MessageText.Text; }
            set { MessageText.Text = value; }
        }

        private void LogInButton_Click(object sender, RoutedEventArgs e)
        {
            string result = _logIn(UserName.Text, Password.SecurePassword);
            if (result == null)
            {
                FireDialogClosing(true);
            }
            else
            {
                Message = result;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            FireDialogClosing(false);
        }
    }
}

using System;
using System.Globalization;
using System.Security;
using System.Windows;
using System.Windows.Media;
using VeltaLor.FoxX.OrdersBasketModule.ViewModels;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.OrdersBasketModule.Views
{
    /// <summary>
    /// Confirmation of a basket action: lists the orders the action covers, with the override
    /// warnings choice and, when the channel asks for it, the password. Closing by Yes or No
    /// raises DialogResultCreated; handlers read Confirmed and Password from the sender.
    /// </summary>
    public partial class OrdersBasketDialog : DialogContentBase
    {
        private const string ResourceName = "VeltaLor.FoxX.OrdersBasketModule.Properties.Resources";

        private bool _showPassword;

        public event EventHandler DialogResultCreated;

        public OrdersBasketDialog(OrdersBasketViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            chkOverrideWarnings.Content = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "OverrideWarnings", null);
            chkFollowOrder.Content = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "FollowOrder", null);
            btnNo.Content = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "no", null);
            ConfirmedButtonTitle = string.Empty;
            ShowPassword = false;
        }

        public string Title { get; set; }

        /// <summary>
        /// A resource key of the Yes button's caption; empty gives the plain "yes".
        /// </summary>
        public string ConfirmedButtonTitle
        {
            set
            {
                btnYes.Content = string.IsNullOrEmpty(value)
                    ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "yes", null)
                    : InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, value, null);
            }
        }

        /// <summary>
        /// A resource key of the message shown above the orders.
        /// </summary>
        public string MessageConfirmation
        {
            set { txtMessage.Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, value, null); }
        }

        public bool ShowPassword
        {
            get { return _showPassword; }
            set
            {
                _showPassword = value;
                txtPassword.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public bool FollowOrderVisibilty
        {
            set { chkFollowOrder.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public SecureString Password
        {
            get { return txtPassword.SecurePassword; }
        }

        public bool Confirmed { get; set; }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            Confirmed = true;
            EncryptPass();
            // An empty password keeps the dialog open and marks the box.
            if (ShowPassword && InfrastructureFacade.Instance.CompareSecureString(null, Password))
            {
                txtPassword.BorderThickness = new Thickness(3);
                txtPassword.BorderBrush = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_ConfirmationDialogs_TxtPswrdBorderBrush");
                txtPassword.Focus();
                return;
            }
            CloseDialog();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            Confirmed = false;
            CloseDialog();
        }

        private void CloseDialog()
        {
            FireDialogClosing(Confirmed);
            if (DialogResultCreated != null)
                DialogResultCreated(this, null);
        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            txtPassword.BorderThickness = new Thickness(0);
            txtPassword.BorderBrush = null;
        }

        private void EncryptPass()
        {
            if (ShowPassword && Infrastructure.Constants.Constants.EnablePasswordEncryption)
            {
                byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(Infrastructure.Encryption.AesEncryption.PassKey);
                string encryptionPassword = Convert.ToBase64String(plainTextBytes);
                txtPassword.Password = Infrastructure.Encryption.AesEncryption.PassEncryption(txtPassword.Password, encryptionPassword);
            }
        }
    }
}

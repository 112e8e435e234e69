/*
 * Shows an agreement text and a confirmation message in the current language, and asks the user to
 * accept with Yes or decline with No or Escape, optionally entering a password. The control is its
 * own DataContext, so the XAML binds to AgreementText and ConfirmationMessage, and both are
 * re-notified whenever the shared localization changes. In password mode Yes may highlight the
 * password box and keep the dialog open. Otherwise Yes closes and raises DialogResultCreated, No
 * raises DialogResultCreated and then closes, and Escape closes without raising it. Closing passes
 * Confirmed to FireDialogClosing and drops the localization subscription.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Windows;
using System.Windows.Input;

namespace VeltaLor.Infrastructure.Controls.Dialog
{
    /// <summary>
    /// Interaction logic for AgreementConfirmationDialog.xaml
    /// </summary>
    public partial class AgreementConfirmationDialog : VeltaLor.Infrastructure.Controls.PopupWindow.DialogContentBase
    {
        public event EventHandler DialogResultCreated;
        /// <summary>
        /// Set only by the password constructor. Focus handling and the Yes button read it to
        /// choose between password and plain confirmation.
        /// </summary>
        private readonly bool _passWordMode;

        private string _agreementTextAr = string.Empty;
        private string _agreementTextEn = string.Empty;

        /// <summary>
        /// Stays null until a button or Escape sets it; Confirmed reads null as false.
        /// </summary>
        private bool? _confirmed;

        /// <summary>
        /// Chooses the Arabic or English text on every read. Localization_PropertyChanged raises
        /// this name so that bindings read it again.
        /// </summary>
        public string AgreementText
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.IsArabic ? this.AgreementTextAr : this.AgreementTextEn;
            }
        }

        public string AgreementTextAr
        {
            get
            {
                return _agreementTextAr;
            }
            set
            {
                _agreementTextAr = value;
                OnPropertyChanged("AgreementTextAr");
            }
        }

        public string AgreementTextEn
        {
            get
            {
                return _agreementTextEn;
            }
            set
            {
                _agreementTextEn = value;
                OnPropertyChanged("AgreementTextEn");
            }
        }

        public string ConfirmationMessage
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.IsArabic ? this.ConfirmationMessageAr : this.ConfirmationMessageEn;
            }
        }
        public string ConfirmationMessageAr { get; set; }
        public string ConfirmationMessageEn { get; set; }

        public SecureString Password
        {
            get
            {
                return this.txtPassword.SecurePassword;
            }
            set
            {
                // The setter decrypts the given SecureString to plain text to fill the
                // PasswordBox, while the getter returns the box's SecurePassword.
                this.txtPassword.Password = InfrastructureFacade.Instance.DecryptSecureString(value);
            }
        }

        public bool Confirmed
        {
            get
            {
                return this._confirmed.GetValueOrDefault();
            }
            set
            {
                _confirmed = value;
            }
        }

        /// <summary>
        /// To create a <see cref="AgreementConfirmationDialog"/> to be used when displaying yes/no message
        /// </summary>
        public AgreementConfirmationDialog()
        {
            InitializeComponent();

            this.DataContext = this;
            InfrastructureFacade.Instance.Localization.PropertyChanged += Localization_PropertyChanged;

            this.Loaded += ConfirmationDialog_Loaded;
            this.Unloaded += AgreementConfirmationDialog_Unloaded;
            this.GotFocus += ConfirmationDialog_GotFocus;

            // The password pane starts collapsed and disabled, and only the password constructor
            // reveals it.
            ConfirmationPasswordPane.Visibility = Visibility.Collapsed;
            ConfirmationPasswordPane.IsEnabled = false;
        }

        private void AgreementConfirmationDialog_Unloaded(object sender, RoutedEventArgs e)
        {
            InfrastructureFacade.Instance.Localization.PropertyChanged -= Localization_PropertyChanged;
        }
        private void ConfirmationDialog_Loaded(object sender, RoutedEventArgs e)
        {
            this.Focus();
            if (_passWordMode)
            {
                txtPassword.Focus();
            }
            else
            {
                this.btnYes.Focus();
            }
        }

        /// <summary>
        /// Focus that lands on the dialog itself is sent on to the password box or the Yes button,
        /// so keyboard input reaches them; GotFocus is routed, so a child taking focus keeps it.
        /// </summary>
        private void ConfirmationDialog_GotFocus(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource != this)
                return;
            if (_passWordMode)
            {
                txtPassword.Focus();
            }
            else
            {
                this.btnYes.Focus();
            }
        }

        private void Localization_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            OnPropertyChanged("AgreementText");
            OnPropertyChanged("ConfirmationMessage");
        }

        /// <summary>
        /// To create a <see cref="AgreementConfirmationDialog"/>
        /// </summary>
        /// <param name="showPasswordField">In which password field is shown</param>
        public AgreementConfirmationDialog(bool showPasswordField)
            : this()
        {
            // reset the data context
            this.DataContext = this;

            // Because _passWordMode is readonly it can be set only here, and the parameterless
            // constructor leaves it false.
            this._passWordMode = showPasswordField;

            if (_passWordMode)
            {
                ConfirmationPasswordPane.Visibility = System.Windows.Visibility.Visible;
                ConfirmationPasswordPane.IsEnabled = true;
            }
        }

        #region Events
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            Confirmed = true;

            // In password mode, when CompareSecureString matches the entered password against
            // null, the box gets a 3-unit border in the resource brush and takes focus. The dialog
            // then stays open, with Confirmed already true.
            if (_passWordMode && InfrastructureFacade.Instance.CompareSecureString(null, Password))
            {
                this.txtPassword.BorderThickness = new Thickness(3);
                this.txtPassword.BorderBrush = (System.Windows.Media.SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_ConfirmationDialogs_TxtPswrdBorderBrush");
                txtPassword.Focus();
            }
            else
            {
                CloseDialog();

                if (DialogResultCreated != null)
                {
                    DialogResultCreated(this, null);
                }
            }
        }

        private void CloseDialog()
        {
            InfrastructureFacade.Instance.Localization.PropertyChanged -= Localization_PropertyChanged;
            FireDialogClosing(Confirmed);
        }

        /// <summary>
        /// Unlike Yes, this raises the result event before the dialog closes.
        /// </summary>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            Confirmed = false;

            if (DialogResultCreated != null)
            {
                DialogResultCreated(this, null);
            }

            CloseDialog();
        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Any edit clears the highlight left by a rejected Yes.
            this.txtPassword.BorderThickness = new Thickness(0);
            this.txtPassword.BorderBrush = null;
        }

        private void confirmationDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // close message box with Esc key
            if (e.Key == Key.Escape)
            {
                Confirmed = false;
                CloseDialog();
            }
        }
        #endregion
    }
}

/*
 * Runs a confirmation pane that reports Yes, No, close, Escape or an extra option button through
 * events and FireDialogClosing, with an optional password box. The password constructor stores the
 * owning FoxViewBase. Every exit path goes through CloseDialog, which calls that view's
 * CloseConfirmation, unsubscribes from localization changes and passes Confirmed to
 * FireDialogClosing. Caption setters look up resource keys in English or Arabic, and language
 * changes swap in ConfirmationMessageEn or ConfirmationMessageAr. Yes and the option button run
 * EncryptPass on a typed password before checking it, and the dialog stays open if the check fails.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Input;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using System.Security;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.Infrastructure.Localization;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Windows.DockManager;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using VeltaLor.Infrastructure.Encryption;
using System.Globalization;

namespace VeltaLor.Infrastructure.Controls.Dialog
{
    public partial class InternalConfirmationDialog : DialogContentBase, IConfirmationDialog
    {
        #region Attribute
        /// <summary>
        /// Set once by the password constructor; it picks the password pane, the focus target and
        /// the password check on Yes and option clicks.
        /// </summary>
        private bool _passWordMode;
        private readonly FoxViewBase _foxView;
        #endregion

        public event EventHandler DialogResultCreated;
        public event EventHandler OptionButtontDialogResult;

        #region Properties

        /// <summary>
        /// The setter goes through HelpWrap, so WrapMessage must be set before the message for
        /// wrapping to apply; the getter returns the shown, possibly wrapped, text.
        /// </summary>
        public string ConfirmationMessage { get { return txtMessage.Text; } set { HelpWrap(value); } }

        public void HelpWrap(string message) 
        {
            if (WrapMessage)
            {
                // When wrapping is on, the text passes through HelperMethods.Wrap with 50 as its
                // argument instead of being shown as given.
                txtMessage.Text = HelperMethods.Wrap(message, 50);
            }
            else
            {
                txtMessage.Text = message;
            }
        }

        public bool WrapMessage { get; set; }

        private string _confirmationmessagear;
        public string ConfirmationMessageAr
        {
            get { return _confirmationmessagear; }
            set { _confirmationmessagear = value; }
        }

        private string _confirmationmessageen;
        public string ConfirmationMessageEn
        {
            get { return _confirmationmessageen; }
            set { _confirmationmessageen = value; }
        }

        private bool IsEncrypt { get { return Constants.Constants.EnablePasswordEncryption; } }
        /// <summary>
        /// Reads the box's SecureString, which holds the encrypted text once EncryptPass has run
        /// with encryption enabled. The setter puts the DecryptSecureString result into the box as
        /// plain text.
        /// </summary>
        public SecureString Password { get { return txtPassword.SecurePassword; } set { this.txtPassword.Password = InfrastructureFacade.Instance.DecryptSecureString(value); } }

        /// <summary>
        /// Null until a button sets it, and read as false in that case.
        /// </summary>
        private bool? _confirmed;
        public bool Confirmed
        {
            get { return _confirmed.GetValueOrDefault(); }
            set { _confirmed = value; }
        }

        public bool _optionButtonVisibility;
        public string _optionButtonTitle;
        public bool OptionButtonVisibility 
        {
            set
            {
                if (value == true)
                {
                    this.optionButton.Visibility = System.Windows.Visibility.Visible;
                }
                else 
                {
                    this.optionButton.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        public string OptionButtonTitle 
        { set 
            {

                // The value is a resource key, looked up in the English culture when IsEnglish
                // holds and in the Arabic culture otherwise.
                this.optionButton.Content = (InfrastructureFacade.Instance.Localization.IsEnglish) ? 
                  InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", value, new System.Globalization.CultureInfo("en")) : 
                  InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", value, new System.Globalization.CultureInfo("ar")); 
            }
        }

        public string BtnYesTitle
        {
            set
            {
                // An empty value falls back to the key "yes"; a null value throws, because Equals
                // is called on it.
                this.btnYes.Content = (InfrastructureFacade.Instance.Localization.IsEnglish) ?
                  InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", value.Equals(string.Empty) ? "yes" : value, new System.Globalization.CultureInfo("en")) :
                  InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", value.Equals(string.Empty) ? "yes" : value, new System.Globalization.CultureInfo("ar"));
            }
        }

        public string BtnNoTitle
        {
            set
            {
                // Same lookup as BtnYesTitle, with "no" as the key for an empty value.
                this.btnNo.Content = (InfrastructureFacade.Instance.Localization.IsEnglish) ?
                  InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", value.Equals(string.Empty) ? "no" : value, new System.Globalization.CultureInfo("en")) :
                  InfrastructureFacade.Instance.Localization.GetResourceValue<String>("VeltaLor.Infrastructure.Resources.Resources", value.Equals(string.Empty) ? "no" : value, new System.Globalization.CultureInfo("ar"));
            }
        }

        public bool OptionButtonPressed { get; set; }
        public bool IsButtonNoDefault { get; set; }

        internal bool IsButtonYesDefault
        {
            get { return !IsButtonNoDefault; }
        }
        #endregion

        #region Constructors

        public InternalConfirmationDialog()
        {
            // The lines below touch named parts, so InitializeComponent must run first.
            InitializeComponent();
            // CloseDialog removes this handler again, so every exit through CloseDialog detaches
            // the dialog from the shared localization object.
            InfrastructureFacade.Instance.Localization.PropertyChanged += Localization_PropertyChanged;
            Loaded += ConfirmationDialog_Loaded;
            GotFocus += ConfirmationDialog_GotFocus;
            ConfirmationPasswordPane.Visibility = Visibility.Collapsed;
            ConfirmationPasswordPane.IsEnabled = false;
            IsButtonNoDefault = false;
            WrapMessage = false;
            OptionButtonVisibility = false;
            // Passing string.Empty makes the setters apply the default "yes" and "no" captions.
            BtnYesTitle = string.Empty;
            BtnNoTitle = string.Empty;
        }

        private void ConfirmationDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // The control takes focus first, and HandleFocus then moves focus to the right child.
            Focus();
            HandleFocus();
        }

        /// <summary>
        /// GotFocus is a bubbling routed event, so this also runs when a child gains focus.
        /// </summary>
        private void ConfirmationDialog_GotFocus(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == this)
                HandleFocus();
        }

        /// <summary>
        /// Picks one focus target by priority: the password box in password mode, otherwise No when
        /// IsButtonNoDefault is set, otherwise Yes.
        /// </summary>
        private void HandleFocus()
        {
            if (_passWordMode)
            {
                txtPassword.Focus();
                return;
            }

            if (IsButtonNoDefault)
            {
                btnNo.Focus();
                return;
            }
            btnYes.Focus();
        }

        private void Localization_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any localization property change reapplies the flow direction and the message; a
            // language that is neither English nor Arabic, or no language text, leaves the message
            // unchanged.
            FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            if (ConfirmationMessageEn == null && ConfirmationMessageAr == null)
                return;

            if (InfrastructureFacade.Instance.Localization.IsEnglish)
            {
                // Assigned through the ConfirmationMessage setter, so HelpWrap wrapping also
                // applies to the localized text.
                ConfirmationMessage = ConfirmationMessageEn;
                return;
            }

            if (InfrastructureFacade.Instance.Localization.IsArabic)
            {
                ConfirmationMessage = ConfirmationMessageAr;
            }
        }

        public InternalConfirmationDialog(bool showPasswordField, string title, FoxViewBase foxView)
            : this()
        {
            // this() has already set the defaults, so only password mode, the view and the title
            // are set here. CloseDialog calls _foxView.CloseConfirmation, so a view must be given
            // here for the dialog to close.
            _passWordMode = showPasswordField;
            _foxView = foxView;
            TitleBlock.Text = title;

            if (_passWordMode)
            {
                ConfirmationPasswordPane.Visibility = Visibility.Visible;
                ConfirmationPasswordPane.IsEnabled = true;
            }
        }

        #endregion

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Confirmed is set before the check, so it stays true even when the dialog is kept
            // open for another try.
            Confirmed = true;

            // Runs before the check, so with encryption enabled the comparison sees the encrypted
            // text; the PasswordChanged this causes clears any old highlight before a new one is
            // drawn.
            EncryptPass();

            if (_passWordMode && InfrastructureFacade.Instance.CompareSecureString(null, Password))
            {
                // A thick border in the resource brush marks the box and focus returns to it; the
                // dialog stays open and no event is raised.
                txtPassword.BorderThickness = new Thickness(3);
                txtPassword.BorderBrush = (SolidColorBrush) InfrastructureFacade.Instance.GetResource("FoxX_ConfirmationDialogs_TxtPswrdBorderBrush");
                txtPassword.Focus();
                return;
            }

            // The dialog closes before DialogResultCreated fires, so handlers see the final
            // Confirmed value.
            CloseDialog();

            if (DialogResultCreated != null)
                DialogResultCreated(this, null);
        }

        private void CloseDialog()
        {
            // The order is fixed: the owning view closes the pane, the localization handler is
            // removed, and then FireDialogClosing reports Confirmed.
            _foxView.CloseConfirmation();
            InfrastructureFacade.Instance.Localization.PropertyChanged -= Localization_PropertyChanged;
            FireDialogClosing(Confirmed);
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            Confirmed = false;
            CloseDialog();
            if (DialogResultCreated != null)
                DialogResultCreated(this, null);
        }
        
        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Any edit, including the rewrite done by EncryptPass, removes the error border left
            // by a failed check.
            txtPassword.BorderThickness = new Thickness(0);
            txtPassword.BorderBrush = null;
        }

        #region Trapping Page events

        /// <summary>
        /// Escape is marked handled and closes with Confirmed false, but raises no
        /// DialogResultCreated; callers learn the outcome only through FireDialogClosing(false).
        /// </summary>
        private void confirmationDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Confirmed = false;
                CloseDialog();
            }
        }
        #endregion

        private void Btn_Close(object sender, RoutedEventArgs e)
        {
            // Works like Escape: Confirmed becomes false and the dialog closes without
            // DialogResultCreated.
            Confirmed = false;
            CloseDialog();
        }

        private void optionButton_Click(object sender, RoutedEventArgs e)
        {
            // Confirmed is not changed here, so FireDialogClosing receives whatever value it
            // already held, which is false unless set earlier; callers recognize this path by
            // OptionButtonPressed and OptionButtontDialogResult.
            OptionButtonPressed = true;
            EncryptPass();

            if (_passWordMode && InfrastructureFacade.Instance.CompareSecureString(null, Password))
            {
                txtPassword.BorderThickness = new Thickness(3);
                txtPassword.BorderBrush = (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_ConfirmationDialogs_TxtPswrdBorderBrush");
                txtPassword.Focus();
                return;
            }

            // Mirrors btnYes_Click, but raises OptionButtontDialogResult instead of
            // DialogResultCreated after closing.
            CloseDialog();

            if (OptionButtontDialogResult != null)
                OptionButtontDialogResult(this, null);
        }

        /// <summary>
        /// With EnablePasswordEncryption on, replaces the box's text with the
        /// AesEncryption.PassEncryption output, keyed by the Base64 form of the UTF-8 bytes of
        /// AesEncryption.PassKey; with it off, or an empty password in password mode, the box is
        /// left as is. Each call encrypts whatever the box holds at that moment.
        /// </summary>
        public void EncryptPass()
        {
            if (IsEncrypt && (!_passWordMode || txtPassword.SecurePassword.Length > 0))
            {
                string encryptionKey = Convert.ToBase64String(Encoding.UTF8.GetBytes(AesEncryption.PassKey));
                txtPassword.Password = AesEncryption.PassEncryption(txtPassword.Password, encryptionKey);
            }
        }
    }

}

/*
 * Shows a yes/no confirmation, optionally with a password field and a third option button, and
 * reports the choice by closing through the base dialog and raising an event. The constructor
 * subscribes to the shared localization object's PropertyChanged, so the message switches between
 * the English and Arabic texts and the flow direction follows the language. Every close path goes
 * through CloseDialog, which removes that subscription. In password mode the yes and option
 * buttons first run EncryptPass on a typed password, which may swap it for its encrypted form, and
 * they refuse to close while the facade's check on the password holds. Focus goes to the password
 * box, the No button or the Yes button, in that order of priority.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;

namespace VeltaLor.Infrastructure.Controls.Dialog
{
    /// <summary>
    /// Interaction logic for ConfirmationDialog.xaml
    /// </summary>
    public partial class ConfirmationDialog : DialogContentBase, IConfirmationDialog
    {
        /// <summary>
        /// Set only by the password constructor; it decides whether the pane is shown, whether
        /// focus starts in the password box and whether the yes and option buttons check the
        /// password.
        /// </summary>
        private bool _passWordMode;
        /// <summary>
        /// Null until a button or Escape sets it; Confirmed reports null as false.
        /// </summary>
        private bool? _confirmed;
        /// <summary>
        /// Language texts swapped into the message when the language changes; setting them alone
        /// does not change the shown message.
        /// </summary>
        private string _confirmationmessagear;
        private string _confirmationmessageen;
        public bool _optionButtonVisibility;
        public string _optionButtonTitle;

        /// <summary>
        /// Raised after closing by the Yes or No button, never by Escape or the option button; args
        /// are null, so handlers read Confirmed and Password from the sender.
        /// </summary>
        public event EventHandler DialogResultCreated;
        /// <summary>
        /// Raised after closing by the option button; that path leaves Confirmed unchanged, so
        /// handlers read OptionButtonPressed.
        /// </summary>
        public event EventHandler OptionButtontDialogResult;

        public string ConfirmationMessage
        {
            // Returns the shown text, which is the wrapped form when WrapMessage was on, not the
            // value that was set.
            get { return this.txtMessage.Text; }
            set { this.HelpWrap(value); }
        }

        /// <summary>
        /// Passes the message through HelperMethods.Wrap with width 50 only when WrapMessage is
        /// true; set WrapMessage before the message, because the text is not rewrapped when the
        /// flag changes later.
        /// </summary>
        public void HelpWrap( string message )
        {
            if ( this.WrapMessage )
            {
                txtMessage.Text = HelperMethods.Wrap( message, 50 );
            }
            else
            {
                txtMessage.Text = message;
                
            }
            

        }

        public bool WrapMessage { get; set; }

        public string ConfirmationMessageAr
        {
            get { return this._confirmationmessagear; }
            set { this._confirmationmessagear = value; }
        }

        public string ConfirmationMessageEn
        {
            get { return this._confirmationmessageen; }
            set { this._confirmationmessageen = value; }
        }

        private bool IsEncrypt
        {
            // Read on every call, so the setting is checked again at each click.
            get { return Constants.Constants.EnablePasswordEncryption; }
        }

        public SecureString Password
        {
            // Returns what the box holds now, which after a yes or option click is the encrypted
            // text when encryption is enabled.
            get
            {
                return this.txtPassword.SecurePassword;
            }
            set
            {
                // The setter decrypts the given SecureString through the facade and puts the plain
                // text into the box.
                this.txtPassword.Password=InfrastructureFacade.Instance.DecryptSecureString(value);
            }
        }

        public bool Confirmed
        {
            get { return this._confirmed ?? false; }
            set { this._confirmed = value; }
        }

        /// <summary>
        /// Chooses which button HandleFocus focuses outside password mode; only focus moves,
        /// IsDefault is never set here.
        /// </summary>
        public bool IsButtonNoDefault { get; set; }

        internal bool IsButtonYesDefault
        {
            get { return !this.IsButtonNoDefault; }
        }

        public bool OptionButtonVisibility
        {
            // Write-only; true shows the third button, false collapses it, which is the
            // constructor's default.
            set
            {
                if ( value )
                {
                    this.optionButton.Visibility = Visibility.Visible;
                }
                else
                {
                    this.optionButton.Visibility = Visibility.Collapsed;
                }
            }
        }

        public string OptionButtonTitle
        {
            set
            {
                // The value is a resource key, looked up in English or Arabic by the language at
                // the time of setting; the language handler does not redo this lookup, so the
                // caption keeps that language.
                this.optionButton.Content = InfrastructureFacade.Instance.Localization.IsEnglish
                                                ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                                                    "VeltaLor.Infrastructure.Resources.Resources",
                                                    value,
                                                    new CultureInfo("en"))
                                                : InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                                                    "VeltaLor.Infrastructure.Resources.Resources",
                                                    value,
                                                    new CultureInfo("ar"));
            }
        }

        public string BtnYesTitle
        {
            set
            {
                // An empty value maps to the "yes" resource key, which is how the constructor sets
                // the default caption; the value must not be null because Equals is called on it.
                this.btnYes.Content = InfrastructureFacade.Instance.Localization.IsEnglish
                                                          ? InfrastructureFacade.Instance.Localization.GetResourceValue
                                                               <string>( "VeltaLor.Infrastructure.Resources.Resources",
                                                                         value.Equals(string.Empty)?"yes":value,
                                                                         new CultureInfo( "en" ) )
                                                          : InfrastructureFacade.Instance.Localization.GetResourceValue
                                                               <string>( "VeltaLor.Infrastructure.Resources.Resources",
                                                                         value.Equals(string.Empty) ? "yes" : value,
                                                                         new CultureInfo( "ar" ) );
            }
        }

        public string BtnNoTitle
        {
            set
            {
                // Same lookup as BtnYesTitle, with "no" as the key for an empty value.
                this.btnNo.Content = InfrastructureFacade.Instance.Localization.IsEnglish
                                         ? InfrastructureFacade.Instance.Localization.GetResourceValue
                                              <string>( "VeltaLor.Infrastructure.Resources.Resources",
                                                        value.Equals(string.Empty) ? "no" : value,
                                                        new CultureInfo( "en" ) )
                                         : InfrastructureFacade.Instance.Localization.GetResourceValue
                                              <string>( "VeltaLor.Infrastructure.Resources.Resources",
                                                        value.Equals(string.Empty) ? "no" : value,
                                                        new CultureInfo( "ar" ) );
            }
        }

        /// <summary>
        /// Set by the option button before the password check, so it stays true even when that
        /// click is refused.
        /// </summary>
        public bool OptionButtonPressed { get; set; }


        public ConfirmationDialog()
        {
            // Must run first, since the following lines use the named elements from the XAML.
            InitializeComponent( );
            // The facade is shared and long-lived, so this subscription keeps the dialog
            // referenced until CloseDialog removes it.
            InfrastructureFacade.Instance.Localization.PropertyChanged +=
                Localization_PropertyChanged;
            this.Loaded += ConfirmationDialog_Loaded;
            this.GotFocus += ConfirmationDialog_GotFocus;
            // The pane starts hidden and disabled; only the password constructor turns it on.
            this.ConfirmationPasswordPane.Visibility = Visibility.Collapsed;
            this.ConfirmationPasswordPane.IsEnabled = false;
            this.IsButtonNoDefault = false;
            this.WrapMessage = false;
            this.OptionButtonVisibility = false;
            // Empty titles select the default yes and no captions in the current language.
            this.BtnYesTitle = string.Empty;
            this.BtnNoTitle = string.Empty;
        }

        void ConfirmationDialog_Loaded( object sender, RoutedEventArgs e )
        {
            //Set last focus on this element
            //Window has two last focus , one before losing focus and one after, so you should handle the pre losing focus
            this.Focus( );
            this.HandleFocus( );
        }

        void ConfirmationDialog_GotFocus( object sender, RoutedEventArgs e )
        {
            // GotFocus is routed, so it also fires when a child control takes focus; only focus
            // landing on the dialog itself is moved to the preferred control.
            if ( e.OriginalSource == this )
            {
                this.HandleFocus( );
            }
        }

        /// <summary>
        /// Handle the focus related to the message content
        /// please note that changing the "Default" property does not work while the 
        /// messagebox is visible close the messagebox can change its behavior to "changing" 
        /// the property but not the actual rendering
        /// </summary>
        private void HandleFocus( )
        {
            // Password mode has priority over IsButtonNoDefault.
            if ( this._passWordMode )
            {
                this.txtPassword.Focus( );
            }
            else if ( this.IsButtonNoDefault )
            {
                this.btnNo.Focus( );
            }
            else
            {
                this.btnYes.Focus( );
            }
        }

        private void Localization_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // Flow direction follows the facade on every change notification, whatever property
            // changed.
            this.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            // When neither language text is set, or the language is neither English nor Arabic,
            // the message is left as it was; assigning through ConfirmationMessage applies
            // wrapping to the new text.
            if ( this.ConfirmationMessageEn == null && this.ConfirmationMessageAr == null )
            {
                return;
            }
            if ( InfrastructureFacade.Instance.Localization.IsEnglish)
            {
               
                this.ConfirmationMessage = this.ConfirmationMessageEn;
            }
            else if(InfrastructureFacade.Instance.Localization.IsArabic)
            {
                this.ConfirmationMessage = this.ConfirmationMessageAr;
            }
        }


        /// <summary>
        /// Message with password confirmation
        /// </summary>
        public ConfirmationDialog( bool showPasswordField )
            : this( )
        {
            // Runs after the parameterless constructor, so it only turns the pane on; false keeps
            // those defaults.
            this._passWordMode = showPasswordField;
            if ( this._passWordMode )
            {
                this.ConfirmationPasswordPane.Visibility = Visibility.Visible;
                this.ConfirmationPasswordPane.IsEnabled = true;
            }
        }

        private void btnYes_Click( object sender, RoutedEventArgs e )
        {
            // Set before the password check, so a refused click still leaves Confirmed true.
            this.Confirmed = true;
            // Encryption runs before the check, so the check and any later reader of Password see
            // the encrypted text when encryption is enabled.
            this.EncryptPass( );
            // While the facade's comparison of the password against null holds, the dialog stays
            // open and the box gets a thick border in a resource brush; typing clears it through
            // PasswordChanged.
            if ( this._passWordMode && InfrastructureFacade.Instance.CompareSecureString( null, this.Password ) )
            {
                //Invalid input indication, you can do any drastic behavior here
                this.txtPassword.BorderThickness = new Thickness( 3 );
                this.txtPassword.BorderBrush =
                    (SolidColorBrush)InfrastructureFacade.Instance.GetResource(
                                         "FoxX_ConfirmationDialogs_TxtPswrdBorderBrush" );
                this.txtPassword.Focus( );
            }
            else
            {
                // Closes first and raises the event afterwards, so handlers run after the
                // localization subscription is gone.
                this.CloseDialog( );

                if ( this.DialogResultCreated != null )
                {
                    this.DialogResultCreated( this, null );
                }
            }
        }

        private void CloseDialog( )
        {
            InfrastructureFacade.Instance.Localization.PropertyChanged -=
                Localization_PropertyChanged;
            // Passes Confirmed, which on the option path keeps whatever value a yes click or
            // Escape gave it before, else false.
            this.FireDialogClosing( this.Confirmed );
        }

        private void btnNo_Click( object sender, RoutedEventArgs e )
        {
            this.Confirmed = false;
            this.CloseDialog( );
            if ( this.DialogResultCreated != null )
            {
                this.DialogResultCreated( this, null );
            }
        }


        /// <summary>
        /// Setting the Password property also raises this, so the encryption step clears the border
        /// too; a refused click sets the border after encrypting, so that marking stays.
        /// </summary>
        private void txtPassword_PasswordChanged( object sender, RoutedEventArgs e )
        {
            //remove invalid input indication
            this.txtPassword.BorderThickness = new Thickness( 0 );
            this.txtPassword.BorderBrush = null;
        }
        private void confirmationDialog_KeyDown( object sender, KeyEventArgs e )
        {
            // Escape closes as a refusal, without the password check and without raising
            // DialogResultCreated.
            if ( e.Key == Key.Escape )
            {
                this.Confirmed = false;
                this.CloseDialog( );
            }
        }

        private void optionButton_Click( object sender, RoutedEventArgs e )
        {
            // Mirrors btnYes_Click, but records the choice in OptionButtonPressed and raises
            // OptionButtontDialogResult instead.
            this.OptionButtonPressed = true;
            this.EncryptPass( );
            if ( this._passWordMode && InfrastructureFacade.Instance.CompareSecureString( null, this.Password ) )
            {
                //Invalid input indication, you can do any drastic behavior here
                this.txtPassword.BorderThickness = new Thickness( 3 );
                this.txtPassword.BorderBrush =
                    (SolidColorBrush)InfrastructureFacade.Instance.GetResource(
                                         "FoxX_ConfirmationDialogs_TxtPswrdBorderBrush" );
                this.txtPassword.Focus( );
            }
            else
            {
                this.CloseDialog( );

                if ( this.OptionButtontDialogResult != null )
                {
                    this.OptionButtontDialogResult( this, null );
                }
            }
        }

        /// <summary>
        /// Each call encrypts whatever the box currently holds and writes the result back into it;
        /// in password mode an empty password is left empty.
        /// </summary>
        public void EncryptPass()
        {

            if (IsEncrypt && (!this._passWordMode || this.txtPassword.SecurePassword.Length > 0))
            {
                // The key passed to PassEncryption is the Base64 form of the UTF-8 bytes of
                // AesEncryption.PassKey, not PassKey itself.
                byte[] plainTextBytes = System.Text.UTF8Encoding.UTF8.GetBytes(Encryption.AesEncryption.PassKey);
                string encryptionPassword = System.Convert.ToBase64String(plainTextBytes);
                this.txtPassword.Password = Encryption.AesEncryption.PassEncryption(this.txtPassword.Password, encryptionPassword);
            }
        }
    }
}

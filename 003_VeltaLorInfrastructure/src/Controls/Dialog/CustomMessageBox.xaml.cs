/*
 * Shows a message with a chosen set of OK, Yes, No and Cancel buttons inside a FoxXPopup and
 * returns the button pressed. The static ShowMessage overloads build an instance, set the text and
 * Buttons, which collapses the unused buttons, show the popup and read Result once ShowDialog
 * returns. The instance is its own DataContext, so the XAML binds the text to Message and the text
 * style to MessageBoxStyle. Language changes reported by the shared localization object select the
 * Arabic or English text again when those are set. Each button stores its result and closes
 * through CloseDialog, which drops the language subscription.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Threading;

using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.PrismExtensions;

using VeltaLor.Infrastructure.Utilities;
using VeltaLor.Infrastructure;

namespace VeltaLor.Infrastructure.Controls.Dialog
{
    /// <summary>
    /// Interaction logic for CustomMessageBox.xaml
    /// </summary>
    public partial class CustomMessageBox : DialogContentBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Resource keys for the text block style of each message type; the plain message style is
        /// also the fallback.
        /// </summary>
        protected const string MessageStyle = "FoxX_txtblock_Style";
        protected const string WarningStyle = "FoxX_txtblock_Warning_Style";
        protected const string ErrorStyle = "FoxX_txtblock_Error_Style";

        #region Member Variables

        /// <summary>
        /// Shown text; null makes the getter choose from the two language texts.
        /// </summary>
        private string _message;
        private string _message_ar;
        private string _message_en;
        private CustomMessageType _MessageType;

        /// <summary>
        /// Kept for the Loaded handler, which picks the default button from it.
        /// </summary>
        private MessageBoxButton _buttons;

        /// <summary>
        /// Stays MessageBoxResult.None, the enum's zero value, until a button sets it.
        /// </summary>
        private MessageBoxResult _result;

        #endregion

        #region Constructors

        public CustomMessageBox()
        {
            InitializeComponent();
            InfrastructureFacade.Instance.Localization.PropertyChanged +=
                Localization_PropertyChanged;
            // Lets the XAML bindings to Message and MessageBoxStyle resolve against this instance.
            this.DataContext = this;
            // The initial direction comes from the thread's UI culture tag; later switches use the
            // facade's FlowDirection.
            if ( Thread.CurrentThread.CurrentUICulture.IetfLanguageTag == "ar-AE" )
            {
                this.FlowDirection = FlowDirection.RightToLeft;
            }
            // Runs before any object initializer, while both language texts are still null, so it
            // leaves Message null; ShowMessage assigns the real text afterwards.
            this.SetLanguagesProperties( );
            this.Loaded += CustomMessageBoxLoaded;
        }

        //set Focus on the default button
        void CustomMessageBoxLoaded( object sender, RoutedEventArgs e )
        {
            //Set last focus on this element
            //Window has two last focus , one before losing focus and one after, so you should handle the pre losing focus
            this.Focus( );
            // Marks and focuses OK or Yes depending on the button set, so Enter triggers it; any
            // other value leaves no default.
            switch ( this.Buttons )
            {
                case MessageBoxButton.OK:
                case MessageBoxButton.OKCancel:
                    this.btnOK.IsDefault = true;
                    this.btnOK.Focus( );
                    break;
                case MessageBoxButton.YesNo:
                case MessageBoxButton.YesNoCancel:
                    this.btnYes.IsDefault = true;
                    this.btnYes.Focus( );
                    break;
            }
        }

        private void Localization_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            this.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            // Message is replaced with Message_ar or Message_en on every notification when either
            // language text is set; a single message is kept as it is.
            this.SetLanguagesProperties( );
        }

        private void SetLanguagesProperties( )
        {
            if ( this.Message_ar == null && this.Message_en == null )
            {
                return;
            }
            // Arabic picks Message_ar; any other language, English included, picks Message_en.
            this.Message = InfrastructureFacade.Instance.Localization.IsArabic
                          ? this.Message_ar
                          : this.Message_en;
        }

        #endregion

        #region Properties

        public string Message
        {
            get
            {
                // When nothing is stored, the getter takes the text for the current language and
                // caches it, so a later language change reaches it only through
                // SetLanguagesProperties.
                if ( this._message == null )
                {
                    this._message = InfrastructureFacade.Instance.Localization.IsArabic
                          ? this.Message_ar
                          : this.Message_en;
                }
                return this._message;
            }
            set
            {
                this._message = value;
                // Notifies Message so the bound text block reads it again.
                UIExtensionMethods.DoPropertyChanged( this.PropertyChanged, this, "Message" );
            }
        }

        public string Message_ar
        {
            get{ return this._message_ar; }
            set{
                this._message_ar = value;
                // Notifies only Message_ar, not Message, so the shown text changes only when
                // Message is set or reset.
                UIExtensionMethods.DoPropertyChanged( this.PropertyChanged, this, "Message_ar" );
            }
        }

        public string Message_en
        {
            get { return this._message_en; }
            set
            {
                this._message_en = value;
                UIExtensionMethods.DoPropertyChanged( this.PropertyChanged, this, "Message_en" );
            }
        }

        public CustomMessageType MessageType
        {
            get { return this._MessageType; }
            set
            {
                this._MessageType = value;
                // MessageBoxStyle is derived from the type, so it is notified too and the bound
                // style is fetched again.
                this.OnPropertyChanged( "MessageType" );
                this.OnPropertyChanged( "MessageBoxStyle" );
            }
        }

        public Style MessageBoxStyle
        {
            get
            {
                // Results are cast with as, so a missing resource or one that is not a Style
                // yields null; unknown types use the plain message style.
                switch ( this.MessageType )
                {
                    case CustomMessageType.Message:
                        return InfrastructureFacade.Instance.GetResource( CustomMessageBox.MessageStyle ) as Style;
                    case CustomMessageType.Warning:
                        return InfrastructureFacade.Instance.GetResource( CustomMessageBox.WarningStyle ) as Style;
                    case CustomMessageType.Error:
                        return InfrastructureFacade.Instance.GetResource( CustomMessageBox.ErrorStyle ) as Style;
                    default:
                        return InfrastructureFacade.Instance.GetResource( CustomMessageBox.MessageStyle ) as Style;
                }
            }
        }

        public MessageBoxButton Buttons
        {
            get { return this._buttons; }
            set
            {
                this._buttons = value;
                // Only collapses buttons, starting from all four visible as declared in the XAML,
                // and never shows one again, so set it once. OKCancel keeps OK and Cancel, YesNo
                // keeps Yes and No, YesNoCancel keeps all but OK; any other value hides nothing.
                switch ( value )
                {
                    case MessageBoxButton.OK:
                        this.btnYes.Visibility = Visibility.Collapsed;
                        this.btnNo.Visibility = Visibility.Collapsed;
                        this.btnCancel.Visibility = Visibility.Collapsed;
                        break;

                    case MessageBoxButton.OKCancel:
                        this.btnYes.Visibility = Visibility.Collapsed;
                        this.btnNo.Visibility = Visibility.Collapsed;
                        break;

                    case MessageBoxButton.YesNoCancel:
                        this.btnOK.Visibility = Visibility.Collapsed;
                        break;

                    case MessageBoxButton.YesNo:
                        this.btnOK.Visibility = Visibility.Collapsed;
                        this.btnCancel.Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }

        /// <summary>
        /// Protected, yet the static ShowMessage methods read it because they belong to this class.
        /// </summary>
        protected MessageBoxResult Result
        {
            get { return this._result; }
            set { this._result = value; }
        }


        #endregion

        #region Methods
        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        public static MessageBoxResult ShowMessage( string title, 
            string message, 
            MessageBoxButton buttons, 
            FoxViewBase view = null,
            bool disablePlacementTargetOnPopup = false)
        {
            // The initializer runs after the constructor, so Message here replaces the null left
            // there; the popup size is taken from this instance's Width and Height.
            var messageBox = new CustomMessageBox
            {
                Message = message,
                Buttons = buttons,
            };

            var popup = new FoxXPopup( title,
                    title,
                    new Size( messageBox.Width, messageBox.Height ),
                    PlacementMode.Center )
            {
                FoxXPopupContent = messageBox,
                DisablePlacementTargetOnPopup = disablePlacementTargetOnPopup
            };

            // Without a view, PlacementTarget keeps whatever FoxXPopup sets.
            if ( view != null )
            {
                popup.PlacementTarget = view;
            }


            popup.ShowDialog( );
            // Read once ShowDialog returns; if no button set it, it is still
            // MessageBoxResult.None.
            return messageBox.Result;
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <param name="title_ar">The Arabic title.</param>
        /// <param name="title_en">The English title.</param>
        /// <param name="message_ar">The Arabic message.</param>
        /// <param name="message_en">The English message.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        public static MessageBoxResult ShowMessage( string title_ar, string title_en,
            string message_ar, string message_en,
            MessageBoxButton buttons, 
            FoxViewBase view = null,
            bool disablePlacementTargetOnPopup = false )
        {
            // Only the language texts are set, so Message stays null from the constructor and its
            // getter chooses between them when first read.
            var messageBox = new CustomMessageBox
            {
                Message_ar = message_ar,
                Message_en = message_en,
                Buttons = buttons,
            };

            // Both title languages go to the popup, unlike the single-title overload, which passes
            // the same title twice.
            var popup = new FoxXPopup( title_ar,
                    title_en,
                    new Size( messageBox.Width, messageBox.Height ),
                    PlacementMode.Center )
            {
                FoxXPopupContent = messageBox,
                DisablePlacementTargetOnPopup = disablePlacementTargetOnPopup
            };

            if ( view != null )
            {
                popup.PlacementTarget = view;
            }

            popup.ShowDialog( );
            return messageBox.Result;
        }

        #region Clicks
        // Handles the Click event of the btnOK control.
        private void btnOK_Click( object sender, RoutedEventArgs e )
        {
            this.Result = MessageBoxResult.OK;
            this.CloseDialog( true );
        }

        // Handles the Click event of the btnYes control.
        private void btnYes_Click( object sender, RoutedEventArgs e )
        {
            this.Result = MessageBoxResult.Yes;
            this.CloseDialog( true );
        }

        // Handles the Click event of the btnNo control.
        private void btnNo_Click( object sender, RoutedEventArgs e )
        {
            this.Result = MessageBoxResult.No;
            this.CloseDialog( true );
        }

        // Handles the Click event of the btnCancel control.
        private void btnCancel_Click( object sender, RoutedEventArgs e )
        {
            // Cancel is the only button that closes with false; OK, Yes and No close with true.
            this.Result = MessageBoxResult.Cancel;
            this.CloseDialog( false );
        }

        private void Button_Click( object sender, RoutedEventArgs e )
        {
            this.Result = MessageBoxResult.None;
            this.CloseDialog( true );
        }
        /// <summary>
        /// Unsubscribes before closing, since the shared localization object would otherwise keep
        /// this instance referenced and keep updating its text.
        /// </summary>
        private void CloseDialog( bool result )
        {
            InfrastructureFacade.Instance.Localization.PropertyChanged -=
                Localization_PropertyChanged;
            this.FireDialogClosing( result );
        }

        #endregion

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised through DoPropertyChanged by the setters above; the XAML bindings listen to it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

    }
}

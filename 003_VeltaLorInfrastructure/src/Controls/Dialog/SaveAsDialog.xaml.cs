/*
 * Asks for a name in a single text box, keeps it within MaxLength characters, and closes only when
 * OK is pressed with non-empty text. On success it sets FileName and Confirmed, raises
 * DialogResultCreated, and then closes through FireDialogClosing(true).
 */
using System;
using System.ComponentModel;
using System.Linq;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Utilities;
using System.Windows;
using VeltaLor.Infrastructure.Controls.PopupWindow;

using System.Windows.Controls;
using System.Globalization;
using VeltaLor.Infrastructure.Localization;

namespace VeltaLor.Infrastructure.Controls.Dialog
{
    public partial class SaveAsDialog : DialogContentBase, INotifyPropertyChanged
    {
        public event EventHandler DialogResultCreated;

        public string ConfirmationMessage { get { return txtMessage.Text; } set { txtMessage.Text = value; } }

        public string FileName { get; set; }

        public bool Confirmed { get; set; }

        public int MaxLength { get; set; }

        ToolTip tooltip;
        /// <summary>
        /// maxLength defaults to 40 and is read on every edit, so a later change to MaxLength
        /// applies from the next edit. The flow is left-to-right only for an English UI culture.
        /// </summary>
        public SaveAsDialog(int maxLength = 40)
        {
            InitializeComponent();

            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
            {
                FlowDirection = System.Windows.FlowDirection.LeftToRight;
            }
            else
            {
                FlowDirection = System.Windows.FlowDirection.RightToLeft;
            }

            txtInput.Focus();
            MaxLength = maxLength;
            // One tooltip is reused; txtInput_TextChanged opens it, fills it and empties it.
            tooltip = new ToolTip() { Content = ""};
            txtInput.ToolTip = tooltip;
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Confirmed is set even when the empty-text check below fails and the dialog stays
            // open.
            Confirmed = true;

            if (!string.IsNullOrEmpty(txtInput.Text))
            {
                FileName = txtInput.Text;
                CloseDialog();
                return;
            }

            // Empty input keeps the dialog open and shows the wsValidation resource text in a
            // message box.
            MessageBox.Show(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "wsValidation"), "", MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        private void CloseDialog()
        {
            // The event fires before FireDialogClosing, so handlers read FileName while the dialog
            // is still open.
            if (DialogResultCreated != null)
                DialogResultCreated(this, null);
            Close();
        }

        public void Close()
        {
            FireDialogClosing(true);
        }

        private void txtInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            // OK is disabled for empty text; until the first edit it keeps its default enabled
            // state, which is why btnYes_Click also checks for empty text.
            if (string.IsNullOrEmpty(txtInput.Text))
                btnYes.IsEnabled = false;
            else
                btnYes.IsEnabled = true;

            if (txtInput.Text.Length > MaxLength)
            {
                // Assigning Text re-enters this handler with exactly MaxLength characters, which
                // takes the else branch and hides the tooltip; the outer call then resumes and
                // reopens it. Example: with MaxLength 40, pasting 45 characters leaves 40 and the
                // tooltip shown.
                txtInput.Text = string.Join("", txtInput.Text.Take(MaxLength)); //remove unnecessary characters
                txtInput.CaretIndex = txtInput.Text.Length; //set caret to the end of text
                tooltip.Content = "Maximum text length exceeded";

                if (!tooltip.IsOpen)
                    tooltip.IsOpen = true;
            }
            else
            {
                tooltip.IsOpen = false;
                tooltip.Content = "";
            }
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}

using System.Windows;
using System.Windows.Controls;

namespace VeltaLor.Infrastructure.Controls.Dialog
{
    /// <summary>
    /// Confirmation of a conditional order: the confirmation dialog with the order's conditions
    /// shown under the message.
    /// </summary>
    public class COConfirmationDialog : ConfirmationDialog
    {
        private readonly ContentControl _conditionsHost = new ContentControl();

        public COConfirmationDialog()
        {
            ((Panel)Content).Children.Insert(1, _conditionsHost);
        }

        public COConfirmationDialog(bool passwordRequired)
            : base(passwordRequired)
        {
            ((Panel)Content).Children.Insert(1, _conditionsHost);
        }

        /// <summary>
        /// The text of the order's conditions.
        /// </summary>
        public TextBlock ConditionsContainer
        {
            get { return _conditionsHost.Content as TextBlock; }
            set { _conditionsHost.Content = value; }
        }

        /// <summary>
        /// "false" hides the Yes button (a dialog that only shows the conditions); any other value shows it.
        /// </summary>
        public string YesButtonVisibility
        {
            set { btnYes.Visibility = "false".Equals(value) ? Visibility.Collapsed : Visibility.Visible; }
        }

        public bool FollowOrderVisibilty { get; set; }

        public bool ConditionalHintVisibility { get; set; }
    }
}

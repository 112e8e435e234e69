using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VeltaLor.Infrastructure.Controls.PopupWindow
{
    /// <summary>
    /// Base of the contents shown in a FoxXPopup. FireDialogClosing raises DialogClosing and
    /// closes the hosting popup, if any, with the given result.
    /// </summary>
    public class DialogContentBase : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DialogClosingEventArgs> DialogClosing;

        public void FireDialogClosing(bool dialogResult)
        {
            var handler = DialogClosing;
            if (handler != null)
                handler(this, new DialogClosingEventArgs(dialogResult));

            var popup = FindPopup();
            if (popup != null)
                popup.CloseWithResult(dialogResult);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private FoxXPopup FindPopup()
        {
            DependencyObject current = this;
            while (current != null)
            {
                if (current is FoxXPopup)
                    return (FoxXPopup)current;
                DependencyObject parent = LogicalTreeHelper.GetParent(current);
                if (parent == null && current is Visual)
                    parent = VisualTreeHelper.GetParent(current);
                current = parent;
            }
            return null;
        }
    }

    public class DialogClosingEventArgs : EventArgs
    {
        public DialogClosingEventArgs(bool dialogResult)
        {
            DialogResult = dialogResult;
        }

        public bool DialogResult { get; private set; }
    }
}

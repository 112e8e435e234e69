/*
 * Notification shown in the bottom-right corner with a title, a sub-title and a message. Only one
 * is shown at a time: the others wait in a queue and the next one is shown when the current one
 * closes. Clicking the message hands the notification's data context to its click handler and
 * closes it. FilterNotificationQueue drops the waiting notifications whose data context the filter
 * accepts.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using VeltaLor.WindowsManagerServiceFacade;

namespace VeltaLor.ShellControls.Views.NotificationBox
{
    public partial class NotificationWindow : NotificationWindowBase
    {
        #region Variables
        private static readonly List<Notification> Queue = new List<Notification>();
        private readonly Action<object> _clickHandler;

        private class Notification
        {
            public string Title;
            public string SubTitle;
            public string Message;
            public Action<object> ClickHandler;
            public object DataContext;
        }
        #endregion

        #region Constructor
        private NotificationWindow(Notification notification)
        {
            InitializeComponent();
            TitleText.Text = notification.Title;
            SubTitleText.Text = notification.SubTitle;
            MessageText.Text = notification.Message;
            _clickHandler = notification.ClickHandler;
            DataContext = notification.DataContext;
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Queues the notification; it is shown on the UI thread once no other is shown.
        /// </summary>
        public static void ShowNotificationWindow(string title, string subTitle, string message, Action<object> clickHandler, object dataContext)
        {
            lock (Queue)
            {
                Queue.Add(new Notification { Title = title, SubTitle = subTitle, Message = message, ClickHandler = clickHandler, DataContext = dataContext });
            }
            Application.Current.Dispatcher.BeginInvoke(new Action(ShowNext));
        }

        /// <summary>
        /// Removes the waiting notifications whose data context the filter accepts.
        /// </summary>
        public static void FilterNotificationQueue(Filter filter)
        {
            lock (Queue)
            {
                Queue.RemoveAll(notification => filter(notification.DataContext));
            }
        }
        #endregion

        #region Private Methods
        private static void ShowNext()
        {
            if (IsWindowShown)
                return;

            Notification next;
            lock (Queue)
            {
                if (Queue.Count == 0)
                    return;
                next = Queue[0];
                Queue.RemoveAt(0);
            }

            IsWindowShown = true;
            var window = new NotificationWindow(next);
            window.Closed += (sender, e) =>
            {
                IsWindowShown = false;
                ShowNext();
            };
            window.Show();
        }

        private void Message_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _clickHandler?.Invoke(DataContext);
            Close();
        }
        #endregion
    }
}

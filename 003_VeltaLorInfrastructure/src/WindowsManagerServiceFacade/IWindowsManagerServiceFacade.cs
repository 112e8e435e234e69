using System;
using System.Windows.Controls;

namespace VeltaLor.WindowsManagerServiceFacade
{
    /// <summary>
    /// Tells whether a queued notification's data context passes.
    /// </summary>
    public delegate bool Filter(object dataContext);

    /// <summary>
    /// What views and view models ask of the windows manager: placing a view in a window,
    /// removing it, and the notification window.
    /// </summary>
    public interface IWindowsManagerServiceFacade
    {
        UserControl AddViewToWindow(Page window, UserControl view, bool suppressMessage = false, bool suppressOnlineCheck = false, bool allowOneInstanceOnly = false);

        UserControl AddViewToWindow(Page window, UserControl view, string id, bool suppressMessage, bool suppressOnlineCheck = false, bool allowOneInstanceOnly = false);

        void RemoveViewFromWindow(IViewbaseFacade view);

        void ShowNotificationWindow(string title, string subTitle, string message, Action<object> clickHandler, object dataContext);

        void FilterNotificationQueue(Filter filter);
    }
}

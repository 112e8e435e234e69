using System;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.Views;
using VeltaLor.FoxX.NewsInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.ViewModels
{
    /// <summary>
    /// The news icon of the tool bar: today's news in a drop-down list, opening one of them
    /// (which marks it read), the news screen and the news settings dialog.
    /// </summary>
    public class NotificationIconViewModel : ViewModelBase
    {
        private readonly IUnityContainer _container;
        private readonly INewsService _newsService;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly IEventAggregator _eventAggregator;

        public NotificationIconViewModel(IUnityContainer container, INewsService newsService, IWindowsManagerService windowsManagerService, IEventAggregator eventAggregator)
        {
            _container = container;
            _newsService = newsService;
            _windowsManagerService = windowsManagerService;
            _eventAggregator = eventAggregator;
            ShowAllNewsCommand = new DelegateCommand<object>(ShowAllNews);
            ShowSettingsCommand = new DelegateCommand<object>(ShowSettings);
            _eventAggregator.GetEvent<NewsReadEvent>().Subscribe(n => OnPropertyChanged("UnreadNewsCount"), ThreadOption.UIThread, true);
        }

        public NotificationIconView View { get; set; }

        public BindingList<NewsFeedModel> LatestNews
        {
            get { return _newsService.TodayNews; }
        }

        public int UnreadNewsCount
        {
            get { return _newsService.UnreadNewsCount; }
        }

        public ICommand ShowAllNewsCommand { get; private set; }

        public ICommand ShowSettingsCommand { get; private set; }

        public void ShowNewsPopUp(NewsFeedModel news)
        {
            if (news == null)
                return;
            _newsService.MarkNewsAsRead(news);
            _eventAggregator.GetEvent<NewsOpeningEvent>().Publish(new NewsFeedEventModel { Window = View != null ? View.Window : null, Feed = news });
        }

        private void ShowAllNews(object arg)
        {
            if (View == null || View.Window == null)
                return;
            try
            {
                _windowsManagerService.AddViewToWindow(View.Window, _container.Resolve<NewsAndAnnouncementsView>());
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private void ShowSettings(object arg)
        {
            var settingsView = _container.Resolve<NewsSettingsView>();
            new FoxXPopup(string.Empty, string.Empty, new System.Windows.Size(settingsView.Width, settingsView.Height), PlacementMode.Center)
            {
                FoxXPopupContent = settingsView,
                PlacementTarget = View
            }.ShowDialog();
        }
    }
}

using VeltaLor.FoxX.NewsAndAnnouncementsModule.Views;
using VeltaLor.FoxX.NewsInfrastructure.Services;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.NewsAndAnnouncementsModule.ViewModels
{
    /// <summary>
    /// The news settings dialog: whether a notification pops up for each arriving news item.
    /// A change is kept by the news service at once.
    /// </summary>
    public class NewsSettingsViewModel : ViewModelBase
    {
        private readonly INewsService _newsService;

        public NewsSettingsViewModel(INewsService newsService)
        {
            _newsService = newsService;
        }

        public NewsSettingsView View { get; set; }

        public bool ShowNewsNotification
        {
            get { return !_newsService.DontShowNewsPopUpSet; }
            set
            {
                _newsService.DontShowNewsPopUpSet = !value;
                _newsService.SaveSettings();
                OnPropertyChanged("ShowNewsNotification");
            }
        }
    }
}

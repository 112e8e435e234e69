/*
 * Drives the small feed status icon: it folds the connection states of all activated feed sources
 * into one SourceInfo that the icon binds to, and clicking it opens the feed controller. Two
 * binding lists feed it, namely the streaming manager's available sources and the historical
 * download manager's sources. Each ListChanged event recomputes the combined state. The
 * _isLoadingHistoricalfiles flag, set from the historical list, is shared between both update
 * paths, so a history download keeps the progress indicator on even when no active feed source is
 * downloading. The open command goes through the context menu service under the controller view's
 * function code.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedModule.Views;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.FeedModule.ViewModels
{
    public class FeedStateIconViewModel : ViewModelBase
    {
        #region Private members

        readonly DelegateCommand _viewFeedController;
        private readonly IStreamingServersManager _streamingServersManager;
        private readonly IHistoricalFilesDownloadManager _historicalFilesDownloadManager;
        /// <summary>
        /// Written only by UpdateHistoryProgress and read by UpdateFeedConnectionStatus, so the
        /// last history result carries into later feed-state updates.
        /// </summary>
        private bool _isLoadingHistoricalfiles;
        private SourceInfo _feedConnectionStatus;

        #endregion Private members
        public FeedStateIconViewModel(IStreamingServersManager streamingServersManager, IHistoricalFilesDownloadManager historicalFilesDownloadManager)
        {
            // The status object is replaced only here, and later updates change its properties, so
            // the setter's notification fires just this once.
            FeedConnectionStatus = new SourceInfo();
            _streamingServersManager = streamingServersManager;
            _historicalFilesDownloadManager = historicalFilesDownloadManager;
            _historicalFilesDownloadManager.HistoricalSources.ListChanged += HistoricalSources_ListChanged;
            
            _streamingServersManager.AvailableFeedSources.ListChanged += AvailableFeedSources_ListChanged;
            // The handler is subscribed before this first update, so the starting state is
            // computed from the list as it is right now.
            UpdateFeedConnectionStatus(_streamingServersManager.AvailableFeedSources);
            LogicalRegion = LogicalRegion.TopRight;
            PreferdWidth = 11500;
            PreferdHeight = 500;
            _viewFeedController = new DelegateCommand(ExecuteFeedController, CanViewFeedController);
            
        }

        private void HistoricalSources_ListChanged(object sender, ListChangedEventArgs e)
        {
            UpdateHistoryProgress(sender as BindingList<SourceInfo>);
        }

        private void UpdateHistoryProgress(BindingList<SourceInfo> historicalSourceInfos)
        {
            // Nothing changes when the list is null, empty, or the historical web service is
            // disabled. The chained assignment sets both the displayed flag and the shared field
            // to whether any historical source is downloading.
            if (historicalSourceInfos != null && Constants.EnableHistoricalWebservice && historicalSourceInfos.Count() > 0)
                FeedConnectionStatus.IsDownloadingHistory = _isLoadingHistoricalfiles = historicalSourceInfos.Any(source => source.IsDownloadingHistory);
        }

        #region Command handler
        public ICommand ViewFeedController
        {
            get { return _viewFeedController; }
        }

        private bool CanViewFeedController()
        {
            return true;
        }

        private void ExecuteFeedController()
        {
            var menuArgs = new GlobalCommandEventArgs
            {
                Data = new Dictionary<string, object>()
            };

            menuArgs.Data.Add("FeedControllerArgs", this);
            menuArgs.Window = InfrastructureFacade.Instance.MainWindow;
            // The dictionary carries this view model under "FeedControllerArgs", and the function
            // code picks which registered command the context menu service runs.
            ContextMenuService.Execute(menuArgs, FeedControllerView.FunctionCode);
        }
        #endregion Command handler


        private void AvailableFeedSources_ListChanged(object sender, ListChangedEventArgs e)
        {
            // If sender is not a BindingList of SourceInfo the cast gives null and the update does
            // nothing.
            UpdateFeedConnectionStatus(sender as BindingList<SourceInfo>);
        }

        private void UpdateFeedConnectionStatus(BindingList<SourceInfo> sourceInfos)
        {
            if (sourceInfos != null)
            {
                // Only activated sources count toward the combined state. The query is lazy, so
                // each Count and Any below walks the list again.
                var allActivateSources = sourceInfos.Where(source => source.Activated);
                if (allActivateSources.Count() > 0)
                {
                    // This is ORed with the shared history flag so a download reported by the
                    // historical manager keeps the indicator on.
                    FeedConnectionStatus.IsDownloadingHistory = allActivateSources.Any(source => source.IsDownloadingHistory) || _isLoadingHistoricalfiles;
                    var hasSomePending = allActivateSources.Any(source => source.ConnectionInfo == FeedConnectionState.Pending);
                    var hasSomeUnAvailable = allActivateSources.Any(source => source.ConnectionInfo == FeedConnectionState.Unavailable);
                    var hasSomeWaitingSnapshot = allActivateSources.Any(source => source.ConnectionInfo == FeedConnectionState.WaitingSnapshot);

                    // Pending wins only when no active source is Unavailable or WaitingSnapshot.
                    if (hasSomePending && !hasSomeUnAvailable && !hasSomeWaitingSnapshot)
                    {
                        FeedConnectionStatus.ConnectionInfo = FeedConnectionState.Pending;
                        return;
                    }

                    // Because && binds tighter than ||, this reads as pending, or unavailable with
                    // no source waiting. For example, sources in Pending and WaitingSnapshot fail
                    // the first test and land here as Unavailable. Sources in Unavailable and
                    // WaitingSnapshot skip this and become WaitingSnapshot below.
                    if (hasSomePending || hasSomeUnAvailable  && !hasSomeWaitingSnapshot)
                    {
                        FeedConnectionStatus.ConnectionInfo = FeedConnectionState.Unavailable;
                        return;
                    }

                    if (hasSomeWaitingSnapshot)
                    {
                        FeedConnectionStatus.ConnectionInfo = FeedConnectionState.WaitingSnapshot;
                        return;
                    }

                    // When no active source is Pending, Unavailable or WaitingSnapshot, the first
                    // active source's state stands for all of them.
                    FeedConnectionStatus.ConnectionInfo = allActivateSources.First().ConnectionInfo;
                }
                else
                {
                    // With no active sources the icon shows NotActivated, except while history
                    // files are still loading, when the previous state is left as it is.
                    if (!_isLoadingHistoricalfiles)
                    {
                        FeedConnectionStatus.IsDownloadingHistory = false;
                        FeedConnectionStatus.ConnectionInfo = FeedConnectionState.NotActivated;
                    }
                }
            }
        }
      
        #region Public members
        public FeedStateIconView View { get; set; }
        
        public SourceInfo FeedConnectionStatus
        {
            get { return _feedConnectionStatus; }
            set
            {
                _feedConnectionStatus = value;
                OnPropertyChanged("FeedConnectionStatus");
            }
        }
       
        public string ProgressbarToolTip
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.FeedModule.Properties.Resources", "DownloadHistory"); }
        }

        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raising both properties makes bindings read the localized tooltip and status text
            // again after a language change.
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("FeedConnectionStatus");
            OnPropertyChanged("ProgressbarToolTip");

        }
        #endregion Public members

    }
}

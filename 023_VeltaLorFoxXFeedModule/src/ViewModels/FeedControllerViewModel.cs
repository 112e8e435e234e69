/*
 * View model for the feed controller screen, which lists the feed sources and lets the user start
 * or stop each one. It shows the streaming servers manager's own AvailableFeedSources list, so
 * changes the manager makes to that list appear in the view. Start and stop requests for one
 * source are passed on to the manager as one-item lists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.FeedModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.FeedModule.ViewModels
{
    public class FeedControllerViewModel : ViewModelBase
    {
      
        #region Private members
        private readonly IStreamingServersManager _streamingServiceManager;

        private BindingList<SourceInfo> _feedSources;
       #endregion Private members

        public FeedControllerViewModel(IStreamingServersManager streamingServersManager)
        {
            LogicalRegion = LogicalRegion.TopRight;
            PreferdWidth = 700;
            PreferdHeight = 400;
            _streamingServiceManager = streamingServersManager;
            // This holds the manager's own list object, not a copy taken at construction.
            _feedSources = _streamingServiceManager.AvailableFeedSources;
        }
        public void EndFeed(SourceInfo sourceInfo)
        {
            // The manager takes a list, so the single source is wrapped in a one-item list.
            _streamingServiceManager.StopFeed(new List<SourceInfo> { sourceInfo }); 
        }

        public void StartFeed(SourceInfo sourceInfo)
        {
            _streamingServiceManager.StartFeed(new List<SourceInfo> { sourceInfo });
        }

        #region Public members
        public FeedControllerView View { get; set; }
       
        public BindingList<SourceInfo> FeedSources 
        {
            get { return _feedSources; }
            // The setter raises change notification so a bound grid switches to a newly assigned
            // list.
            set { _feedSources = value; OnPropertyChanged("FeedSources"); }
        }
       

        public override string DisplayName
        {
            // The title is looked up again on every read, so it follows the current localization.
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.FeedModule.Properties.Resources", "controllerScreenTitle"); }
        }
        #endregion Public members
    }
}

/*
 * View model behind the market status view. It lists markets that carry status feed messages,
 * tracks one selected market and its selected index, and mirrors the selected market's session
 * status name and colour into bindable properties. Selecting a market moves the PropertyChanged
 * subscription from the old market's status feed to the new one, so feed status changes refresh
 * SessionStatus and StatusForegroundColor through the view's dispatcher. The view assigns itself
 * to View after construction; the dispatcher call and the view-id lookups depend on that. The
 * selection is saved and restored as a dictionary for workspace layouts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using VeltaLor.FoxX.MarketStatusModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Media;
using VeltaLor.LogInInfrastructure.Models;

namespace VeltaLor.FoxX.MarketStatusModule.ViewModels
{
    public class MarketStatusViewModel : SavableViewModel<Dictionary<string,object>>
    {
        #region Fields

        
        IWindowsManagerService _windowsManagerService;
        IMarketStructure _marketStructure;
        MarketStatusView _view;
        ILogInStateManagerService _loginStateManagerService;
        string _groupHeader;
        Index _selectedIndex;
        MarketModel _selectedMarket;
        string _sessionStatus;
        SolidColorBrush _statusForegroundColor;
        #endregion Fields

        #region ctor
        public MarketStatusViewModel(IWindowsManagerService windowsManagerService, IMarketStructure marketStructure, IUnityContainer container, ILogInStateManagerService loginStateManagerService)
            
        {
            // Layout hints for the workspace: dock in the right region at 1050 by 300.
            LogicalRegion = LogicalRegion.RightRegion;
            PreferdWidth = 1050;
            PreferdHeight = 300; 

            _windowsManagerService = windowsManagerService;
            _loginStateManagerService = loginStateManagerService;
            // The market structure must be assigned before Markets is read below, because that
            // property queries it.
            _marketStructure = marketStructure;
            // Defaults to the first status market; going through the SelectedMarket setter also
            // subscribes to its feed and picks its main index.
            if (SelectedMarket == null && Markets != null && Markets.Count>0)
                SelectedMarket = Markets[0];
            if (SelectedMarket != null)
                InfrastructureFacade.Instance.Logger.Log("Market Status, selected market on startup: " + SelectedMarket.Name, Category.Debug, Priority.Low, "Market_Status.log");
        }
        #endregion ctor      

        /// <summary>
        /// On a language change, raises notifications for the localized text properties so that
        /// bindings fetch them again, and recomputes the session status name.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            if (SelectedMarket != null)
                SelectedMarket.RaisePropertyChange("FullName");
            if (SelectedIndex != null)
            {
                SelectedIndex.RaisePropertyChange("ACS_Name");
                if (SelectedIndex.Market.SummaryFeedModel != null)
                    SelectedIndex.Market.SummaryFeedModel.RaisePropertyChange("Date");
            }

            MarketSessionStatusSelection();
            OnPropertyChanged("SessionStatus");
            OnPropertyChanged("Markets");

        }
        #region Properties

        public ICommand CloseCommand
        {
            get { return _windowsManagerService.CloseToolBarViewCommand; }
        }

        public Visibility IsDelayed
        {
            get
            {
                try
                {
                    // Visible only when the current user has a service entry for the selected
                    // market's ID whose ServiceType upper-cases to "D", so "d" also matches. Every
                    // other case, including an exception, returns Collapsed.
                    if (_loginStateManagerService.CurrentUser != null && _loginStateManagerService.CurrentUser.UserServiceModels != null && SelectedMarket != null)
                    {
                        var userService = _loginStateManagerService.CurrentUser != null
                                           ? _loginStateManagerService.CurrentUser.UserServiceModels.FirstOrDefault(
                                               i => i.MarketId == SelectedMarket.ID)
                                           : null;
                        return (userService != null && userService.ServiceType != null && userService.ServiceType.ToUpper().Equals("D"))
                               ? Visibility.Visible
                               : Visibility.Collapsed;
                    }
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
                return Visibility.Collapsed;
            }
        }
        public string GroupHeader
        {
            get { return _groupHeader; }
            set
            {
                _groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }
        }
        public MarketStatusView View
        {
            get { return _view; }
            set { _view = value; }
        }
       
        /// <summary>
        /// The setter logs the new index name only when both a market and an index are present.
        /// </summary>
        public Index SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
                if(_selectedMarket!= null && _selectedIndex!=null)
                    InfrastructureFacade.Instance.Logger.Log("Market Status, Market: " + _selectedMarket.Name + ", selected index changed to: " +_selectedIndex.Name, Category.Debug, Priority.Low, "Market_Status.log");
            }
        }
        public MarketModel SelectedMarket
        {
            get { return _selectedMarket; }
            set
            {
                // Moves the status feed subscription. The old market is unhooked and the new one
                // hooked only when the value actually changes, so assigning the same market twice
                // does not attach the handler twice.
                if (_selectedMarket != null && _selectedMarket != value)
                    SelectedMarket.StatusFeedModel.PropertyChanged -= MarketSessionStatusChanged;
                if (value !=null && _selectedMarket != value)
                    value.StatusFeedModel.PropertyChanged += MarketSessionStatusChanged;

                _selectedMarket = value;
                OnPropertyChanged("SelectedMarket");
                // IsDelayed depends on the selected market, so its binding is refreshed here too.
                OnPropertyChanged("IsDelayed");
                if (_selectedMarket != null && _selectedMarket.StatusFeedModel != null)
                    InfrastructureFacade.Instance.Logger.Log("Market Status, Market: " + _selectedMarket.Name + ", selected with status: " + _selectedMarket.StatusFeedModel.MarketSessionStatus, Category.Debug, Priority.Low, "Market_Status.log");


                if (_selectedMarket != null)
                {
                    // Each market change resets the index to that market's main index;
                    // PopulateStateObject may then override it with a saved index.
                    SelectedIndex = null;
                    SelectedIndex = SelectedMarket.MainIndex;
                    MarketSessionStatusSelection();
                }
            }

        }

        public BindingList<MarketModel> Markets
        {
            get
            {
                // Builds a new BindingList from the market structure on every read, so callers get
                // a fresh list each time rather than a shared collection.
                return new BindingList<MarketModel>(_marketStructure.GetFeedMarkets(PricingModelInfrastructure.Models.Feed.Enums.FeedMessageTypes.Status));
            }
        }
        public string SessionStatus
        {
            get { return _sessionStatus; }
            set
            {
                _sessionStatus = value;                
                OnPropertyChanged("SessionStatus");
            }
        }
      
        #endregion Properties

        #region EVENTS
        /// <summary>
        /// Runs for every property change on the selected market's status feed; the logging is
        /// gated by a constant.
        /// </summary>
        void MarketSessionStatusChanged(object ob, PropertyChangedEventArgs eventArgs)
        {
            if(SelectedMarket != null && SelectedMarket.StatusFeedModel != null && Infrastructure.Constants.Constants.LogWebServiceCalls)
                InfrastructureFacade.Instance.Logger.Log("Market Status, Market: " + _selectedMarket.Name + ", session status changed to: " + SelectedMarket.StatusFeedModel.MarketSessionStatus + " (" + SelectedMarket.StatusFeedModel.SessionStatusAsString + ")", Category.Debug, Priority.Low, "Market_Status.log");

            // Only MarketSessionStatus changes refresh the display, and the refresh is queued on
            // the view's dispatcher so the bound properties change on the view's thread. Changes
            // are ignored until View has been set.
            if (eventArgs.PropertyName.Equals("MarketSessionStatus") && View!=null)
                View.Dispatcher.BeginInvoke(new Action(MarketSessionStatusSelection), null);
        }
        #endregion EVENTS
        #region Methods


        /// <summary>
        /// Copies the status colour and name from the selected market's session status. When there
        /// is no market or no status, the previous values stay.
        /// </summary>
        void MarketSessionStatusSelection()
        {
            if (SelectedMarket != null && SelectedMarket.StatusFeedModel.MarketSessionStatus != null)
            {
                StatusForegroundColor = SelectedMarket.StatusFeedModel.MarketSessionStatus.StatusColor;
                SessionStatus = SelectedMarket.StatusFeedModel.MarketSessionStatus.Name;

            }
        }
        public SolidColorBrush StatusForegroundColor
        {
            get { return _statusForegroundColor; }
            set { _statusForegroundColor = value; OnPropertyChanged("StatusForegroundColor"); }
        }
        public override string DisplayName
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketStatusModule.Properties.Resources", "MarketStatus", null); }
        }
        /// <summary>
        /// Unhooks the feed handler on close so the status feed stops calling into this view model.
        /// </summary>
        public override void ViewClosing()
        {
            if (_selectedMarket != null && _selectedMarket.StatusFeedModel != null)
                _selectedMarket.StatusFeedModel.PropertyChanged -= MarketSessionStatusChanged;
            base.ViewClosing();
        }
       
        /// <summary>
        /// Reads the layout metadata attached to the view and returns its ID, or an empty string
        /// when no metadata is attached.
        /// </summary>
        public override string GetViewId()
        {
            var data = (WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData)View.GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
            if (data == null)
                return String.Empty;
            return data.ID;
        }
        /// <summary>
        /// Same lookup as GetViewId, but returns null when the view or its metadata is missing.
        /// </summary>
        public override string ViewID
        {
            get 
            {
                if (View != null)
                {
                    var viewMetaData = View.GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData != null)
                    {
                        var metaData = viewMetaData as VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData;
                        return metaData.ID;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Saves the selection as IDs under the keys SelectedMarket and SelectedIndex, with null
        /// meaning no selection. PopulateStateObject and IsSameState read these same keys.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                Dictionary<string, object> stateObject = new Dictionary<string, object>();
                if (SelectedMarket != null)
                {
                    stateObject.Add("SelectedMarket", SelectedMarket.ID);
                }
                else
                {
                    stateObject.Add("SelectedMarket", null);
                }
                if (SelectedIndex != null)
                {
                    stateObject.Add("SelectedIndex", SelectedIndex.ID);
                }
                else
                {
                    stateObject.Add("SelectedIndex", null);
                }

                return stateObject;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// Restores a saved selection. The market is matched by ID among the current status markets
        /// and becomes null if none matches. The index is matched by ID among that market's
        /// indices, falling back to the main index when the saved ID is empty or unmatched. A
        /// missing key makes the indexer throw, and the exception is passed to the handler.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
                try
                {
                    if (stateObjetct != null)
                    {
                        var selectedMarketId = (string)stateObjetct["SelectedMarket"];
                        if(Markets!=null)
                            SelectedMarket = Markets.FirstOrDefault(m => m.ID == selectedMarketId);
                        if (SelectedMarket != null)
                        {
                            var selectedIndextId = (string)stateObjetct["SelectedIndex"];
                            if (SelectedMarket.Indices!= null)
                            {
                                if(!String.IsNullOrEmpty(selectedIndextId))
                                    SelectedIndex = SelectedMarket.Indices.FirstOrDefault(m => m.ID == selectedIndextId);
                                if (SelectedIndex == null)
                                    SelectedIndex = SelectedMarket.MainIndex;
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
           
        }

        /// <summary>
        /// Compares the saved IDs with the current selection, treating null on both sides as equal;
        /// a saved market of null with a market selected gives false.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                var selectedMarketId = (string)stateObjetct["SelectedMarket"];
                if (SelectedMarket != null)
                {
                    if (SelectedMarket.ID != selectedMarketId)
                        return false;
                }
                else
                    if (selectedMarketId != null)
                        return false;
                var selectedIndextId = (string)stateObjetct["SelectedIndex"];
                if (SelectedIndex != null)
                {
                    if (SelectedIndex.ID != selectedIndextId)
                        return false;
                }
                else
                    if (selectedIndextId != null)
                        return false;
                return true;
            }
            catch (Exception ex)
            {

                InfrastructureFacade.Instance.HandleException(ex);
                return true;
            }
        }

        /// <summary>
        /// After a theme change, reapplies the status colour and raises changes on the index feed
        /// properties so that their bindings re-evaluate.
        /// </summary>
        public override void ApplicationThemeChangedEventHandler(object obj)
        {
            base.ApplicationThemeChangedEventHandler(obj);
            MarketSessionStatusSelection();
            if (SelectedIndex != null)
            {
                SelectedIndex.RaisePropertyChange("IndexFeedModel");
                SelectedIndex.IndexFeedModel.RaisePropertyChange("ChangeDirection");
            }
        }
        #endregion Methods
    }
}

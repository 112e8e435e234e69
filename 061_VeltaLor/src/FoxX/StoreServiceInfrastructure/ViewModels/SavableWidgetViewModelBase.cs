/*
 * Shows a subscription-gated widget whose view is covered by a label when the store user is not
 * logged in or the provider's subscription has expired, and reloads its per-workspace state once
 * the subscription becomes usable. Store events from the event aggregator drive it: the
 * configuration-loaded and subscription-completed events for this provider remove the label and
 * reload cached state, a login event shows the expired notice again, and a ribbon logout closes
 * the view. Subscription status is looked up through the login state manager on every read of
 * IsExpired or IsActive. State is saved and loaded under a key built from the workspace id and the
 * view id.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.StoreServiceInfrastructure.Events;
using VeltaLor.FoxX.StoreServiceInfrastructure.Models;
using VeltaLor.FoxX.StoreServiceInfrastructure.Services;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.ViewModels
{
    /// <summary>
    /// T is the saved state type; a cached object of any other type is ignored when loading.
    /// </summary>
    public abstract class SavableWidgetViewModelBase<T> : SavableViewModel<T>, IWidgetViewModel where T : class
    {
        private const string ModuleResourceName = "VeltaLor.FoxX.StoreServiceInfrastructure.Properties.Resources";

        private const string WidgetExpiredMessageKey = "ServiceExpired";
        private const string UserNotLoggedInMessageKey = "LoginToStoreMessage";

        private readonly IEventAggregator _eventAggregator;
        private readonly IWindowsManagerService _windowsManager;
        /// <summary>
        /// Null when the two-argument constructor is used, in which case IsUserLoggedIn is false
        /// and every subscription reads as Expired.
        /// </summary>
        private readonly IStoreLoginStateManagerService _storeLoginStateManager;

        protected SavableWidgetViewModelBase(IEventAggregator eventAggregator, IWindowsManagerService windowsManager)
        {
            _eventAggregator = eventAggregator;
            _windowsManager = windowsManager;
            // Provider-specific events are subscribed only when a derived class overrides
            // WidgetProviderId with a non-empty value. The override is read during this base
            // constructor, so it must not depend on fields the derived constructor sets. The
            // filters compare provider ids through ToLower, so "News" matches "news".
            if (!string.IsNullOrEmpty(WidgetProviderId))
            {
                _eventAggregator.GetEvent<WidgetConfigurationsLoaded>().Subscribe(RefreshWidget, ThreadOption.UIThread, false,
                                                                                  p => p.ProviderId.ToLower() == WidgetProviderId.ToLower());
                _eventAggregator.GetEvent<StoreLogedInEvent>().Subscribe(StorelogedInEvent, ThreadOption.UIThread);
                _eventAggregator.GetEvent<WidgetSubscriptionCompletedEvent>().Subscribe(WidgetSubscriptionCompleted, ThreadOption.UIThread, false,
                                                                                        p => p.ProviderId.ToLower() == WidgetProviderId.ToLower());
            }
            // Logout is subscribed for every widget, including ones with no provider id, and
            // without the UI-thread option, which is why the handler goes through Dispatcher.
            _eventAggregator.GetEvent<StoreLogedOutEvent>().Subscribe(StoreUserLogOut);
        }

        protected SavableWidgetViewModelBase(IEventAggregator eventAggregator, IWindowsManagerService windowsManager,
                                             IStoreLoginStateManagerService storeLoginStateManager)
            : this(eventAggregator, windowsManager)
        {
            _storeLoginStateManager = storeLoginStateManager;
        }

        /// <summary>
        /// Only a logout started from the ribbon closes the view, and Logout runs on the UI thread
        /// because it removes the view from its window.
        /// </summary>
        private void StoreUserLogOut(bool logoutFromRibbon)
        {
            if (logoutFromRibbon)
                Dispatcher.Invoke(new Action(Logout));
        }

        private void StorelogedInEvent(User user)
        {
            if (IsExpired)
                DisplayExpiredMessage();
        }

        /// <summary>
        /// Called with null from LocalizationPropertyChanged, and the argument is not read. An
        /// expired subscription shows the notice, an active one removes it, raises a property
        /// change and reloads cached state, and any other status leaves the view as it is.
        /// </summary>
        private void RefreshWidget(RegisteredStoreServiceModel serviceModel)
        {
            if (string.IsNullOrEmpty(WidgetProviderId))
                return;
            if (IsExpired)
                DisplayExpiredMessage();
            else if (IsActive)
            {
                RemoveWidgetMessage();
                OnPropertyChanged("");
                PopulateWorkspaceStateObject();
            }
        }

        /// <summary>
        /// Unlike RefreshWidget, no status check is made: a completed subscription for this
        /// provider is enough to clear the notice and reload state.
        /// </summary>
        private void WidgetSubscriptionCompleted(RegisteredStoreServiceModel serviceModel)
        {
            if (string.IsNullOrEmpty(WidgetProviderId))
                return;
            RemoveWidgetMessage();
            OnPropertyChanged("");
            PopulateWorkspaceStateObject();
        }

        /// <summary>
        /// Loads the cached state for the current workspace, hands it to PopulateStateObject and
        /// keeps it as LastPopulatedSate, so SaveState writes back the same object. Nothing happens
        /// before the view is loaded or when GetViewId returns null or empty. Example: workspace id
        /// 7 and view id "w1" give the cache key "7_store_w1" with "7" as the context.
        /// </summary>
        private void PopulateWorkspaceStateObject()
        {
            var workSpaceIdentifier = new WorkSpaceIdentifier { WorkSpaceId = _windowsManager.CurrentWorkSpace.Id };

            if (!ViewLoaded)
                return;
            try
            {
                string viewId = GetViewId();

                if (string.IsNullOrEmpty(viewId))
                    return;

                var state = CacheManager<object>.LoadByContext(
                    workSpaceIdentifier.WorkSpaceId + "_store_" + viewId,
                    workSpaceIdentifier.WorkSpaceId.ToString(),
                    VeltaLor.Infrastructure.Constants.Constants.LogedInUserName);

                // A cached value of another type, or no value, leaves the current state and
                // LastPopulatedSate unchanged.
                if (state != null && state is T)
                {
                    PopulateStateObject(state as T, PopulateStateMode.WorkSpaceLoading);
                    LastPopulatedSate = state as T;
                }
            }
            catch (Exception ex)
            {
                // Failures go to the global handler instead of propagating to the event that
                // triggered the reload.
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private void DisplayExpiredMessage()
        {
            DisplayMessage(WidgetExpiredMessage);
        }

        private void DisplayUserNotLoggedInMessage()
        {
            DisplayMessage(UserNotLoggedInMessage);
        }

        /// <summary>
        /// Covers the view with a label. The view content inside the AdornedControl is hidden. If
        /// the adorner is already visible, the label text is replaced; otherwise a new label is set
        /// and the adorner shown. When the current adorner content is not a Label, the visible
        /// branch changes only the content's visibility. Views whose content is not an
        /// AdornedControl get no notice.
        /// </summary>
        private void DisplayMessage(string message)
        {
            var adornedControl = OwnerView.Content as AdornedControl; //find adorned control
            if (adornedControl != null)
            {
                //hide the view content if it's not hidden
                (adornedControl.Content as FrameworkElement).IfNotNull(el => el.Visibility = Visibility.Hidden);
                if (adornedControl.IsAdornerVisible)//if it's visible, just update the content
                {
                    if (adornedControl.AdornerContent as Label != null)
                        (adornedControl.AdornerContent as Label).Content = message;
                }
                else//if not, insert the Label
                {
                    adornedControl.AdornerContent = CreateLabel(message);
                    adornedControl.ShowAdorner();
                }
            }
        }

        private FrameworkElement CreateLabel(string widgetExpiredMessage)
        {
            return new Label { Content = widgetExpiredMessage };
        }

        /// <summary>
        /// Reverses DisplayMessage: the content is shown again and the adorner is hidden with a
        /// LoadingWait as its content.
        /// </summary>
        private void RemoveWidgetMessage()
        {
            var adornedControl = OwnerView.Content as AdornedControl; //find adorned control
            if (adornedControl != null)
            {
                //show the view content if it's hidden
                (adornedControl.Content as FrameworkElement).IfNotNull(el => el.Visibility = Visibility.Visible);
                adornedControl.AdornerContent = new LoadingWait();
                adornedControl.HideAdorner();
            }
        }

        /// <summary>
        /// Virtual so a derived widget can do more on logout; the base only removes the owner view
        /// from its window.
        /// </summary>
        public virtual void Logout()
        {
            _windowsManager.RemoveViewFromWindow(OwnerView);
        }

        public bool IsUserLoggedIn()
        {
            return this.IsUserLoggedIn(_storeLoginStateManager);
        }

        public Enums.SubscriptionStatus GetServiceSubcription(string providerId)
        {
            return this.GetServiceSubcription(_storeLoginStateManager, providerId);
        }

        /// <summary>
        /// Setting the view is the first point where the adorned control exists, so the initial
        /// notice is chosen here. Not logged in takes priority over expired, and a widget with no
        /// provider id never shows either notice.
        /// </summary>
        public override FoxViewBase OwnerView
        {
            get => base.OwnerView;
            set
            {
                base.OwnerView = value;
                if (string.IsNullOrEmpty(WidgetProviderId))
                    return;
                if (!IsUserLoggedIn())
                    DisplayUserNotLoggedInMessage();
                else if (IsExpired)
                    DisplayExpiredMessage();
            }
        }

        /// <summary>
        /// Writes LastPopulatedSate under the same key PopulateWorkspaceStateObject reads, e.g.
        /// "7_store_w1". The base state is always saved first, and the cache write is skipped until
        /// the initial workspace has loaded.
        /// </summary>
        protected override void SaveState(WorkSpaceIdentifier wsId)
        {
            base.SaveState(wsId);

            string viewId = GetViewId();

            if (_windowsManager.InitialWorkspaceLoaded)
                CacheManager<object>.SaveByContext(wsId.WorkSpaceId + "_store_" + viewId, wsId.WorkSpaceId.ToString(), LastPopulatedSate, false,
                    VeltaLor.Infrastructure.Constants.Constants.LogedInUserName);
        }

        #region Overrides of ViewModelBase

        /// <summary>
        /// Unsubscribes the same handlers the constructor subscribed, using the same provider-id
        /// test, before the base closing logic runs.
        /// </summary>
        public override void ViewClosing()
        {
            if (!string.IsNullOrEmpty(WidgetProviderId))
            {
                _eventAggregator.GetEvent<WidgetConfigurationsLoaded>().Unsubscribe(RefreshWidget);
                _eventAggregator.GetEvent<WidgetSubscriptionCompletedEvent>().Unsubscribe(WidgetSubscriptionCompleted);
                _eventAggregator.GetEvent<StoreLogedInEvent>().Unsubscribe(StorelogedInEvent);
            }
            _eventAggregator.GetEvent<StoreLogedOutEvent>().Unsubscribe(StoreUserLogOut);
            base.ViewClosing();
        }

        #region Overrides of ViewModelBase

        /// <summary>
        /// After a language change, an expired widget reads its notice text again from resources,
        /// and an active one is refreshed and reloaded.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            RefreshWidget(null);
        }

        #endregion

        #endregion

        #region IWidgetViewModel Members

        public string WidgetExpiredMessage => InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, WidgetExpiredMessageKey);

        public string UserNotLoggedInMessage => InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResourceName, UserNotLoggedInMessageKey);

        public virtual string WidgetProviderId => string.Empty;

        /// <summary>
        /// Each read queries the login state manager. A missing provider id or manager yields
        /// Expired, so IsExpired is true and IsActive false for widgets without a provider id.
        /// </summary>
        public bool IsExpired => GetServiceSubcription(WidgetProviderId) == Enums.SubscriptionStatus.Expired;

        public bool IsActive => GetServiceSubcription(WidgetProviderId) == Enums.SubscriptionStatus.Active;

        #endregion
    }
}

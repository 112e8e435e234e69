/*
 * Keeps the user's current workspace: a set of shell pages, each hosted in a NavigationWindow and
 * described by a WindowMetaData that holds its region manager and the metadata of its views. It
 * adds, inserts, moves and removes views in each shell's content and toolbar regions, and it
 * saves, loads, renames and deletes workspaces per user through CacheManager. Every operation
 * finds its window by matching the Page reference inside CurrentWorkSpace.Windows, so a page must
 * be registered before views can be added to it. Login clears the old session and loads a dummy
 * workspace; when that queued rebuild completes, the user's stored default workspace is loaded and
 * saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.APIs;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Events;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Theming.Interfaces;
using VeltaLor.LayoutManagerModule.Properties;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.ShellControls.ViewModels;
using VeltaLor.ShellControls.Views;
using VeltaLor.ShellControls.Views.NotificationBox;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Events;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Helper;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using Binding = System.Windows.Data.Binding;
using GlobalCommands = VeltaLor.Infrastructure.Commands.GlobalCommands;
namespace VeltaLor.LayoutManagerModule.Services
{
    /// <summary>
    /// One instance serves both interfaces and owns the mutable CurrentWorkSpace. Login and logout
    /// handlers, region changes and the queued workspace rebuild all read and replace that same
    /// object.
    /// </summary>
    public class WindowsManagerService : IWindowsManagerService, IWindowsManagerServiceFacade
    {
        #region Public Methods
        /// <summary>
        /// The constructor must run on the UI thread, because the dispatcher captured here is the
        /// one that LoadWorkSpace later queues its rebuild on. The login and logout subscriptions
        /// ask for delivery on the UI thread, so their handlers can touch windows directly.
        /// </summary>
        public WindowsManagerService(IUnityContainer container,
                                                   IEventAggregator eventAggregator, IAdaptiveRegionAdaptersService adaptiveRegionAdaptersService,
                                                   LocalizationService localizationService, ILogInStateManagerService logInStateManagerService, IThemingManager themingManager)
        {
            _container = container;
            _logInStateManagerService = logInStateManagerService;
            _adaptiveRegionAdaptersService = adaptiveRegionAdaptersService;
            _localizationService = localizationService;

            // _logInStateManagerService is assigned again here with the same argument, so the
            // field ends up holding the injected service.
            _logInStateManagerService = logInStateManagerService;
            _themingManager = themingManager;

            _evantAggregator = eventAggregator;
            // Dispatcher.CurrentDispatcher returns the dispatcher of the constructing thread and
            // creates one if that thread has none. Built off the UI thread, the workspace rebuild
            // would be queued on that other thread.
            _uiDispatcher = Dispatcher.CurrentDispatcher;
            _evantAggregator.GetEvent<UserLogedInEvent>().Subscribe(UserLogedInHandler, ThreadOption.UIThread);
            _evantAggregator.GetEvent<UserLogedOutEvent>().Subscribe(UserLogedOutHandler, ThreadOption.UIThread);
        }

        /// <summary>
        /// Every Logger.Log call in this class passes this name as its last argument, so all of the
        /// service's log lines go to one log target.
        /// </summary>
        private const string LogFileNAme = "WindowsManagerService.log";

        /// <summary>
        /// Handles logout for a non-null user with a login id. It offers to save unsaved changes
        /// under the outgoing user's LoginID, clears the workspace in any case, and then publishes
        /// ApplicationDeactivatedEvent with a null payload.
        /// </summary>
        private void UserLogedOutHandler(User userName)
        {
            InfrastructureFacade.Instance.Logger.Log("Excute :  UserLogedOutHandler", Category.Debug, Priority.High, WindowsManagerService.LogFileNAme);

            if (userName == null || string.IsNullOrEmpty(userName.LoginID))
            {
                InfrastructureFacade.Instance.Logger.Log("Excecute : UserLogedOutHandler user is nul or the login id is null", Category.Warn, Priority.High, WindowsManagerService.LogFileNAme);
                return;
            }

            // IsWorkSpaceChanged first refreshes the parameters of CurrentWorkSpace using
            // _logInStateManagerService.CurrentUser.LoginID. The current user must therefore still
            // be set when this runs.
            if (IsWorkSpaceChanged(CurrentWorkSpace))
            {
                // The prompt title gets the outgoing user's full name appended after " - ". The
                // prompt raised by the public LoadWorkSpace shows the bare title.
                string title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LayoutManagerModule.Resources.Resources",
                                                                                                  "WorkSpaceChangedTitle") + " - " + userName.FullName;
                string message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LayoutManagerModule.Resources.Resources", "WorkSpaceChangedMessage");

                if (CustomMessageBox.ShowMessage(title, message, MessageBoxButton.YesNo, null, false) == MessageBoxResult.Yes)
                {
                    SaveWorkSpace(CurrentWorkSpace, userName.LoginID);
                }
            }

            // Clearing happens whatever the user answered, including No. Sub windows are closed
            // and the main shell loses its views, but the main shell's metadata stays in
            // CurrentWorkSpace so the next login can reuse it.
            ClearWorkSpace(CurrentWorkSpace);

            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<ApplicationDeactivatedEvent>().Publish(null);
        }



        /// <summary>
        /// Handles login for a non-null user with a login id. The workspace is stamped with the new
        /// LoginID before clearing so that later saves go under that user, leftovers of the
        /// previous session are cleared, and then the user's default workspace is loaded.
        /// </summary>
        private void UserLogedInHandler(User userName)
        {
            if (userName == null || string.IsNullOrEmpty(userName.LoginID))
            {
                InfrastructureFacade.Instance.Logger.Log("Excecute : UserLogedInHandler user is nul or the login id is null", Category.Warn, Priority.High, WindowsManagerService.LogFileNAme);
                return;
            }

            CurrentWorkSpace.UserName = userName.LoginID;
            ClearWorkSpace(CurrentWorkSpace);
            // The flag is reset before loading. This class only ever sets it to false; the public
            // setter is how a load is marked as done.
            InitialWorkspaceLoaded = false;
            LoadDefaultWorkSpace(userName);
        }

        public bool InitialWorkspaceLoaded { get; set; }

        /// <summary>
        /// CurrentWorkSpace starts as an empty WorkSpace from the field initializer. LoadWorkSpace
        /// replaces it with the loaded instance only at the end of its queued rebuild.
        /// </summary>
        public WorkSpace CurrentWorkSpace
        {
            get { return _currentWorkSpace; }
            set { _currentWorkSpace = value; }
        }
        #endregion

        /// <summary>
        /// Show notification message box in any window
        /// </summary>
        /// <param name="title">Messeage title</param>
        /// <param name="subTitle"></param>
        /// <param name="message">Message content</param>
        public void ShowNotificationWindow(string title, string subTitle, string message, Action<Object> clickHandler, object dataContext)
        {
            // The callback handed to the notification window runs clickHandler through a
            // synchronous Dispatcher.Invoke on the application dispatcher. clickHandler therefore
            // always executes on the UI thread whichever thread raises the click, and the raising
            // thread blocks until it returns.
            Action<Object> action =
                   (ob) =>
                   {
                       Application.Current.Dispatcher.Invoke(
                           new Action(
                               () => { clickHandler.Invoke(ob); }));
                   };

            NotificationWindow.ShowNotificationWindow(title, subTitle, message, action, dataContext);
        }

        /// <summary>
        /// Passes the filter straight to the static NotificationWindow queue, so it affects
        /// notifications from every caller, not only this service.
        /// </summary>
        public void FilterNotificationQueue(Filter filter)
        {
            NotificationWindow.FilterNotificationQueue(filter);
        }

        /// <summary>
        /// Add FoxView view to the notification region
        /// </summary>
        /// <param name="view"></param>
        /// <param name="suppressMessage"></param>
        /// <returns></returns>
        public bool AddViewToMainWindowNotificationArea(UserControl view, bool suppressMessage)
        {
            // Exactly one metadata entry must be flagged IsMainShell. With none, reading Window
            // from the null result throws; with two or more, SingleOrDefault throws. Both cases
            // land in the catch and return false.
            try
            {
                var mainView = CurrentWorkSpace.Windows.Where(w => w.IsMainShell)
                    .SingleOrDefault()
                    .Window as ShellViewBase;

                // The as-cast yields null when the main shell page is not a ShellViewBase, and the
                // method then returns false without an error message.
                if (mainView != null)
                {
                    mainView.NotificationArea.Add(view);
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // HandleException always receives the exception. The message box appears only when
                // suppressMessage is false, so silent callers detect the failure only through the
                // false result.
                InfrastructureFacade.Instance.HandleException(ex);
                if (!suppressMessage)
                    System.Windows.MessageBox.Show(
                        "Can not proceed with this operation contact technical service.",
                        "Error loading view", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Register a page as a valid shell that has regions
        /// </summary>
        /// <param name="window"></param>
        /// <param name="isMainShel"></param>

        public void RegisterPage(Page window, bool isMainShel)
        {
            // The id is "N" followed by the absolute hash of DateTime.Now and the absolute hash of
            // a time shifted forward by as many days as the current millisecond value,
            // concatenated with no separator. For example, at millisecond 250 the second part
            // comes from a time 250 days ahead. The same recipe produces the ids elsewhere in this
            // class.
            string uniqueId = "N" + (Math.Abs(System.DateTime.Now.GetHashCode())) + "" + Math.Abs(System.DateTime.Now.AddDays(System.DateTime.Now.Millisecond).GetHashCode());
            // A page that is not a ShellViewBase becomes null here, and the overload below then
            // silently skips registration.
            RegisterPage(window as ShellViewBase, isMainShel, uniqueId);
        }


        /// <summary>
        /// Register a page as a valid shell that has regions
        /// </summary>
        /// <param name="page"></param>
        /// <param name="isMainShel"></param>
        /// <param name="id"></param>
        public void RegisterPage(ShellViewBase page, bool isMainShel, string id)
        {
            // A shell is registered only when it has a view model, because the metadata takes its
            // region manager from that view model. A page without one is silently ignored.
            if (page != null && page.ViewModel != null)
            {
                WindowMetaData winMD = new WindowMetaData(page, page.ViewModel.OperationgRegionManager, isMainShel, id);

                // Titles take the form "full name - ID" in both languages. When nobody is logged
                // in, both titles keep whatever the WindowMetaData constructor gave them.
                User user = _logInStateManagerService.CurrentUser;
                if (user != null)
                {
                    winMD.EnTitle = user.EnglishFullName + " - " + user.ID;
                    winMD.ArTitle = user.ArabicFullName + " - " + user.ID;
                }

                // Numbering applies only when windows already exist, so the first registered
                // window, normally the main shell, gets no number. The highest trailing number
                // among existing titles is found and one is added to it.
                if (CurrentWorkSpace != null && CurrentWorkSpace.Windows != null && CurrentWorkSpace.Windows.Count > 0)
                {
                    var maxNoTitle = -1;
                    var no = 1;
                    var enTitles = CurrentWorkSpace.Windows.Select(win => win.Title);

                    foreach (var title in enTitles.ToList())
                    {
                        var parts = title.Split(' ');
                        // The last token counts as a window number only when the token before it
                        // is not "-". That rule skips the user ID in "Name - 7". Example: existing
                        // titles "Name - 7" and "Name - 7 2" give a maximum of 2, so the new
                        // window gets " 3".
                        if (parts.Length > 1 && parts[parts.Length - 2] != "-" && Int32.TryParse(parts[parts.Length - 1], out no) && no > maxNoTitle)
                            maxNoTitle = no;
                    }
                    // When no existing title carries a number, maxNoTitle stays -1, or is 0 if a
                    // title ends in " 0", and the new window becomes " 1". A workspace holding
                    // only the main shell therefore numbers its first extra window 1.
                    if (maxNoTitle > 0)
                    {
                        maxNoTitle++;
                        winMD.EnTitle += " " + maxNoTitle;
                        winMD.ArTitle += " " + maxNoTitle;
                    }
                    else
                    {
                        winMD.EnTitle += " 1";
                        winMD.ArTitle += " 1";
                    }
                }
                // The private overload binds the page title to this metadata, hooks Unloaded so
                // the window removes itself when it goes away, and adds the metadata to
                // CurrentWorkSpace.Windows.
                RegisterPage(page, winMD);
            }
        }

        /// <summary>
        /// Create a new window
        /// </summary>
        /// <param name="isMainShel"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public NavigationWindow CreateWindow(bool isMainShel, User user)
        {
            // Creates a registered page with its own region manager and wraps it in a new
            // NavigationWindow. The window is returned without being shown, so the caller must
            // call Show.
            IRegionManager regionManager;
            Page view = CreatePage(isMainShel, true, out regionManager);
            return CreateWindow(view);
        }

        /// <summary>
        /// Create a new window
        /// </summary>
        /// <param name="isMainShel"></param>
        /// <param name="registerPage"></param>
        /// <param name="regionManager"></param>
        /// <returns></returns>
        public Page CreatePage(bool isMainShel, bool registerPage, out IRegionManager regionManager)
        {
            // The view model is resolved first, because the view below receives it through its
            // constructor.
            ShellViewModelBase newShell = _container.Resolve<ShellViewModelBase>();
            newShell.IsMainShell = isMainShel;

            // The main shell uses the container's IRegionManager. Every other shell gets a fresh
            // RegionManager, so each window can declare regions with the same names, such as
            // "MainContentRegion", without them colliding.
            newShell.OperationgRegionManager = isMainShel ? _container.Resolve<IRegionManager>() : new RegionManager();
            regionManager = newShell.OperationgRegionManager;

            // The ParameterOverride named "viewModel" makes Unity pass this exact view model into
            // the view constructor's parameter of that name, instead of resolving a new one.
            ShellViewBase page = _container.Resolve<ShellViewBase>(new ParameterOverride("viewModel", newShell));
            // LoadWorkSpace passes false here, because it registers the page itself with the saved
            // metadata rather than with new metadata.
            if (registerPage)
                RegisterPage(page, isMainShel);

            return page;
        }

        /// <summary>
        /// Add a view to a shell window
        /// CONTRACTED
        /// </summary>
        /// <param name="window">Container can be either window or control</param>
        /// <param name="view"></param>
        /// <param name="suppressMessage"></param>
        /// <param name="suppressOnlineCheck"></param>
        /// <param name="allowOneInstanceOnly"></param>
        /// <returns></returns>
        public UserControl AddViewToWindow(Page window, UserControl view, bool suppressMessage, bool suppressOnlineCheck = false, bool allowOneInstanceOnly = false)
        {
            // The empty id makes the overload below generate a time-based id for the view.
            return AddViewToWindow(window, view, string.Empty, suppressMessage, suppressOnlineCheck, allowOneInstanceOnly);
        }

        /// <summary>
        /// Add a view to a shell window
        /// </summary>
        /// <param name="window">Container can be either window or control</param>
        /// <param name="view"></param>
        /// <param name="id">global id for the view</param>
        /// <param name="suppressMessage"></param>
        /// <param name="suppressOnlineCheck"></param>
        /// <param name="allowOneInstanceOnly"></param>
        /// <returns></returns>
        public UserControl AddViewToWindow(Page window, UserControl view, string id, bool suppressMessage, bool suppressOnlineCheck = false, bool allowOneInstanceOnly = false)
        {
            ViewMetaData viewMetaData = null;
            WindowMetaData winMetaData = null;
            try
            {
                // The window must already be registered in CurrentWorkSpace; otherwise the thrown
                // exception lands in the catch and the method returns null.
                winMetaData = CurrentWorkSpace.Windows.Where(w => w.Window == window).SingleOrDefault();
                if (winMetaData == null)
                    throw new Exception("This window is not registered");

                if (string.IsNullOrEmpty(id))
                {
                    string uniqueId = "N" + (Math.Abs(System.DateTime.Now.GetHashCode())) + "" + Math.Abs(System.DateTime.Now.AddDays(System.DateTime.Now.Millisecond).GetHashCode());
                    // The generated id gets the window's current view count as a suffix. A window
                    // that already holds 3 views gives an id that ends in "3".
                    id = uniqueId + (winMetaData.Views.Count);
                }
                IViewbase vb = view != null ? view as IViewbase : null;

                // A null view returns null without touching the window. A non-null view is
                // registered as a RouteView and passed on with isWorkSpaceLoading false, so the
                // view model's LoadUniqueState runs.
                if (view != null)
                {
                    viewMetaData = new ViewMetaData(window, view.GetType(), id, vb, ViewType.RouteView);
                    return AddViewToWindow(window, view, viewMetaData, suppressMessage,
                                           suppressOnlineCheck, false, allowOneInstanceOnly);

                }
                return null;
            }
            catch (Exception ex)
            {
                // Metadata created above is removed again only if both it and the window were
                // found, which leaves the window's view list as it was before the call.
                InfrastructureFacade.Instance.HandleException(ex);
                if (viewMetaData != null && winMetaData != null)
                    winMetaData.Views.Remove(viewMetaData);
                if (!suppressMessage)
                    System.Windows.MessageBox.Show(
                        "Can not proceed with this operation contact technical service.",
                        "Error loading view", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
        }

        /// <summary>
        /// Add a view to tool bar ara in a shell window
        /// </summary>
        /// <param name="window"></param>
        /// <param name="view"></param>
        /// <param name="toolBarsAreaLocation"></param>
        /// <param name="suppressMessage"></param>
        /// <param name="dragging"></param>
        /// <returns></returns>
        public UserControl AddViewToWindowToolBar(Page window, UserControl view, ToolBarsAreaLocation toolBarsAreaLocation, bool suppressMessage, bool dragging = false)
        {
            return AddViewToWindowToolBar(window, view, string.Empty, toolBarsAreaLocation, suppressMessage, dragging);
        }
        /// <summary>
        /// Add a view to tool bar ara in a shell window
        /// </summary>
        /// <param name="window"></param>
        /// <param name="view"></param>
        /// <param name="id"></param>
        /// <param name="toolBarsAreaLocation"></param>
        /// <param name="suppressMessage"></param>
        /// <param name="dragging"></param>
        /// <returns></returns>
        public UserControl AddViewToWindowToolBar(Page window, UserControl view, string id, ToolBarsAreaLocation toolBarsAreaLocation, bool suppressMessage, bool dragging = false)
        {
            // When the window already holds the maximum number of toolbar views, the call returns
            // null with no message. For an unregistered window, the count lookup throws to the
            // caller before the try is reached.
            if (!CanInsertViewToWindowToolBar(window))
                return null;

            ViewMetaData viewMetaData = null;
            WindowMetaData winMetaData = null;
            try
            {
                winMetaData = CurrentWorkSpace.Windows.Where(w => w.Window == window).SingleOrDefault();
                if (string.IsNullOrEmpty(id))
                {
                    string uniqueId = "N" + (Math.Abs(System.DateTime.Now.GetHashCode())) + "" + Math.Abs(System.DateTime.Now.AddDays(System.DateTime.Now.Millisecond).GetHashCode());
                    id = uniqueId + (winMetaData.Views.Count);
                }
                IViewbase vb = view != null ? view as IViewbase : null;

                // A null view throws on GetType here, inside the try, so it ends as a null result
                // plus the optional error message.
                viewMetaData = new ToolBarViewMetaData(window, view.GetType(), id, vb, toolBarsAreaLocation);

                // suppressOnlineCheck is always false on this path, so authorization includes the
                // online check, and isWorkSpaceLoading is false, so LoadUniqueState runs unless
                // dragging is true.
                return AddViewToWindowToolBar(window, view, viewMetaData, toolBarsAreaLocation, suppressMessage, false, false, dragging);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                if (viewMetaData != null && winMetaData != null)
                    winMetaData.Views.Remove(viewMetaData);
                if (!suppressMessage)
                    System.Windows.MessageBox.Show(
                        "Can not proceed with this operation contact technical service.",
                        "Error loading view", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
        }

        /// <summary>
        /// Verify the tool bar area if can accept more items
        /// </summary>
        /// <param name="containingWindow"></param>
        /// <returns></returns>
        public bool CanInsertViewToWindowToolBar(Page containingWindow)
        {
            // Counts ToolBarView metadata in both the upper and the lower area together against
            // the one limit of 8. A window with 7 toolbar views returns true; one with 8 returns
            // false.
            return GetToolBarViewsCount(containingWindow) < MaxToolBarViewsCount;
        }


        /// <summary>
        /// Insert a view in the tool bar region
        /// </summary>
        /// <param name="window"></param>
        /// <param name="view"></param>
        /// <param name="index"></param>
        /// <param name="toolBarsAreaLocation"></param>
        /// <param name="suppressMessage"></param>
        /// <returns></returns>
        public bool InsertViewToWindowToolBar(Page window, UserControl view, int index, ToolBarsAreaLocation toolBarsAreaLocation, bool suppressMessage)
        {
            if (!CanInsertViewToWindowToolBar(window))
                return false;

            // A view that already carries metadata, for example one being dragged, keeps it.
            // Otherwise new toolbar metadata with a time-based id is created and attached, so
            // later removal can find the view.
            var viewMetaData = view.GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
            if (viewMetaData == null)
            {
                var vb = view != null ? view as IViewbase : null;
                string uniqueId = "N" + (Math.Abs(System.DateTime.Now.GetHashCode())) + "" + Math.Abs(System.DateTime.Now.AddDays(System.DateTime.Now.Millisecond).GetHashCode());
                viewMetaData = new ToolBarViewMetaData(window, view.GetType(), uniqueId, vb, toolBarsAreaLocation);
                view.SetValue(ViewsAttachedProperties.ViewMetaDataProperty, viewMetaData);
            }
            WindowMetaData winMetaData = null;
            try
            {
                winMetaData = CurrentWorkSpace.Windows.Where(w => w.Window == window).SingleOrDefault();
                if (winMetaData == null)
                    throw new Exception("This window is not registered");
                // Removing each handler before adding it keeps a view that is inserted repeatedly
                // from collecting duplicate Loaded and Unloaded handlers.
                view.Unloaded -= view_Unloaded;
                view.Loaded -= view_Loaded;
                view.Unloaded += view_Unloaded;
                view.Loaded += view_Loaded;

                switch (toolBarsAreaLocation)
                {
                    case ToolBarsAreaLocation.UpperRibbonArea:
                        {
                            // A region add only appends, so the view is placed at index by taking
                            // the tail off and putting it back. Views from the end down to index
                            // are removed into viewsToBackup, the new view is appended, and the
                            // backups are re-added in reverse. Example: [A,B,C,D] at index 1 backs
                            // up [D,C,B], appends X, then re-adds B, C, D, giving [A,X,B,C,D].
                            List<object> views = winMetaData.RegionManager.Regions["UpperToolBarsArea"].Views.GetViewsAsList();
                            List<object> viewsToBackup = new List<object>();
                            // An index at or past the end removes nothing, so the view is simply
                            // appended. A negative index empties the area, so the view goes first.
                            for (int i = views.Count - 1; i >= index; i--)
                            {
                                viewsToBackup.Add(views[i]);
                                // fireClosing false means the views that are taken off temporarily
                                // do not get ViewClosing, because they come straight back.
                                RemoveToolBarView(views[i] as IViewbase, false);
                            }
                            // This public overload builds new metadata with a new id and attaches
                            // it over the metadata set above. dragging true stops LoadUniqueState
                            // for the inserted view.
                            AddViewToWindowToolBar(window, view, ToolBarsAreaLocation.UpperRibbonArea, suppressMessage, true);
                            for (int i = viewsToBackup.Count - 1; i >= 0; i--)
                            {
                                // Backups go back through the private overload, which skips the
                                // capacity check, and their existing metadata is reused.
                                // isWorkSpaceLoading and dragging are both false, so each re-added
                                // view runs LoadUniqueState again.
                                AddViewToWindowToolBar(window, viewsToBackup[i] as UserControl, (viewsToBackup[i] as UserControl).GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData, ToolBarsAreaLocation.UpperRibbonArea, suppressMessage, false, false, false);

                            }
                            break;
                        }

                    case ToolBarsAreaLocation.LowerToolBarArea:
                        {
                            List<object> views = winMetaData.RegionManager.Regions["LowerToolBarsArea"].Views.GetViewsAsList();
                            List<object> viewsToBackup = new List<object>();
                            for (int i = views.Count - 1; i >= index; i--)
                            {
                                viewsToBackup.Add(views[i]);
                                RemoveToolBarView(views[i] as IViewbase, false);
                            }
                            AddViewToWindowToolBar(window, view, ToolBarsAreaLocation.LowerToolBarArea, suppressMessage, true);
                            for (int i = viewsToBackup.Count - 1; i >= 0; i--)
                            {
                                AddViewToWindowToolBar(window, viewsToBackup[i] as UserControl, (viewsToBackup[i] as UserControl).GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData, ToolBarsAreaLocation.LowerToolBarArea, suppressMessage, false, false, false);

                            }
                            break;

                        }
                    // Any other location is added straight to the upper region, with no metadata
                    // bookkeeping and no ViewAddedEvent.
                    default:
                        winMetaData.RegionManager.Regions["UpperToolBarsArea"].Add(view);
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                if (viewMetaData != null && winMetaData != null)
                    winMetaData.Views.Remove(viewMetaData);
                if (!suppressMessage)
                    System.Windows.MessageBox.Show(
                        "Can not proceed with this operation contact technical service.",
                        "Error loading view", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Useful for drag and drop
        /// </summary>
        /// <param name="destWindow"></param>
        /// <param name="viewMetaData"></param>
        public void MoveViewToWindow(Page destWindow, ViewMetaData viewMetaData)
        {
            // The metadata's live view must be a UserControl, because the move works on the
            // control itself.
            UserControl view = viewMetaData.View as UserControl;
            if (view == null)
                throw new Exception("this is not a view");
            MoveViewToWindow(destWindow, view);
        }

        /// <summary>
        /// Useful for drag and drop.It moves a view from a shell and to another, so it kills the visual from the source and create it  in the destination shell 
        /// </summary>
        /// <param name="destWindow"></param>
        /// <param name="view"></param> 
        public void MoveViewToWindow(Page destWindow, UserControl view)
        {
            // Moves only main content views, not toolbar views. The view leaves the source region
            // and source view list before the destination is looked up, so an unregistered
            // destination throws after the view has already been detached from its source.
            var viewMetaData = view.GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
            if (viewMetaData == null)
                throw new Exception("Cant Move View");
            // Dropping a view on the window it already belongs to is a no-op.
            if (viewMetaData.Window == destWindow)
                return;

            WindowMetaData srcWindow = CurrentWorkSpace.Windows.Where(w => w.Window == viewMetaData.Window).SingleOrDefault();
            if (srcWindow == null)
                throw new Exception("Cant Move View, this view is not in a window");

            if (!srcWindow.Views.Contains(viewMetaData))
                throw new Exception("Cant Move View, this view is not in the source windowmetdata");

            srcWindow.RegionManager.Regions["MainContentRegion"].Remove(view);

            srcWindow.Views.Remove(viewMetaData);

            WindowMetaData destWindowMd = CurrentWorkSpace.Windows.Where(w => w.Window == destWindow).SingleOrDefault();
            if (destWindowMd == null)
                throw new Exception("Cant Move View, this view is not in a window");

            // The metadata is re-pointed to the destination before the region add. Loaded handlers
            // and later lookups then resolve the new window.
            viewMetaData.Window = destWindow;
            destWindowMd.RegionManager.Regions["MainContentRegion"].Add(view);

            // The Contains check keeps the metadata from being listed twice. view_Loaded may
            // already have added it when the region add loaded the view.
            if (!destWindowMd.Views.Contains(viewMetaData))
                destWindowMd.Views.Add(viewMetaData);
        }
        /// <summary>
        /// Change the region manager layout for a window
        /// </summary>
        /// <param name="window"></param>
        /// <param name="layoutType"></param>
        public void ChangeWindowAdaptiveregionAdapterType(Page window, LayoutType layoutType)
        {
            // Records the new layout type on the window metadata, then has the adaptive region
            // service switch "MainContentRegion" to the matching adapter. Asking for the current
            // type changes nothing.
            WindowMetaData winToLayout = CurrentWorkSpace.Windows.Where(w => w.Window == window).SingleOrDefault();
            if (winToLayout == null)
                throw new Exception("winow is not registered");

            if (winToLayout.LayoutType == layoutType)
                return;

            winToLayout.LayoutType = layoutType;

            _adaptiveRegionAdaptersService.ChangeAdaptivRegionToNewRegionAdapter(winToLayout.RegionManager, "MainContentRegion", layoutType, true);
        }

        #region Save And Load Worspace Methods

        public WorkSpace GetSavedWorkSpace(string workSpaceName, string userName)
        {
            // Loads every saved workspace of the user and returns the first whose name matches, so
            // duplicate names resolve to whichever is enumerated first. An empty user name throws.
            return GetSavedWorkSpases(userName).Where(w => w.Name == workSpaceName).FirstOrDefault();
        }

        public SolidWorkSpace GetSolidWorkSpace(string workSpaceName, string userName)
        {
            try
            {
                // Packs a saved workspace together with each view's cached data, keyed by view ID.
                // If no workspace has the given name, wsp is null and the loop throws; the failure
                // is logged and null is returned.
                SolidWorkSpace sw = new SolidWorkSpace();
                WorkSpace wsp = GetSavedWorkSpases(userName).Where(w => w.Name == workSpaceName).FirstOrDefault();
                sw.WorkSpace = wsp;
                foreach (WindowMetaData window in wsp.Windows)
                {
                    foreach (ViewMetaData view in window.Views)
                    {
                        int wspId = wsp.Id;
                        string viewId = view.ID;
                        // View data lives under the key "workspaceId_viewId" in a context named by
                        // the workspace id. Workspace 42 with view "N5" reads key "42_N5" in
                        // context "42". DeleteWorkSpace and SaveSolidWorkSpace use the same
                        // layout.
                        object data = CacheManager<object>.LoadByContext(string.Concat(wspId.ToString(), "_", viewId), wspId.ToString(), userName);
                        sw.Data.Add(view.ID, data);
                    }
                }

                return sw;

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Error loading solid workspace" + ex.ToString(), Category.Exception, Priority.High, WindowsManagerService.LogFileNAme);
                return null;
            }

        }

        /// <summary>
        /// The reverse of GetSolidWorkSpace. The workspace is re-owned by userName, each view's
        /// data that is present in Data is written under the same key layout, and then the
        /// workspace itself is stored under its Id. A null workspace or any exception yields false.
        /// </summary>
        public bool SaveSolidWorkSpace(SolidWorkSpace workSpace, string userName)
        {
            try
            {
                WorkSpace wsp = workSpace.WorkSpace;
                if (wsp != null)
                {
                    wsp.UserName = userName;
                    int wspId = wsp.Id;
                    foreach (WindowMetaData window in wsp.Windows)
                    {
                        foreach (ViewMetaData view in window.Views)
                        {
                            string viewId = view.ID;
                            if (workSpace.Data != null && workSpace.Data.ContainsKey(viewId))
                            {
                                object data = workSpace.Data[viewId];
                                // Views missing from Data are skipped, so anything cached earlier
                                // under their key stays untouched.
                                CacheManager<object>.SaveByContext(wspId.ToString() + "_" + viewId, wspId.ToString(), data, false, userName);
                            }
                        }
                    }
                    // Stored in the context named after this class, the same context
                    // GetSavedWorkSpases and the load paths read from. Saves name the context with
                    // typeof(WindowsManagerService) and loads with GetType(); these agree only
                    // while the instance is not a subclass.
                    CacheManager<WorkSpace>.SaveByContext(wspId, typeof(WindowsManagerService).Name, wsp, false, userName);

                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Error saving solid workspace" + ex.ToString(), Category.Exception, Priority.High, WindowsManagerService.LogFileNAme);
                return false;
            }

        }

        /// <summary>
        /// Stores nothing and loads nothing for a null user or an empty login id. Both branches end
        /// by loading the resource dummy workspace with reloadDefault true. op_Completed then
        /// replaces it with the stored default once the queued rebuild finishes.
        /// </summary>
        public void LoadDefaultWorkSpace(User userName)
        {
            try
            {
                if (userName is null || string.IsNullOrEmpty(userName.LoginID))
                {
                    InfrastructureFacade.Instance.Logger.Log("Excecute : LoadDefaultWorkSpace user is nul or the login id is null", Category.Warn, Priority.High, WindowsManagerService.LogFileNAme);

                    return;
                }

                // A non-zero value means a default workspace id has been stored before; zero is
                // treated as a first run. This lookup keys on the logged-in user's LoginID.
                int defWsId = CacheManager<int>.LoadByContext("defWsId", this.GetType().Name, _logInStateManagerService.CurrentUser.LoginID);
                if (defWsId != 0)
                {
                    // The dummy gets a time-based id, so it never matches a stored workspace id.
                    WorkSpace dummyWs = GetDummyWSFromResource(userName, @"Dmy00", System.Math.Abs(DateTime.Now.GetHashCode()));

                    if (dummyWs != null)
                    {
                        // Language, number language and theme are copied from the stored default
                        // onto the dummy. The interim workspace then already shows the user's
                        // settings before the real default replaces it.
                        var wsp = CacheManager<WorkSpace>.LoadByContext(defWsId, this.GetType().Name, _logInStateManagerService.CurrentUser.LoginID);
                        if (wsp != null)
                        {
                            dummyWs.CurrentLang = wsp.CurrentLang;
                            dummyWs.NumbersLang = wsp.NumbersLang;
                            dummyWs.CurrentTheme = wsp.CurrentTheme;
                        }

                        dummyWs.IsDummy = true;
                        // saveAfterLoad is false so the dummy is never persisted, and
                        // reloadDefault true chains the stored default load.
                        LoadWorkSpace(dummyWs, userName, false, true);
                    }
                }
                else
                {
                    // On a first run, a default workspace named "WorkSpace1" is built from
                    // resources. Its id is stored as the default id and the workspace itself is
                    // saved, so op_Completed can find both.
                    WorkSpace ws = GetDefWSFromResource(userName, "WorkSpace1", System.Math.Abs(DateTime.Now.GetHashCode()));
                    if (ws != null)
                    {
                        CacheManager<int>.SaveByContext("defWsId", this.GetType().Name, ws.Id, false, userName.LoginID);
                        CacheManager<WorkSpace>.SaveByContext(ws.Id, typeof(WindowsManagerService).Name, ws, false, userName.LoginID);

                        WorkSpace dummyWs = GetDummyWSFromResource(userName, @"Dmy00", System.Math.Abs(DateTime.Now.GetHashCode()));

                        if (dummyWs != null)
                            LoadWorkSpace(dummyWs, userName, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Error loading default workspace" + ex.ToString(), Category.Exception, Priority.High, WindowsManagerService.LogFileNAme);
            }
        }

        /// <summary>
        /// Does nothing for a null user or an empty login id. Otherwise it offers to save unsaved
        /// changes, then loads the requested workspace for that user. If the id is not stored, the
        /// method returns after the prompt and the current workspace stays.
        /// </summary>
        public void LoadWorkSpace(WorkSpaceIdentifier wsID, User currentUser, bool reloading = false)
        {
            if (currentUser is null || string.IsNullOrEmpty(currentUser.LoginID))
            {
                InfrastructureFacade.Instance.Logger.Log("Excecute : LoadDefaultWorkSpace user is nul or the login id is null", Category.Warn, Priority.High, WindowsManagerService.LogFileNAme);

                return;
            }

            if (IsWorkSpaceChanged(CurrentWorkSpace))
            {
                string title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LayoutManagerModule.Resources.Resources",
                                                                                                  "WorkSpaceChangedTitle");
                string message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LayoutManagerModule.Resources.Resources", "WorkSpaceChangedMessage");

                if (CustomMessageBox.ShowMessage(title, message, MessageBoxButton.YesNo, null, false) == MessageBoxResult.Yes)
                {
                    SaveWorkSpace(CurrentWorkSpace, currentUser.LoginID);
                }
            }


            // The private load is only queued on the dispatcher, so code running right after this
            // call still sees the previous CurrentWorkSpace.
            WorkSpace loadedWorkSpace = CacheManager<WorkSpace>.LoadByContext(wsID.WorkSpaceId, this.GetType().Name, currentUser.LoginID);
            if (loadedWorkSpace == null)
                return;

            LoadWorkSpace(loadedWorkSpace, currentUser, false);

        }

        public void DeleteWorkSpace(WorkSpaceIdentifier wsID, string currentUser)
        {
            // An empty user name throws. A null wsID does nothing. Per-view data is deleted before
            // the workspace record, because the record is needed to know the view IDs.
            if (string.IsNullOrEmpty(currentUser))
                throw new Exception("There is no current loged in user.");

            var loginID = currentUser;

            if (wsID != null)
            {
                WorkSpace wsp = CacheManager<WorkSpace>.LoadByContext(wsID.WorkSpaceId, this.GetType().Name, loginID);
                if (wsp != null)
                {
                    foreach (WindowMetaData window in wsp.Windows)
                    {
                        foreach (ViewMetaData view in window.Views)
                        {
                            string viewId = view.ID;
                            CacheManager<object>.RemoveItemFromStorageByContext(wsID.WorkSpaceId.ToString() + "_" + viewId,
                                    wsID.WorkSpaceId.ToString(), loginID);
                        }
                    }

                }
                // The workspace record is removed even when it could not be loaded, in which case
                // no view data is touched.
                CacheManager<WorkSpace>.RemoveItemFromStorageByContext(wsID.WorkSpaceId, this.GetType().Name, loginID);
            }


        }

        public void RenameWorkSpace(WorkSpaceIdentifier wsID, string name, string currentUser)
        {
            // An empty user name throws. Loads the stored record, changes only its name and stores
            // it back under the same id. A missing record does nothing.
            if (string.IsNullOrEmpty(currentUser))
                throw new Exception("There is no current loged in user.");

            var loginID = currentUser;


            WorkSpace wsp = CacheManager<WorkSpace>.LoadByContext(wsID.WorkSpaceId, this.GetType().Name, loginID);
            if (wsp != null)
            {
                wsp.Name = name;
                CacheManager<WorkSpace>.SaveByContext(wsID.WorkSpaceId, this.GetType().Name, wsp, false, loginID);
            }


        }
        public void MakeWorkSpaceDefault(WorkSpaceIdentifier wsID, string currentUser)
        {
            if (string.IsNullOrEmpty(currentUser))
                throw new Exception("There is no current loged in user.");

            var loginID = currentUser;
            // Only the id is stored. LoadDefaultWorkSpace and op_Completed read this same
            // "defWsId" entry at the next login.
            CacheManager<int>.SaveByContext("defWsId", this.GetType().Name, wsID.WorkSpaceId, false, loginID);
        }

        public bool IsDefaultWorkSpace(WorkSpaceIdentifier wsID, string currentUser)
        {
            if (string.IsNullOrEmpty(currentUser))
                throw new Exception("There is no current loged in user.");

            var loginID = currentUser;
            // Compares against the stored default id for the given user, not for the logged-in
            // user.
            int defWsId = CacheManager<int>.LoadByContext("defWsId", this.GetType().Name, loginID);
            return wsID.WorkSpaceId == defWsId;
        }

        public bool IsCurrentWorkSpace(WorkSpaceIdentifier wsID)
        {
            // Compares ids only, so a stored workspace counts as current whenever CurrentWorkSpace
            // carries the same Id.
            return wsID.WorkSpaceId == CurrentWorkSpace.Id;
        }


        public BindingList<WorkSpace> GetSavedWorkSpases(string currentUser)
        {
            // An empty user name throws. Callers that pass user input reach this check through
            // GetSavedWorkSpace and GetSolidWorkSpace too.
            if (string.IsNullOrEmpty(currentUser))
                throw new Exception("There is no current loged in user.");

            var loginID = currentUser;

            BindingList<WorkSpace> savedWorkSpaces = new BindingList<WorkSpace>();
            // Collects the identifiers stored for the user in this class's context and loads each
            // of them. Identifiers whose load returns null are skipped rather than added as gaps.
            BindingList<object> workSpacesIds = CacheManager<WorkSpace>.GetStoredItemIdentifiersForUserByContext(this.GetType().Name, loginID);
            foreach (object id in workSpacesIds)
            {
                WorkSpace wsp = CacheManager<WorkSpace>.LoadByContext(id, this.GetType().Name, loginID);
                if (wsp != null)
                {
                    savedWorkSpaces.Add(wsp);
                }
            }
            return savedWorkSpaces;
        }

        #endregion

        #region WindowsManagerServiceFacade Methods


        /// <summary>
        /// Every precondition throws: the view must be a DependencyObject carrying
        /// ToolBarViewMetaData that belongs to a registered window. The return value is the view's
        /// former index in its toolbar region, or -1 when it was not in the area its metadata
        /// names.
        /// </summary>
        public int RemoveToolBarView(IViewbase view, bool fireClosing = true)
        {
            int indexOfRemovedView = -1;

            if (!(view is DependencyObject))
                throw new Exception("This is not a view");

            ViewMetaData viewMetaData = ((DependencyObject)view).GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
            if (viewMetaData == null)
                throw new Exception("Can not find viewmetaData");
            if (!(viewMetaData is ToolBarViewMetaData))
                throw new Exception("This is not a ToolBar view");


            ToolBarViewMetaData toolBarMetaData = (viewMetaData as ToolBarViewMetaData);

            WindowMetaData winMetaData = CurrentWorkSpace.Windows.Where(w => w.Window == viewMetaData.Window).SingleOrDefault();
            if (winMetaData == null)
                throw new Exception("Can not find windowMetaData");

            // fireClosing lets a view model run ViewClosing before removal.
            // InsertViewToWindowToolBar passes false for views it only takes off temporarily.
            if (fireClosing && viewMetaData.View != null && viewMetaData.View.Model != null)
                viewMetaData.View.Model.ViewClosing();



            // The view leaves both the region and the window's metadata list only for the two
            // known areas. Metadata naming any other location stays listed and returns -1.
            if (toolBarMetaData.ToolBarsAreaLocation == ToolBarsAreaLocation.UpperRibbonArea)
            {
                indexOfRemovedView = winMetaData.RegionManager.Regions["UpperToolBarsArea"].Views.GetIndexOfView(view);
                winMetaData.RegionManager.Regions["UpperToolBarsArea"].Remove(view);
                winMetaData.Views.Remove(viewMetaData);
            }

            else if (toolBarMetaData.ToolBarsAreaLocation == ToolBarsAreaLocation.LowerToolBarArea)
            {
                indexOfRemovedView = winMetaData.RegionManager.Regions["LowerToolBarsArea"].Views.GetIndexOfView(view);
                winMetaData.RegionManager.Regions["LowerToolBarsArea"].Remove(view);
                winMetaData.Views.Remove(viewMetaData);
            }

            // ViewRemovedEvent is published only when the view was actually found in a region.
            if (indexOfRemovedView != -1)
                _evantAggregator.GetEvent<ViewRemovedEvent>().Publish(new ViewEventArgs { ViewMetaData = viewMetaData });

            return indexOfRemovedView;
        }


        /// <summary>
        /// Close or remove a view from a window
        /// </summary>
        /// <param name="view"></param>
        public void RemoveViewFromWindow(IViewbase view)
        {
            // A non-DependencyObject is ignored silently here, whereas RemoveToolBarView throws.
            // Missing metadata or an unregistered window throws.
            if (!(view is DependencyObject))
                return;
            ViewMetaData viewMetaData = ((DependencyObject)view).GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
            if (viewMetaData == null)
                throw new Exception("Can not find viewmetaData");
            WindowMetaData winMetaData = CurrentWorkSpace.Windows.Where(w => w.Window == viewMetaData.Window).SingleOrDefault();
            if (winMetaData == null)
                throw new Exception("Can not find windowMetaData");

            winMetaData.RegionManager.Regions["MainContentRegion"].Remove(view);
            winMetaData.Views.Remove(viewMetaData);
            // Breaks the link in both directions so neither the view nor the metadata keeps the
            // other. This is the step the IViewbaseFacade overload below leaves out.
            viewMetaData.View.Window = null;
            viewMetaData.View = null;
        }

        /// <summary>
        /// Same removal from the main content region and the window's metadata list, but the view
        /// and its metadata stay linked to each other.
        /// </summary>
        public void RemoveViewFromWindow(IViewbaseFacade view)
        {
            if (!(view is DependencyObject))
                return;
            ViewMetaData viewMetaData = ((DependencyObject)view).GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
            if (viewMetaData == null)
                throw new Exception("Can not find viewmetaData");
            WindowMetaData winMetaData = CurrentWorkSpace.Windows.Where(w => w.Window == viewMetaData.Window).SingleOrDefault();
            if (winMetaData == null)
                throw new Exception("Can not find windowMetaData");

            winMetaData.RegionManager.Regions["MainContentRegion"].Remove(view);
            winMetaData.Views.Remove(viewMetaData);
        }

        /// <summary>
        /// Count the number of view in a window that has a specific type
        /// </summary>
        /// <param name="viewType"></param>
        /// <param name="window"></param>
        /// <returns></returns>
        public int GetViewsCountByType(Type viewType, Page window)
        {
            // Counts only exact type matches, so subclasses of viewType are not counted. Metadata
            // without a live view is skipped, and an unregistered window or any exception gives 0.
            int count = 0;
            WindowMetaData winMetaData = null;
            try
            {

                winMetaData = CurrentWorkSpace.Windows.Where(w => w.Window == window).SingleOrDefault();
                if (winMetaData != null)
                {
                    foreach (var view in winMetaData.Views)
                        if (view != null && view.View != null && view.View.GetType() == viewType)
                            count++;
                }

                return count;
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// This shuold only run after login not on workspace loading, the authorization takes time for every iteration
        /// </summary>
        public void ValidateCurrentWorkSpace()
        {
            InfrastructureFacade.Instance.Logger.Log("Execute ValidateCurrentWorkSpace ", Category.Debug, Priority.High, WindowsManagerService.LogFileNAme);

            if (CurrentWorkSpace != null)
            {
                foreach (WindowMetaData win in CurrentWorkSpace.Windows)
                {
                    // The view list is copied with ToList, because removing views below changes
                    // win.Views while it is being walked.
                    foreach (ViewMetaData view in win.Views.ToList())
                    {
                        //validatr authorization
                        if (_logInStateManagerService.IsAuthorized(view.Type, true))
                            continue;

                        // remove view not registered
                        if (view.View == null)
                            continue;

                        // An unauthorized view with no live instance is skipped and stays in the
                        // metadata. A live one is removed according to its kind, and toolbar views
                        // get ViewClosing because fireClosing defaults to true.
                        switch (view.ViewType)
                        {
                            case ViewType.RouteView:
                                RemoveViewFromWindow(view.View);
                                break;

                            case ViewType.ToolBarView:
                                RemoveToolBarView(view.View);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the stored copy of the current workspace for the user, discarding unsaved
        /// changes with no prompt. An Id of 0 is treated as never saved, so nothing happens; a
        /// missing record also leaves things as they are.
        /// </summary>
        public void ResetCurrentWorkSpace(User user)
        {
            //if brand new empty workspace with no record yet
            if (CurrentWorkSpace == null || CurrentWorkSpace.Id == 0)
                return;

            WorkSpace workSpace = CacheManager<WorkSpace>.LoadByContext(CurrentWorkSpace.Id, this.GetType().Name, user.LoginID);
            if (workSpace == null)
                return;
            LoadWorkSpace(workSpace, user, false);
        }

        /// <summary>
        /// Rebuilds the default layout from resources while keeping the current workspace's name
        /// and id. It is loaded with saveAfterLoad true, so the stored record under that id is
        /// overwritten with the default layout.
        /// </summary>
        public void RestorCurrentWorkSpaceToDefaultWorkSpace(User user)
        {
            if (user == null || CurrentWorkSpace == null || CurrentWorkSpace.Id == 0)
                return;

            WorkSpace wsp = GetDefWSFromResource(user, CurrentWorkSpace.Name, CurrentWorkSpace.Id);

            if (wsp != null)
                LoadWorkSpace(wsp, user, true);

        }
        #endregion

        #region Private Methodes
        #region Load or Save Workspace Methodes

        private WorkSpace GetDefWSFromResource(User userName, string nameToAssign, int idToAssign)
        {
            try
            {
                // The embedded default has a second variant that is chosen when AquaMode is set.
                var defWs = WsResources.defWs;
                if (VeltaLor.Infrastructure.Constants.Constants.AquaMode)
                    defWs = WsResources.AquaDefWorkspace;

                // A workspace.dat file under the module's Resources folder in the application base
                // directory takes precedence over the embedded bytes whenever it exists.
                string path = (System.AppDomain.CurrentDomain.BaseDirectory) + @"Modules\VeltaLor.LayoutManagerModule\Resources\workspace.dat";
                var wsData = File.Exists(path) ? File.ReadAllBytes(path) : defWs;
                if (wsData != null)
                {
                    MemoryStream itemStream = new MemoryStream(wsData);

                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    object item = binaryFormatter.Deserialize(itemStream);

                    // Any other deserialized type falls through to a null result. Exceptions are
                    // passed to HandleException and also give null.
                    if (item is WorkSpace)
                    {
                        WorkSpace defWsp = item as WorkSpace;
                        // The main shell titles are blanked here; loading sets them from the user
                        // again. A stored workspace without a main shell throws at this point and
                        // therefore yields null.
                        WindowMetaData mainShellNode = (item as WorkSpace).Windows.FirstOrDefault(window => window.IsMainShell);
                        mainShellNode.EnTitle = mainShellNode.ArTitle = "";
                        // Language, number language and theme are reset to the application
                        // defaults, and the caller's id, name and owner are stamped on. The
                        // resource copy therefore never carries a stored identity.
                        defWsp.CurrentLang = VeltaLor.Infrastructure.Constants.Constants.DefaultLanuage;
                        defWsp.NumbersLang = VeltaLor.Infrastructure.Constants.Constants.DefaultNumbersLanguage;
                        defWsp.CurrentTheme = VeltaLor.Infrastructure.Constants.Constants.DefaultThemeKey;
                        defWsp.Id = idToAssign;
                        defWsp.Name = nameToAssign;
                        defWsp.UserName = userName.LoginID;

                        return defWsp;
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }

            return null;
        }
        /// <summary>
        /// Supplies the theme key that UpdateWorkSpaceParameters records in each saved workspace.
        /// </summary>
        private readonly IThemingManager _themingManager;



        private WorkSpace GetDummyWSFromResource(User userName, string nameToAssign, int idToAssign)
        {


            try
            {
                // Always uses the embedded dummy bytes, with no file override and no Aqua variant.
                // Unlike the default resource, its titles are left as deserialized.
                var dummyWs = WsResources.dummyWS2;

                if (dummyWs != null)
                {

                    MemoryStream itemStream = new MemoryStream(dummyWs);

                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    object item = binaryFormatter.Deserialize(itemStream);

                    if (item is WorkSpace)
                    {
                        (item as WorkSpace).CurrentLang = VeltaLor.Infrastructure.Constants.Constants.DefaultLanuage;
                        (item as WorkSpace).NumbersLang = VeltaLor.Infrastructure.Constants.Constants.DefaultNumbersLanguage;
                        (item as WorkSpace).CurrentTheme = VeltaLor.Infrastructure.Constants.Constants.DefaultThemeKey;
                        (item as WorkSpace).Id = idToAssign;
                        (item as WorkSpace).Name = nameToAssign;
                        (item as WorkSpace).UserName = userName.LoginID;

                        return item as WorkSpace;
                    }
                }

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }

            return null;
        }

        /// <summary>
        /// Bind window,Can be a page or navigationwindow, to the window meta data
        /// </summary>
        /// <param name="window"></param>
        /// <param name="windowMd"></param>
        private void BindTittle(ShellViewBase window, WindowMetaData windowMd)
        {
            // The page title follows the metadata's Title one way, so later changes to EnTitle and
            // ArTitle show up without touching the page again. Nothing happens if either argument
            // is null.
            if (windowMd != null && window != null)
            {
                Binding bindTitle = new Binding("Title");

                bindTitle.Source = windowMd;
                bindTitle.Mode = BindingMode.OneWay;

                window.SetBinding(Page.TitleProperty, bindTitle);
            }
        }


        private void RegisterPage(Page window, WindowMetaData windowMD)
        {
            BindTittle(window as ShellViewBase, windowMD);
            // window_Unloaded is what removes a closed window's metadata from the workspace, so
            // every registered page must have this hook.
            window.Unloaded += window_Unloaded;
            CurrentWorkSpace.Windows.Add(windowMD);
        }

        private NavigationWindow CreateWindow(Page page)
        {
            // The window is created, iconed and navigated to the page, but not shown. Callers
            // decide placement first and then call Show.
            NavigationWindow win = new NavigationWindow();
            Uri resourceLocater = new Uri("Shell\\Images\\Foxx.ico", UriKind.RelativeOrAbsolute);
            win.Icon = BitmapFrame.Create(resourceLocater);

            //It can hold save the mediawindow avalon caption and icon after resize and press on task bar
            win.ResizeMode = ResizeMode.CanMinimize;

            // SourceInitialized is the first point at which the window has a native handle, which
            // the message hook below needs.
            win.SourceInitialized += win_SourceInitialized;
            win.Navigate(page);
            return win;
        }

        void win_SourceInitialized(object sender, EventArgs e)
        {
            // Adds WBorderSizeFix.WindowProc to the window's native message processing.
            HwndSource hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(sender as Window).Handle);
            hwndSource.AddHook(WBorderSizeFix.WindowProc);
        }

        /// <summary>
        /// Add a view to a shell
        /// </summary>
        /// <param name="window"></param>
        /// <param name="view"></param>
        /// <param name="viewMetaData"></param>
        /// <param name="suppressMessage"></param>
        /// <param name="suppressOnlineCheck"></param>
        /// <param name="isWorkSpaceLoading"></param>
        /// <param name="allowOneInstanceOnly"></param>
        /// <returns></returns>
        private UserControl AddViewToWindow(Page window, UserControl view, ViewMetaData viewMetaData, bool suppressMessage,
                                           bool suppressOnlineCheck, bool isWorkSpaceLoading, bool allowOneInstanceOnly = false)
        {
            // An unauthorized view returns null with no message and no exception. A null metadata
            // throws to the caller, because this check is outside the try.
            if (!_logInStateManagerService.IsAuthorized(view.GetType(), suppressOnlineCheck))
                return null;

            if (viewMetaData == null)
                throw new NullReferenceException("the meta data is null");

            WindowMetaData winMetaData = null;
            try
            {
                winMetaData = CurrentWorkSpace.Windows.Where(w => w.Window == window).SingleOrDefault();
                if (winMetaData == null)
                    throw new Exception("This window is not registered");

                // With allowOneInstanceOnly, a view of the same full type name already in this
                // window is activated and returned instead of adding a second instance. Metadata
                // whose view is not a live UserControl does not count.
                if (allowOneInstanceOnly)
                {
                    ViewMetaData vmd = winMetaData.Views.Where(v => v.Type.FullName == view.GetType().FullName).FirstOrDefault();
                    if (vmd != null)
                    {
                        UserControl uc = vmd.View as UserControl;
                        if (uc != null)
                        {
                            _adaptiveRegionAdaptersService.ActivateView(winMetaData.RegionManager, "MainContentRegion", uc);
                            return uc;
                        }
                    }
                }

                view.Unloaded += view_Unloaded;
                view.Loaded += view_Loaded;

                // During workspace loading the metadata is often already listed, because the saved
                // WindowMetaData is the registered one. The check prevents a duplicate and also
                // avoids changing the list that LoadWorkSpace is iterating.
                if (!winMetaData.Views.Contains(viewMetaData))
                    winMetaData.Views.Add(viewMetaData);

                // The metadata is attached before the region add, because view_Loaded, which can
                // fire during the add, reads it from the view.
                view.SetValue(ViewsAttachedProperties.ViewMetaDataProperty, viewMetaData);

                // Main content views go through the adaptive region service, which places them
                // according to the window's current layout, rather than straight into the region.
                _adaptiveRegionAdaptersService.AddViewToRegionInAControl(winMetaData.RegionManager, "MainContentRegion", view);
                _evantAggregator.GetEvent<ViewAddedEvent>().Publish(new ViewEventArgs { ViewMetaData = viewMetaData });

                InfrastructureFacade.Instance.ThreadDispatcher.DoEvents();

                // LoadUniqueState is skipped while a workspace is loading. ViewLoaded is set to
                // true in every case where a model exists.
                if (viewMetaData.View != null && viewMetaData.View.Model != null)
                {
                    if (!isWorkSpaceLoading)
                        viewMetaData.View.Model.LoadUniqueState();
                    viewMetaData.View.Model.ViewLoaded = true;
                }

                return view;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                if (viewMetaData != null && winMetaData != null)
                    winMetaData.Views.Remove(viewMetaData);
                if (!suppressMessage)
                    System.Windows.MessageBox.Show(
                        "Can not proceed with this operation contact technical service.",
                        "Error loading view", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
        }

        /// <summary>
        /// Add a view to window toolbar in a shell
        /// </summary>
        /// <param name="window"></param>
        /// <param name="view"></param>
        /// <param name="viewMetaData"></param>
        /// <param name="toolBarsAreaLocation"></param>
        /// <param name="suppressMessage"></param>
        /// <param name="suppressOnlineCheck"></param>
        /// <param name="isWorkSpaceLoading"></param>
        /// <param name="dragging"></param>
        /// <returns></returns>
        private UserControl AddViewToWindowToolBar(Page window, UserControl view, ViewMetaData viewMetaData, ToolBarsAreaLocation toolBarsAreaLocation, bool suppressMessage,
                                           bool suppressOnlineCheck, bool isWorkSpaceLoading, bool dragging = false)
        {
            // Toolbar counterpart of the private AddViewToWindow. Authorization and null metadata
            // are checked outside the try, and there is no capacity check here, so public callers
            // must check it first.
            if (!_logInStateManagerService.IsAuthorized(view.GetType(), suppressOnlineCheck))
                return null;

            if (viewMetaData == null)
                throw new NullReferenceException("the meta data is null");

            WindowMetaData winMetaData = null;
            try
            {
                winMetaData = CurrentWorkSpace.Windows.Where(w => w.Window == window).SingleOrDefault();
                if (winMetaData == null)
                    throw new Exception("This window is not registered");

                view.Unloaded -= view_Unloaded;
                view.Loaded -= view_Loaded;
                view.Unloaded += view_Unloaded;
                view.Loaded += view_Loaded;

                if (!winMetaData.Views.Contains(viewMetaData))
                    winMetaData.Views.Add(viewMetaData);

                view.SetValue(ViewsAttachedProperties.ViewMetaDataProperty, viewMetaData);


                // The stored area decides which toolbar region receives the view, and any unknown
                // area falls back to the upper one.
                switch (toolBarsAreaLocation)
                {
                    case ToolBarsAreaLocation.UpperRibbonArea:
                        winMetaData.RegionManager.Regions["UpperToolBarsArea"].Add(view);
                        break;
                    case ToolBarsAreaLocation.LowerToolBarArea:
                        winMetaData.RegionManager.Regions["LowerToolBarsArea"].Add(view);
                        break;
                    default:
                        winMetaData.RegionManager.Regions["UpperToolBarsArea"].Add(view);
                        break;
                }

                _evantAggregator.GetEvent<ViewAddedEvent>().Publish(new ViewEventArgs { ViewMetaData = viewMetaData });

                if (viewMetaData.View != null && viewMetaData.View.Model != null)
                {
                    // A dragged view skips LoadUniqueState as well as a loading one, so it keeps
                    // the state it already has.
                    if (!isWorkSpaceLoading && !dragging)
                        viewMetaData.View.Model.LoadUniqueState();
                    viewMetaData.View.Model.ViewLoaded = true;
                }

                return view;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                if (viewMetaData != null && winMetaData != null)
                    winMetaData.Views.Remove(viewMetaData);
                if (!suppressMessage)
                    System.Windows.MessageBox.Show(
                        "Can not proceed with this operation contact technical service.",
                        "Error loading view", MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
        }

        public void SaveCurrentWorkSpaceAs(string workSpaceName, string currentUser)
        {
            // Gives the current workspace a new time-based id, so it is stored as a new record.
            // The record under the old id stays as last saved.
            int hashCode = System.Math.Abs(DateTime.Now.GetHashCode());

            CurrentWorkSpace.Name = workSpaceName;
            CurrentWorkSpace.Id = hashCode;

            SaveWorkSpace(CurrentWorkSpace, currentUser);
        }

        public void SaveCurrentWorkSpace()
        {
            // Does nothing when no user is logged in, and throws from the overload below when the
            // login id is empty.
            if (_logInStateManagerService.CurrentUser != null)
                SaveWorkSpace(CurrentWorkSpace, _logInStateManagerService.CurrentUser.LoginID);
        }

        private void SaveWorkSpace(WorkSpace workSpace)
        {
            // Saves under the workspace's own UserName. This is the path used after a load with
            // saveAfterLoad.
            SaveWorkSpace(workSpace, workSpace.UserName);
        }

        private void SaveWorkSpace(WorkSpace workSpace, string currentUser)
        {
            // The initiated event comes before parameters are captured, giving listeners a chance
            // to update their state first. The record is then stored, SaveWorkSpaceCommand runs
            // with the id, the shared last-used settings are written, and the finished event
            // closes the sequence.
            if (string.IsNullOrEmpty(currentUser))
                throw new Exception("There is no current logged in user.");

            var loginID = currentUser;

            _evantAggregator.GetEvent<WorkSpaceSavingInitiatedEvent>().Publish(workSpace);
            UpdateWorkSpaceParameters(workSpace, currentUser);
            CacheManager<WorkSpace>.SaveByContext(workSpace.Id, typeof(WindowsManagerService).Name, workSpace, false, loginID);
            GlobalCommands.SaveWorkSpaceCommand.Execute(new WorkSpaceIdentifier() { WorkSpaceId = workSpace.Id });

            CacheManager<string>.SaveByContext("LastLangUsed", this.GetType().Name, workSpace.CurrentLang, false, string.Empty); // lang will be the same for all app users
            CacheManager<string>.SaveByContext("LastThemeApplied", this.GetType().Name, workSpace.CurrentTheme, false, string.Empty); // underline theme will be the same for all app users
            CacheManager<string>.SaveByContext("LastNumbersLangUsed", this.GetType().Name, workSpace.NumbersLang, false, string.Empty); // numbers lang will be the same for all app users

            _evantAggregator.GetEvent<WorkSpaceSavingFinishedEvent>().Publish(workSpace);

        }

        private void UpdateWorkSpaceParameters(WorkSpace workSpace, string userName)
        {
            InfrastructureFacade.Instance.Logger.Log("Excecute : UpdateWorkSpaceParameters", Category.Debug, Priority.High, WindowsManagerService.LogFileNAme);

            // For each window, the current region layout and, outside XBAP, the hosting
            // NavigationWindow's bounds and state are captured. The navigation area visibility and
            // layout type are taken from the shell.
            foreach (WindowMetaData window in workSpace.Windows)
            {
                window.SavedLayout = _adaptiveRegionAdaptersService.GetLayout(window.RegionManager, "MainContentRegion");

                if (window.Window != null)
                {
                    if (!InfrastructureFacade.IsXbap)
                    {
                        // A page not hosted directly by a NavigationWindow keeps its previously
                        // stored location and state.
                        NavigationWindow naviWindow = window.Window.Parent as NavigationWindow;
                        if (naviWindow != null)
                        {
                            window.Location = new Rect(naviWindow.Left, naviWindow.Top, naviWindow.Width,
                                                                naviWindow.Height);
                            window.WindowState = naviWindow.WindowState;
                        }
                    }

                    if (window.Window is ShellViewBase)
                    {
                        window.NavAreaCollapsed = ((ShellViewBase)window.Window).NavigationArea.Visibility == Visibility.Collapsed;
                        if (((ShellViewBase)window.Window).ViewModel != null)
                            window.LayoutType = ((ShellViewBase)window.Window).ViewModel.CurrentLayoutType;
                    }
                }
            }

            // Only "en" or "ar" are ever recorded. LoadWorkSpace maps anything else back to
            // English.
            workSpace.CurrentLang = _localizationService.IsEnglish ? "en" : "ar";
            workSpace.NumbersLang = _localizationService.IsEnglishNumbers ? "en" : "ar";

            workSpace.CurrentTheme = _themingManager.CurrentTheme.Theme.ThemeKey;

            // Needs a logged-in user. Trading settings are copied from the cache key that
            // LoadWorkSpace writes back when a workspace is restored.
            workSpace.TradingSettings = CacheManager<string>.LoadByContext("TradingSettingsViewModel", "FunctionCode", _logInStateManagerService.CurrentUser.LoginID);

            // An empty user name leaves the workspace owner unchanged.
            if (!string.IsNullOrEmpty(userName))
                workSpace.UserName = userName;
        }

        private void LoadWorkSpace(WorkSpace loadedWorkSpace, User user, bool saveAfterLoad, bool reloadDefault = false)
        {
            InfrastructureFacade.Instance.Logger.Log("Excecute : LoadWorkSpace", Category.Info, Priority.Low, WindowsManagerService.LogFileNAme);

            // Know the mainshell window winmetadata object
            WindowMetaData WorkingMainShellWindow = CurrentWorkSpace.Windows.Where(w => w.IsMainShell).SingleOrDefault();
            // The main shell window is never recreated. Its existing page and region manager are
            // reused for the loaded workspace, so a current workspace without a main shell cannot
            // be loaded at all.
            if (WorkingMainShellWindow == null)
            {
                InfrastructureFacade.Instance.Logger.Log("Execute LoadWorkSpace Error, can not find the mainwindow in the CurrentWorkSpace ", Category.Warn, Priority.High, WindowsManagerService.LogFileNAme);
                return;
            }

            _evantAggregator.GetEvent<WorkSpaceLoadingInitiatedEvent>().Publish(loadedWorkSpace);

            // The rebuild is queued rather than run inline, and the returned operation lets a
            // follow-up load be chained on its Completed event. Everything inside runs later on
            // the UI dispatcher.
            DispatcherOperation asyncOp = _uiDispatcher.BeginInvoke(new Action(() =>
                                                {
                                                    // Clearing closes the old sub windows and empties
                                                    // the main shell before the saved windows are
                                                    // rebuilt.
                                                    ClearWorkSpace(CurrentWorkSpace);

                                                    WindowMetaData[] subWindows = loadedWorkSpace.Windows.Where(w => !w.IsMainShell).ToArray();
                                                    foreach (WindowMetaData win in subWindows)
                                                    {
                                                        // Each saved sub window gets a new shell with its
                                                        // own region manager. The saved WindowMetaData
                                                        // itself is registered into the still-current
                                                        // workspace, which is where the view adds below look
                                                        // windows up.
                                                        Page view = CreatePage(false, false, out IRegionManager newRegionManager);
                                                        RegisterPage(view, win);
                                                        win.EnTitle = user.EnglishFullName + " - " + user.ID;
                                                        win.ArTitle = user.ArabicFullName + " - " + user.ID;

                                                        // Sub windows are numbered by their position among
                                                        // the saved sub windows, so the first becomes "name
                                                        // - ID 1" and the second "name - ID 2".
                                                        win.EnTitle = win.EnTitle + " " + (Array.IndexOf(subWindows, win) + 1);
                                                        win.ArTitle = win.ArTitle + " " + (Array.IndexOf(subWindows, win) + 1);
                                                        NavigationWindow newWindow = CreateWindow(view);

                                                        // The saved metadata is re-pointed at the new page
                                                        // and its region manager so later lookups by page
                                                        // find it.
                                                        win.Window = view;
                                                        win.RegionManager = newRegionManager;

                                                        // A zero saved width or height keeps the window's
                                                        // default size. Saved minimized windows skip
                                                        // placement entirely.
                                                        if (!InfrastructureFacade.IsXbap && win.WindowState != WindowState.Minimized)
                                                        {
                                                            newWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                                                            newWindow.Width = win.Location.Width == 0 ? newWindow.Width : win.Location.Width;
                                                            newWindow.Height = win.Location.Height == 0 ? newWindow.Height : win.Location.Height;
                                                            newWindow.Left = win.Location.Left;
                                                            newWindow.Top = win.Location.Top;
                                                        }

                                                        newWindow.Show();

                                                        if (view is ShellViewBase)
                                                        {
                                                            ((ShellViewBase)view).NavigationArea.Visibility = win.NavAreaCollapsed ? Visibility.Collapsed : Visibility.Visible;
                                                            if (((ShellViewBase)view).ViewModel != null)
                                                                ((ShellViewBase)view).ViewModel.CurrentLayoutType = win.LayoutType;
                                                        }

                                                        // The window state is applied only after Show.
                                                        if (newWindow != null && !InfrastructureFacade.IsXbap)
                                                            newWindow.WindowState = win.WindowState;

                                                        var viewsToRemove = new List<ViewMetaData>();
                                                        foreach (ViewMetaData view1 in win.Views)
                                                        {
                                                            try
                                                            {
                                                                // An unauthorized view is skipped but stays in the
                                                                // saved metadata, so it can reappear in a later
                                                                // session for a user with access.
                                                                if (!_logInStateManagerService.IsAuthorized(view1.Type, true))
                                                                    continue;

                                                                // Views whose type opts out through IsSavableView
                                                                // are dropped from the metadata instead of being
                                                                // recreated.
                                                                if (!IsSavableView(view1.Type))
                                                                {
                                                                    viewsToRemove.Add(view1);
                                                                    continue;
                                                                }
                                                                // A fresh instance is resolved from the container
                                                                // for each saved view. The metadata is linked to it
                                                                // before the add, so the add finds its own metadata.
                                                                UserControl mainView = _container.Resolve(view1.Type) as UserControl;

                                                                view1.Visibility = Visibility.Collapsed;
                                                                view1.Window = view;
                                                                IViewbase vb = mainView as IViewbase;
                                                                if (vb != null)
                                                                {
                                                                    view1.View = vb;
                                                                    vb.Window = view1.Window;
                                                                }

                                                                // Both adds pass suppressMessage,
                                                                // suppressOnlineCheck and isWorkSpaceLoading as
                                                                // true, so no dialogs appear and no LoadUniqueState
                                                                // runs during restore.
                                                                if (view1.ViewType == ViewType.RouteView)
                                                                    AddViewToWindow(view, mainView, view1, true, true, true);
                                                                else if (view1.ViewType == ViewType.ToolBarView)
                                                                {
                                                                    if (!(view1 is ToolBarViewMetaData))
                                                                        throw new Exception("this is not a toolbarviewmmetaData");
                                                                    AddViewToWindowToolBar(view, mainView, view1, (view1 as ToolBarViewMetaData).ToolBarsAreaLocation, true, true, true);
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                InfrastructureFacade.Instance.HandleException(ex);
                                                                InfrastructureFacade.Instance.Logger.Log("LoadWorkSpace - " + ex.ToString(), Category.Warn, Priority.High, WindowsManagerService.LogFileNAme);
                                                                viewsToRemove.Add(view1);
                                                            }
                                                        }

                                                        // Removal waits until after the loop, because
                                                        // win.Views is being enumerated above. Failed views
                                                        // are dropped as well, so the saved layout is not
                                                        // applied to views that are missing.
                                                        for (int i = viewsToRemove.Count - 1; i >= 0; i--)
                                                        {
                                                            win.Views.Remove(viewsToRemove[i]);
                                                        }

                                                        // The saved layout string is applied only when at
                                                        // least one view survived.
                                                        if (win.Views.Count > 0)
                                                            _adaptiveRegionAdaptersService.LoadLayout(newRegionManager, "MainContentRegion", win.SavedLayout as string);
                                                    }
                                                    WindowMetaData MainShellWindowMetaData = loadedWorkSpace.Windows.Where(w => w.IsMainShell).SingleOrDefault();
                                                    // Without a main shell in the loaded workspace, the
                                                    // rebuild stops here. CurrentWorkSpace is not
                                                    // replaced and the finished event is not published,
                                                    // although sub windows have already been opened.
                                                    if (MainShellWindowMetaData == null)
                                                    {
                                                        InfrastructureFacade.Instance.Logger.Log("Execute LoadWorkSpace Error, can not find the mainwindow in the loaded in the passed workspace ", Category.Warn, Priority.High, WindowsManagerService.LogFileNAme);
                                                        return;
                                                    }
                                                    // The loaded main shell metadata takes over the live
                                                    // main page and region manager. Views added below
                                                    // are looked up through that same page.
                                                    MainShellWindowMetaData.Window = WorkingMainShellWindow.Window;
                                                    MainShellWindowMetaData.RegionManager = WorkingMainShellWindow.RegionManager;

                                                    // The title binding moves to the loaded metadata.
                                                    // The titles, set right after, carry no number.
                                                    BindTittle(MainShellWindowMetaData.Window as ShellViewBase, MainShellWindowMetaData);

                                                    MainShellWindowMetaData.EnTitle = user.EnglishFullName + " - " + user.ID;
                                                    MainShellWindowMetaData.ArTitle = user.ArabicFullName + " - " + user.ID;

                                                    NavigationWindow mainNavigationWindow = MainShellWindowMetaData.Window.Parent as NavigationWindow;
                                                    if (mainNavigationWindow != null && !InfrastructureFacade.IsXbap)
                                                    {
                                                        mainNavigationWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                                                        mainNavigationWindow.Width = MainShellWindowMetaData.Location.Width == 0 ? mainNavigationWindow.Width : MainShellWindowMetaData.Location.Width;
                                                        mainNavigationWindow.Height = MainShellWindowMetaData.Location.Height == 0 ? mainNavigationWindow.Height : MainShellWindowMetaData.Location.Height;
                                                        mainNavigationWindow.Left = MainShellWindowMetaData.Location.Left;
                                                        mainNavigationWindow.Top = MainShellWindowMetaData.Location.Top;
                                                    }

                                                    if (MainShellWindowMetaData.Window is ShellViewBase)
                                                    {
                                                        ((ShellViewBase)MainShellWindowMetaData.Window).NavigationArea.Visibility = MainShellWindowMetaData.NavAreaCollapsed ? Visibility.Collapsed : Visibility.Visible;
                                                        if (((ShellViewBase)MainShellWindowMetaData.Window).ViewModel != null)
                                                            ((ShellViewBase)MainShellWindowMetaData.Window).ViewModel.CurrentLayoutType = MainShellWindowMetaData.LayoutType;
                                                    }

                                                    if (mainNavigationWindow != null && !InfrastructureFacade.IsXbap)
                                                        mainNavigationWindow.WindowState = MainShellWindowMetaData.WindowState;

                                                    var mainShellViewsToRemove = new List<ViewMetaData>();
                                                    // The loaded metadata's Views can be enumerated
                                                    // while views are added, because the add registers
                                                    // metadata on the old main shell entry that shares
                                                    // this page.
                                                    foreach (ViewMetaData view in MainShellWindowMetaData.Views)
                                                    {
                                                        try
                                                        {
                                                            if (!_logInStateManagerService.IsAuthorized(view.Type, true))
                                                                continue;

                                                            if (!IsSavableView(view.Type))
                                                            {
                                                                mainShellViewsToRemove.Add(view);
                                                                continue;
                                                            }

                                                            UserControl mainView = _container.Resolve(view.Type) as UserControl;

                                                            view.Visibility = Visibility.Collapsed;
                                                            view.Window = MainShellWindowMetaData.Window;
                                                            IViewbase vb = mainView as IViewbase;
                                                            if (vb != null)
                                                            {
                                                                view.View = vb;
                                                                vb.Window = view.Window;
                                                            }

                                                            if (view.ViewType == ViewType.RouteView)
                                                                AddViewToWindow(MainShellWindowMetaData.Window, mainView, view, true, true, true);
                                                            else if (view.ViewType == ViewType.ToolBarView)
                                                            {
                                                                if (!(view is ToolBarViewMetaData))
                                                                    throw new Exception("this is not a toolbarviewmmetaData");
                                                                AddViewToWindowToolBar(MainShellWindowMetaData.Window, mainView, view, (view as ToolBarViewMetaData).ToolBarsAreaLocation, true, true, true);
                                                            }

                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            InfrastructureFacade.Instance.HandleException(ex);
                                                            InfrastructureFacade.Instance.Logger.Log("LoadWorkSpace - " + ex.ToString(), Category.Warn, Priority.High, WindowsManagerService.LogFileNAme);
                                                            mainShellViewsToRemove.Add(view);
                                                        }
                                                    }

                                                    for (int i = mainShellViewsToRemove.Count - 1; i >= 0; i--)
                                                    {
                                                        MainShellWindowMetaData.Views.Remove(mainShellViewsToRemove[i]);
                                                    }

                                                    if (MainShellWindowMetaData.Views.Count > 0)
                                                        _adaptiveRegionAdaptersService.LoadLayout(MainShellWindowMetaData.RegionManager, "MainContentRegion", MainShellWindowMetaData.SavedLayout as string);

                                                    // CurrentWorkSpace is switched only after every
                                                    // window has been rebuilt, so the lookups during the
                                                    // rebuild all ran against the old workspace object.
                                                    CurrentWorkSpace = loadedWorkSpace;

                                                    GlobalCommands.LoadWorkSpaceCommand.Execute(new WorkSpaceIdentifier() { WorkSpaceId = loadedWorkSpace.Id });

                                                    // An empty language leaves the shell language
                                                    // unchanged. Any value other than "en" or "ar" falls
                                                    // back to English; numbers use the same rule below.
                                                    if (!string.IsNullOrEmpty(loadedWorkSpace.CurrentLang))
                                                    {
                                                        switch (loadedWorkSpace.CurrentLang)
                                                        {
                                                            case "en":
                                                                GlobalCommands.ShellLanguageCommand.Execute("en");
                                                                break;
                                                            case "ar":
                                                                GlobalCommands.ShellLanguageCommand.Execute("ar");
                                                                break;
                                                            default:
                                                                GlobalCommands.ShellLanguageCommand.Execute("en");
                                                                break;
                                                        }
                                                    }

                                                    if (!string.IsNullOrEmpty(loadedWorkSpace.NumbersLang))
                                                    {
                                                        switch (loadedWorkSpace.NumbersLang)
                                                        {
                                                            case "en":
                                                                GlobalCommands.ShellEnglishNumbersLanguageCommand.Execute("en");
                                                                break;
                                                            case "ar":
                                                                GlobalCommands.ShellEnglishNumbersLanguageCommand.Execute("ar");
                                                                break;
                                                            default:
                                                                GlobalCommands.ShellEnglishNumbersLanguageCommand.Execute("en");
                                                                break;
                                                        }
                                                    }
                                                    if (!string.IsNullOrEmpty(loadedWorkSpace.CurrentTheme))
                                                        GlobalCommands.ApplicationThemeCommand.Execute(loadedWorkSpace.CurrentTheme);

                                                    // A null TradingSettings is written as an empty
                                                    // string, so the cache entry always reflects the
                                                    // loaded workspace rather than the previous one.
                                                    CacheManager<string>.SaveByContext("TradingSettingsViewModel", "FunctionCode",
                                                            (loadedWorkSpace.TradingSettings == null ?
                                                              "" : loadedWorkSpace.TradingSettings), false, _logInStateManagerService.CurrentUser.LoginID);

                                                    // Saving here uses the workspace's own UserName and
                                                    // runs the whole save sequence, including the saving
                                                    // events and SaveWorkSpaceCommand.
                                                    if (saveAfterLoad)
                                                        SaveWorkSpace(loadedWorkSpace);

                                                    _evantAggregator.GetEvent<WorkSpaceLoadingFinishedEvent>().Publish(loadedWorkSpace);
                                                }));

            // With reloadDefault, op_Completed fires once the queued rebuild finishes and loads
            // the stored default. Otherwise nothing follows the load.
            if (reloadDefault)
            {
                asyncOp.Completed -= op_Completed;
                asyncOp.Completed += op_Completed;
            }
            else
            {
                asyncOp.Completed -= op_Completed;
            }
        }

        private bool IsSavableView(Type viewType)
        {
            // A view type opts out by declaring a public static field named IsSavableView, which
            // may be inherited. Without one, every view counts as savable. A field that is not a
            // bool makes the cast throw, and restore then drops the view.
            FieldInfo field = viewType.GetField("IsSavableView", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            if (field != null)
                return (bool)field.GetValue(null);
            return true;
        }

        private void op_Completed(object sender, EventArgs e)
        {
            // Runs after the dummy workspace has loaded. If a default id is stored and its record
            // exists, that workspace is loaded and saved back; the nested load has reloadDefault
            // false, so no further chain follows.
            int defWsId = CacheManager<int>.LoadByContext("defWsId", this.GetType().Name, _logInStateManagerService.CurrentUser.LoginID);

            if (defWsId != 0)
            {
                WorkSpace defWsp = CacheManager<WorkSpace>.LoadByContext(defWsId, this.GetType().Name, _logInStateManagerService.CurrentUser.LoginID);
                if (defWsp != null)
                {
                    LoadWorkSpace(defWsp, _logInStateManagerService.CurrentUser, true);
                }
            }
        }

        public void ClearWorkSpace(WorkSpace workSpace)
        {
            InfrastructureFacade.Instance.Logger.Log("Execute ClearWorkSpace  ", Category.Info, Priority.Low, WindowsManagerService.LogFileNAme);

            // A null workspace or one with no windows is left alone. Otherwise exactly one main
            // shell is required: none throws here, and more than one throws inside
            // SingleOrDefault.
            if (workSpace != null && workSpace.Windows.Count > 0)
            {
                WindowMetaData mainShellWindow = workSpace.Windows.Where(w => w.IsMainShell).SingleOrDefault();
                if (mainShellWindow == null)
                    throw new Exception("Error, Cant find MainShellWindows shell");

                WindowMetaData[] subWindows = workSpace.Windows.Where(w => !w.IsMainShell).ToArray();
                // Sub windows are only closed here. Their metadata leaves the workspace later,
                // when each page's Unloaded reaches window_Unloaded. In XBAP nothing is closed.
                for (int i = 0; i < subWindows.Count(); i++)
                {
                    Page page = subWindows[i].Window;
                    if (!InfrastructureFacade.IsXbap && page != null && page.Parent is NavigationWindow)
                    {
                        NavigationWindow navigationWindow = page.Parent as NavigationWindow;
                        navigationWindow.Close();
                    }
                }

                // The main shell stays open and registered; only its views are removed.
                RemoveViewsFromWindow(mainShellWindow);

            }
        }


        private bool IsWorkSpaceChanged(WorkSpace WorkSpace)
        {
            InfrastructureFacade.Instance.Logger.Log("Execute IsWorkSpaceChanged  ", Category.Debug, Priority.High, WindowsManagerService.LogFileNAme);

            // The refresh always targets CurrentWorkSpace, whichever workspace is passed in, and
            // needs a logged-in user.
            UpdateWorkSpaceParameters(CurrentWorkSpace, _logInStateManagerService.CurrentUser.LoginID);

            // Workspace is null, so nothing is changed..no loading
            if (WorkSpace == null)
                return false;

            // Workspace is not null,but there is no saved workspace, so it must be saved
            WorkSpace savedWorkSpace = CacheManager<WorkSpace>.LoadByContext(WorkSpace.Id, this.GetType().Name, WorkSpace.UserName);

            // No stored copy counts as no change, so a never-saved workspace produces no save
            // prompt.
            if (savedWorkSpace == null)
                return false;

            // Settings are compared first, then window count, per-window presence, state, layout
            // type, navigation area, layout and views. The first difference returns true.
            if (savedWorkSpace.CurrentLang != WorkSpace.CurrentLang)
                return true;

            if (savedWorkSpace.NumbersLang != WorkSpace.NumbersLang)
                return true;


            if (savedWorkSpace.CurrentTheme != WorkSpace.CurrentTheme)
                return true;

            // Workspace is not null, and ther is saved one, so, let's analyze the difference between the 2 workspaces
            if (savedWorkSpace.Windows.Count != WorkSpace.Windows.Count)
                return true;

            // Check every window
            foreach (WindowMetaData savedWindow in savedWorkSpace.Windows)
            {
                // if each of the save weindowmetada exist in the current one, no change
                if (!WorkSpace.Windows.Contains(savedWindow))
                    return true;

                // Another validation for each window that matched is if they had the same number of views.
                WindowMetaData equivalentWorkSpaceWindow = WorkSpace.Windows.Where(win => win.Equals(savedWindow)).SingleOrDefault();

                // Windows are matched by Equals, so the lookup relies on Equals identifying one
                // unique window.
                if (savedWindow.WindowState != equivalentWorkSpaceWindow.WindowState)
                    return true;

                if (savedWindow.LayoutType != equivalentWorkSpaceWindow.LayoutType)
                    return true;

                if (savedWindow.NavAreaCollapsed != equivalentWorkSpaceWindow.NavAreaCollapsed)
                    return true;

                // A layout change is asked of the live region manager, not compared against the
                // saved layout string.
                if (_adaptiveRegionAdaptersService.IsLayoutChanged(equivalentWorkSpaceWindow.RegionManager, "MainContentRegion"))
                    return true;

                if (savedWindow.Views.Count != equivalentWorkSpaceWindow.Views.Count)
                    return true;

                // Let's analyse every view in the saved window is in the equivalent workspace window
                foreach (ViewMetaData savedWindowView in savedWindow.Views)
                {
                    if (!equivalentWorkSpaceWindow.Views.Contains(savedWindowView))
                        return true;


                    // Let's check if both saved and current view are stateful, so we check if there are same states since the default equals function in the viewbase class
                    // checks the type of the view and the view id, if 2 views are the same type, they are equal, and if the are also the same, the are equal alowhtou both may have different states
                    ViewMetaData equivalentViewMetaData = equivalentWorkSpaceWindow.Views.Where(v => v.Equals(savedWindowView)).SingleOrDefault();
                    // Models that implement IStateComparer decide for themselves whether their
                    // state differs from the saved one; other models never count as changed.
                    if (equivalentViewMetaData.View != null && equivalentViewMetaData.View.Model != null && equivalentViewMetaData.View.Model is IStateComparer)
                    {
                        if (!(equivalentViewMetaData.View.Model as IStateComparer).IsSameState())
                            return true;
                    }
                }
            }

            return false;
        }

        #endregion Load or Save Workspace Mehodes

        #region close a window


        public void CloseWindow(Page window)
        {
            // First throws if the page is not registered.
            WindowMetaData winMetaData = CurrentWorkSpace.Windows.First(w => w.Window == window);
            if (winMetaData == null)
                throw new Exception("Can not find window");
            // Closing the main shell means exiting the application, after the user confirms.
            // Answering No leaves everything open.
            if (winMetaData.IsMainShell)
            {
                MessageBoxResult msgResult =
                    CustomMessageBox.ShowMessage(
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                            "VeltaLor.LayoutManagerModule.Resources.Resources", "Exit_Confirmation"),
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                            "VeltaLor.LayoutManagerModule.Resources.Resources", "Exit_Confirmation_Message"),
                        MessageBoxButton.YesNo, null, false);
                if (msgResult == MessageBoxResult.Yes)
                {
                    // Logging out raises the logout event, whose handler may prompt to save and
                    // then clears the workspace. DoEvents comes before shutdown continues.
                    _logInStateManagerService.LogOut();

                    InfrastructureFacade.Instance.ThreadDispatcher.DoEvents();
                    // The flag arms the watchdog started next. It is reset after ExitCommand
                    // returns, so the process is killed only when closing and exiting take longer
                    // than the watchdog's time limit.
                    _isExitingStarted = true;
                    Thread enusreApplicationExitThread = new Thread(EnusreApplicationExit) { IsBackground = true };
                    enusreApplicationExitThread.Start();

                    Page win = winMetaData.Window;
                    if (!InfrastructureFacade.IsXbap && win != null && win.Parent is NavigationWindow)
                    {
                        NavigationWindow navigationWindow = win.Parent as NavigationWindow;
                        navigationWindow.Close();
                    }
                    GlobalCommands.ExitCommand.Execute(null);
                    _isExitingStarted = false;
                }
            }
            else
            {
                // Closing a sub window only closes its NavigationWindow. window_Unloaded then
                // removes its views, metadata and regions.
                if (!InfrastructureFacade.IsXbap && window != null && window.Parent is NavigationWindow)
                {
                    NavigationWindow navigationWindow = window.Parent as NavigationWindow;
                    navigationWindow.Close();
                }
            }
        }
        private void window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Tears down a shell whose page unloaded: removes its views, drops its metadata from
            // the workspace, clears its regions and unhooks itself. The view-removal step throws
            // first if the page is not registered.
            InfrastructureFacade.Instance.Logger.Log("Execute window_Closing  ", Category.Debug, Priority.High, WindowsManagerService.LogFileNAme);

            ShellViewBase view = sender as ShellViewBase;
            RemoveViewsFromWindow(view);

            WindowMetaData win = CurrentWorkSpace.Windows.SingleOrDefault(w => w.Window == sender as Page);
            if (win == null)
                throw new Exception("This window is not registered");

            CurrentWorkSpace.Windows.Remove(win);
            ClearRegions(view.ViewModel);
            win.Window = null;

            view.Unloaded -= window_Unloaded;
        }
        /// <summary>
        /// Regions are removed by index from the end, because each Remove shrinks the collection.
        /// Each region's RegionManager is cleared before removal.
        /// </summary>
        private void ClearRegions(ShellViewModelBase shellViewModelBase)
        {
            for (int i = shellViewModelBase.OperationgRegionManager.Regions.Count() - 1; i >= 0; i--)
            {
                IRegion region = shellViewModelBase.OperationgRegionManager.Regions.ElementAt(i);
                region.RegionManager = null;
                shellViewModelBase.OperationgRegionManager.Regions.Remove(region.Name);
            }
        }
        private void RemoveViewsFromWindow(ShellViewBase win)
        {
            // Throws for an unregistered page, and window_Unloaded relies on that check.
            WindowMetaData windowMetaData = CurrentWorkSpace.Windows.SingleOrDefault(w => w.Window == win);
            if (windowMetaData == null)
                throw new Exception("This window is not registered");

            RemoveViewsFromWindow(windowMetaData);
        }

        /// <summary>
        /// Main shell contains route views
        /// </summary>
        private void RemoveViewsFromWindow(WindowMetaData windowMetaData)
        {
            // Walks backwards because each removal deletes the entry from windowMetaData.Views.
            // Entries without a live view are left in the list.
            if (windowMetaData.Views == null)
                return;

            for (int i = windowMetaData.Views.Count - 1; i >= 0; i--)
            {
                ViewMetaData viewMetaData = windowMetaData.Views[i];
                if (viewMetaData is null)
                    continue;
                switch (viewMetaData.ViewType)
                {
                    case ViewType.RouteView:
                        if (viewMetaData is null || viewMetaData.View == null)
                            continue;
                        RemoveViewFromWindow(viewMetaData.View);
                        break;

                    case ViewType.ToolBarView:
                        if (viewMetaData != null && viewMetaData.View != null)
                            RemoveToolBarView(viewMetaData.View);
                        break;
                }
            }
        }

        private void EnusreApplicationExit()
        {
            // Watchdog for shutdown, run on a background thread so that it never keeps the process
            // alive. It polls the flag every 500 ms and kills the process once 20 seconds pass
            // with the flag still set; clearing the flag ends the thread.
            DateTime endTime = DateTime.Now.AddSeconds(20);

            while (true)
            {
                if (!_isExitingStarted)
                    return;

                if (DateTime.Now < endTime)
                {
                    Thread.Sleep(500);
                    continue;
                }
                Process.GetCurrentProcess().Kill();
            }
        }
        #endregion


        #region View Events Handling
        private void view_Loaded(object sender, RoutedEventArgs e)
        {
            // The view is taken from e.Source; a source that is not a UserControl throws.
            var view = (e.Source as UserControl);
            if (view == null)
                throw new Exception("this is not a view");
            var viewMetaData = view.GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
            if (viewMetaData != null)
            {
                WindowMetaData winMetaData =
                               CurrentWorkSpace.Windows.Where(w => w.Window == viewMetaData.Window).SingleOrDefault();
                // A view that loads again is re-listed in its window if its metadata had been
                // dropped.
                if (winMetaData != null && !winMetaData.Views.Contains(viewMetaData))
                    winMetaData.Views.Add(viewMetaData);
            }
        }

        private void view_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloading alone keeps the metadata. The entry is dropped and unlinked only when the
            // view model has requested closing. A view whose window is no longer registered is
            // ignored.
            var view = (e.Source as UserControl);
            if (view == null)
                throw new Exception("this is not a view");
            var viewMetaData = view.GetValue(ViewsAttachedProperties.ViewMetaDataProperty) as ViewMetaData;
            WindowMetaData winMetaData =
                               CurrentWorkSpace.Windows.Where(w => w.Window == viewMetaData.Window).SingleOrDefault();
            if (winMetaData == null)
                return;

            if (viewMetaData.View != null && viewMetaData.View.Model != null && viewMetaData.View.Model.ViewCloseRequested)
            {
                winMetaData.Views.Remove(viewMetaData);

                viewMetaData.View.Window = null;
                viewMetaData.View = null;
            }
        }
        #endregion

        /// <summary>
        /// Target of CloseToolBarViewCommand. It removes the view with ViewClosing, and the
        /// exceptions of RemoveToolBarView propagate.
        /// </summary>
        private void TryRemoveToolBarView(IViewbase view)
        {
            RemoveToolBarView(view);
        }


        private int GetToolBarViewsCount(Page window)
        {
            WindowMetaData winMetaData =
                              CurrentWorkSpace.Windows.Where(w => w.Window == window).SingleOrDefault();
            if (winMetaData == null)
                throw new Exception("Can not find window meta data");

            // Counts upper and lower toolbar views together, which is the count
            // CanInsertViewToWindowToolBar compares against MaxToolBarViewsCount.
            return (winMetaData.Views.Count(v => v.ViewType == ViewType.ToolBarView));
        }


        /// <summary>
        /// Shared limit for both toolbar areas of one window.
        /// </summary>
        private const int MaxToolBarViewsCount = 8;


        private ICommand _closeToolBarViewCommand;
        public ICommand CloseToolBarViewCommand
        {
            get
            {
                // Created on first use and cached, so bindings always receive the same command
                // instance.
                return _closeToolBarViewCommand ?? (_closeToolBarViewCommand = new DelegateCommand<IViewbase>(TryRemoveToolBarView));
            }
        }

        
        private readonly IUnityContainer _container;
        private readonly IAdaptiveRegionAdaptersService _adaptiveRegionAdaptersService;
        private readonly LocalizationService _localizationService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private readonly IEventAggregator _evantAggregator;
        /// <summary>
        /// Starts as an empty workspace, so handlers and lookups can run before any login has
        /// loaded one.
        /// </summary>
        private WorkSpace _currentWorkSpace = new WorkSpace();
        private readonly Dispatcher _uiDispatcher;
        /// <summary>
        /// Set and cleared on the UI thread in CloseWindow, and polled by the exit watchdog thread.
        /// </summary>
        private bool _isExitingStarted;
        #endregion
    }
}

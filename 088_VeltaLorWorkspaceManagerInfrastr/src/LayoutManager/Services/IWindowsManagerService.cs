/*
 * Contract for the service that creates shell windows and pages, places and moves views among them
 * and their upper or lower toolbars, and keeps a current workspace for each user. That workspace
 * can be saved, loaded, renamed, deleted, made default or reset. The service extends
 * IWindowsManagerServiceFacade. Workspaces are addressed either by a name and a user name string
 * or by a WorkSpaceIdentifier, and some methods take a User object instead.
 */
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services
{
    public interface IWindowsManagerService : IWindowsManagerServiceFacade
    {
        /// <summary>
        /// The second overload also takes an id string. Both return a UserControl, and dragging is
        /// optional, defaulting to false.
        /// </summary>
        UserControl AddViewToWindowToolBar(Page window, UserControl view, ToolBarsAreaLocation toolBarsAreaLocation, bool suppressMessage, bool dragging = false);
        UserControl AddViewToWindowToolBar(Page window, UserControl view, string id, ToolBarsAreaLocation toolBarsAreaLocation, bool suppressMessage, bool dragging = false);
        /// <summary>
        /// Inserts at a given index and returns a bool instead of the view.
        /// </summary>
        bool InsertViewToWindowToolBar(Page window, UserControl view, int index, ToolBarsAreaLocation toolBarsAreaLocation, bool suppressMessage);
        NavigationWindow CreateWindow(bool isMainShel, User user);
        /// <summary>
        /// Hands back the page's region manager through an out parameter. registerPage chooses
        /// whether the page is also registered, which RegisterPage can also do on its own.
        /// </summary>
        Page CreatePage(bool isMainShel, bool registerPage, out IRegionManager regionManager);
        void RegisterPage(Page window, bool isMainShel);
        WorkSpace.WorkSpace CurrentWorkSpace { get; set; }
        bool InitialWorkspaceLoaded { get; set; }
        void MoveViewToWindow(Page destWindow, UserControl view);
        /// <summary>
        /// A view can be moved either by its control or by its ViewMetaData.
        /// </summary>
        void MoveViewToWindow(Page destWindow, ViewMetaData viewMetaData);
        void ChangeWindowAdaptiveregionAdapterType(Page window, LayoutType layoutType);
        void SaveCurrentWorkSpaceAs(string workSpaceName, string currentUser);
        void SaveCurrentWorkSpace();
        WorkSpace.WorkSpace GetSavedWorkSpace(string workSpaceName, string userName);
        void LoadDefaultWorkSpace(User currentUser);
        void LoadWorkSpace(WorkSpaceIdentifier wsId, User currentUser, bool reloading = false);
        void DeleteWorkSpace(WorkSpaceIdentifier wsId, string currentUser);
        void RenameWorkSpace(WorkSpaceIdentifier wsId, string name, string currentUser);
        void MakeWorkSpaceDefault(WorkSpaceIdentifier wsID,string currentUser);
        bool IsDefaultWorkSpace(WorkSpaceIdentifier wsID, string currentUser);
        bool IsCurrentWorkSpace(WorkSpaceIdentifier wsID);
        /// <summary>
        /// Returns a BindingList, which raises list-change notifications for bound UI.
        /// </summary>
        BindingList<WorkSpace.WorkSpace> GetSavedWorkSpases(string currentUser);
        ICommand CloseToolBarViewCommand { get; }
        int RemoveToolBarView(IViewbase view, bool fireClosing);
        void RemoveViewFromWindow(IViewbase view);

        void CloseWindow(Page window);
        bool CanInsertViewToWindowToolBar(Page containingWindow);
        int GetViewsCountByType(System.Type viewType, Page window);
        void ClearWorkSpace(WorkSpace.WorkSpace workSpace);
        void ValidateCurrentWorkSpace();
        /// <summary>
        /// SolidWorkSpace is read and saved through its own pair of methods, separate from the
        /// WorkSpace methods. SaveSolidWorkSpace reports its result as a bool.
        /// </summary>
        SolidWorkSpace GetSolidWorkSpace(string workSpaceName, string userName);
        bool SaveSolidWorkSpace(SolidWorkSpace workSpace, string userName);
        void ResetCurrentWorkSpace(User user);
        void RestorCurrentWorkSpaceToDefaultWorkSpace(User user);
    }
}

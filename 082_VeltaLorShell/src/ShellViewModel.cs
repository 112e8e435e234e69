using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Regions;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.ShellControls.ViewModels;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.Shell
{
    /// <summary>
    /// View model of a shell window. The window's regions are created in its own region manager
    /// (the application's one for the main shell), the main menu lists the user's saved workspaces
    /// and loads the one chosen, and the wait cursor shows while any busy task runs.
    /// </summary>
    public class ShellViewModel : ShellViewModelBase
    {
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private ShellView _view;
        private int _busyTasks;

        public ShellViewModel(IWindowsManagerService windowsManagerService, ILogInStateManagerService logInStateManagerService)
        {
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
            CurrentLayoutType = LayoutType.Docking;
        }

        public override bool IsMainShell { get; set; }

        public override IRegionManager OperationgRegionManager { get; set; }

        public override LayoutType CurrentLayoutType { get; set; }

        /// <summary>
        /// The window of this model; the regions named in it are created in OperationgRegionManager.
        /// </summary>
        public ShellView View
        {
            get { return _view; }
            set
            {
                _view = value;
                if (_view != null && OperationgRegionManager != null)
                    RegionManager.SetRegionManager(_view, OperationgRegionManager);
            }
        }

        public override void PopulateSavedWorkSpacesMenuItem(MenuItem savedWorkSpacesMenuItem)
        {
            savedWorkSpacesMenuItem.Items.Clear();
            User user = _logInStateManagerService.CurrentUser;
            if (user == null)
                return;

            foreach (var workSpace in _windowsManagerService.GetSavedWorkSpases(user.LoginID))
            {
                var identifier = new WorkSpaceIdentifier { WorkSpaceId = workSpace.Id };
                var item = new MenuItem
                {
                    Header = workSpace.Name,
                    IsCheckable = true,
                    IsChecked = _windowsManagerService.IsCurrentWorkSpace(identifier)
                };
                item.Click += (sender, e) => _windowsManagerService.LoadWorkSpace(identifier, _logInStateManagerService.CurrentUser);
                savedWorkSpacesMenuItem.Items.Add(item);
            }
        }

        public override void StartBusyTask()
        {
            if (_busyTasks++ == 0)
                Mouse.OverrideCursor = Cursors.Wait;
        }

        public override void EndBusyTask()
        {
            if (_busyTasks > 0 && --_busyTasks == 0)
                Mouse.OverrideCursor = null;
        }
    }
}

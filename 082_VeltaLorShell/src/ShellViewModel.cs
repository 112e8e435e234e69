using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Commands;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.ShellControls.ViewModels;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Events;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.Shell
{
    /// <summary>
    /// View model of a shell window. The window's regions are created in its own region manager
    /// (the application's one for the main shell); the modules' navigation controls are put in its
    /// navigation region as the navigation service authorizes them and taken away when it withdraws
    /// them; the main menu's items run the windows manager's, the navigation service's, the
    /// language and the registered commands, and the layout item switches the window's layout; the
    /// wait cursor shows while any busy task runs.
    /// </summary>
    public class ShellViewModel : ShellViewModelBase
    {
        private const string NavigationRegion = "NavigationRegion";
        private const string ChangePasswordFunctionCode = "FOXX00000";
        private const string ChangePasswordArgsKey = "ChangePasswordArgs";
        private const string ShellControlsResx = "VeltaLor.ShellControls.Properties.Resources";

        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private readonly INavigationService _navigationService;
        private readonly IContextMenuService _contextMenuService;
        private readonly Dictionary<INavigationCommandDescryptor, UIElement> _navigationControls = new Dictionary<INavigationCommandDescryptor, UIElement>();
        private ShellView _view;
        private int _busyTasks;
        private LayoutType _currentLayoutType;

        public ShellViewModel(IWindowsManagerService windowsManagerService, ILogInStateManagerService logInStateManagerService,
            INavigationService navigationService, IContextMenuService contextMenuService, IEventAggregator eventAggregator)
        {
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
            _navigationService = navigationService;
            _contextMenuService = contextMenuService;
            CurrentLayoutType = LayoutType.Docking;

            eventAggregator.GetEvent<NavigationContolsChangedEvent>().Subscribe(AddNavigationControl, ThreadOption.UIThread);
            eventAggregator.GetEvent<NavigationContolsRemovedEvent>().Subscribe(RemoveNavigationControl, ThreadOption.UIThread);

            CreateNewWindowCommand = new DelegateCommand<object>(o => _windowsManagerService.CreateWindow(false, _logInStateManagerService.CurrentUser).Show());
            ShowWindowsManagerCommand = new DelegateCommand<object>(o => ExecuteNavigationCommand("Windows Manager"));
            ShowSettingsCommand = new DelegateCommand<object>(o => ExecuteNavigationCommand("SettingsWindow"));
            ShowWorkSpacesManagerCommand = new DelegateCommand<object>(o => ExecuteNavigationCommand("WorkSpacesManager"));
            SaveWorkSpaceCommand = new DelegateCommand<object>(o => _windowsManagerService.SaveCurrentWorkSpace());
            SaveWorkSpaceAsCommand = new DelegateCommand<object>(SaveWorkSpaceAs);
            ResetWorkSpaceCommand = new DelegateCommand<object>(o => _windowsManagerService.ResetCurrentWorkSpace(_logInStateManagerService.CurrentUser));
            RestoreWorkSpaceCommand = new DelegateCommand<object>(o => _windowsManagerService.RestorCurrentWorkSpaceToDefaultWorkSpace(_logInStateManagerService.CurrentUser));
            ChangePasswordCommand = new DelegateCommand<object>(ChangePassword);
            LogOutCommand = new DelegateCommand<object>(o => _logInStateManagerService.LogOutAndReLogIn());
            ExitCommand = new DelegateCommand<object>(o => _windowsManagerService.CloseWindow(View));
        }

        public override bool IsMainShell { get; set; }

        public override IRegionManager OperationgRegionManager { get; set; }

        /// <summary>
        /// The layout of the window's content region; set from the main menu, it switches the region's adapter.
        /// </summary>
        public override LayoutType CurrentLayoutType
        {
            get { return _currentLayoutType; }
            set
            {
                _currentLayoutType = value;
                if (View != null)
                    _windowsManagerService.ChangeWindowAdaptiveregionAdapterType(View, value);
            }
        }

        /// <summary>
        /// The window of this model; the regions named in it are created in OperationgRegionManager.
        /// Once it is loaded its navigation region holds the controls already authorized.
        /// </summary>
        public ShellView View
        {
            get { return _view; }
            set
            {
                _view = value;
                if (_view != null && OperationgRegionManager != null)
                    RegionManager.SetRegionManager(_view, OperationgRegionManager);
                // Queued behind the loading, which creates the window's regions.
                if (_view != null)
                    _view.Loaded += (sender, e) => _view.Dispatcher.BeginInvoke(new Action(AddRegisteredNavigationControls), DispatcherPriority.Loaded);
            }
        }

        #region Main menu commands

        public ICommand CreateNewWindowCommand { get; private set; }
        public ICommand ShowWindowsManagerCommand { get; private set; }
        public ICommand ShowSettingsCommand { get; private set; }
        public ICommand ShowWorkSpacesManagerCommand { get; private set; }
        public ICommand SaveWorkSpaceCommand { get; private set; }
        public ICommand SaveWorkSpaceAsCommand { get; private set; }
        public ICommand ResetWorkSpaceCommand { get; private set; }
        public ICommand RestoreWorkSpaceCommand { get; private set; }
        public ICommand ChangePasswordCommand { get; private set; }
        public ICommand LogOutCommand { get; private set; }
        public ICommand ExitCommand { get; private set; }

        public ICommand LanguageCommand
        {
            get { return GlobalCommands.ShellLanguageCommand; }
        }

        public ICommand NumbersLanguageCommand
        {
            get { return GlobalCommands.ShellEnglishNumbersLanguageCommand; }
        }

        #endregion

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

        #region Navigation region

        private void AddNavigationControl(INavigationCommandDescryptor descryptor)
        {
            if (View == null || _navigationControls.ContainsKey(descryptor) || !HasNavigationRegion())
                return;
            UIElement control = _navigationService.ConstructUIElement(descryptor, View);
            if (control == null)
                return;
            _navigationControls.Add(descryptor, control);
            OperationgRegionManager.Regions[NavigationRegion].Add(control);
        }

        private void AddRegisteredNavigationControls()
        {
            foreach (INavigationCommandDescryptor descryptor in _navigationService.GetRegisteredNavigationCommandsDescryptors())
                AddNavigationControl(descryptor);
        }

        private void RemoveNavigationControl(INavigationCommandDescryptor descryptor)
        {
            UIElement control;
            if (!_navigationControls.TryGetValue(descryptor, out control))
                return;
            _navigationControls.Remove(descryptor);
            if (HasNavigationRegion())
                OperationgRegionManager.Regions[NavigationRegion].Remove(control);
        }

        private bool HasNavigationRegion()
        {
            return OperationgRegionManager != null && OperationgRegionManager.Regions.ContainsRegionWithName(NavigationRegion);
        }

        #endregion

        #region Main menu handlers

        /// <summary>
        /// Runs a navigation command the modules registered under this name from this window.
        /// </summary>
        private void ExecuteNavigationCommand(string name)
        {
            INavigationCommandDescryptor descryptor = _navigationService.GetCommandDescryptorByEnglishName(name);
            var args = new NavigationCommandDescryptorEventArgs { Window = View, CommandDescryptor = descryptor };
            if (descryptor.Command.CanExecute(args))
                descryptor.Command.Execute(args);
        }

        private void SaveWorkSpaceAs(object parameter)
        {
            User user = _logInStateManagerService.CurrentUser;
            if (user == null)
                return;
            var dialog = new SaveAsDialog(40);
            dialog.DialogResultCreated += (sender, e) =>
            {
                if (dialog.Confirmed && !string.IsNullOrEmpty(dialog.FileName))
                    _windowsManagerService.SaveCurrentWorkSpaceAs(dialog.FileName, user.LoginID);
            };
            var popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ShellControlsResx, "wssaving", new System.Globalization.CultureInfo("ar")),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ShellControlsResx, "wssaving", new System.Globalization.CultureInfo("en")),
                new Size(dialog.Width, dialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                DisablePlacementTargetOnPopup = false
            };
            popup.ShowDialog();
        }

        /// <summary>
        /// Runs the change password command registered under its function code, as the screens run
        /// their registered commands.
        /// </summary>
        private void ChangePassword(object parameter)
        {
            var args = new GlobalCommandEventArgs { Data = new Dictionary<string, object>(), Window = View };
            args.Data.Add(ChangePasswordArgsKey, this);
            _contextMenuService.Execute(args, ChangePasswordFunctionCode);
        }

        #endregion
    }
}

using Infragistics.Windows.DockManager;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.LayoutManagerModule.ViewModels;
using VeltaLor.LayoutManagerModule.Views;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.LayoutManagerModule.Services;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Services;
using VeltaLor.ShellControls;

namespace VeltaLor.LayoutManagerModule
{
    /// <summary>
    /// This module is responsible for managing Windows and Views in windows
    /// </summary>
    [ModuleDependency("VeltaLor.NavigationModule")]
    [ModuleDependency("VeltaLor.FoxX.LogInInModule")]
    [ModuleDependency("VeltaLor.ThemingManagerModule")]
    [ModuleDependency("VeltaLor.ApplicationSettingsModule")]
    [CoreModuleAttribute]
    public class LayoutManagerModule : ViewsModuleBase
    {
        private readonly IUnityContainer _container;
        private INavigationService _navigationService;
        private IWindowsManagerService _windowsManagerService;
        private IApplicationSettingsService _applicationSettingsService;

        /// <summary>
        /// LayoutManagerModule constructor
        /// </summary>
        public LayoutManagerModule(IUnityContainer container, INavigationService navigationService)
            : base(navigationService)
        {
            _container = container;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Initializes this intance
        /// </summary>
        public override void Initialize()
        {
            RegisterServicesAndTypes();
            base.Initialize();
        }

        #region Initialization

        /// <summary>
        /// Registers services and types in unity container
        /// </summary>
        private void RegisterServicesAndTypes()
        {
            _container.RegisterType<IWindowsManagerService, WindowsManagerService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IWindowsManagerServiceFacade, WindowsManagerService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IAdaptiveRegionAdaptersService, AdaptiveRegionAdaptersService>(new ContainerControlledLifetimeManager());

            if (!InfrastructureFacade.IsXbap)
            {
                _applicationSettingsService = _container.Resolve<IApplicationSettingsService>();
                _applicationSettingsService.RegisterSettingsWindow(typeof(VeltaLor.LayoutManagerModule.Views.WorkSpacesManagerView));
            }

            _windowsManagerService = _container.Resolve<IWindowsManagerService>();
        }

        /// <summary>
        /// Returns navigation commands descrypterrs tha are implemented by the view
        /// </summary>
        /// <returns>Command descryptors array</returns>
        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<INavigationCommandDescryptor> descryptors = new List<INavigationCommandDescryptor>();

            ServiceCommandDescryptor windowsManagerCommand = new ServiceCommandDescryptor("Windows Manager", ShowWindowManager, CanShowWindowManager, typeof(LayoutManagerView), Key.None);
            descryptors.Add(windowsManagerCommand);

            ServiceCommandDescryptor workSpacesManagerCommand = new ServiceCommandDescryptor("WorkSpacesManager", ShowWorkSpacesManager, CanShowWorkSpacesManager, typeof(WorkSpacesManagerView), Key.None);
            descryptors.Add(workSpacesManagerCommand);

            return descryptors.ToArray();
        }

        /// <summary>
        /// Shows Layout Manager
        /// </summary>
        /// <param name="EventArgs">Navigation event args</param>
        private void ShowWindowManager(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
               _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<LayoutManagerView>(), false, false, false);
            }
        }

        /// <summary>
        /// Determines if it is possible to show Layout Manager
        /// </summary>
        /// <param name="EventArgs">Contextual parameter</param>
        /// <returns>true if it is possible to load Layout Manager</returns>
        private bool CanShowWindowManager(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return true;
        }

        /// <summary>
        /// Shows WorkSpaces Manager
        /// </summary>
        /// <param name="EventArgs">Navigation event args</param>
        private void ShowWorkSpacesManager(INavigationCommandDescryptorEventArgs EventArgs)
        {
            if (EventArgs.Window != null)
            {
                _windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<WorkSpacesManagerView>(), false, false, false);
            }
        }

        /// <summary>
        /// Determines if it is possible to WorkSpaces Manager
        /// </summary>
        /// <param name="EventArgs">Contextual parameter</param>
        /// <returns>true if it is possible to load WorkSpaces Manager</returns>
        private bool CanShowWorkSpacesManager(INavigationCommandDescryptorEventArgs EventArgs)
        {
            return true;
        }

        #endregion
    }
}

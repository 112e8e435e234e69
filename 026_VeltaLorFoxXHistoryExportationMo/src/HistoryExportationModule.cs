/*
 * Registers the history export screen with the shell: at start-up it maps the screen name to its
 * function code for authorization, and on request it hands the navigation layer one button
 * descriptor, outside XBAP only, that opens the export view. The button's action resolves the view
 * from Unity and places it in the window that the navigation event supplies. Its can-execute check
 * asks the authorization service about the view type. Errors while building or adding the view go
 * to the shared exception handler.
 */
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using VeltaLor.Infrastructure;
using System.Windows.Media.Imaging;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using VeltaLor.FoxX.HistoryExportationModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.HistoryExportationModule
{
    /// <summary>
    /// The shell must load the layout manager and feed modules before this one.
    /// </summary>
    [ModuleDependency("VeltaLor.LayoutManagerModule")]
    [ModuleDependency("VeltaLor.FoxX.FeedModule")]
    public class HistoryExportationModule : ViewsModuleBase
    {
        private IUnityContainer _container;
        private INavigationService _navigationService;
        private IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// Used both to register the screen mapping in Initialize and to answer the can-show check.
        /// </summary>
        private readonly ILogInStateManagerService _authorizationService;
        /// <summary>
        /// The screen name and the function code below are passed together to the authorization
        /// service as one mapping.
        /// </summary>
        private readonly string _exportingHistoryScreenName = "ExportingHistory";
        private readonly string _exportingHistoryFunctionCode = "FoxX25";
        public HistoryExportationModule(IUnityContainer container, INavigationService navigationService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
            : base(navigationService)
        {
            this._container = container;
            this._navigationService = navigationService;
            this._windowsManagerService = windowsManagerService;
            this._authorizationService = authorizationService;
        }

        #region ViewsModuleBase membes
        public override void Initialize()
        {
            // The mapping is registered before base initialization runs.
            _authorizationService.AddApplicationScreeensMapings(_exportingHistoryScreenName, _exportingHistoryFunctionCode);
            base.Initialize();
        }

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<IVisibleNavigationCommandDescryptor> comandsDescryptors = new List<IVisibleNavigationCommandDescryptor>();

            // Under XBAP no descriptor is added, so the returned array is empty and no button
            // appears.
            if (InfrastructureFacade.IsXbap == false)
            {
                // The image path is built from the application base directory; the two delegates
                // run later, when the button is clicked or its state is checked.
                ButtonNavigationCommandDescryptor exportHistoryCommandDescryptor =
                new ButtonNavigationCommandDescryptor("ExportHistory",
                    new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.HistoryExportationModule\\Images\\Export-History.png")),
                    ShowExportingHistory,
                    CanShowExportingHistory,
                    typeof(ExportHistoryView));
                comandsDescryptors.Add(exportHistoryCommandDescryptor);
            }

            // Returns either one descriptor or none.
            return comandsDescryptors.ToArray();

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Shows Exporting History Screen
        /// </summary>
        private void ShowExportingHistory(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // With no target window the click does nothing.
            if (EventArgs.Window != null)
            {
                try
                {
                    // A new view is resolved from the container on each click, and Unity supplies
                    // the view model its constructor asks for.
                    this._windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<ExportHistoryView>());
                }
                catch (Exception ex)
                {
                    // Failures are reported to the shared handler instead of propagating back to
                    // the navigation code.
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Checks if is Authorized
        /// </summary>
        private bool CanShowExportingHistory(INavigationCommandDescryptorEventArgs EventArgs)
        {
            // The event arguments are ignored; the answer depends only on the view type.
            return this._authorizationService.IsAuthorized(typeof(ExportHistoryView));
        }
        #endregion
    }
}

/*
 * Registers the settings service as a single shared instance and publishes one navigation command
 * that opens the settings dialog. When the command runs with a window present, the container
 * builds the settings view and its view model, which gathers every registered settings page. The
 * view is shown as centered content of a popup whose titles are the "SettingsWindow" resource in
 * Arabic and English. Any exception raised while building or showing the dialog goes to the
 * infrastructure exception handler instead of leaving the command handler.
 */
#region USING_DIRECTIVES
using VeltaLor.ApplicationSettingsModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Attributes;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using VeltaLor.ApplicationSettingsModule.Services; 
#endregion


namespace VeltaLor.ApplicationSettingsModule
{
    [CoreModule]
    [ModuleDependency("VeltaLor.FoxX.LogInInModule")]
    public class ApplicationSettingsModule : ViewsModuleBase
    {
        #region private Members
        private readonly IUnityContainer _container; 
        #endregion

        #region Ctors
        public ApplicationSettingsModule(IUnityContainer container,
                                INavigationService navigationService) : base(navigationService)
        {
            _container = container;
        } 
        #endregion

        #region Base Class Implmentation

        public override void Initialize()
        {
            // With ContainerControlledLifetimeManager, every resolve of
            // IApplicationSettingsService returns the same instance, so page types that other code
            // registers are the ones the settings view model reads later.
            _container.RegisterType<IApplicationSettingsService, ApplicationSettingsService>(new ContainerControlledLifetimeManager());

            base.Initialize();
        }

        public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
        {
            List<INavigationCommandDescryptor> _commands = new List<INavigationCommandDescryptor>();

            // The descriptor pairs the "SettingsWindow" key with the execute and can-execute
            // handlers below and the view type; Key.None assigns no keyboard shortcut.
            ServiceCommandDescryptor settingsCommand = new
                ServiceCommandDescryptor("SettingsWindow",
                                         ShowSettingsWindow,
                                         CanShowSettingsWindow,
                                         typeof(ApplicationSettingsView),
                                         System.Windows.Input.Key.None);
            _commands.Add(settingsCommand);
            return _commands.ToArray();
        }

        #endregion

        #region Commands Handler
        private void ShowSettingsWindow(INavigationCommandDescryptorEventArgs eventArgs)
        {
            // A null Window makes the command do nothing; the window is not used beyond this
            // check.
            if (eventArgs.Window != null)
            {
                try
                {
                    // Resolving the view also builds its view model, which resolves each
                    // registered page, loads settings and adds tabs, so failures from those steps
                    // reach the catch below.
                    var settingsView = _container.Resolve<ApplicationSettingsView>();

                    // The popup is sized from the view's own Width and Height and centered.
                    FoxXPopup popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.ApplicationSettingsModule.Properties.Resources", "SettingsWindow", new System.Globalization.CultureInfo("ar"))
                                                   , InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.ApplicationSettingsModule.Properties.Resources", "SettingsWindow", new System.Globalization.CultureInfo("en"))
                                                   ,new Size(settingsView.Width, settingsView.Height)
                                                   , System.Windows.Controls.Primitives.PlacementMode.Center); 
                    popup.FoxXPopupContent = settingsView;
                    popup.DisablePlacementTargetOnPopup = false;
                    popup.ShowDialog(); 
                }
                catch (Exception exc)
                {
                    InfrastructureFacade.Instance.HandleException(exc);
                }
            }
        }

        /// <summary>
        /// The command is always enabled.
        /// </summary>
        private static bool CanShowSettingsWindow(INavigationCommandDescryptorEventArgs eventArgs)
        {
            return true;
        }
        #endregion
    }
}

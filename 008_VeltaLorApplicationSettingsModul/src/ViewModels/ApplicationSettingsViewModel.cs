/*
 * Builds the pages of the settings dialog and runs their save. The constructor resolves a view for
 * each registered type. When the dialog view is assigned, a localization page is put first, and
 * each page whose model implements ISettingsWindow loads its settings and becomes a tab. Saving
 * validates every page before any is saved, then saves and applies each one and closes the dialog.
 * View must be set before SaveCommand runs because saving closes the dialog through it.
 */
#region USING_DIRECTIVES
using VeltaLor.ApplicationSettingsModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Windows.Input; 
#endregion

namespace VeltaLor.ApplicationSettingsModule.ViewModels
{
    public class ApplicationSettingsViewModel: ViewModelBase
    {
        #region Private Memebers
        private readonly IApplicationSettingsService _applicationSettingsService;
        private readonly IUnityContainer _container;
        private ApplicationSettingsView _view;
        private List<FoxViewBase> _settingsWindows = new List<FoxViewBase>();
        #endregion
        #region Ctors
        public ApplicationSettingsViewModel(IUnityContainer container, IApplicationSettingsService applicationSettingsService)
        {
            LogicalRegion = LogicalRegion.BadgesRegion;

            _container = container;
            _applicationSettingsService = applicationSettingsService;
            SaveCommand = new DelegateCommand<object>(SaveSettings);
            // Runs in the constructor, so an unusable registered type makes resolving the view
            // model fail.
            ConstructSettingsWindows();
        }

        private void SaveSettings(object obj)
        {
            // Validation is a separate first pass: one failing page stops the whole save, so no
            // page is saved and the dialog stays open.
            foreach(var window in SettingsWindows)
            {
                var settingsWindow = window.Model as ISettingsWindow;
                if ((settingsWindow != null) && !settingsWindow.ValidateSettingsInputs())
                    return;
            }
            foreach(var window in SettingsWindows)
            {
                var settingsWindow = window.Model as ISettingsWindow;
                if (settingsWindow != null)
                {
                    // Each page saves and then applies, in list order, so the localization page
                    // inserted at index 0 applies first.
                    settingsWindow.SaveSettings();
                    settingsWindow.ApplySettings();
                }
            }
            // Passes true to the dialog closing call after every page has applied.
            View.FireDialogClosing(true);
        }
        #endregion
        #region Public Properties
        public override string DisplayName { get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.ApplicationSettingsModule.Properties.Resources", "SettingsWindow"); } }

        public List<FoxViewBase> SettingsWindows
        {
            get
            {
                return _settingsWindows;
            }
            set
            {
                _settingsWindows = value;
            }
        }

        public ApplicationSettingsView View
        {
            get
            {
                return _view;
            }
            set
            {
                _view = value;

                // Inserting at index 0 places the localization page ahead of the registered pages,
                // both in the tabs and in save order.
                var localizationSettings = _container.Resolve<LocalizationSettingsView>();
                if (localizationSettings != null)
                {
                    SettingsWindows.Insert(0, localizationSettings);
                }
                // Pages with a null Model or a model that does not implement ISettingsWindow stay
                // in SettingsWindows but get no tab, and the save loops skip them.
                foreach (var settingsWindowsitem in SettingsWindows)
                {
                    var submodel = settingsWindowsitem.Model;
                    if (submodel != null)
                    {
                        var settingsmodel = submodel as ISettingsWindow;
                        if (settingsmodel != null)
                        {
                            settingsmodel.LoadSettings();
                            _view.AddSettingWindow(settingsWindowsitem);
                        }
                    }
                }
            }
        }
        public ICommand SaveCommand { get; set; }
        #endregion

        #region Construct setting windows
        private void ConstructSettingsWindows()
        {
            foreach (var registeredSettingsWindow in _applicationSettingsService.RegisteredSettingsWindows)
            {
                // A null name resolves the type's default registration; any type that does not
                // yield a FoxViewBase stops construction with an exception.
                var obj = _container.Resolve(registeredSettingsWindow, null) as FoxViewBase;
                if (obj == null)
                    throw new Exception("this is not a Fox view base");
                SettingsWindows.Add(obj);
            }
        }
        #endregion
    }
}

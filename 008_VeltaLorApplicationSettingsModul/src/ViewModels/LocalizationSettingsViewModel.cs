/*
 * Backs the general settings page. It offers two language entries whose display names follow the
 * current UI language, loads the current language and number mode, and on apply sends shell
 * commands only for settings that differ from the current state. When localization changes, it
 * refreshes its bindings and reloads the selection.
 */
#region USING_DIRECTIVES
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Commands;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.ApplicationSettings.Models;
using System.ComponentModel;
using System.Linq; 
#endregion

namespace VeltaLor.ApplicationSettingsModule.ViewModels
{
    public class LocalizationSettingsViewModel: ViewModelBase, ISettingsWindow
    {
        #region Ctors
        public LocalizationSettingsViewModel()
        {
            LogicalRegion = LogicalRegion.BadgesRegion;
        }
        #endregion

        #region Public Properties
        public LanguageModel SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                _selectedLanguage = value;
                // Also raises CanCheckEnglishNumbers, because that value is derived from the
                // selection.
                OnPropertyChanged("SelectedLanguage");
                OnPropertyChanged("CanCheckEnglishNumbers");
            }
        }
        /// <summary>
        /// Filled by LoadSettings and read by ApplySettings. It raises no change notification.
        /// </summary>
        public bool IsEnglishNumbers { get; set; } = false;
        public Views.LocalizationSettingsView View { get; set; }

        public bool CanCheckEnglishNumbers
        {
            get
            {
                // True only for ShortName "ar": selecting Arabic enables the option, and selecting
                // English or nothing disables it.
                if (SelectedLanguage == null)
                    return false;
                return SelectedLanguage.ShortName == "ar";
            }
        }
        #endregion

        #region Setting Window Implementations
        public BindingList<LanguageModel> Languages
        {
            get
            {
                // A new list with new objects is built on each read, so selection is matched by
                // the IsArabic flag and not by reference. If the UI is neither English nor Arabic,
                // the list is empty.
                var languages = new BindingList<LanguageModel>();
                if (InfrastructureFacade.Instance.Localization.IsEnglish)
                {
                    var arabic = new LanguageModel { Name = "Arabic", Id = 1, IsArabic = true, ShortName = "ar" };
                    languages.Add(arabic);

                    var english = new LanguageModel { Name = "English", Id = 2, IsArabic = false, ShortName = "en" };
                    languages.Add(english);
                }
                else if (InfrastructureFacade.Instance.Localization.IsArabic)
                {
                    // Ids and ShortNames match the English branch; only the display names differ.
                    var arabic = new LanguageModel { Id = 1, Name = "عربى", IsArabic = true, ShortName = "ar" };
                    languages.Add(arabic);

                    var english = new LanguageModel { Id = 2, Name = "أنجليزى", IsArabic = false, ShortName = "en" };
                    languages.Add(english);
                }
                return languages;
            }
        }

        /// <summary>
        /// Nothing is stored here; changes take effect only through ApplySettings.
        /// </summary>
        public void SaveSettings()
        {

        }
        public void LoadSettings()
        {
            // The entry is picked by the current UI language. For example, an Arabic UI gives
            // IsArabic true and selects Id 1 ("ar"). An empty list leaves the selection null.
            SelectedLanguage = Languages.FirstOrDefault(l => l.IsArabic == InfrastructureFacade.Instance.Localization.IsArabic);
            IsEnglishNumbers = InfrastructureFacade.Instance.Localization.IsEnglishNumbers;
        }

        /// <summary>
        /// Applies the settings.
        /// </summary>
        public void ApplySettings()
        {
            // A language command runs only when the choice differs from the current UI. For
            // example, an Arabic UI with "en" selected sends "en", and choosing the language
            // already shown sends nothing.
            if (SelectedLanguage.ShortName == "en" && InfrastructureFacade.Instance.Localization.IsArabic)
            {
                GlobalCommands.ShellLanguageCommand.Execute(SelectedLanguage.ShortName);
            }
            if (SelectedLanguage.ShortName == "ar" && InfrastructureFacade.Instance.Localization.IsEnglish)
            {
                GlobalCommands.ShellLanguageCommand.Execute(SelectedLanguage.ShortName);
            }
            // The number mode is handled the same way: turning it on sends "en" and turning it off
            // sends "ar", and only when it differs from the current mode.
            if (IsEnglishNumbers && !InfrastructureFacade.Instance.Localization.IsEnglishNumbers)
            {
                GlobalCommands.ShellEnglishNumbersLanguageCommand.Execute("en");
            }
            if (!IsEnglishNumbers && InfrastructureFacade.Instance.Localization.IsEnglishNumbers)
            {
                GlobalCommands.ShellEnglishNumbersLanguageCommand.Execute("ar");
            }
        }
        
        /// <summary>
        /// Performs no checks, so this page never blocks a save.
        /// </summary>
        public bool ValidateSettingsInputs()
        {
            return true;
        }
        #endregion
        #region Base Class Implmentation
        public override string DisplayName { get => InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.ApplicationSettingsModule.Properties.Resources",
                                                                                                                      "GeneralSetting"); }

        /// <summary>
        /// After a language switch, Languages and DisplayName bindings are refreshed. The selection
        /// is reloaded because the rebuilt list holds new objects with new names.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("Languages");
            OnPropertyChanged("DisplayName");
            LoadSettings();
        }
        #endregion
        #region Private members
        private LanguageModel _selectedLanguage; 
        #endregion
    }
}

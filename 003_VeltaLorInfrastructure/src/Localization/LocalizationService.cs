/*
 * Keeps the current language, English or Arabic, and whether digits are shown in English. It
 * publishes two commands through GlobalCommands so that shell controls can switch either setting.
 * A language switch sets the UI culture on CultureManager, and for English also the thread
 * culture. It then raises PropertyChanged so that bindings to FlowDirection, IsArabic and the
 * other properties refresh, and it re-queries both commands because their CanExecute answers
 * depend on the language. The numbers command gets its state by switching to English and back to
 * Arabic, then adjusting the digit flag and the thread culture.
 */
namespace VeltaLor.Infrastructure.Localization
{
    using Microsoft.Practices.Prism.Commands;
    using Infralution.Localization.Wpf;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Threading;
    using System.Windows;
    using Commands;
    using Constants;

    public class LocalizationService : INotifyPropertyChanged
    {
        private bool _isEnglishNumbers;
        private bool _isEnglish = true;

        private List<string> _languages = new List<string>();

        private DelegateCommand<string> _languageCommand;
        private DelegateCommand<string> _englishNumbersCommand;

        public LocalizationService()
        {
            _languages.Add("English");
            _languages.Add("Arabic");

            _languageCommand = new DelegateCommand<string>(SwitchLanguage, CanSwitchLanguage);
            _englishNumbersCommand = new DelegateCommand<string>(EnglishNumbersCommand, CanEnglishNumbersCommand);
            GlobalCommands.ShellLanguageCommand = _languageCommand;
            GlobalCommands.ShellEnglishNumbersLanguageCommand = _englishNumbersCommand;

            // This runs after both commands are created because SwitchLanguage calls
            // RaiseCanExecuteChanged on them; an argument other than "en" or "ar" leaves
            // _isEnglish at its initial true.
            SwitchLanguage(Constants.DefaultLanuage);
        }

        /// <summary>
        /// Returns the live list, not a copy, holding "English" then "Arabic"; a caller that
        /// changes it changes what every other caller sees.
        /// </summary>
        public List<string> FoxLanguages
        {
            get { return _languages; }
        }

        public CultureInfo CurrentUICulture
        {
            get { return CultureManager.UICulture; }
            set
            {
                CultureManager.UICulture = value;
                // An empty property name tells WPF that every property changed, so all bindings to
                // this object re-read their values, including FlowDirection and FoxLanguageID.
                OnPropertyChanged(string.Empty);
            }
        }

        public FlowDirection FlowDirection
        {
            get
            {
                if (this.IsArabic == true)
                {
                    return FlowDirection.RightToLeft;
                }
                else
                {
                    return FlowDirection.LeftToRight;
                }
            }
        }

        public bool IsEnglish
        {
            get { return _isEnglish; }
        }

        public bool IsArabic
        {
            get { return !(this.IsEnglish); }
        }

        public bool IsEnglishNumbers
        {
            get
            {
                return _isEnglishNumbers;
            }
            set
            {
                _isEnglishNumbers = value;
                OnPropertyChanged("IsEnglishNumbers");
                // The empty-name notification then refreshes every other binding on this object as
                // well.
                OnPropertyChanged(string.Empty);
            }
        }

        public string FoxLanguageID
        {
            get
            {
                if (this.IsArabic == false)
                {
                    return "ENG";
                }
                else
                {
                    return "ARB";
                }
            }
        }

        /// <summary>
        /// The (T) cast throws InvalidCastException when the resource object is not a T; a value
        /// type must be exactly T, so an int resource read as long fails.
        /// </summary>
        public T GetResourceValue<T>(string resxName, string key, string defaultValue = null)
        {
            return (T)CultureManager.GetResourceValueInternal(resxName, key, defaultValue);
        }

        public T GetResourceValue<T>(string resxName, string key, CultureInfo resourceCulture, string defaultValue = null)
        {
            return (T)CultureManager.GetResourceValueInternal(resxName, key, resourceCulture, defaultValue);
        }

        public void SwitchLanguage(string commandArg)
        {
            if (commandArg == "en")
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
                CultureManager.UpdateCultureWithoutUI(CultureManager.UICulture);
                // The flag is set before the notifying setters run, so handlers already see
                // IsArabic and FlowDirection for the new language.
                _isEnglish = true;
                this.IsEnglishNumbers = true;

                this.CurrentUICulture = new CultureInfo("en");
            }
            else if (commandArg == "ar")
            {
                // This branch leaves Thread.CurrentCulture as it was; only the UI culture becomes
                // ar-AE.
                _isEnglish = false;
                this.IsEnglishNumbers = false;

                this.CurrentUICulture = new CultureInfo("ar-AE");
            }


            OnPropertyChanged("FlowDirection");

            _languageCommand.RaiseCanExecuteChanged();
            _englishNumbersCommand.RaiseCanExecuteChanged();
        }

        private void EnglishNumbersCommand(string args)
        {
            if (args == "en")
            {
                // The trip through English and back leaves Arabic active, with IsEnglishNumbers
                // false and UI culture ar-AE; the lines after it then turn English digits on.
                if (InfrastructureFacade.Instance.Localization.IsArabic)
                {
                    this.SwitchLanguage("en");
                    this.SwitchLanguage("ar");
                }

                this.IsEnglishNumbers = true;

                Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
                CultureManager.UpdateCultureWithoutUI(CultureManager.UICulture);
            }
            else if (args == "ar")
            {                
                // Formatting takes the UI culture's settings, which is ar-AE once Arabic is
                // active; the UI culture itself is not changed.
                Thread.CurrentThread.CurrentCulture = CultureManager.UICulture;
                _isEnglish = false;
                this.IsEnglishNumbers = false;
            }
            else
            {
                // Any other argument, null included, toggles the digit flag; because the field is
                // set directly, only the IsEnglishNumbers notification fires here.
                _isEnglishNumbers = !_isEnglishNumbers;
                OnPropertyChanged("IsEnglishNumbers");

                if (this.IsEnglishNumbers)
                {
                    // The round trip forces IsEnglishNumbers to false, so it is set back to true
                    // right after.
                    this.SwitchLanguage("en");
                    this.SwitchLanguage("ar");

                    this.IsEnglishNumbers = true;

                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
                    CultureManager.UpdateCultureWithoutUI(CultureManager.UICulture);
                }
                else
                {
                    this.SwitchLanguage("en");
                    this.SwitchLanguage("ar");
                }
            }          
        }

        /// <summary>
        /// Disables switching to the language already active; any argument other than "en" or "ar"
        /// stays enabled.
        /// </summary>
        private bool CanSwitchLanguage(string commandArg)
        {
            if (commandArg == "en" && this.IsEnglish == true)
                return false;

            if (commandArg == "ar" && this.IsArabic == true)
                return false;

            return true;
        }

        private bool CanEnglishNumbersCommand(object args)
        {
            if (this.IsEnglish == true)
            {
                return false;
            }

            return true;
        }

        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

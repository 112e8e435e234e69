/*
 * Serializable root of a saved workspace. It holds a WindowMetaData entry per window plus
 * workspace-wide settings: interface and number languages, theme, user name, and a trading
 * settings string. Both languages default to "en" and the theme to an empty string.
 */
using System;
using System.Collections.ObjectModel;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace
{
    /// <summary>
    /// Define meta data of all windows
    /// </summary>
    [Serializable]
    public class WorkSpace
    {

        #region Fields

        private string _currentLang = "en";
        private string _numbersLang = "en";
        private string _currentTheme = "";
        /// <summary>
        /// Unlike the other settings fields, this one has no default and stays null until assigned.
        /// </summary>
        private string _tradingSettings;
        /// <summary>
        /// Starts as an empty collection, so Windows is non-null until a caller replaces it through
        /// the setter.
        /// </summary>
        private ObservableCollection<WindowMetaData> _windows = new ObservableCollection<WindowMetaData>();
        #endregion Fields

        #region ManagedProperties

        /// <summary>
        /// Gets or sets list of windows 
        /// </summary>
        public ObservableCollection<WindowMetaData> Windows
        {
            get
            {
                return _windows;
            }

            set
            {
                _windows = value;
            }
        }
        public int Id { get; set; }

        public string Name { get; set; }

        public string CurrentLang
        {
            get
            {
                return _currentLang;
            }

            set
            {
                _currentLang = value;
            }
        }

        public string NumbersLang
        {
            get
            {
                return _numbersLang;
            }

            set
            {
                _numbersLang = value;
            }
        }

        public string CurrentTheme
        {
            get
            {
                return _currentTheme;
            }

            set
            {
                _currentTheme = value;
            }
        }

        public string UserName { get; set; }
        public bool IsDummy { get; set; }
        public string TradingSettings
        {
            get
            {
                return _tradingSettings;
            }

            set
            {
                _tradingSettings = value;
            }
        }
        #endregion ManagedProperties

        /// <summary>
        /// Always returns 0, which is also the default value of Id, so a workspace whose Id was
        /// never set carries this id.
        /// </summary>
        public static Int32 GetDefWorkSpaceId()
        {
            return 0;
        }
    }
}

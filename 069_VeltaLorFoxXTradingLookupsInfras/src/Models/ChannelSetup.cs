/*
 * Defines a serializable lookup for channel settings: default language, default market and whether
 * a password is required. Each setter stores the value first and then raises OnPropertyChanged
 * with the property's name, so a listener that reads the property during the event sees the new
 * value.
 */
namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Channel Setup
    /// </summary>
    [System.Serializable()]
    public class ChannelSetup : BaseLookup
    {
        /// <summary>
        /// Default Language
        /// </summary>
        public string DefaultLanguage
        {
            get
            {
                return _defaultLanguage;
            }
            set
            {
                _defaultLanguage = value;
                OnPropertyChanged("DefaultLanguage");
            }
        }

        /// <summary>
        /// Default Market
        /// </summary>
        public string DefaultMarket
        {
            get
            {
                return _defaultMarket;
            }
            set
            {
                _defaultMarket = value;
                OnPropertyChanged("DefaultMarket");
            }
        }

        /// <summary>
        /// Require Password
        /// </summary>
        public bool RequirePassword
        {
            get
            {
                return _requirePassword;
            }
            set
            {
                _requirePassword = value;
                OnPropertyChanged("RequirePassword");
            }
        }

        private string _defaultLanguage;
        private string _defaultMarket;
        /// <summary>
        /// A new instance has RequirePassword false, and a null language and market until they are
        /// assigned.
        /// </summary>
        private bool _requirePassword;
    }
}

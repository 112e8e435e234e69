/*
 * Extends the lookup base with a domain name and a high and a low value, all held as strings. Each
 * setter stores the value and then raises OnPropertyChanged with its property's name.
 */
namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Base Domain Lookup
    /// </summary>
    [System.Serializable()]
    public class BaseDomainLookup : BaseLookup
    {
        /// <summary>
        /// Domain Name
        /// </summary>
        public string DomainName
        {
            get
            {
                return _domainName;
            }
            set
            {
                _domainName = value;
                OnPropertyChanged("DomainName");
            }
        }

        /// <summary>
        /// High Value
        /// </summary>
        public string HighValue
        {
            get
            {
                return _highValue;
            }
            set
            {
                _highValue = value;
                OnPropertyChanged("HighValue");
            }
        }

        /// <summary>
        /// Low Value
        /// </summary>
        public string LowValue
        {
            get
            {
                return _lowValue;
            }
            set
            {
                _lowValue = value;
                OnPropertyChanged("LowValue");
            }
        }

        /// <summary>
        /// These backing fields start as null, so a new instance reports null for all three
        /// properties until they are set.
        /// </summary>
        private string _domainName;
        private string _highValue;
        private string _lowValue;
    }
}

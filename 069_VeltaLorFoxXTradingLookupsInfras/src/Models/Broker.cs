/*
 * Defines a serializable broker lookup that adds one flag marking institutional brokers.
 */
namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Broker Lookup
    /// </summary>
    [System.Serializable()]
    public class Broker : BaseLookup
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Broker()
        {
        }

        /// <summary>
        /// Institutional Broker
        /// </summary>
        public bool InstBroker
        {
            get
            {
                return _instBroker;
            }
            // This setter raises no property-change notification, so bound views are not told when
            // the value changes.
            set
            {
                _instBroker = value;
            }
        }

        private bool _instBroker;
    }
}

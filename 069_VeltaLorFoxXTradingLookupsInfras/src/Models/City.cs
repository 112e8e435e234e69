using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// City model
    /// </summary>
    [System.Serializable()]
    public class City : BaseLookup
    {
        /// <summary>
        /// Country Id
        /// </summary>
        public string CountryID
        {
            get;
            set;
        }

        /// <summary>
        /// Region ID
        /// </summary>
        public string RegionID
        {
            get;
            set;
        }
    }
}

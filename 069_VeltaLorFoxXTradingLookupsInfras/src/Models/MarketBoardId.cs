namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Session Model
    /// </summary>
    [System.Serializable()]
    public class MarketBoardId : BaseLookup
    {
        /// <summary>
        /// Default Value
        /// </summary>
        public string DefaultValue
        {
            get;
            set;
        }

        /// <summary>
        /// End Time
        /// </summary>
        public string EndTime
        {
            get;
            set;
        }

        /// <summary>
        /// FixTag
        /// </summary>
        public string FixTag
        {
            get;
            set;
        }

        /// <summary>
        /// MarketID
        /// </summary>
        public string MarketID
        {
            get;
            set;
        }

        /// <summary>
        /// Session ID
        /// </summary>
        public string SessionId
        {
            get;
            set;
        }

        /// <summary>
        /// Session Type
        /// </summary>
        public string SessionType
        {
            get;
            set;
        }

        /// <summary>
        /// Start Time
        /// </summary>
        public string StartTime
        {
            get;
            set;
        }
    }
}

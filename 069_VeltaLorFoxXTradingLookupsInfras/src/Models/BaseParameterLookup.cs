namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Base Parameter Lookup: a market parameter value (the lookups connector fills the values by name)
    /// </summary>
    [System.Serializable()]
    public class BaseParameterLookup : BaseLookup
    {
        /// <summary>
        /// Value 1
        /// </summary>
        public string Value1
        {
            get
            {
                return _value1;
            }
            set
            {
                _value1 = value;
                OnPropertyChanged("Value1");
            }
        }

        /// <summary>
        /// Value 2
        /// </summary>
        public string Value2
        {
            get
            {
                return _value2;
            }
            set
            {
                _value2 = value;
                OnPropertyChanged("Value2");
            }
        }

        /// <summary>
        /// Value 3
        /// </summary>
        public string Value3
        {
            get
            {
                return _value3;
            }
            set
            {
                _value3 = value;
                OnPropertyChanged("Value3");
            }
        }

        /// <summary>
        /// Serial Number
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
                OnPropertyChanged("SerialNumber");
            }
        }

        private string _value1;
        private string _value2;
        private string _value3;
        private string _serialNumber;
    }
}

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Currency lookup
    /// </summary>
    [System.Serializable()]
    public class Currency : BaseLookup
    {
        /// <summary>
        /// Currency ID
        /// </summary>
        public string CurrencyID
        {
            get
            {
                return _currencyID;
            }
            set
            {
                _currencyID = value;
                OnPropertyChanged("CurrencyID");
            }
        }
        
        /// <summary>
        /// Currency Symbol
        /// Currency symbol is the lookup ID, we are uing it
        /// because we loose the ID in ama
        /// </summary>
        public string CurrencySymbol
        {
            get
            {
                return _currencySymbol;
            }
            set
            {
                _currencySymbol = value;
                OnPropertyChanged("CurrencySymbol");
            }
        }

        /// <summary>
        /// Decimal Precision
        /// </summary>
        public int DecimalPrecision
        {
            get
            {
                return _decimalPrecision;
            }
            set
            {
                _decimalPrecision = value;
                OnPropertyChanged("DecimalPrecision");
            }
        }

        /// <summary>
        /// Return display member in case the control tries to display the model him self.
        /// </summary>
        /// <returns>Display member value</returns>
        public override string ToString()
        {
            return CurrencySymbol;
        }

        private string _currencyID;
        private string _currencySymbol;
        private int _decimalPrecision;
    }
}

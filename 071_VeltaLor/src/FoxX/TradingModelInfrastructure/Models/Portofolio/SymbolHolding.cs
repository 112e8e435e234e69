#region

using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.Models;

#endregion

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    /// <summary>
    /// Holding of a symbol, valued with the feed price and the exchange rate to the base currency
    /// </summary>
    [Serializable]
    public class SymbolHolding : BaseModel
    {
        #region Fields

        protected Symbol _symbol;

        protected decimal _quantity;

        protected decimal _availableUnits;

        protected decimal _stockCost;

        protected decimal _exchangeRate;

        protected decimal _feedEvaluationPrice;

        #endregion

        #region Properties

        public virtual Symbol Symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                OnPropertyChanged("Symbol");
            }
        }

        public virtual decimal Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
                OnPropertyChanged("FeedMarketValue");
            }
        }

        public virtual decimal AvailableUnits
        {
            get { return _availableUnits; }
            set
            {
                _availableUnits = value;
                OnPropertyChanged("AvailableUnits");
            }
        }

        public virtual decimal StockCost
        {
            get { return _stockCost; }
            set
            {
                _stockCost = value;
                OnPropertyChanged("StockCost");
            }
        }

        public decimal ExchangeRate
        {
            get { return _exchangeRate; }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged("ExchangeRate");
                OnPropertyChanged("FeedBaseCurrencyMarketValue");
                OnPropertyChanged("FeedBaseCurrencyGainloss");
            }
        }

        public decimal FeedEvaluationPrice
        {
            get { return _feedEvaluationPrice; }
            set
            {
                _feedEvaluationPrice = value;
                OnPropertyChanged("FeedEvaluationPrice");
                OnPropertyChanged("FeedMarketValue");
                OnPropertyChanged("FeedBaseCurrencyMarketValue");
                OnPropertyChanged("FeedBaseCurrencyGainloss");
            }
        }

        public virtual decimal FeedMarketValue =>
            Symbol?.Market == null ? 0.0m : Quantity * FeedEvaluationPrice / Symbol.Market.AmountConversion;

        public decimal FeedBaseCurrencyMarketValue => FeedMarketValue * ExchangeRate;

        public decimal FeedBaseCurrencyGainloss => (FeedMarketValue - StockCost) * ExchangeRate;

        #endregion
    }
}

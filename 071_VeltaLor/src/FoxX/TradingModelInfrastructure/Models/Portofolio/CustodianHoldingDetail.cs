/*
 * Holds one custodian's share of a client's position in a symbol: the custodian, the client ID and
 * the money and unit figures for that slice. Each setter stores the value and raises a change
 * notification under the property's own name, so bound views refresh. No figure here is computed;
 * all of them are assigned from outside. PortfolioHoldingDetail keeps a list of these records and
 * gets its own market value, gain/loss, cost and unit counts by summing them across custodians.
 */
#region

using System;

#endregion

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    [Serializable]
    public class CustodianHoldingDetail : SymbolHolding
    {
        #region Fields

        /// <summary>
        /// Set from the constructor argument. The only constructor takes it, so every instance
        /// starts with a client ID, which is null if null was passed.
        /// </summary>
        protected string _clientID;

        protected Custodian _custodian;

        protected decimal _baseCurrencyGainloss;

        protected decimal _baseCurrencyMarketValue;

        protected decimal _baseCurrencyStockCost;

        protected decimal _gainloss;

        protected decimal _marketValue;

        protected decimal _outstandingSellUnits;

        protected decimal _pledgedUnits;

        protected decimal _transferUnits;

        #endregion

        /// <summary>
        /// There is no parameterless constructor, so callers must supply the client ID when they
        /// create a detail.
        /// </summary>
        public CustodianHoldingDetail(string clientID)
        {
            _clientID = clientID;
        }

        #region Properties

        public string ClientID
        {
            get { return _clientID; }
            set
            {
                _clientID = value;
                OnPropertyChanged("ClientID");
            }
        }

        public Custodian Custodian
        {
            get { return _custodian; }
            set
            {
                _custodian = value;
                OnPropertyChanged("Custodian");
            }
        }

        /// <summary>
        /// The base-currency figures are kept apart from the plain ones (Gainloss, MarketValue,
        /// StockCost). Nothing here converts one into the other.
        /// </summary>
        public decimal BaseCurrencyGainloss
        {
            get { return _baseCurrencyGainloss; }
            set
            {
                _baseCurrencyGainloss = value;
                OnPropertyChanged("BaseCurrencyGainloss");
            }
        }

        public decimal BaseCurrencyMarketValue
        {
            get { return _baseCurrencyMarketValue; }
            set
            {
                _baseCurrencyMarketValue = value;
                OnPropertyChanged("BaseCurrencyMarketValue");
            }
        }

        public decimal BaseCurrencyStockCost
        {
            get { return _baseCurrencyStockCost; }
            set
            {
                _baseCurrencyStockCost = value;
                OnPropertyChanged("BaseCurrencyStockCost");
            }
        }

        public decimal Gainloss
        {
            get { return _gainloss; }
            set
            {
                _gainloss = value;
                OnPropertyChanged("Gainloss");
            }
        }

        public decimal MarketValue
        {
            get { return _marketValue; }
            set
            {
                _marketValue = value;
                OnPropertyChanged("MarketValue");
            }
        }

        /// <summary>
        /// PortfolioHoldingDetail sums the outstanding-sell, pledged and transfer units per
        /// holding, so a value changed here shows up there on the next read.
        /// </summary>
        public decimal OutstandingSellUnits
        {
            get { return _outstandingSellUnits; }
            set
            {
                _outstandingSellUnits = value;
                OnPropertyChanged("OutstandingSellUnits");
            }
        }

        public decimal PledgedUnits
        {
            get { return _pledgedUnits; }
            set
            {
                _pledgedUnits = value;
                OnPropertyChanged("PledgedUnits");
            }
        }

        public decimal TransferUnits
        {
            get { return _transferUnits; }
            set
            {
                _transferUnits = value;
                OnPropertyChanged("TransferUnits");
            }
        }

        #endregion
    }
}

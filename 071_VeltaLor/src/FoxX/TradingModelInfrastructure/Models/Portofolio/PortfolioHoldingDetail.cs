/*
 * Represents a portfolio's position in one symbol, built from per-custodian detail records. Most
 * position figures (quantity, available units, cost, market value and gain/loss) are not stored.
 * They are summed over CustodianHoldingDetails on every read, so they follow the custodian list
 * but raise no notification of their own. Allocation, transit and outstanding figures and the last
 * price are stored values with notifying setters. The feed market value is computed from the
 * summed quantity, the feed price and the market's amount conversion.
 */
#region

using System;
using System.Linq;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;

#endregion


namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    [Serializable]
    public class PortfolioHoldingDetail : SymbolHolding
    {
        #region Fields


        protected decimal _allocated;

        protected decimal _availableAllocationStock;

        protected decimal _averageCost;

        protected decimal _allocationInTransit;

        protected decimal _dayAllocatedQuantity;

        protected decimal _dayAllocationInTransit;

        protected decimal _outSellUnitsUntillSameDay;

        protected decimal _outstandingBuyAmount;


        protected decimal _ubInHolding;

        protected decimal _ubOutHolding;

        protected decimal _unsettelledSellUnits;
        /// <summary>
        /// Created empty in the constructor. Every derived sum reads this list, and Sum throws
        /// ArgumentNullException on a null source, so those reads need it to stay non-null.
        /// </summary>
        protected FoxBindingList<CustodianHoldingDetail> _custodianHoldingDetails;
        protected decimal _lastPrice;

        #endregion

        public PortfolioHoldingDetail()
        {
            CustodianHoldingDetails = new FoxBindingList<CustodianHoldingDetail>(null);
        }

        #region Derived Poperties

        /// <summary>
        /// Sums each custodian's AvailableUnits. With no custodian details the result is 0.
        /// </summary>
        public override decimal AvailableUnits =>
            CustodianHoldingDetails.Sum(custodianHolding => custodianHolding.AvailableUnits);

        public decimal BaseCurrencyGainloss => CustodianHoldingDetails.Sum(custodianHolding =>
            custodianHolding.BaseCurrencyGainloss);

        public decimal BaseCurrencyMarketValue => CustodianHoldingDetails.Sum(custodianHolding =>
            custodianHolding.BaseCurrencyMarketValue);

        public decimal BaseCurrencyStockCost => CustodianHoldingDetails.Sum(custodianHolding =>
            custodianHolding.BaseCurrencyStockCost);

        public decimal Gainloss => CustodianHoldingDetails.Sum(custodianHolding => custodianHolding.Gainloss);

        public decimal MarketValue => CustodianHoldingDetails.Sum(custodianHolding => custodianHolding.MarketValue);

        public decimal PledgedUnits => CustodianHoldingDetails.Sum(custodianHolding => custodianHolding.PledgedUnits);

        public decimal OutstandingSellUnits => CustodianHoldingDetails.Sum(custodianHolding =>
            custodianHolding.OutstandingSellUnits);


        /// <summary>
        /// A plain auto-property: it is stored rather than derived and raises no notification.
        /// </summary>
        public long OutstandingBuyUnit { get; set; }

        /// <summary>
        /// Reads return the summed custodian quantities, so custodians holding 300 and 200 give
        /// 500. Writes go to the base property instead, so a value assigned here is not what this
        /// getter returns.
        /// </summary>
        public override decimal Quantity
        {
            get => CustodianHoldingDetails.Sum(custodianHolding => custodianHolding.Quantity);
            set => base.Quantity = value;
        }

        public override decimal StockCost =>
            CustodianHoldingDetails.Sum(custodianHolding => custodianHolding.StockCost);

        /// <summary>
        /// Returns 0 when Symbol or its Market is null. Otherwise, for example, 500 units at a feed
        /// price of 12.4 with an amount conversion of 100 give 62.
        /// </summary>
        public override decimal FeedMarketValue =>
            Symbol?.Market == null ? 0.0m : Quantity * FeedEvaluationPrice / Symbol.Market.AmountConversion;

        public decimal TransferUnits => CustodianHoldingDetails.Sum(custodianHolding => custodianHolding.TransferUnits);

        /// <summary>
        /// Unlike the sums above, these three totals are stored values that callers must assign,
        /// and they raise no notification.
        /// </summary>
        public decimal TotalBaseCurrencyMarketValue { get; set; }

        public decimal TotalBaseCurrencyStockCost { get; set; }

        public decimal TotalBaseCurrencyGainloss { get; set; }

        #endregion

        #region Properties

        public decimal Allocated
        {
            get { return _allocated; }
            set
            {
                _allocated = value;
                OnPropertyChanged("Allocated");
            }
        }
        #region AllocationInTransit
        public decimal AvailableAllocationStock
        {
            get { return _availableAllocationStock; }
            set
            {
                _availableAllocationStock = value;
                OnPropertyChanged("AvailableAllocationStock");
            }
        }

        public decimal AverageCost
        {
            get { return _averageCost; }
            set
            {
                _averageCost = value;
                OnPropertyChanged("AverageCost");
            }
        }

        public decimal AllocationInTransit
        {
            get { return _allocationInTransit; }
            set
            {
                _allocationInTransit = value;
                OnPropertyChanged("AllocationInTransit");
            }
        }
        #endregion

        public decimal DayAllocatedQuantity
        {
            get { return _dayAllocatedQuantity; }
            set
            {
                _dayAllocatedQuantity = value;
                OnPropertyChanged("DayAllocatedQuantity");
            }
        }

        #region DayAllocationInTransit
        public decimal DayAllocationInTransit
        {
            get { return _dayAllocationInTransit; }
            set
            {
                _dayAllocationInTransit = value;
                OnPropertyChanged("DayAllocationInTransit");
            }
        }
        #endregion

        public decimal OutSellUnitsUntillSameDay
        {
            get { return _outSellUnitsUntillSameDay; }
            set
            {
                _outSellUnitsUntillSameDay = value;
                OnPropertyChanged("OutSellUnitsUntillSameDay");
            }
        }

        public decimal OutstandingBuyAmount
        {
            get { return _outstandingBuyAmount; }
            set
            {
                _outstandingBuyAmount = value;
                OnPropertyChanged("OutstandingBuyAmount");
            }
        }

    

        public decimal UbInHolding
        {
            get { return _ubInHolding; }
            set
            {
                _ubInHolding = value;
                OnPropertyChanged("UbInHolding");
            }
        }

        public decimal UbOutHolding
        {
            get { return _ubOutHolding; }
            set
            {
                _ubOutHolding = value;
                OnPropertyChanged("UbOutHolding");
            }
        }

        #region UnsettelledSellUnits
        public decimal UnsettelledSellUnits
        {
            get { return _unsettelledSellUnits; }
            set
            {
                _unsettelledSellUnits = value;
                OnPropertyChanged("UnsettelledSellUnits");
            }
        }
        #endregion

        public FoxBindingList<CustodianHoldingDetail> CustodianHoldingDetails
        {
            get { return _custodianHoldingDetails; }
            set
            {
                _custodianHoldingDetails = value;
                OnPropertyChanged("CustodianHoldingDetails");
            }
        }

        public decimal LastPrice
        {
            get { return _lastPrice; }
            set
            {
                _lastPrice = value;
                OnPropertyChanged("LastPrice");
            }
        }

        /// <summary>
        /// Reads come from the base property, but writes set the inherited _symbol field directly
        /// and raise only the Symbol notification. HoldingName and FeedMarketValue get no
        /// notification of their own.
        /// </summary>
        public override Symbol Symbol
        {
            get
            {
                return base.Symbol;
            }
            set
            {
                _symbol = value;
                OnPropertyChanged("Symbol");
            }
        }

        /// <summary>
        /// Null when Symbol is null.
        /// </summary>
        public string HoldingName => Symbol?.FullName;


        #region IsOutdated

        private bool _isOutdated;



        /// <summary>
        /// A stored flag with a notifying setter; this type never sets it itself.
        /// </summary>
        public bool IsOutdated
        {
            get { return _isOutdated; }
            set
            {
                _isOutdated = value;
                OnPropertyChanged("IsOutdated");
            }
        }

        #endregion

        #endregion
    }
}

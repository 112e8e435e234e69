/*
 * Holds a portfolio's cash and margin figures, such as account limit, cleared balance, holding
 * value, purchase power, coverage ratio and LTV. Each setter stores the value and raises its own
 * change notification. ClearedBalance and HoldingValue also raise PortfolioValue, because that
 * property is derived from them. AdjustPrices rescales every decimal figure by one factor through
 * these setters, so bound views are notified of each change.
 */
#region

using System;
using VeltaLor.Infrastructure.Models;

#endregion

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    [Serializable]
    public class PortfolioBalance : BaseBusiness
    {
    

    

        #region Fields

        protected decimal _accountLimit;

        protected decimal _adjustedCashPosition;
        protected decimal _adjustedMargin;

        protected decimal _blockedAmount;

        protected decimal _buyAmountInTransit;

        protected decimal _clearedBalance;

      

     
        protected decimal _coverageRatio;

    

        protected decimal _holdingValue;

      
        protected string _linkStatus;

        protected decimal _purchasePower;
        public decimal _lTV;
       

        #endregion

 

        #region Properties

        public decimal AccountLimit
        {
            get { return _accountLimit; }
            set
            {
                _accountLimit = value;
                OnPropertyChanged("AccountLimit");
            }
        }


       
        public decimal AdjustedCashPosition
        {
            get { return _adjustedCashPosition; }
            set
            {
                _adjustedCashPosition = value;
                OnPropertyChanged("AdjustedCashPosition");
            }
        }

        public decimal AdjustedMargin
        {
            get { return _adjustedMargin; }
            set
            {
                _adjustedMargin = value;
                OnPropertyChanged("AdjustedMargin");
            }
        }

        public decimal BlockedAmount
        {
            get { return _blockedAmount; }
            set
            {
                _blockedAmount = value;
                OnPropertyChanged("BlockedAmount");
            }
        }

        public decimal BuyAmountInTransit
        {
            get { return _buyAmountInTransit; }
            set
            {
                _buyAmountInTransit = value;
                OnPropertyChanged("BuyAmountInTransit");
            }
        }

        /// <summary>
        /// Also announces PortfolioValue, which has no field and is recomputed from this value and
        /// HoldingValue.
        /// </summary>
        public decimal ClearedBalance
        {
            get { return _clearedBalance; }
            set
            {
                _clearedBalance = value;
                OnPropertyChanged("ClearedBalance");
                OnPropertyChanged("PortfolioValue");
            }
        }

      
        public decimal CoverageRatio
        {
            get { return _coverageRatio; }
            set
            {
                _coverageRatio = value;
                OnPropertyChanged("CoverageRatio");
            }
        }

       

        /// <summary>
        /// Like ClearedBalance, this also announces PortfolioValue, the other value that sum
        /// depends on.
        /// </summary>
        public decimal HoldingValue
        {
            get { return _holdingValue; }
            set
            {
                _holdingValue = value;
                OnPropertyChanged("HoldingValue");
                OnPropertyChanged("PortfolioValue");
            }
        }

       
        public string LinkStatus
        {
            get { return _linkStatus; }
            set
            {
                _linkStatus = value;
                OnPropertyChanged("LinkStatus");
            }
        }

     
        public decimal PurchasePower
        {
            get { return _purchasePower; }
            set
            {
                _purchasePower = value;
                OnPropertyChanged("PurchasePower");
            }
        }

        public decimal LTV
        {
            get { return _lTV; }
            set
            {
                _lTV = value;
                OnPropertyChanged("LTV");
            }
        }

        #endregion

        #region Derived properties

        /// <summary>
        /// The sum of the two stored values: a cleared balance of 1,000 and a holding value of
        /// 4,000 give 5,000. Views learn of changes only through the notifications the two setters
        /// raise.
        /// </summary>
        public decimal PortfolioValue => ClearedBalance + HoldingValue;

        #endregion

        /// <summary>
        /// Multiplies all ten decimal figures by the same factor, ratios included, and leaves
        /// LinkStatus unchanged. With a factor of 3.75, a cleared balance of 1,000 becomes 3,750. A
        /// factor of 0 sets every figure to zero, and calling twice applies the factor twice. Each
        /// step goes through a setter, so PortfolioValue is announced twice.
        /// </summary>
        public void AdjustPrices(decimal rateConversion)
        {
            AccountLimit *= rateConversion;
            AdjustedCashPosition *= rateConversion;
            AdjustedMargin *= rateConversion;
            BlockedAmount *= rateConversion;
            BuyAmountInTransit *= rateConversion;
            ClearedBalance *= rateConversion;
            CoverageRatio *= rateConversion;
            HoldingValue *= rateConversion;
            PurchasePower *= rateConversion;
            LTV *= rateConversion;
        }
    }
}

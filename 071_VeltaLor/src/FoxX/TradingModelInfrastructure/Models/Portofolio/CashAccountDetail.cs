/*
 * Holds the balances and link details of one cash account line: the account number, currency and a
 * group with Arabic and Latin names. It also holds decimal figures such as limits, balances,
 * in-transit, upcoming and unsettled amounts, coverage, holding value and purchase power. Every
 * setter stores its value as given, with no range checks, and raises a change notification named
 * after the property rather than the field. ID comes from CashAccountNumber, and GroupName comes
 * from the two group names according to the current localization.
 */
using System;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    [Serializable]
    public class CashAccountDetail : BaseBusiness
    {
      #region Member Variables

        /// <summary>
        /// Backs CashAccountNumber, which the ID getter also returns.
        /// </summary>
        protected string _cashAccountID;
        protected string _currencyID;
        protected int _groupID;
        private string _groupArabicName;
        private string _groupLatinName;
        protected decimal _accountLimit;
        protected decimal _adjustedCashPosition;
        protected decimal _adjustedMargin;
        protected decimal _blockedAmount;
        protected decimal _buyAmountInTransit;
        protected decimal _clearBalance;
        /// <summary>
        /// These four fields are public, so assigning them directly skips the change notification
        /// that their properties raise, and bound views will not refresh.
        /// </summary>
        public decimal _inTransitAmount;
        public decimal _t1UpcomingCash;
        public decimal _t2UpcomingCash;
        public decimal _OtherUpcoming;
        protected decimal _buyUnsettled;
        protected decimal _sellUnsettled;
        protected decimal _coverageRatio;
        protected decimal _holdingValue;
        protected string _linkStatus;
        protected decimal _purchasePower;
        #endregion

        #region Properties
        /// <summary>
        /// Only the getter is overridden here, and it returns CashAccountNumber, so the account
        /// number acts as this object's ID.
        /// </summary>
        public override string ID
        {
            get
            {
                return this.CashAccountNumber;
            }
        }
        /// <summary>
        /// CashAccount and Currency are auto-properties, so assigning them raises no change
        /// notification, unlike the string properties such as CashAccountNumber and CurrencyID.
        /// </summary>
        public CashAccount CashAccount
        {
            get;
            set;
        }
        public string CashAccountNumber
        {
            get{ return  _cashAccountID; }
            set
            {
                _cashAccountID = value;
                OnPropertyChanged("CashAccountNumber");
            }
        }

        public Currency Currency
        {
            get;
            set;
        }

        public string CurrencyID
        {
            get{ return  _currencyID; }
            set
            {
                _currencyID = value;
                OnPropertyChanged("CurrencyID");
            }
        }

        public int GroupID { 
            get { return _groupID; }
            set
            {
                _groupID = value;
                OnPropertyChanged("GroupID");
            }

        }

        public string GroupArabicName
        {
            get { return _groupArabicName; }
            set
            {
                _groupArabicName = value;
                OnPropertyChanged("GroupArabicName");
                // GroupName is computed from this field, so it is notified as well. The
                // GroupLatinName setter does the same.
                OnPropertyChanged("GroupName");
            }
        }

        public string GroupLatinName
        {
            get { return _groupLatinName; }
            set
            {
                _groupLatinName = value;
                OnPropertyChanged("GroupLatinName");
                OnPropertyChanged("GroupName");
            }
        }

        public string GroupName
        {
            get {
                // The name is chosen by the localization's IsEnglish flag each time it is read:
                // the Latin name when English is active, otherwise the Arabic name.
                return (InfrastructureFacade.Instance.Localization.IsEnglish) ? _groupLatinName : _groupArabicName;
            }
        }

        public decimal AccountLimit
        {
            get{ return  _accountLimit; }
            set
            {
                _accountLimit = value;
                OnPropertyChanged("AccountLimit");
            }
        }

        public decimal AdjustedCashPosition
        {
            get{ return  _adjustedCashPosition; }
            set
            {
                _adjustedCashPosition = value;
                OnPropertyChanged("AdjustedCashPosition");
            }
        }

        public decimal AdjustedMargin
        {
            get{ return  _adjustedMargin; }
            set
            {
                _adjustedMargin = value;
                OnPropertyChanged("AdjustedMargin");
            }
        }

        /// <summary>
        /// The public name differs from the field (_blockedAmount), and the notification uses the
        /// public name because that is the name bindings listen for.
        /// </summary>
        public decimal BlockBalance
        {
            get{ return  _blockedAmount; }
            set
            {
                _blockedAmount = value;
                OnPropertyChanged("BlockBalance");
            }
        }

        public decimal BuyInTransit
        {
            get{ return  _buyAmountInTransit; }
            set
            {
                _buyAmountInTransit = value;
                OnPropertyChanged("BuyInTransit");
            }
        }

        public decimal ClearBalance
        {
            get{ return  _clearBalance; }
            set
            {
                _clearBalance = value;
                OnPropertyChanged("ClearBalance");
            }
        }

        /// <summary>
        /// Bindings and notification strings must use the lower-case property names as they stand:
        /// inTransitAmount, t1UpcomingCash and t2UpcomingCash.
        /// </summary>
        public decimal inTransitAmount {
            get { return  _inTransitAmount; }
            set
            {
                _inTransitAmount = value;
                OnPropertyChanged("inTransitAmount");
            }
        }

        public decimal t1UpcomingCash
        {
            get { return  _t1UpcomingCash; }
            set
            {
                _t1UpcomingCash = value;
                OnPropertyChanged("t1UpcomingCash");
            }
        }

        public decimal t2UpcomingCash
        {
            get { return  _t2UpcomingCash; }
            set
            {
                _t2UpcomingCash = value;
                OnPropertyChanged("t2UpcomingCash");
            }
        }

        public decimal OtherUpcoming
        {
            get { return  _OtherUpcoming; }
            set
            {
                _OtherUpcoming = value;
                OnPropertyChanged("OtherUpcoming");
            }
        }


        /// <summary>
        /// Buy and sell unsettled amounts are stored separately. Nothing here nets them against
        /// each other or against ClearBalance.
        /// </summary>
        public decimal BuyUnsettled
        {
            get{ return  _buyUnsettled; }
            set
            {
                _buyUnsettled = value;
                OnPropertyChanged("BuyUnsettled");
            }
        }

        public decimal SellUnsettled
        {
            get{ return  _sellUnsettled; }
            set
            {
                _sellUnsettled = value;
                OnPropertyChanged("SellUnsettled");
            }
        }

        /// <summary>
        /// Backed by _coverageRatio, but notified as "Cover" to match the property name.
        /// </summary>
        public decimal Cover
        {
            get{ return  _coverageRatio; }
            set
            {
                _coverageRatio = value;
                OnPropertyChanged("Cover");
            }
        }

        public decimal HoldingValue
        {
            get{ return  _holdingValue; }
            set
            {
                _holdingValue = value;
                OnPropertyChanged("HoldingValue");
            }
        }

        /// <summary>
        /// The setter accepts any string, including null.
        /// </summary>
        public  string LinkStatus
        {
            get{ return  _linkStatus; }
            set
            {
                _linkStatus = value;
                OnPropertyChanged("LinkStatus");
            }
        }

        public decimal PurchasePower
        {
            get{ return  _purchasePower; }
            set
            {
                _purchasePower = value;
                OnPropertyChanged("PurchasePower");
            }
        }

        /// <summary>
        /// These overrides store into the base class's name fields and raise notifications for the
        /// full names only.
        /// </summary>
        public override string ArabicFullName
        {
            get { return _arabicFullName; }
            set
            {
                _arabicFullName = value;
                OnPropertyChanged("ArabicFullName");
            }
        }

        public override string EnglishFullName
        {
            get { return _englishFullName; }
            set
            {
                _englishFullName = value;
                OnPropertyChanged("EnglishFullName");
            }
        }
        #endregion
    }
}

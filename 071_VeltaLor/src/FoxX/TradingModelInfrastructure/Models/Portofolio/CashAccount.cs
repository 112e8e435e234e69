/*
 * Describes a cash account with an ID, names, an account type and a currency, and each setter
 * raises a change notification. IdWithCurrency caches its text, and the ID and Currency setters
 * clear that cache so the label follows the latest ID and currency.
 */
using System;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    [Serializable]
    public class CashAccount : BaseBusiness
    {
      #region Member Variables
        protected string _cashType;
        protected AccountType _cashAccountType;
        protected Currency _currency;
        string _idWithCurrency;
        #endregion

        #region Properties
        public override string ID
        {
            get { return _id; }
            set
            {
                _id = value;
                // Clearing the cache makes the next IdWithCurrency read rebuild the label with the
                // new ID.
                _idWithCurrency = null;
                OnPropertyChanged("ID");
            }
        }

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

        /// <summary>
        /// Returns the Type object for AccountType, which is the same for every instance.
        /// </summary>
        public Type AccountTypeType
        {
            get { return typeof(AccountType); }
        }
        public AccountType CashAccountType
        {
            get { return _cashAccountType; }
            set
            {
                _cashAccountType = value;
                OnPropertyChanged("CashAccountType");
            }
        }
        public Currency Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
                _idWithCurrency = null;
                OnPropertyChanged("Currency");
            }
        }
        public string IdWithCurrency
        {
            get
            {
                // The label is built on the first read after the cache is cleared. For example, ID
                // "1001" with currency short name "USD" gives "1001 USD". Currency must be
                // non-null at that point, and only the ID and Currency setters clear the cache.
                if (string.IsNullOrEmpty(_idWithCurrency))
                {
                    _idWithCurrency = ID + " " + this.Currency.ShortName;
                }
                return _idWithCurrency;
            }
        }
        public string IdWithNameWithCurrency
        {
            get
            {
                // This value is not cached. For example, ID "1001", Name "Main" and short name
                // "USD" give "1001 , Main , USD", and an empty Name drops the middle part to give
                // "1001 , USD".
                return this.ID + (string.IsNullOrEmpty(Name) ? "" : " , " + Name)+" , "+this.Currency.ShortName;
            }
        }
        #endregion
    }
}

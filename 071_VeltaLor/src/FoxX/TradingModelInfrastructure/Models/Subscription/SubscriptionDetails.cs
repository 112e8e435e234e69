/*
 * Holds one subscription entry: client ID and names, portfolio, account narratives, symbol,
 * status, quantity, market, subscription number, date and a fund clearance amount, with each
 * setter raising a change notification. ClientName and SubscriptionTime are derived for display,
 * and ToString builds a localized multi-line summary from module resources.
 * CopySubscriptionDetails copies these properties between instances and also backs Clone. Equality
 * and hashing rely on ObjectHashCode from the base class rather than on the stored data.
 */
using System;
using VeltaLor.Infrastructure;
using System.Globalization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;





namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Subscription
{
    [Serializable]
    public class SubscriptionDetails : BaseBusiness
    {
        #region Member Variables

        /// <summary>
        /// The resource set name passed to every lookup in RetrieveResourceValue.
        /// </summary>
        private const string ModuleResx = "VeltaLor.FoxX.TradingModelInfrastructure.Properties.Resources";
        protected string _clientID;
        protected string _arabicClientName;
        protected string _latinClientName;
        protected Portfolio _portfolio;
        protected string _accountArabicNarrative;
        protected string _accountEnglishNarrative;
        protected Symbol _symbol;
        protected SubscriptionStatus _subscriptionStatus;
        protected long _quantity;
        protected MarketModel _market;
        protected string _subscriptionNumber;
        protected DateTime? _subscriptionDate;
         /// <summary>
         /// Kept as a string, so no numeric formatting or checks apply to it.
         /// </summary>
         string _fundClearanceAmount;
        #endregion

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

        public string ClientName
        {
            get
            {
                // Decided from the current UI culture on each read. An "en" culture such as en-US
                // gives the Latin name, and any other culture gives the Arabic name.
                if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
                {
                    return _latinClientName;
                }

                return _arabicClientName;
            }
        }

        public string ArabicClientName
        {
            get { return _arabicClientName; }
            set
            {
                _arabicClientName = value;
                OnPropertyChanged("ArabicClientName");
            }
        }

        public string LatinClientName
        {
            get { return _latinClientName; }
            set
            {
                _latinClientName = value;
                OnPropertyChanged("LatinClientName");
            }
        }

        public Portfolio Portfolio
        {
            get { return _portfolio; }
            set
            {
                _portfolio = value;
                OnPropertyChanged("Portfolio");
            }
        }
        public string AccountArabicNarrative
        {
            get { return _accountArabicNarrative; }
            set
            {
                _accountArabicNarrative = value;
                OnPropertyChanged("AccountArabicNarrative");
            }
        }


        public string AccountEnglishNarrative
        {
            get { return _accountEnglishNarrative; }
            set
            {
                _accountEnglishNarrative = value;
                OnPropertyChanged("AccountEnglishNarrative");
            }
        }
        

        public Symbol Symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                OnPropertyChanged("Symbol");
            }
        }

        public SubscriptionStatus SubscriptionStatus
        {
            get { return _subscriptionStatus; }
            set
            {
                _subscriptionStatus = value;
                OnPropertyChanged("SubscriptionStatus");
            }
        }

        public long Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }

        public MarketModel Market
        {
            get { return _market; }
            set
            {
                _market = value;
                OnPropertyChanged("Market");
            }
        }

        public string SubscriptionNumber
        {
            get { return _subscriptionNumber; }
            set
            {
                _subscriptionNumber = value;
                OnPropertyChanged("SubscriptionNumber");
            }
        }

        public string SubscriptionTime
        {
            get
            {
                // Formats only the time part, for example 14:05:09 for a date at 2:05:09 PM. A
                // null SubscriptionDate formats as an empty string.
                return string.Format("{0:HH:mm:ss}", SubscriptionDate);
            }
        }

        public DateTime? SubscriptionDate
        {
            get { return _subscriptionDate; }
            set
            {
                _subscriptionDate = value;
                OnPropertyChanged("SubscriptionDate");
                // SubscriptionTime is derived from the date, so it is notified together with it.
                OnPropertyChanged("SubscriptionTime");
            }
        }

        public String FundClearanceAmount
        {
            get { return _fundClearanceAmount; }
            set
            {
                _fundClearanceAmount= value;
                OnPropertyChanged("FundClearanceAmount");
            }
        }
        #endregion


        #region Static Methodes
        public static void CopySubscriptionDetails(SubscriptionDetails subscriptionDetails, SubscriptionDetails subscriptionToUpdate)
        {
            // Does nothing when either argument is null.
            if (subscriptionToUpdate == null || subscriptionDetails == null)
            {
                return;
            }

            // Copies through the setters, so the target raises one notification per property. The
            // same Portfolio, Symbol and Market values are assigned to the target. Base members
            // such as ID and the names are not copied by this method.
            subscriptionToUpdate.ClientID = subscriptionDetails.ClientID;
            subscriptionToUpdate.ArabicClientName = subscriptionDetails.ArabicClientName;
            subscriptionToUpdate.LatinClientName = subscriptionDetails.LatinClientName;
            subscriptionToUpdate.Portfolio = subscriptionDetails.Portfolio;
            subscriptionToUpdate.AccountArabicNarrative = subscriptionDetails.AccountArabicNarrative;
            subscriptionToUpdate.AccountEnglishNarrative = subscriptionDetails.AccountEnglishNarrative;
            subscriptionToUpdate.Symbol = subscriptionDetails.Symbol;
            subscriptionToUpdate.SubscriptionStatus = subscriptionDetails.SubscriptionStatus;
            subscriptionToUpdate.SubscriptionNumber = subscriptionDetails.SubscriptionNumber;
            subscriptionToUpdate.Market = subscriptionDetails.Market;
            subscriptionToUpdate.Quantity = subscriptionDetails.Quantity;
            subscriptionToUpdate.SubscriptionDate = subscriptionDetails.SubscriptionDate;
            subscriptionToUpdate.FundClearanceAmount = subscriptionDetails.FundClearanceAmount;
       }
        #endregion

        #region Methodes

        string RetrieveResourceValue(string resourceKey)
        {
            // Looks the key up in the ModuleResx resource set through the localization service,
            // passing null as the third argument.
            return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResx, resourceKey, null);
        }

        public override string ToString()
        {

            string val = RetrieveResourceValue("subscribe") + "..\n";
            // Quantity is a long, whose text is never empty, so the quantity line is always added.
            // {0:n0} groups digits with no decimals, so 1500 becomes "1,500" under an English
            // culture.
            if (!string.IsNullOrEmpty(Quantity.ToString()))
            {
                val += RetrieveResourceValue("Quantity") + ": " + string.Format("{0:n0}", Quantity) + "\n";
            }

            // The symbol line appears only when a symbol with a non-empty FullName is set.
            if (Symbol != null && !string.IsNullOrEmpty(Symbol.FullName))
            {
                val += RetrieveResourceValue("ID")  + ": " + Symbol.FullName + "\n";
            }

            if (Portfolio != null)
            {
                // The portfolio line has no trailing newline, so it ends the text. With no
                // portfolio, the text ends with the newline of the last line added.
                val += RetrieveResourceValue("portfolio") + ": " + Portfolio.IdWithName;
            }

            return val;
        }


        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
        }

        #region Overridden Methodes

        public override int GetHashCode()
        {
            // ObjectHashCode comes from the base class, and Equals below compares these values.
            return ObjectHashCode;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Two objects are equal only when both are SubscriptionDetails and their
            // ObjectHashCode values match. The subscription data itself is not compared.
            return obj is SubscriptionDetails && GetHashCode() == (obj as SubscriptionDetails).GetHashCode();
        }

        public override object Clone()
        {
            // The base clone is filled by CopySubscriptionDetails. If the base clone is not a
            // SubscriptionDetails, the cast gives null, the copy does nothing and null is
            // returned.
            var clone = base.Clone() as SubscriptionDetails;
            CopySubscriptionDetails(this, clone);
            return clone;
        }
        #endregion



        #endregion
    }
}

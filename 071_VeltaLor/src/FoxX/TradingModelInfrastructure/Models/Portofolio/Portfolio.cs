/*
 * Represents a client portfolio: its names, currency and custodian type, its cash and market
 * accounts, a balance object and per-symbol holding details. The constructor takes a Unity
 * container, uses it once to resolve the PortfolioBalance and creates empty account and holding
 * lists; CashAccountDetails stays null until it is set. The portfolio totals are summed over the
 * holding details each time they are read, and each holding in turn sums its custodian details, so
 * the totals raise no change notification of their own. CopyPortfolio moves one portfolio's fields
 * into an existing instance and shares the collection references instead of copying their items.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;

#endregion

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    [Serializable]
    public class Portfolio : BaseBusiness
    {
        #region Fields

        /// <summary>
        /// The _cash accounts
        /// </summary>
        protected BindingList<CashAccount> _cashAccounts;

        /// <summary>
        /// The _market accounts
        /// </summary>
        protected BindingList<MarketAccount> _marketAccounts;

        protected PortfolioBalance _portfolioBalance;
        protected System.Collections.ObjectModel.ObservableCollection<CashAccountDetail> _cashAccountDetails;
        protected FoxBindingList<PortfolioHoldingDetail> _portfolioHoldingDetails;
        private string _status;
        private CustodianType _custodianType;
        /// <summary>
        /// Marked NonSerialized, so a deserialized portfolio holds null here. It is read only in
        /// the constructor.
        /// </summary>
        [NonSerialized] private IUnityContainer _container;
        private Currency _currency;


        #endregion

        #region Properties


        /// <summary>
        /// Returns the Type object of the CustodianType enum, not the portfolio's current custodian
        /// type value.
        /// </summary>
        public Type CustodianTypeType => typeof(CustodianType);


        public bool IsActive { get; set; }

        public DateTime PortfolioPosiningLastUpdateTime { get; set; }
        public string ClientId { get; set; }
        public string CategoryEnglishName { get; set; }
        public string CategoryArabicName { get; set; }

        /// <summary>
        /// Chooses the English or Arabic category name from the localization service's IsEnglish
        /// flag on every read. No notification is raised when the language changes.
        /// </summary>
        public string CategoryName
        {
            get
            {
                var localizationService = InfrastructureFacade.Instance.Localization;
                return localizationService.IsEnglish ? CategoryEnglishName : CategoryArabicName;
            }
        }


        #region CustodianType

        public CustodianType CustodianType
        {
            get { return _custodianType; }
            set
            {
                _custodianType = value;
                OnPropertyChanged("CustodianType");
            }
        }

        #endregion

        /// <summary>
        /// Initialized here, so PortfolioSymbols is non-null on a new instance unless a caller
        /// assigns null.
        /// </summary>
        private BindingList<Symbol> _portfolioSymbols = new BindingList<Symbol>();

        #endregion

        #region constructor

        /// <summary>
        /// The container must be able to resolve PortfolioBalance, because the balance is resolved
        /// here during construction. The lists are assigned through their properties, so each
        /// assignment also raises its change notification.
        /// </summary>
        public Portfolio(IUnityContainer container)
        {
            _container = container;
            CashAccounts = new BindingList<CashAccount>();
            MarketAccounts = new BindingList<MarketAccount>();
            PortfolioBalance = _container.Resolve<PortfolioBalance>();
            PortfolioHoldingDetails = new FoxBindingList<PortfolioHoldingDetail>(null);
        }

        #endregion


        /// <summary>
        /// Passing the base comparison is not enough: the two ClientId strings must also match for
        /// the portfolios to be equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj) && ClientId == ((Portfolio)obj).ClientId;
        }

        /// <summary>
        /// Falls back from IdWithName to FullName and then to an empty string, so the result is
        /// never null.
        /// </summary>
        public override string ToString()
        {
            return (IdWithName ?? FullName) ?? string.Empty;
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public override string ID
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("ID");
            }
        }

        /// <summary>
        /// Setting the full name also raises ArabicShortName, because the short name only reads and
        /// writes the full name.
        /// </summary>
        public override string ArabicFullName
        {
            get { return _arabicFullName; }
            set
            {
                _arabicFullName = value;
                OnPropertyChanged("ArabicFullName");
                OnPropertyChanged("ArabicShortName");
            }
        }

        public override string ArabicShortName
        {
            get { return ArabicFullName; }
            set { ArabicFullName = value; }
        }

        /// <summary>
        /// The English short name mirrors the full name in the same way, so both notifications are
        /// raised.
        /// </summary>
        public override string EnglishFullName
        {
            get { return _englishFullName; }
            set
            {
                _englishFullName = value;
                OnPropertyChanged("EnglishFullName");
                OnPropertyChanged("EnglishShortName");
            }
        }

        public Currency Currency
        {
            get => _currency;
            set
            {
                _currency = value;
                OnPropertyChanged("Currency");
            }
        }

        public override string EnglishShortName
        {
            get { return EnglishFullName; }
            set { EnglishFullName = value; }
        }


        #region Cash Accounts

        public BindingList<CashAccount> CashAccounts
        {
            get { return _cashAccounts; }
            set
            {
                _cashAccounts = value;
                OnPropertyChanged("CashAccounts");
            }
        }

        #endregion

        #region Market Accounts

        public BindingList<MarketAccount> MarketAccounts
        {
            get { return _marketAccounts; }
            set
            {
                _marketAccounts = value;
                OnPropertyChanged("MarketAccounts");
            }
        }

        #endregion


        public PortfolioBalance PortfolioBalance
        {
            get { return _portfolioBalance; }
            set
            {
                _portfolioBalance = value;
                OnPropertyChanged("PortfolioBalance");
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<CashAccountDetail> CashAccountDetails
        {
            get { return _cashAccountDetails; }
            set
            {
                _cashAccountDetails = value;
                OnPropertyChanged("CashAccountDetails");
            }
        }

        public FoxBindingList<PortfolioHoldingDetail> PortfolioHoldingDetails
        {
            get { return _portfolioHoldingDetails; }
            set
            {
                _portfolioHoldingDetails = value;
                OnPropertyChanged("PortfolioHoldingDetails");
            }
        }


        /// <summary>
        /// Each holding's base-currency value is itself a sum over its custodian details. For two
        /// holdings whose custodians hold 100 + 50 and 30, this returns 180; an empty list gives 0.
        /// </summary>
        public decimal TotalBaseCurrencyMarketValue =>
            PortfolioHoldingDetails.Sum(holdingsDetails => holdingsDetails.BaseCurrencyMarketValue);

        public decimal TotalBaseCurrencyStockCost =>
            PortfolioHoldingDetails.Sum(holdingsDetails => holdingsDetails.BaseCurrencyStockCost);

        public decimal TotalBaseCurrencyGainloss =>
            PortfolioHoldingDetails.Sum(holdingsDetails => holdingsDetails.BaseCurrencyGainloss);

        /// <summary>
        /// The feed totals add up the holdings' feed-priced values in the same way, separately from
        /// the stored base-currency figures.
        /// </summary>
        public decimal FeedTotalBaseCurrencyMarketValue =>
            PortfolioHoldingDetails.Sum(holdingsDetails => holdingsDetails.FeedBaseCurrencyMarketValue);

        public decimal FeedTotalBaseCurrencyGainloss =>
            PortfolioHoldingDetails.Sum(holdingsDetails => holdingsDetails.FeedBaseCurrencyGainloss);

        public BindingList<Symbol> PortfolioSymbols
        {
            get
            {
                return _portfolioSymbols;
            }
            set
            {
                _portfolioSymbols = value;
                OnPropertyChanged("PortfolioSymbols");
            }
        }

        /// <summary>
        /// Setting the status also sets IsActive. Null, empty or "A" in any letter case gives true,
        /// so "a" is active and "I" is inactive. Neither property raises a change notification
        /// here.
        /// </summary>
        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                IsActive = string.IsNullOrEmpty(value) || "A".Equals(value.ToUpper());
            }
        }

        /// <summary>
        /// Returns without doing anything if either argument is null. Collections are assigned by
        /// reference, so both portfolios then share the same list objects. A null collection on the
        /// source leaves the target's own list in place.
        /// </summary>
        public static void CopyPortfolio(Portfolio portfolio, Portfolio portfolioToUpdate)
        {
            if (portfolioToUpdate == null || portfolio == null) return;
            portfolioToUpdate.ArabicFullName = portfolio.ArabicFullName;
            // The short-name setter writes the full name, so this assigns the same value a second
            // time. The English pair below works the same way.
            portfolioToUpdate.ArabicShortName = portfolio.ArabicShortName;
            if (portfolio.CashAccounts != null)
                portfolioToUpdate.CashAccounts = portfolio.CashAccounts;
            portfolioToUpdate.Currency = portfolio.Currency;
            portfolioToUpdate.CustodianType = portfolio.CustodianType;
            portfolioToUpdate.EnglishFullName = portfolio.EnglishFullName;
            portfolioToUpdate.EnglishShortName = portfolio.EnglishShortName;
            portfolioToUpdate.HideID = portfolio.HideID;
            portfolioToUpdate.ID = portfolio.ID;
            portfolioToUpdate.ClientId = portfolio.ClientId;
            portfolioToUpdate.IdCanBeInt = portfolio.IdCanBeInt;
            if (portfolio.MarketAccounts != null)
                portfolioToUpdate.MarketAccounts = portfolio.MarketAccounts;
            // Cash account details are taken only when the target has none yet, so details the
            // target already holds are never replaced.
            if (portfolio.CashAccountDetails != null && portfolioToUpdate.CashAccountDetails == null)
                portfolioToUpdate.CashAccountDetails = portfolio.CashAccountDetails;
            portfolioToUpdate.PortfolioPosiningLastUpdateTime = portfolio.PortfolioPosiningLastUpdateTime;
            if (portfolio.PortfolioSymbols != null)
                portfolioToUpdate.PortfolioSymbols = portfolio.PortfolioSymbols;
            // IsActive is copied directly rather than derived from Status, and Status is not
            // copied. PortfolioBalance, PortfolioHoldingDetails and the category names are also
            // left untouched.
            portfolioToUpdate.IsActive = portfolio.IsActive;
        }
    }
}

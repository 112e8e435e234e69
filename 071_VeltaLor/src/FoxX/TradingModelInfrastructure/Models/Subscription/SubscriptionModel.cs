/*
 * Holds subscription filter criteria: client, portfolio, symbol, market, a date range, a
 * subscription number and a status. Setting Portfolio, Symbol or MarketModel also sets the
 * matching ID. The date setters clamp values so that FromDate stays no later than ToDate and
 * neither goes past now, which makes the order of assignments matter. Clone and Equals cover all
 * of these members, and SetFromAndToDates sets both dates without clamping.
 */
using System;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Subscription
{
    [Serializable]
    public class SubscriptionModel : BaseBusiness
    {
        string _clientId;
        string _portfolioID;
        Portfolio _portfolio;
        /// <summary>
        /// Symbol and MarketModel are not serialized. After deserialization they are null, while
        /// SymbolId and MarketId keep their values in their auto-property fields.
        /// </summary>
        [NonSerialized]
        Symbol _symbol;
        [NonSerialized]
        MarketModel _marketModel;
        DateTime _fromDate;
        DateTime _toDate;
        string _subscriptionNumber;
        SubscriptionStatus _subscriptionStatus;
       
        public string ClientId
        {
            get { return _clientId; }
            set { _clientId = value; OnPropertyChanged("ClientId"); }
        }
        public string PortfolioID
        {
            get { return _portfolioID; }
            set { _portfolioID = value; OnPropertyChanged("PortfolioID"); }
        }
        public Portfolio Portfolio
        {
            get { return _portfolio; }
            set
            {
                _portfolio = value;
                OnPropertyChanged("Portfolio");
                // A null portfolio gives an empty PortfolioID. The Portfolio notification fires
                // before the PortfolioID one.
                PortfolioID = Portfolio == null ? string.Empty : Portfolio.ID;
            }
        }
        public Symbol Symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                OnPropertyChanged("Symbol");
                SymbolId = value == null ? string.Empty : value.ID;
            }
        }
        public string SymbolId { get; set; }
        public MarketModel MarketModel
        {
            get { return _marketModel; }
            set
            {
                _marketModel = value;
                OnPropertyChanged("MarketModel");
                MarketId = value == null ? string.Empty : value.ID;
            }
        }
        public string MarketId { get; set; }
        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                // Compares against the current ToDate, so set ToDate first: while ToDate is still
                // at its default, any later FromDate collapses to it. For example, with ToDate
                // yesterday, setting FromDate to tomorrow gives FromDate equal to yesterday.
                if (value > ToDate || value > DateTime.Now)
                {
                    _fromDate = ToDate;
                }

                else
                    _fromDate = value;

                
                    base.OnPropertyChanged("FromDate");
            }
        }
        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                // Values below Constants.DataMinDate become that minimum, and a value between
                // FromDate and now is kept. Anything else, whether before FromDate or in the
                // future, becomes DateTime.Now. For example, with FromDate three days ago, setting
                // ToDate to five days ago yields now.
                if (value < Constants.DataMinDate)
                {
                    _toDate = Constants.DataMinDate;
                }

                else if ((value >= FromDate) && (value <= DateTime.Now))
                {
                    _toDate = value;
                }
                else
                    _toDate = DateTime.Now;

                base.OnPropertyChanged("ToDate");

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

        public SubscriptionStatus SubscriptionStatus
        {
            get { return _subscriptionStatus; }
            set
            {
                _subscriptionStatus = value;
                OnPropertyChanged("SubscriptionStatus");
            }
        }

        public override object Clone()
        {
            // Initializers run in the listed order. ToDate comes before FromDate so the clamping
            // keeps the range. SymbolId and PortfolioID follow Symbol and Portfolio, so the copied
            // IDs overwrite the ones the setters derived. MarketId is assigned before MarketModel,
            // so MarketModel's setter replaces it with the model's ID.
            return new SubscriptionModel
            {
                ToDate = ToDate,
                FromDate = FromDate,
                SubscriptionNumber = SubscriptionNumber,
                Symbol = Symbol,
                SubscriptionStatus = SubscriptionStatus,
                Portfolio = Portfolio,
                ClientId = ClientId,
                SymbolId = SymbolId,
                PortfolioID = PortfolioID,
                MarketId = MarketId,
                MarketModel=MarketModel,
                ID = ID,
                ArabicFullName = ArabicFullName,
                ArabicShortName = ArabicShortName,
                EnglishFullName = EnglishFullName,
                EnglishShortName = EnglishShortName
            };
        }

        public override bool Equals(object obj)
        {
            // Returns false for null or any other type. Otherwise every name, date, ID, reference
            // member and status must match, with reference members compared using !=.
            if (!(obj is SubscriptionModel))
            {
                return false;
            }

            var compObj = obj as SubscriptionModel;

            if (compObj.ArabicFullName != this.ArabicFullName) {
                return false;
            }
            if (compObj.ArabicShortName != this.ArabicShortName) {
                return false;
            }
            if (compObj.EnglishFullName != this.EnglishFullName) {
                return false;
            }

            if (compObj.EnglishShortName != this.EnglishShortName) {
                return false;
            }
              if (compObj.FromDate != this.FromDate) {
                return false;
            }
            if (compObj.ID != this.ID) {
                return false;
            }

            if (compObj.MarketModel != this.MarketModel) {
                return false;
            }
            if (compObj.Name != this.Name) {
                return false;
            }
            if (compObj.SubscriptionNumber != this.SubscriptionNumber) {
                return false;
            }
               if (compObj.SubscriptionStatus != this.SubscriptionStatus) {
                return false;
            }
              if (compObj.PortfolioID != this.PortfolioID) {
                return false;
            }
             if (compObj.Portfolio != this.Portfolio) {
                return false;
            }

            if (compObj.Symbol != this.Symbol) {
                return false;
            }

            if (compObj.ToDate != this.ToDate) {
                return false;
            }
            if (compObj.MarketId != this.MarketId) {
                return false;
            }

            if (compObj.SymbolId != this.SymbolId) {
                return false;
            }
             return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public void SetFromAndToDates(DateTime dateTime)
        {
            // Writes the fields directly and skips the clamping in both setters, so both dates can
            // take any value, including a future one that Clone would later clamp to now.
            _fromDate = dateTime;
            _toDate = dateTime;
            base.OnPropertyChanged("FromDate");
            base.OnPropertyChanged("ToDate");
        }
    }
}

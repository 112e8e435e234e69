/*
 * Describes one market account: its number, the investor ID, the market it belongs to and the
 * attached custodians. The constructor starts the custodian list empty, so it stays non-null
 * unless a caller assigns null. Each setter raises a change notification named after its property.
 */
#region

using System;
using System.ComponentModel;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.Models;

#endregion

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio
{
    [Serializable]
    public class MarketAccount : BaseBusiness
    {
        protected BindingList<Custodian> _custodians;

        protected string _marketAccountNumber;
        private string _investorId;
        protected MarketModel _market;

        public MarketAccount()
        {
            _custodians = new BindingList<Custodian>();
        }

        /// <summary>
        /// Assigning replaces the list reference, so changes made later through the old list are
        /// not seen here.
        /// </summary>
        public BindingList<Custodian> Custodians
        {
            get { return _custodians; }
            set
            {
                _custodians = value;
                OnPropertyChanged("Custodians");
            }
        }

        public string MarketAccountNumber
        {
            get { return _marketAccountNumber; }
            set
            {
                _marketAccountNumber = value;
                OnPropertyChanged("MarketAccountNumber");
            }
        }

        public string InvestorId
        {
            get { return _investorId; }
            set
            {
                _investorId = value;
                OnPropertyChanged("InvestorId");
            }
        }

        public MarketModel Market
        {
            get => _market;
            set
            {
                _market = value;
                OnPropertyChanged("Market");
            }
        }
    }
}

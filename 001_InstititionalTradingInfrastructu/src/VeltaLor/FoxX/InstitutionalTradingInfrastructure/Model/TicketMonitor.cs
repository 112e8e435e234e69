using System;
using VeltaLor.FoxX.InstititionalTradingInfrastructure.Model;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model
{
    /// <summary>
    /// The search criteria of the ticket monitor: the fields the available-tickets request and
    /// the monitor's filter are built from.
    /// </summary>
    [Serializable]
    public class TicketMonitor : BaseModel
    {
        private string _ticketNumber;
        private BaseModel _broker;
        private BaseModel _creator;
        private Client _client;
        private Portfolio _portfolio;
        private MarketModel _market;
        private Symbol _symbol;
        private OrderType _defaultOrderType;
        private OrderSideModel _ticketSide;
        private BaseDomainLookup _ticketStatus;
        private TicketStatusGroup _ticketStatusGroup;
        private DateTime? _from;
        private DateTime? _to;
        private bool _isCheckedOustanding;

        public string TicketNumber
        {
            get { return _ticketNumber; }
            set { _ticketNumber = value; OnPropertyChanged("TicketNumber"); }
        }

        public BaseModel Broker
        {
            get { return _broker; }
            set { _broker = value; OnPropertyChanged("Broker"); }
        }

        public BaseModel Creator
        {
            get { return _creator; }
            set { _creator = value; OnPropertyChanged("Creator"); }
        }

        public Client Client
        {
            get { return _client; }
            set { _client = value; OnPropertyChanged("Client"); }
        }

        public Portfolio Portfolio
        {
            get { return _portfolio; }
            set { _portfolio = value; OnPropertyChanged("Portfolio"); }
        }

        public MarketModel Market
        {
            get { return _market; }
            set { _market = value; OnPropertyChanged("Market"); }
        }

        public Symbol Symbol
        {
            get { return _symbol; }
            set { _symbol = value; OnPropertyChanged("Symbol"); }
        }

        public OrderType DefaultOrderType
        {
            get { return _defaultOrderType; }
            set { _defaultOrderType = value; OnPropertyChanged("DefaultOrderType"); }
        }

        public OrderSideModel TicketSide
        {
            get { return _ticketSide; }
            set { _ticketSide = value; OnPropertyChanged("TicketSide"); }
        }

        /// <summary>
        /// The chosen status, or a status group (TicketStatusGroup) standing for all its statuses.
        /// </summary>
        public BaseDomainLookup TicketStatus
        {
            get { return _ticketStatus; }
            set { _ticketStatus = value; OnPropertyChanged("TicketStatus"); }
        }

        public TicketStatusGroup TicketStatusGroup
        {
            get { return _ticketStatusGroup; }
            set { _ticketStatusGroup = value; OnPropertyChanged("TicketStatusGroup"); }
        }

        public DateTime? From
        {
            get { return _from; }
            set { _from = value; OnPropertyChanged("From"); }
        }

        public DateTime? To
        {
            get { return _to; }
            set { _to = value; OnPropertyChanged("To"); }
        }

        public bool IsCheckedOustanding
        {
            get { return _isCheckedOustanding; }
            set { _isCheckedOustanding = value; OnPropertyChanged("IsCheckedOustanding"); }
        }
    }
}

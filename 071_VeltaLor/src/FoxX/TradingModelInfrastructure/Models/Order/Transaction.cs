using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
    
    public class Transaction : BaseBusiness
    {
        #region Fields

        protected decimal _averageProductCost;

        protected string _brokerArabicName;

        protected string _brokerEnglishName;
        private VeltaLor.Infrastructure.Models.BaseModel _broker;
        protected CashAccount _cashAccount;
        
        protected Custodian _custodian;
        
        protected string _deliveryChannel;
        
        
        protected DateTime? _expiryDate;
        
        protected decimal _feesAmount;
        
        private string _clientID;
        
        protected decimal _orderAmount;
        
        protected decimal _price;
        
        protected long _quantity;
        
        protected string _serialNumber;
        
        protected decimal _tradingAmount;
        
        protected DateTime? _transactionDate;
        
        protected TransactionStatus _transactionStatus;
        
        protected TransactionType _transactionType;
        
        private OrderOriginatorDomainLookup _orderOriginatorId;
        private MarketModel _market;


        #endregion

        #region Properties

        /// <summary>
        /// Vat amount resulted from this transaction
        /// </summary>
        public decimal? VatAmount { get; set; }

        /// <summary>
        /// In Vat amount resulted from this transaction
        /// </summary>
        public decimal? InVatAmount { get; set; }

        /// <summary>
        /// Out Vat amount resulted from this transaction
        /// </summary>
        public decimal? OutVatAmount { get; set; }

        
        /// <summary>
        /// Gets the broker type object
        /// </summary>
        public Type BrokerType
        {
            get { return typeof(Broker); }
        }

        /// <summary>
        /// Gets or sets the broker object (network)
        /// </summary>
        public VeltaLor.Infrastructure.Models.BaseModel Broker
        {
            get { return _broker; }
            set { _broker = value; OnPropertyChanged("Broker"); }
        }

		public Transaction(string clientID, MarketModel market)
	    {
		    _clientID = clientID;
            _market = market;
	    }

	    public string ClientID
	    {
		    get { return _clientID; }
		    set { _clientID = value; }
	    }

	    public MarketModel Market
	    {
            get { return _market; }
            set { _market = value; }
	    }

	    /// <summary>
	    /// Gets or sets the AverageProductCost (PM))
	    /// </summary>
	    public decimal AverageProductCost
	    {
	        get { return _averageProductCost; }
	        set
	        {
	            _averageProductCost = value;
	            OnPropertyChanged("AverageProductCost");
	        }
	    }

	    /// <summary>
        /// Gets or sets the BrokerArabicName (PM))
        /// </summary>
        public string BrokerArabicName
        {
            get { return _brokerArabicName; }
            set { _brokerArabicName = value; OnPropertyChanged("BrokerArabicName"); }
        }

        /// <summary>
        /// Gets or sets the BrokerEnglishName (PM))
        /// </summary>
        public string BrokerEnglishName
        {
            get { return _brokerEnglishName; }
            set { _brokerEnglishName = value; OnPropertyChanged("BrokerEnglishName"); }
        }

        /// <summary>
        /// Gets or sets the cash account object
        /// </summary>
        public CashAccount CashAccount
        {
            get { return _cashAccount; }
            set { _cashAccount = value; OnPropertyChanged("CashAccount"); }
        }

        /// <summary>
        /// Gets or sets the custodian (PM))
        /// </summary>
        public Custodian Custodian
        {
            get { return _custodian; }
            set { _custodian = value; OnPropertyChanged("Custodian"); }
        }

        /// <summary>
        /// Gets or sets the DeliveryChannel (PM))
        /// </summary>
        public string DeliveryChannel
        {
            get { return _deliveryChannel; }
            set { _deliveryChannel = value; OnPropertyChanged("DeliveryChannel"); }
        }

        /// <summary>
        /// Gets or sets the ExpiryDate (PM))
        /// </summary>
        public DateTime? ExpiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; OnPropertyChanged("ExpiryDate"); }
        }

        /// <summary>
        /// Gets or sets the FeesAmount (PM))
        /// </summary>
        public decimal FeesAmount
        {
            get { return _feesAmount; }
            set { _feesAmount = value; OnPropertyChanged("FeesAmount"); }
        }

        /// <summary>
        /// Gets or sets the OrderAmount (PM))
        /// </summary>
        public decimal OrderAmount
        {
            get { return _orderAmount; }
            set { _orderAmount = value; OnPropertyChanged("OrderAmount"); }
        }

        /// <summary>
        /// Gets or sets the Price (PM))
        /// </summary>
        public decimal Price
        {
            get { return _price; }
            set { _price = value; OnPropertyChanged("Price"); }
        }

        /// <summary>
        /// Gets or sets the Quantity (PM))
        /// </summary>
        public long Quantity
        {
            get { return _quantity; }
            set { _quantity = value; OnPropertyChanged("Quantity"); }
        }

        /// <summary>
        /// Gets or sets the SerialNumber (PM))
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; OnPropertyChanged("SerialNumber"); }
        }

        /// <summary>
        /// Gets or sets the TradingAmount (PM))
        /// </summary>
        public decimal TradingAmount
        {
            get { return _tradingAmount; }
            set { _tradingAmount = value; OnPropertyChanged("TradingAmount"); }
        }

        /// <summary>
        /// Gets or sets the transaction date
        /// </summary>
        public DateTime? TransactionDate
        {
            get { return _transactionDate; }
            set { _transactionDate = value; OnPropertyChanged("TransactionDate"); }
        }

        /// <summary>
        /// Gets the transaction status type object
        /// </summary>
        public Type TransactionStatusType
        {
            get { return typeof(TransactionStatus); }
        }

        /// <summary>
        /// Gets or sets the transaction status object
        /// </summary>
        public TransactionStatus TransactionStatus
        {
            get { return _transactionStatus; }
            set { _transactionStatus = value; OnPropertyChanged("TransactionStatus"); }
        }

        /// <summary>
        /// Gets the transaction type (buy sell) type object
        /// </summary>
        public Type TransactionTypeType
        {
            get { return typeof(TransactionType); }
        }

        /// <summary>
        /// Gets or sets the transaction type (buy sell) object
        /// </summary>
        public TransactionType TransactionType
        {
            get { return _transactionType; }
            set { _transactionType = value; OnPropertyChanged("TransactionType"); }
        }

        /// <summary>
        /// Gets or sets the OrderOriginatorId
        /// </summary>
        public OrderOriginatorDomainLookup OrderOriginatorId
        {
            get { return _orderOriginatorId; }
            set
            {
                _orderOriginatorId = value;
                OnPropertyChanged("OrderOriginatorId");
            }
        }

        public decimal GainLoss
        {
            get { return OrderAmount - Quantity * AverageProductCost; }
        }
        #endregion
    }
}

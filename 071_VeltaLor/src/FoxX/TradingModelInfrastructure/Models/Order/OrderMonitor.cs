/*
 * Search-criteria model for monitoring orders; each setter stores its value and raises a
 * property-changed notification so bound screens refresh. Setting Portfolio, Symbol or MarketModel
 * also rewrites PortfolioID, SymbolId or MarketId. FromDate and ToDate clamp against each other
 * and the current time, so the order in which they are assigned changes the stored result;
 * SetFromAndToDates writes both dates without that clamping. Clone copies the criteria, and Equals
 * compares them, with lookups and related objects matched by identity.
 */
using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    [Serializable]
    public class OrderMonitor : BaseBusiness
    {
        #region Fields

        private string _clientId;
        private Bank _bank;
        private bool _isCheckedOustanding;
        private VeltaLor.Infrastructure.Models.BaseModel _broker;
        private string _portfolioID;
        private Portfolio _portfolio;
        private DateTime _fromDate;
        private string _orderNumber;
        private string _orderQueryLevel;
        private OrderStatus _orderStatus;
        private OrderStatusGroup _orderStatusGroup;
        private OrderType _orderType;
        /// <summary>
        /// Symbol and market are excluded from serialization, so they come back null after
        /// deserializing. SymbolId and MarketId are auto-properties with no such attribute, so
        /// their backing fields stay in serialization.
        /// </summary>
        [NonSerialized]
        private Symbol _symbol;
        [NonSerialized]
        private MarketModel _marketModel;

        private DateTime _toDate;
        #endregion Fields

        #region Properties

	    public string ClientId
	    {
	        get { return _clientId; }
            set
            {
                _clientId = value; 
                OnPropertyChanged("ClientId");
            }
	    }

        public Bank Bank
        {
            get { return _bank; }
            set { _bank = value; OnPropertyChanged("Bank"); }
        }

	    /// <summary>
	    /// SetFromAndToDates reads this flag to decide whether FromDate opens back to
	    /// DateTime.MinValue. Changing the flag by itself does not touch the dates.
	    /// </summary>
	    public bool IsCheckedOustanding
	    {
	        get { return _isCheckedOustanding; }
            set
            {
                _isCheckedOustanding = value; 
                OnPropertyChanged("IsCheckedOustanding"); 
            }
	    }

	    public BaseModel Broker
	    {
	        get { return _broker; }
            set
            {
                _broker = value;
                OnPropertyChanged("Broker");
            }
	    }

	    public string PortfolioID
	    {
	        get { return _portfolioID; }
            set
            {
                _portfolioID = value; 
                OnPropertyChanged("PortfolioID");
            }
	    }

        public Portfolio Portfolio
        {
            get { return _portfolio; }
            // A null portfolio sets PortfolioID to empty; otherwise PortfolioID takes the
            // portfolio's ID. Because this goes through the PortfolioID setter, a second
            // notification is raised for the ID.
            set { _portfolio = value; OnPropertyChanged("Portfolio"); PortfolioID = (Portfolio == null) ? string.Empty : Portfolio.ID; }
        }

        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                // A new FromDate falls back to the current ToDate when it lies after ToDate or in
                // the future. For example, with ToDate at 10 March, a value of 12 March stores 10
                // March. ToDate starts as DateTime.MinValue, so setting FromDate first on a fresh
                // object stores MinValue.
                if (value > ToDate || value > DateTime.Now)
                    _fromDate = ToDate;

                else
                    _fromDate = value;

                OnPropertyChanged("FromDate");
            }
        }

	    public string OrderNumber
	    {
            get { return _orderNumber; }
            set { _orderNumber = value; OnPropertyChanged("OrderNumber"); }
	    }

	    public string OrderQueryLevel
	    {
            get { return _orderQueryLevel; }
            set { _orderQueryLevel = value; OnPropertyChanged("OrderQueryLevel"); }
	    }

        public OrderStatus OrderStatus
        {
            get { return _orderStatus; }
            set { _orderStatus = value; OnPropertyChanged("OrderStatus"); }
        }

        public OrderStatusGroup OrderStatusGroup
        {
            get { return _orderStatusGroup; }
            set { _orderStatusGroup = value; OnPropertyChanged("OrderStatusGroup"); }
        }

	    public OrderType OrderType
	    {
	        get { return _orderType; }
            set { _orderType = value; OnPropertyChanged("OrderType"); }
	    }

        public Symbol Symbol
        {
            get { return _symbol; }
            // A null symbol clears SymbolId to empty; otherwise SymbolId mirrors the symbol's ID.
            // SymbolId can still be assigned directly afterwards and then differ from Symbol.ID.
            set { _symbol = value; OnPropertyChanged("Symbol"); SymbolId = (value == null) ? string.Empty : value.ID; }
        }

	    /// <summary>
	    /// Unlike the other criteria, SymbolId and MarketId raise no change notification when set.
	    /// </summary>
	    public string SymbolId
	    {
	        get;
	        set;
	    }

        public MarketModel MarketModel
        {
            get { return _marketModel; }
            // This works the same way as Symbol: a null market gives an empty MarketId, and
            // otherwise MarketId is the market's ID.
            set { _marketModel = value; OnPropertyChanged("MarketModel"); MarketId = (value == null) ? string.Empty : value.ID; }
        }

        public string MarketId
	    {
	        get;
	        set;
	    }

        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                // Values before Constants.DataMinDate are raised to it, and values between
                // FromDate and now are kept. Anything else, such as a date before FromDate or in
                // the future, becomes DateTime.Now, time of day included.
                if (value < Constants.DataMinDate)
                    _toDate = Constants.DataMinDate;

                else if (value >= FromDate && value <= DateTime.Now)
                    _toDate = value;
                else
                    _toDate = DateTime.Now;
                OnPropertyChanged("ToDate");
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Clone a prepared OrderMonitor Object
        /// </summary>
        /// <returns>the clone</returns>
        public override object Clone()
        {
            // ToDate is assigned before FromDate because the FromDate setter clamps against
            // ToDate; the other way round, the clone's FromDate would collapse to MinValue.
            // Related objects are shared, not copied. Symbol and Portfolio are set before their
            // IDs, so the copied IDs win. MarketModel is assigned last, so the clone's MarketId
            // comes from MarketModel, empty when it is null.
            return new OrderMonitor { ToDate = ToDate, FromDate = FromDate, OrderNumber = OrderNumber, Symbol = Symbol 
                                    , OrderStatus = OrderStatus, OrderStatusGroup = OrderStatusGroup, OrderType = OrderType
                                    , Portfolio = Portfolio,ClientId = ClientId, Bank = Bank, Broker = Broker 
                                    , SymbolId = SymbolId, PortfolioID = PortfolioID, MarketId = MarketId 
                                    , IsCheckedOustanding = IsCheckedOustanding, OrderQueryLevel =OrderQueryLevel 
                                    , MarketModel = MarketModel };
        }

        /// <summary>
        /// Implement the Equals function
        /// </summary>
        /// <param name="obj">compared object</param>
        /// <returns>the equality result</returns>
        public override bool Equals(object obj)
        {
            // Equality covers the inherited names and ID plus every criterion. Lookups, portfolio,
            // symbol, market, bank and broker must be the very same instances, so equal-valued
            // objects loaded separately compare unequal.
            if (!(obj is OrderMonitor))
                return false;

            OrderMonitor compObj;
            compObj = obj as OrderMonitor;

            if (compObj.ArabicFullName != ArabicFullName)
                return false;

            if (compObj.ArabicShortName != ArabicShortName)
                return false;

            if (compObj.EnglishFullName != EnglishFullName)
                return false;

            if (compObj.EnglishShortName != EnglishShortName)
                return false;

            if (compObj.FromDate != FromDate)
                return false;

            if (compObj.ID != ID)
                return false;

            if (!ReferenceEquals(compObj.MarketModel, MarketModel))
                return false;

            if (compObj.Name != Name)
                return false;

            if (compObj.OrderNumber !=  OrderNumber)
                return false;

	        if (compObj.OrderQueryLevel != OrderQueryLevel)
                return false;            

	        if (!ReferenceEquals(compObj.OrderStatus, OrderStatus))
                return false;                       

	        if (!ReferenceEquals(compObj.OrderStatusGroup,OrderStatusGroup))
                return false;            

	        if (!ReferenceEquals(compObj.OrderType, OrderType))
                return false;            

	        if (compObj.PortfolioID != PortfolioID)
                return false;            

	        if (!ReferenceEquals(compObj.Portfolio,Portfolio))
                return false;            

	        if (!ReferenceEquals(compObj.Symbol, Symbol))
                return false;
	        
            if (compObj.ToDate != ToDate)
	            return false;

	        if (!ReferenceEquals(compObj.Bank, Bank))
	            return false;

	        if (!ReferenceEquals(compObj.Broker, Broker))
	            return false;

	        if (compObj.MarketId != MarketId)
	            return false;

	        if (compObj.SymbolId != SymbolId)
	            return false;

	        return compObj.IsCheckedOustanding == IsCheckedOustanding;
        }

	    /// <summary>
	    /// Overrides the GetHashCode function
	    /// </summary>
	    /// <returns>the hashcode</returns>
	    public override int GetHashCode()
	    {
	        // The hash code is left to the base class rather than built from the criteria that
	        // Equals compares.
	        return base.GetHashCode();
	    }

        /// <summary>
        /// Writes both fields directly, skipping the setters' clamping, then raises both
        /// notifications. When outstanding orders are checked, FromDate becomes DateTime.MinValue
        /// and only ToDate takes dateTime. Otherwise both equal dateTime, giving a single-instant
        /// range.
        /// </summary>
        public void SetFromAndToDates(DateTime dateTime)
        {
            if (_isCheckedOustanding)
                _fromDate = DateTime.MinValue;
            else
                _fromDate = dateTime;
            _toDate = dateTime;
            OnPropertyChanged("FromDate");
            OnPropertyChanged("ToDate");
        }
        #endregion Methods
    }
}

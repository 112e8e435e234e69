/*
 * Row model for a suspended order that combines order, client, symbol and transaction data,
 * holding both raw IDs and lookup objects. Only IsSelected raises a change notification. The ID
 * string joins the order number and serial number, while Equals and GetHashCode rely on the
 * inherited ObjectHashCode instead. Clone makes a shallow copy that shares lookup objects, symbol
 * and broker with the source.
 */
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    [Serializable]
    public class SuspendedOrder : BaseModel, ICloneable
    {
        #region Fields

        private bool _isSelected;

        #endregion Fields

        #region Properties

        public string AccountNumber { get; set; }
        public string BankId { get; set; }
        public string ClientArabicName { get; set; }
        public string ClientLatinName { get; set; }
        public string ClientId { get; set; }
        public string Comment { get; set; }
        public string MarketId { get; set; }
        public decimal OrderAmont { get; set; }
        public string CreatedById { get; set; }
        public BaseModel Broker { get; set; }
        public decimal OrderBlockedAmount { get; set; }
        public DateTime OrderDate { get; set; }
        public string OrderNumber { get; set; }
        public string OrderStatusId { get; set; }
        public OrderStatus OrderStatus { get; set; }
        public string OrderTypeId { get; set; }
        public OrderType OrderType { get; set; }
        public decimal Price { get; set; }
        public string SymbolId { get; set; }
        public Symbol Symbol { get; set; }
        public long Quantity { get; set; }
        /// <summary>
        /// Clone copies this value too, so a cloned row keeps its selection state.
        /// </summary>
        public bool IsSelected { get { return _isSelected; } set { _isSelected = value; OnPropertyChanged("IsSelected"); } }
	    public bool IsSameDayOrder { get; set; }
	    public string SerialNumber { get; set; }
	    public DateTime TransactionDate { get; set; }
	    public string TransactionStatusId { get; set; }
        public TransactionStatus TransactionStatus { get; set; }
        public string TransactionTypeId { get; set; }
        public TransactionType TransactionType { get; set; }
	    public string ReportUserId { get; set; }
        #endregion Properties

        public string ClientIdOverPortfolioId
        {
            get
            {
                // For example, ClientId "C1" and AccountNumber "A7" give "C1/A7". A null part is
                // formatted as empty, so a missing account number gives "C1/".
                return string.Format("{0}/{1}", ClientId, AccountNumber);
            }
        }

        public string ClientFullName
        {
            // Picks the name for the current UI language through the shared localization facade on
            // every read. No fallback to the other name is applied when the chosen one is null.
            get { return InfrastructureFacade.Instance.Localization.IsArabic ? ClientArabicName : ClientLatinName; }
        }

        /// <summary>
        /// Overrides the ID property
        /// since the order number and the serial number
        /// make a suspeneded order ID
        /// </summary>
        public override string ID
        {
            get
            {
                // For example, order "500" with serial "3" gives "500-3". Null parts concatenate
                // as empty, so a missing serial gives "500-". The ID cannot be set; it is always
                // derived.
                return OrderNumber + "-" + SerialNumber;
            }
        }

        public override int GetHashCode()
        {
	        // The hash is the inherited ObjectHashCode, not a value computed from ID, OrderNumber
	        // or SerialNumber.
	        return ObjectHashCode;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Two suspended orders are equal when their ObjectHashCode values match; the order
            // fields are not compared. Objects with the same ID but different ObjectHashCode
            // values are therefore unequal.
            return obj is SuspendedOrder && GetHashCode() == (obj as SuspendedOrder).GetHashCode();
        }

        public override object Clone()
        {
            // This is a shallow copy: OrderStatus, OrderType, Symbol, TransactionStatus,
            // TransactionType and Broker stay shared with the source. Inherited base members,
            // including the ObjectHashCode used by Equals, are not assigned here.
            return new SuspendedOrder
                   {
                       AccountNumber = AccountNumber,
                       BankId = BankId,
                       ClientArabicName = ClientArabicName,
                       ClientLatinName = ClientLatinName,
                       ClientId = ClientId,
                       Comment = Comment,
                       MarketId = MarketId,
                       OrderAmont = OrderAmont,
                       OrderBlockedAmount = OrderBlockedAmount,
                       OrderDate = OrderDate,
                       OrderNumber = OrderNumber,
                       OrderStatusId = OrderStatusId,
                       OrderStatus = OrderStatus,
                       OrderTypeId = OrderTypeId,
                       OrderType = OrderType,
                       Price = Price,
                       SymbolId = SymbolId,
                       Symbol = Symbol,
                       Quantity = Quantity,
                       IsSameDayOrder = IsSameDayOrder,
                       SerialNumber = SerialNumber,
                       TransactionDate = TransactionDate,
                       TransactionStatusId = TransactionStatusId,
                       TransactionStatus = TransactionStatus,
                       TransactionTypeId = TransactionTypeId,
                       TransactionType = TransactionType,
                       ReportUserId = ReportUserId,
                       IsSelected = IsSelected,
                       CreatedById = CreatedById,
                       Broker = Broker
                   };
        }
    }
}

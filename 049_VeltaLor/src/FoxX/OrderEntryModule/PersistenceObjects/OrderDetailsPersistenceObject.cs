/*
 * Holds a serializable snapshot of one order with no logic: account narratives in Arabic and
 * English, client, custodian, portfolio, symbol, market, quantities, amounts, price, dates,
 * status, type, fill term and validity period. OrderEntryPersistenceObject stores it in
 * OrderDetails.
 */
using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

namespace VeltaLor.FoxX.OrderEntryModule.PersistenceObjects
{
    /// <summary>
    /// Serializers that honour this attribute walk every field, so referenced types such as
    /// Portfolio, Symbol and MarketModel must be serializable too.
    /// </summary>
    [Serializable()]
    public class OrderDetailsPersistenceObject
    {
        public String AccountArabicNarrative { get; set; }
        public String AccountEnglishNarrative { get; set; }
        public String BankID { get; set; }
        public Int64 ExecutedQuantity { get; set; }

        public Int64 RemainingQuantity { get; set; }
        public string Comment { get; set; }
        public decimal ExecutedAmount { get; set; }
        public decimal FeesAmount { get; set; }
        public string LastRejectionReason { get; set; }

        public decimal OrderAmount { get; set; }
        /// <summary>
        /// OrderDate may be null, while ExpiryDate cannot be; an unassigned expiry stays
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? OrderDate { get; set; }
        public string ClientName { get; set; }
        public string CreatedByID { get; set; }
        public Portfolio Portfolio { get; set; }
        public string CashAccountNumber { get; set; }
        public string ClientID { get; set; }
        public string CustodianID { get; set; }
        public Int64 DiscVolume { get; set; }
        public DateTime ExpiryDate { get; set; }
        public OrderFillTerm FillTerm { get; set; }
        public MarketModel Market { get; set; }
        public Int64 MinQuantity { get; set; }
        public OrderStatus OrderStatus { get; set; }
        public OrderType OrderType { get; set; }
        /// <summary>
        /// Price is nullable, so "no price" is distinct from a price of zero.
        /// </summary>
        public decimal? Price { get; set; }
        public Symbol Symbol { get; set; }
        public Int64 Quantity { get; set; }
        public string BrokerComment { get; set; }
        public bool SameDayFlag { get; set; }
        public string OrderNumber { get; set; }
        public OrderPeriod TimeToInforce { get; set; }
    }
}

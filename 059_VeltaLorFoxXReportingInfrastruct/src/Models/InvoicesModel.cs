/*
 * An invoice header with client, product and market details and nullable totals, together with its
 * TransactionsModel rows. All fields are plain carried data.
 */
using System;
using System.Collections.Generic;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class InvoicesModel
    {
        public int InvoiceId { get; set; }
        public string InvoiceTitle { get; set; }
        public string ClientId { get; set; }
        public string ClientName { get; set; }
        public string Pobox { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string BankAccountNumber { get; set; }
        public string TradingAccount { get; set; }
        public string Nin { get; set; }
        public string ProductId { get; set; }
        public string Isin { get; set; }
        public string CompanyName { get; set; }
        public string MarketName { get; set; }
        public decimal? Commission { get; set; }
        public decimal? AveragePrice { get; set; }
        public decimal? Net { get; set; }
        public decimal? ExchangeRate { get; set; }
        public string SpellNumber { get; set; }
        public Int64? TotalQuantity { get; set; }
        public Int64? TotalAmount { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        /// <summary>
        /// No constructor initializes this list, so it stays null until assigned.
        /// </summary>
        public List<TransactionsModel> TransactionsModels { get; set; }
    }

    /// <summary>
    /// One invoice line, linked to its header through InvoiceId.
    /// </summary>
    public class TransactionsModel
    {
        public int InvoiceId { get; set; }
        public string OrderNumber { get; set; }
        public string Date { get; set; }
        public Int64? Quantity { get; set; }
        public decimal? Price { get; set; }
        public decimal? Amount { get; set; }
        public string BrokerName { get; set; }
        /// <summary>
        /// A per-row flag for whether the broker name is shown.
        /// </summary>
        public bool DisplayBroker { get; set; }

    }
}

/*
 * Declares the report retrieval calls with the same report models as IReportingService. Its client
 * statement call has no base currency parameter.
 */
using VeltaLor.FoxX.ReportingInfrastructure.Models;
using System;
using System.Collections.Generic;

namespace VeltaLor.FoxX.ReportingInfrastructure.Services
{
    /// <summary>
    /// Interface for reports Communication
    /// </summary>
    public interface IReportsCommunication
    {
        /// <summary>
        /// Get Client Statement Report
        /// </summary>
        /// <param name="fromDate">from Date</param>
        /// <param name="clientId">client Id</param>
        /// <param name="portfolioNumber">Portfolio Number</param>
        /// <param name="marketId">market Id</param>
        /// <returns>Client Statement Report Model</returns>
        ClientStatementReportModel GetClientStatementReport(DateTime fromDate, string clientId, long portfolioNumber, int marketId);
        /// <summary>
        /// Takes the client and portfolio only, with no date range.
        /// </summary>
        DebitReportModel GetDebitReport(string clientId, long portfolioNumber);
        /// <summary>
        /// The order number, client and portfolio filters are strings, and the date range and
        /// market narrow the slips.
        /// </summary>
        OrderConfirmationSlipReportModel GetOrderConfirmationSlipReport(DateTime fromDate, DateTime toDate, int marketId, 
            string orderNumber, string clientId, string portfolioId);
        /// <summary>
        /// Narrows the summary to one symbol and portfolio from fromDate onward.
        /// </summary>
        TradingSummaryReportModel GetTradingSummaryReport(DateTime fromDate, int marketId, string symbolID, string clientId, long portfolioNumber);
        /// <summary>
        /// The three flags ask for grouped order transactions, holdings and portfolio transactions,
        /// within the given date range.
        /// </summary>
        StatementOfAccountModel GetStatementOfAccountReport(string clientId, string currencyId, bool groupOrderTransactions, bool getPortfolioHoldings, bool getportfolioTransactions, DateTime fromDate,DateTime toDate);

        /// <summary>
        /// Returns a list of invoices, with brokers shown when displayBrokers is set.
        /// </summary>
        List<InvoicesModel> GetInvoicesReport(DateTime fromDate, DateTime toDate, string clientId, string marketId, string brokerId,
            string productId, string orderType, bool displayBrokers);
    } // IReportsCommunication
} // VeltaLor.FoxX.ReportingInfrastructure.Services

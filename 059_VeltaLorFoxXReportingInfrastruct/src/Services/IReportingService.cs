/*
 * Declares report retrieval for client statements, debits, order confirmation slips, trading
 * summaries, statements of account and invoices. Each report is returned as its model from this
 * document.
 */
using System;
using System.Collections.Generic;
using VeltaLor.FoxX.ReportingInfrastructure.Models;

namespace VeltaLor.FoxX.ReportingInfrastructure.Services
{
    public interface IReportingService
    {
        /// <summary>
        /// Get Client Statement Report
        /// </summary>
        /// <param name="fromDate">fromDate</param>
        /// <param name="clientId">clientId</param>
        /// <param name="portfolioNumber">portfolioNumber</param>
        /// <param name="baseCurrencyId">baseCurrencyId</param>
        /// <param name="marketId">marketId</param>
        /// <returns></returns>
        ClientStatementReportModel GetClientStatementReport(System.DateTime fromDate, string clientId, long portfolioNumber, string baseCurrencyId, int marketId);

        /// <summary>
        /// Takes the client and portfolio only, with no date range.
        /// </summary>
        DebitReportModel GetDebitReport(string clientId, long portfolioNumber);

        /// <summary>
        /// The portfolio is passed as a string here, unlike the long portfolio numbers used by the
        /// other methods.
        /// </summary>
        OrderConfirmationSlipReportModel GetOrderConfirmationSlipReport(System.DateTime fromDate, System.DateTime toDate, int marketId,
            string orderNumber, string clientId, string portfolioId);

        /// <summary>
        /// Narrows the summary to one symbol and one portfolio from fromDate onward.
        /// </summary>
        TradingSummaryReportModel GetTradingSummaryReport(System.DateTime fromDate, int marketId, string symbolId, string clientId, long portfolioNumber);

        /// <summary>
        /// The three flags ask for grouped order transactions, holdings and portfolio transactions,
        /// within the given date range.
        /// </summary>
        StatementOfAccountModel GetStatementOfAccountReport(string clientId, string currencyId, bool groupOrderTransactions, bool getPortfolioHoldings,bool getportfolioTransactions , DateTime fromDate, DateTime toDate);

        /// <summary>
        /// displayBrokers asks for broker names to be shown in the invoice rows. All other filters
        /// are passed as strings.
        /// </summary>
        List<InvoicesModel> GetInvoicesReport(DateTime fromDate, DateTime toDate, string clientId, string marketId, string brokerId,
            string productId, string orderType, bool displayBrokers);
    }
}

/*
 * A trading summary for a client portfolio, optionally narrowed to one symbol, with its
 * transaction rows.
 */
using System;
using System.Collections.Generic;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class TradingSummaryReportModel
    {
        

        public DateTime FromDate { get; set; }

        public ClientInformationModel Client { get; set; }

        public long PortfolioNumber { get; set; }

        public Symbol Symbol { get; set; }

        public List<TradingSummaryTransactionModel> TradingSummaryTransactions { get; set; }

        public TradingSummaryReportModel()
        {
            // Starts with an empty list, so a summary with no trades has zero rows rather than
            // null.
            TradingSummaryTransactions = new List<TradingSummaryTransactionModel>();
        }
    }
}

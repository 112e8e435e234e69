/*
 * A debit report for one client portfolio with its debit transaction rows.
 */
using System.Collections.Generic;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class DebitReportModel
    {
        

        public ClientInformationModel Client { get; set; }

        public long PortfolioNumber { get; set; }

        public List<DebitTransactionModel> DebitTransactions { get; set; }

        public DebitReportModel()
        {
            // Starts with an empty list, so a report with no debits has zero rows rather than
            // null.
            DebitTransactions = new List<DebitTransactionModel>();
        }
    }
}

/*
 * A client statement that holds holdings, transactions and statement-period transactions, and
 * derives totals from the converted holding values. The overall percentage is weighted by cost
 * rather than averaged per holding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class ClientStatementReportModel
    {
        public System.DateTime FromDate { get; set; }

        public ClientInformationModel Client { get; set; }

        public long PortfolioNumber { get; set; }
        public int ReportCurrencyID{ get; set; }

        public List<ClientStatementPortfolioHoldingDetailsModel> PortfolioHoldingDetails { get; set; }

        public List<PortfolioTransactionModel> PortfolioTransactions { get; set; }

        public List<StatementPeriodTransactionModel> StatementPeriodTransactions { get; set; }

        public ClientStatementReportModel()
        {
            // Lists start empty, so the totals sum to 0 instead of failing on null.
            PortfolioHoldingDetails = new List<ClientStatementPortfolioHoldingDetailsModel>();
            PortfolioTransactions = new List<PortfolioTransactionModel>();
            StatementPeriodTransactions = new List<StatementPeriodTransactionModel>();
        }
        public decimal UnrealizedGainLossTotal
        {
            get
            {
                return PortfolioHoldingDetails.Sum(holdingDetails => holdingDetails.UnrealizedGainLoss);
            }
        }

        public decimal MarketValueTotal
        {
            get
            {
                return PortfolioHoldingDetails.Sum(holdingDetails => holdingDetails.Value);
            }
        }
        public decimal UnrealizedGainLossPercentageTotal
        {
            get
            {
                // Market value minus gain equals the summed converted cost. For example, values
                // 3750 and 500 with gains 750 and -100 give 4250 minus 650, which is 3600, and 650
                // × 100 / 3600 is about 18.06 percent.
                var costTotal = MarketValueTotal - UnrealizedGainLossTotal;
                if (costTotal > 0)
                {
                    return UnrealizedGainLossTotal * 100.0m / costTotal;
                }
                // A total cost of zero or less gives 0.
                return 0;
            }
        }
    }
}

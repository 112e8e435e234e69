/*
 * A statement of account with client header strings and lists of accounts, holdings and
 * transactions. The two flags decide which sections are shown.
 */
using System.Collections.Generic;
using VeltaLor.FoxX.ReportingInfrastructure.Models;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class StatementOfAccountModel
    {
       

        public string ClientShortName { get; set; }

        public string ClientFullName { get; set; }

        public string ClientId { get; set; }

        public string ClientMobile { get; set; }

        public string ClientPostOfficeBox { get; set; }

        public string ClientFax { get; set; }

        public string BankAccountNumber { get; set; }

        public string CurrencyName { get; set; }

        public string FromDate { get; set; }

        public string ToDate { get; set; }

        /// <summary>
        /// None of these lists is initialized here, so each one is null until assigned.
        /// </summary>
        public List<SettelmentAccount> SettelmentAccounts { get; set; }
        public List<PortfolioHolding> PortfolioHodling { get; set; }

        public List<PortfolioTransaction> PortfolioTransactions { get; set; }

        public List<SettlementAccountFinancialTransactionModel> SettlementAccountFinancialTransactionList { get; set; }

       
        /// <summary>
        /// Set independently of whether the matching list holds data.
        /// </summary>
        public bool ShowPortfolioTransactions { get; set; }

        public bool ShowPortfolioHoldings { get; set; }

    }
}

/*
 * Plain data holder grouping a cash account's settlement-account flag and number with decimal
 * cash, block, limit, purchase power and coverage amounts.
 */
namespace VeltaLor.FoxX.AccountInformationReportModule.Models
{
    #region Using
    #endregion

    public class CustomizedCashAccount
    {
        public bool HasSettlementAccount { get; set; }
        public string SettlementAccount { get; set; }
        public decimal CashAmount { get; set; }
        public decimal BlockAmount { get; set; }
        public decimal AccountLimit { get; set; }
        public decimal PurchasePower { get; set; }
        public decimal CoverageRatio { get; set; }

    }
}

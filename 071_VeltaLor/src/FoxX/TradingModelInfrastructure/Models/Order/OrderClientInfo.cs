using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    /// <summary>
    /// One side of a cross order: the client with the portfolio, cash account and custodian it trades through.
    /// </summary>
    [Serializable]
    public class OrderClientInfo
    {
        public string ClientId { get; set; }
        public string PortfolioId { get; set; }
        public string CashAccountId { get; set; }
        public string CustodianId { get; set; }
    }
}

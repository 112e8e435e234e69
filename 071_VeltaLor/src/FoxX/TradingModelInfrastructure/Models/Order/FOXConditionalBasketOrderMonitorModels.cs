using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    /// <summary>
    /// A saved conditional basket order: the order itself and the conditional item that holds it
    /// (its ID, status, plan, dates and validity as the server sends them).
    /// </summary>
    [Serializable]
    public class FOXConditionalBasketOrderMonitorModels : OrderDetails
    {
        public string activationDate { get; set; }
        public string clientID1 { get; set; }
        public string createdBy { get; set; }
        public string createdDate { get; set; }
        public string immediateSendDate { get; set; }
        public string itemExpiryDate { get; set; }
        public string itemID { get; set; }
        public string itemStatus { get; set; }
        public string modifiedBy { get; set; }
        public string modifiedDate { get; set; }
        public string orderExpiryDate { get; set; }
        public string orderNo { get; set; }
        public string placingDate { get; set; }
        public string planID { get; set; }
        public string validityPeriod { get; set; }
    }
}

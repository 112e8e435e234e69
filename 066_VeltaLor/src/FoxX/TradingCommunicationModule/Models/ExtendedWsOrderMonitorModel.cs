/*
 * Adds transaction status, executed quantity, rejection reason and average execution price to the
 * service's order-monitor model as plain settable properties.
 */
using VeltaLor.FoxX.TradingCommunicationModule.OrderServiceReference;

namespace VeltaLor.FoxX.TradingCommunicationModule.Models
{
    public class ExtendedWsOrderMonitorModel : OrderMonitorModel
    {
        public string TransactionStatus { get; set; } //order status
        /// <summary>
        /// Zero until assigned, as is AverageExecutionPrice.
        /// </summary>
        public long TransactionExecutedQuantiy { get; set; }
        public string RejectionReason { get; set; } //order rejection reason
        public decimal AverageExecutionPrice { get; set; } //order execution avg price  
    }
}

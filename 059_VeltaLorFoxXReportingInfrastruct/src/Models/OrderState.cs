
namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    /// <summary>
    /// OrderState Model
    /// </summary>
    public class OrderState
    {
        /// <summary>
        /// Amount
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Fees
        /// </summary>
        public decimal Fees { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        public long Quantity { get; set; }

        /// <summary>
        /// AverageExecutionPrice 
        /// </summary>
        public decimal AverageExecutionPrice
        {
            get
            {
                return Quantity > 0 ? (Amount / Quantity) : 0; 
            }
        }
    }
}

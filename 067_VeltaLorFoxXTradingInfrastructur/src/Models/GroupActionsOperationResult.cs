namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    public class GroupActionsOperationResult
    {
        /// <summary>
        /// Gets or sets the order number.
        /// </summary>
        /// <value>
        /// The order number.
        /// </value>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Gets or sets the action result.
        /// </summary>
        /// <value>
        /// The action result.
        /// </value>
        public string ActionResult { get; set; }
    }
}

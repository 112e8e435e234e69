namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    public class IntsitutionalWarningModel
    {
        /// <summary>
        /// Gets or sets the ticket number.
        /// </summary>
        /// <value>
        /// The ticket number.
        /// </value>
        public string TicketNumber { get; set; }

        /// <summary>
        /// Gets or sets the order number.
        /// </summary>
        /// <value>
        /// The order number.
        /// </value>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Gets or sets the reply message.
        /// </summary>
        /// <value>
        /// The reply message.
        /// </value>
        public string ReplyMessage { get; set; }

        public string ReplyCode { get; set; }

        public override string ToString()
        {
            return this.OrderNumber + " , " + this.ReplyMessage;
        }
    }
}

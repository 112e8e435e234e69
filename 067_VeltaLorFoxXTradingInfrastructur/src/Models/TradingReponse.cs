using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    public class TradingReponse : BaseBusiness
    {
        /// <summary>
        /// Gets or sets the reply code.
        /// </summary>
        /// <value>
        /// The reply code.
        /// </value>
        public string ReplyCode { get; set; }

        /// <summary>
        /// Gets or sets the reply message.
        /// </summary>
        /// <value>
        /// The reply message.
        /// </value>
        public string ReplyMessage { get; set; }
    }
}

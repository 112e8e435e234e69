using System.Collections.Generic;

namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    public class InstitutionalWarningResponse : TradingReponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstitutionalWarningResponse"/> class.
        /// </summary>
        public InstitutionalWarningResponse()
        {
            Warnings = new List<IntsitutionalWarningModel>();
        }

        /// <summary>
        /// Gets or sets the warning confirmation code.
        /// </summary>
        /// <value>
        /// The warning confirmation code.
        /// </value>
        public string WarningConfirmationCode { get; set; }

        /// <summary>
        /// Gets or sets the intsitutional warnings.
        /// </summary>
        /// <value>
        /// The intsitutional warnings.
        /// </value>
        public List<IntsitutionalWarningModel> Warnings { get; set; }
    }
}

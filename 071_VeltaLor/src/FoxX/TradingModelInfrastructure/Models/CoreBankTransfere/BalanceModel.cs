using System;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.CoreBankTransfere
{
    /// <summary>
    /// Balance of a core bank account and the state of its link.
    /// </summary>
    [Serializable]
    public class BalanceModel : BaseModel
    {
        public decimal Balance { get; set; }
        public LinkSatus Sataus { get; set; }
    }
}

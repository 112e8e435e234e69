using System;
using System.ComponentModel;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.CoreBankTransfere
{
    /// <summary>
    /// A core bank account with the client's cash accounts linked to it.
    /// </summary>
    [Serializable]
    public class CoreBankTransferModel : BaseModel
    {
        public CashAccount CoreBankAccount { get; set; }
        public BindingList<CashAccount> CashAccountList { get; set; }
        public string PriorityId { get; set; }
        public string PrimaryAcc { get; set; }
    }
}

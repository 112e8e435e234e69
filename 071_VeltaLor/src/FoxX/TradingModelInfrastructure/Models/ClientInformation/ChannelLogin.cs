using System;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation
{
    /// <summary>
    /// A client's login on a delivery channel, with its agent, limits and status.
    /// </summary>
    [Serializable]
    public class ChannelLogin : BaseModel
    {
        public string ClientLoginID { get; set; }
        public string AgentID { get; set; }
        public IDType AgentIDType { get; set; }
        public string AgentName { get; set; }
        public bool? Stp { get; set; }
        public string Comments { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public decimal MaxOrderAmount { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public ChannelStatus Status { get; set; }
    }
}

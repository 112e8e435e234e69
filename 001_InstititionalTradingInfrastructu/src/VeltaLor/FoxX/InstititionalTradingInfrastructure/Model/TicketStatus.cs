using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.InstititionalTradingInfrastructure.Model
{
    /// <summary>
    /// Ticket status domain lookup.
    /// </summary>
    [Serializable]
    public class TicketStatus : BaseDomainLookup
    {
        public const string ConstantName = "TICKET_STATUS";

        public TicketStatus()
        {
        }

        public TicketStatus(string id)
        {
            ID = id;
        }
    }
}

using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.InstititionalTradingInfrastructure.Model
{
    /// <summary>
    /// Ticket price type domain lookup.
    /// </summary>
    [Serializable]
    public class PriceType : BaseDomainLookup
    {
        public const string ConstantName = "TICKET_PRICE_TYPE";
    }
}

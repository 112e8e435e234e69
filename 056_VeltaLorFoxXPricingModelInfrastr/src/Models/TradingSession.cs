/*
 * Trading session with start and end times and a tick value that Symbol.TickValue prefers over the
 * market's.
 */
using System;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    [Serializable]
    public class TradingSession : BaseModel
    {
        public string TickValue { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }
    }
}

/*
 * Holds nullable share counts (available, outstanding sell and outstanding buy), keeping null
 * apart from zero.
 */
using System;

namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    public class SharesModel
    {
        public Nullable<int> AvailableShares { get; set; }
        public Nullable<int> OutstandingSellShares { get; set; }
        public Nullable<int> OutstandingBuyShares { get; set; }
    }
}

/*
 * A serializable reference to one symbol by its ID and its market's ID, kept where a Symbol
 * object itself is not stored (the watch list cache, saved view states).
 */
using System;

namespace VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList
{
    [Serializable]
    public class SymbolInfo
    {
        public string SymbolID { get; set; }

        public string MarketID { get; set; }
    }
}

using System;

namespace VeltaLor.FoxX.SuspendedOrdersModule.Models
{
    /// <summary>
    /// The filter last applied to the suspended orders list; incoming order feeds are checked against it.
    /// </summary>
    public class SuspendedOrderFilteringModel
    {
        #region Properties

        public string SymbolId { get; private set; }
        public string MarketId { get; private set; }
        public string OrderType { get; private set; }
        public string QueryLevel { get; private set; }
        public DateTime FromDate { get; private set; }
        public DateTime ToDate { get; private set; }

        #endregion Properties

        #region Methods

        public static SuspendedOrderFilteringModel CreateModel(string symbolId, string marketId, string orderType,
                                                               string queryLevel, DateTime fromDate, DateTime toDate)
        {
            return new SuspendedOrderFilteringModel
            {
                SymbolId = symbolId,
                MarketId = marketId,
                OrderType = orderType,
                QueryLevel = queryLevel,
                FromDate = fromDate,
                ToDate = toDate
            };
        }

        #endregion Methods
    }
}

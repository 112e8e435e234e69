using System;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// TransactionData dates, contains the calendars needed to for the different
    /// TransactionData dates modes.
    /// </summary>
    [Serializable()]
    public class MarketDates : BaseModel
    {
        /// <summary>
        /// Good Till Date
        /// </summary>
        public DateTime? GoodTillDate
        {
            get
            {
                return _goodTillDate;
            }

            set
            {
                _goodTillDate = value;
            }
        }

        /// <summary>
        /// Good Till Day local member that identifies the good till Day.
        /// </summary>
        public DateTime? GoodTillDay
        {
            get
            {
                return _goodTillDay;
            }

            set
            {
                _goodTillDay = value;
            }
        }

        /// <summary>
        /// Good Till Month local member that identifies the good till Month.
        /// </summary>
        public DateTime? GoodTillMonth
        {
            get
            {
                return _goodTillMonth;
            }

            set
            {
                _goodTillMonth = value;
            }
        }

        /// <summary>
        /// Good Till Week local member that identifies the good till Week.
        /// </summary>
        public DateTime? GoodTillWeek
        {
            get
            {
                return _goodTillWeek;
            }

            set
            {
                _goodTillWeek = value;
            }
        }

        /// <summary>
        /// Market ID
        /// </summary>
        public int marketID
        {
            get
            {
                return _marketId;
            }

            set
            {
                _marketId = value;
            }
        }

        private DateTime? _goodTillDate;
        private DateTime? _goodTillDay;
        private DateTime? _goodTillMonth;
        private DateTime? _goodTillWeek;
        private int _marketId;
    }
}

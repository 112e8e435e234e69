using System;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    /// <summary>
    /// Order period model
    /// </summary>
    [System.Serializable()]
    public class OrderPeriod : BaseParameterLookup
    {
        #region Order Period Values as Constants

        // Order Period values

        /// <summary>
        /// GoodTillDay Id
        /// </summary>
        public const string GoodTillDayId = "1";

        /// <summary>
        /// GoodTillWeek Id
        /// </summary>
        public const string GoodTillWeekId = "2";

        /// <summary>
        /// GoodTillMonth Id
        /// </summary>
        public const string GoodTillMonthId = "3";

        /// <summary>
        /// GoodTillDate Id
        /// </summary>
        public const string GoodTillDateId = "4";

        /// <summary>
        /// FillOrKill Id
        /// </summary>
        public const string FillOrKillId = "5";

        /// <summary>
        /// GoodTillCancel Id
        /// </summary>
        public const string GoodTillCancel = "6";

        /// <summary>
        /// GoodTillTime
        /// </summary>
        public const string GoodTillTime = "9";

        /// <summary>
        /// Constant Name
        /// </summary>
        public const string ConstantName = "896";

        /// <summary>
        /// Constant Name as a number
        /// </summary>
        public const int ConstantInt = 896;
        #endregion

        #region properties

        /// <summary>
        /// OrderPeriod date
        /// </summary>
        public DateTime? Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
                OnPropertyChanged("Date");
            }
        }
       #endregion

        #region privateMembers
        private  DateTime? _date;
        #endregion

    }
}

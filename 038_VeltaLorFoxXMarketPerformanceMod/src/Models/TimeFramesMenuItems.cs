using System;
using System.Collections.Generic;

namespace VeltaLor.FoxX.MarketPerformanceModule.Models
{
    /// <summary>
    /// A period offered by the performance screens, from a number of days or months back until now.
    /// </summary>
    [Serializable]
    public class TimeFramesMenuItems
    {
        private readonly int _days;
        private readonly int _months;

        public TimeFramesMenuItems(string name, int days, int months)
        {
            Name = name;
            _days = days;
            _months = months;
        }

        public string Name { get; private set; }

        public DateTime From => DateTime.Today.AddMonths(-_months).AddDays(-_days);

        public DateTime To => DateTime.Now;

        public static List<TimeFramesMenuItems> TimeFrameslist => new List<TimeFramesMenuItems>
        {
            new TimeFramesMenuItems("1 Week", 7, 0),
            new TimeFramesMenuItems("1 Month", 0, 1),
            new TimeFramesMenuItems("3 Months", 0, 3),
            new TimeFramesMenuItems("6 Months", 0, 6),
            new TimeFramesMenuItems("1 Year", 0, 12)
        };

        public override bool Equals(object obj) => obj is TimeFramesMenuItems other && other.Name == Name;

        public override int GetHashCode() => Name.GetHashCode();

        public override string ToString() => Name;
    }
}

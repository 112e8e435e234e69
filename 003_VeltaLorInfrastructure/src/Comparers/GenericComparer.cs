/*
 * Two non-generic comparers for sorting values of unknown type. Both put null before any value and
 * treat two nulls as equal.
 */
using System;
using System.Collections;

namespace VeltaLor.Infrastructure.Comparers
{
    public class GenericComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            if (x == null && y != null)
                return -1;
            else if (x != null & y == null)
                return 1;
            else if (x == null && y == null)
                return 0;

            // When the two types differ, the comparison falls back to their text, so 5 and "5"
            // compare equal.
            if (x.GetType() != y.GetType())
                return x.ToString().CompareTo(y.ToString());

            if (x is string && y is string)
                return x.ToString().CompareTo(y.ToString());

            if (x is DateTime && y is DateTime)
                return ((DateTime)x).CompareTo((DateTime)y);

            // DateTime values compare chronologically. Other same-type values, numbers included,
            // compare as culture-sensitive text, so 10 sorts before 9.
            return x.ToString().CompareTo(y.ToString());

        }
    }

    public class NumericStringComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            if (x == null && y != null)
                return -1;
            else if (x != null & y == null)
                return 1;
            else if (x == null && y == null)
                return 0;

            long longValueX;
            bool parseXResult = long.TryParse(x.ToString(), out longValueX);

            long longValueY;
            bool parseYResult = long.TryParse(y.ToString(), out longValueY);

            // When both values parse as long, "10" against "9" compares 10 with 9 and returns a
            // positive result. Text order would put "10" first.
            if (parseXResult && parseYResult)
                return longValueX.CompareTo(longValueY);

            return x.ToString().CompareTo(y.ToString());
        }
    }
}

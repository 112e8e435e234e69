/*
 * Orders strings as integers when both parse as int, and by the default culture-sensitive string
 * comparison otherwise. Null sorts before any string, and two nulls are equal.
 */
using System;
using System.Collections.Generic;
namespace VeltaLor.FoxX.InstitutionalTradingModule.Helpers
{
   public class NumericStringComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (x == null && y != null)
            {
                return -1;
            }
            else if (x != null & y == null)
            {
                return 1;
            }
            else if (x == null && y == null)
            {
                return 0;
            }
            else
            {
                int xInt;
                bool xIntEvaluation = int.TryParse(x.ToString(), out xInt);
                int yInt;
                bool yIntEvaluation = int.TryParse(y.ToString(), out yInt);
                // Both strings must parse. "9" against "10" gives -1 numerically, while "9"
                // against "10a" falls back to text comparison and gives 1, because '9' sorts after
                // '1'.
                if (xIntEvaluation && yIntEvaluation)
                {
                    return xInt.CompareTo(yInt);
                }
                else
                {
                    return x.ToString().CompareTo(y.ToString());
                }
            }
        }
    }
}

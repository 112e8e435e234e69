using System.Collections.Generic;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// Treats two transaction types with the same ID as one, so a set of the selected types
    /// finds an order's transaction type whatever instance the order carries.
    /// </summary>
    public class TransactionTypeEqualityComparer : IEqualityComparer<TransactionType>
    {
        public bool Equals(TransactionType x, TransactionType y)
        {
            if (x == null || y == null)
                return x == y;
            return x.Equals(y);
        }

        public int GetHashCode(TransactionType obj)
        {
            return obj.ID == null ? 0 : obj.ID.GetHashCode();
        }
    }
}

using System.Collections.Concurrent;
using System.Collections.Generic;

namespace VeltaLor.Infrastructure.Utilities
{
    /// <summary>
    /// ConcurrentBag has no Remove of a given item: this one returns a new bag holding the
    /// items less one occurrence of the given item.
    /// </summary>
    public static class ConcurrentBagExtensions
    {
        public static ConcurrentBag<T> Remove<T>(this ConcurrentBag<T> bag, T item)
        {
            var items = new List<T>(bag);
            items.Remove(item);
            return new ConcurrentBag<T>(items);
        }
    }
}

// Stand-in for Prism 4 (Microsoft.Practices.Prism), written for this project from its callers.
using System.Collections.Generic;

namespace Microsoft.Practices.Prism
{
    /// <summary>A dictionary whose every key holds a list of values.</summary>
    public class ListDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, List<TValue>> inner = new Dictionary<TKey, List<TValue>>();

        public IList<TValue> this[TKey key]
        {
            get { return inner[key]; }
        }

        public ICollection<TKey> Keys
        {
            get { return inner.Keys; }
        }

        public int Count
        {
            get { return inner.Count; }
        }

        /// <summary>Adds the key with no values, unless it is already there.</summary>
        public void Add(TKey key)
        {
            if (!inner.ContainsKey(key))
                inner.Add(key, new List<TValue>());
        }

        public void Add(TKey key, TValue value)
        {
            Add(key);
            inner[key].Add(value);
        }
    }
}

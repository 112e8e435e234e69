using System;
using System.Collections.Generic;

namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Dictionary keyed by a pair of keys.
    /// </summary>
    [Serializable]
    public class KeyPairDictionary<T1, T2, TValue> : Dictionary<KeyPair<T1, T2>, TValue>
    {
        public TValue this[T1 first, T2 second]
        {
            get { return this[new KeyPair<T1, T2>(first, second)]; }
            set { this[new KeyPair<T1, T2>(first, second)] = value; }
        }

        public void Add(T1 first, T2 second, TValue value)
        {
            Add(new KeyPair<T1, T2>(first, second), value);
        }

        public bool ContainsKey(T1 first, T2 second)
        {
            return ContainsKey(new KeyPair<T1, T2>(first, second));
        }
    }
}

using System;
using System.Collections.Generic;

namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Two keys compared by value, for use as one dictionary key.
    /// </summary>
    [Serializable]
    public class KeyPair<T1, T2>
    {
        public KeyPair(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }

        public T1 First { get; private set; }

        public T2 Second { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as KeyPair<T1, T2>;
            return other != null
                && EqualityComparer<T1>.Default.Equals(First, other.First)
                && EqualityComparer<T2>.Default.Equals(Second, other.Second);
        }

        public override int GetHashCode()
        {
            int first = First == null ? 0 : EqualityComparer<T1>.Default.GetHashCode(First);
            int second = Second == null ? 0 : EqualityComparer<T2>.Default.GetHashCode(Second);
            return (first * 397) ^ second;
        }
    }
}

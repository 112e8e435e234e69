/*
 * A List with queue helpers: Enqueue appends, Dequeue and Peek work on the front, and Pop takes
 * from the back. Because it is still a List, TickerControl also indexes and inserts into it
 * directly.
 */
using System.Collections.Generic;

// Custom interface to simplify queuing, and that way to simplify TickerControl class 
namespace VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl
{
    public class TickerQueue<T> : List<T>
    {
        public void Enqueue(T item)
        {
            Add(item);
        }
        public bool IsEmpty { get { return Count == 0; } }

        /// <summary>
        /// On an empty list Dequeue, Peek and Pop return default(T), which is null for TickerItem,
        /// instead of throwing; DequeueTickerItem relies on that.
        /// </summary>
        public T Dequeue()
        {
            if (Count > 0)
            {
                var firstItem = this[0];
                RemoveAt(0);
                return firstItem;
            }
            return default(T);
        }

        public T Peek()
        {
            return Count > 0 ? this[0] : default(T);
        }

        public T Pop()
        {
            if (Count > 0)
            {
                var lastItem = this[Count - 1];
                RemoveAt(Count - 1);
                return lastItem;
            }
            return default(T);
        }
    }
}

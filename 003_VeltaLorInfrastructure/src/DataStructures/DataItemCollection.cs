using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Observable list of menu entries.
    /// </summary>
    public class DataItemCollection : ObservableCollection<DataItem>
    {
        public DataItemCollection()
        {
        }

        public DataItemCollection(IEnumerable<DataItem> items)
            : base(items)
        {
        }

        /// <summary>
        /// Adds the items at the end.
        /// </summary>
        public void Append(IEnumerable<DataItem> items)
        {
            foreach (DataItem item in items)
                Add(item);
        }
    }
}

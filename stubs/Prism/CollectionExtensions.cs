// Stand-in for Prism 4 (Microsoft.Practices.Prism), written for this project from its callers.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Practices.Prism
{
    /// <summary>Adds several items to a collection (BindingList, ObservableCollection, ...) one by one.</summary>
    public static class CollectionExtensions
    {
        public static Collection<T> AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
                collection.Add(item);
            return collection;
        }
    }
}

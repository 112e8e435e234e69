/*
 * Keeps a filtered BindingList of the items in a source BindingList that satisfy a Specification,
 * and updates it as the source changes. GetFilteredList builds the filtered list and a parallel
 * _matchingItems list from the source. After that, the source's ListChanged handler adds, drops or
 * re-checks single items by compiling the criteria and running it against them. Callers learn of
 * membership changes through ResultListChanged, and of property edits that move an item in or out
 * through PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;


namespace VeltaLor.Infrastructure.Specification
{
    public class SpecificationCollectionSearchManager<T> : INotifyPropertyChanged
    {
        /// <summary>
        /// This notification fires when an item gets in/out of the filter or when a property get changed in a item with a result bindinglist
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This notification fires when an item gets out/in of the result bindinglist, for bindinglist we recommend using the built-in list changed notification
        /// </summary>
        [field: NonSerialized]
        public event EventHandler ResultListChanged;

        private Specification<T> _specification;
        public Specification<T> Specification 
        {
            get
            {
                return _specification;
            }
            // Unsubscribing before subscribing keeps the handler attached at most once, however
            // often this is set, because removing a handler that is not attached does nothing.
            // Setting null detaches the manager from the source.
            set
            {
                _specification = value;
                this._sourceCollection.ListChanged -= new ListChangedEventHandler(sourcecollection_ListChanged);
                if (_specification != null)
                {
                    this._sourceCollection.ListChanged += new ListChangedEventHandler(sourcecollection_ListChanged);
                }
            }
        } 

        private BindingList<T> _sourceCollection;
        private BindingList<T> _filteredResult;
        /// <summary>
        /// Mirrors the membership of _filteredResult and is checked on edits to tell whether an
        /// item already counts as matching.
        /// </summary>
        private List<T> _matchingItems = new List<T>();

        public SpecificationCollectionSearchManager(BindingList<T> sourceCollection, Specification<T> specification)
        {
            if (sourceCollection == null)
                throw new ArgumentException("source collection for SpecificationCollectionSearchManager cannot be null");

            if (specification == null)
                throw new ArgumentException("specification for SpecificationCollectionSearchManager cannot be null");

            if(specification.MatchingCriteria == null)
                throw new ArgumentException("specification matching criteria for SpecificationCollectionSearchManager cannot be null");

            this._sourceCollection = sourceCollection;
            this._sourceCollection.ListChanged += new ListChangedEventHandler(sourcecollection_ListChanged);
            this._specification = specification;
        }

        /// <summary>
        /// This constructor does not subscribe to ListChanged, so nothing is tracked until
        /// Specification is set.
        /// </summary>
        public SpecificationCollectionSearchManager(BindingList<T> sourceCollection)
        {
            if (sourceCollection == null)
                throw new ArgumentException("source collection for SpecificationCollectionSearchManager cannot be null");

            this._sourceCollection = sourceCollection;
        }

        private void sourcecollection_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (this._specification == null)
                return;

            // Only added, changed and deleted items are handled; any other change type leaves both
            // result lists as they are.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // Additions are ignored until GetFilteredList has built a result list; the
                    // criteria is compiled again on every event.
                    if (this._filteredResult != null && this._specification.MatchingCriteria.Compile().Invoke(this._sourceCollection[e.NewIndex]))
                    {
                        this._filteredResult.Add(this._sourceCollection[e.NewIndex]);
                        this._matchingItems.Add(this._sourceCollection[e.NewIndex]);
                        this.OnResultListChanged();
                    }
                    break;
                case ListChangedType.ItemChanged:
                    // An edit can move an item either way. With criteria x => x.Active, setting
                    // Active to false removes the item, and setting it to true adds it unless
                    // _matchingItems already holds it.
                    if (!this._specification.MatchingCriteria.Compile().Invoke(this._sourceCollection[e.NewIndex]))
                    {
                        this._matchingItems.Remove(this._sourceCollection[e.NewIndex]);
                        if (this._filteredResult != null && this._filteredResult.Contains(this._sourceCollection[e.NewIndex]))
                        {
                            this._filteredResult.Remove(this._sourceCollection[e.NewIndex]);
                            this.OnPropertyChanged(e);
                            this.OnResultListChanged();
                        }
                    }
                    else if (this._filteredResult != null && !this._matchingItems.Contains(this._sourceCollection[e.NewIndex]))
                    {
                        this._matchingItems.Add(this._sourceCollection[e.NewIndex]);
                        this._filteredResult.Add(this._sourceCollection[e.NewIndex]);
                        this.OnPropertyChanged(e);
                        this.OnResultListChanged();
                    }
                    break;
                case ListChangedType.ItemDeleted:
                    // The deleted item is no longer in the source, so NewIndex cannot fetch it,
                    // and both lists are compared against the source instead. Example: source
                    // [a,b,c], filtered [a,c], delete c; removed is [c], filtered becomes [a], and
                    // ResultListChanged fires once.
                    if (this._filteredResult != null)
                    {
                        this._matchingItems.RemoveAll(item => !this._sourceCollection.Contains(item));
                        List<T> removed = this._filteredResult.Where(item => !this._sourceCollection.Contains(item)).ToList();
                        if (removed.Count > 0)
                        {
                            foreach (T item in removed)
                                this._filteredResult.Remove(item);
                            this.OnResultListChanged();
                        }
                    }
                    break;
            }
        }

        private void OnPropertyChanged(ListChangedEventArgs e)
        {
            // Only edits reported with a PropertyDescriptor produce a notification, and it carries
            // that property's name.
            if (this.PropertyChanged != null && e.PropertyDescriptor != null)
            {
                PropertyChangedEventArgs p = new PropertyChangedEventArgs(e.PropertyDescriptor.Name);
                this.PropertyChanged(this, p);
            }
        }

        private void OnResultListChanged()
        {
            if (this.ResultListChanged != null)
            {
                EventArgs e = new EventArgs();
                this.ResultListChanged(this, e);
            }
        }

        public BindingList<T> GetFilteredList()
        {
            // With no specification, the previous result comes back unchanged, or null if none was
            // built.
            if (_specification == null)
            {
                return this._filteredResult;
            }

            // Each call makes a new list, so a list returned earlier no longer receives updates
            // from the handler.
            this._filteredResult = new BindingList<T>(this._specification.SatisfyingElementsFrom(this._sourceCollection.AsQueryable()).ToList());
            this._matchingItems = this._filteredResult.ToList();
            return this._filteredResult;
        }
    }
}

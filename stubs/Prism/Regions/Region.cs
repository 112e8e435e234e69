// Stand-in for Prism 4 (Microsoft.Practices.Prism.Regions), written for this project from its callers.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>A read-only, observable list of views.</summary>
    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        bool Contains(object value);
    }

    /// <summary>A named place of the screen that holds views, some of them active (shown).</summary>
    public interface IRegion
    {
        string Name { get; set; }

        IViewsCollection Views { get; }

        IViewsCollection ActiveViews { get; }

        IRegionManager RegionManager { get; set; }

        void Add(object view);

        void Remove(object view);

        void Activate(object view);
    }

    /// <summary>Holds the views of a region; Activate marks a view of the region active.</summary>
    public class Region : IRegion
    {
        private readonly ObservableCollection<object> views = new ObservableCollection<object>();
        private readonly ObservableCollection<object> activeViews = new ObservableCollection<object>();

        public Region()
        {
            Views = new ViewsCollection(views);
            ActiveViews = new ViewsCollection(activeViews);
        }

        public string Name { get; set; }

        public IRegionManager RegionManager { get; set; }

        public IViewsCollection Views { get; private set; }

        public IViewsCollection ActiveViews { get; private set; }

        public virtual void Add(object view)
        {
            views.Add(view);
        }

        public virtual void Remove(object view)
        {
            activeViews.Remove(view);
            views.Remove(view);
        }

        public virtual void Activate(object view)
        {
            if (views.Contains(view) && !activeViews.Contains(view))
                activeViews.Add(view);
        }

        protected void Deactivate(object view)
        {
            activeViews.Remove(view);
        }

        private class ViewsCollection : IViewsCollection
        {
            private readonly ObservableCollection<object> items;

            public ViewsCollection(ObservableCollection<object> items)
            {
                this.items = items;
            }

            public event NotifyCollectionChangedEventHandler CollectionChanged
            {
                add { items.CollectionChanged += value; }
                remove { items.CollectionChanged -= value; }
            }

            public bool Contains(object value)
            {
                return items.Contains(value);
            }

            public IEnumerator<object> GetEnumerator()
            {
                return items.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }

    /// <summary>A region whose every view is active.</summary>
    public class AllActiveRegion : Region
    {
        public override void Add(object view)
        {
            base.Add(view);
            Activate(view);
        }
    }

    /// <summary>A region with at most one active view: activating one deactivates the other.</summary>
    public class SingleActiveRegion : Region
    {
        public override void Activate(object view)
        {
            foreach (object active in ActiveViews.Where(v => v != view).ToList())
                Deactivate(active);
            base.Activate(view);
        }
    }
}

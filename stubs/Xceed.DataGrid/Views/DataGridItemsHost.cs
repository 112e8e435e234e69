// Stand-in for the Xceed DataGrid for WPF, written for this project: the base of the panels a
// view lays a grid's containers out with. It hands the grid's own container generator on, tells
// of item changes one kind at a time and of the containers the generator let go.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Xceed.Wpf.DataGrid
{
    public class DataGridException : Exception
    {
        public DataGridException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A container generator that also knows realized containers and the grid's current item.</summary>
    public interface ICustomItemContainerGenerator : IItemContainerGenerator
    {
        /// <summary>Kept for the hosts that ask for it; containers are always generated anew here.</summary>
        bool IsRecyclingEnabled { get; set; }

        int ItemCount { get; }

        int GetRealizedIndexForContainer(DependencyObject container);

        void RestoreFocus(DependencyObject container);

        int GetCurrentIndex();

        void SetCurrentIndex(int index);
    }

    public abstract class DataGridItemsHost : VirtualizingPanel
    {
        private IList<UIElement> _children;
        private HostGenerator _generator;

        /// <summary>The containers this host shows, in the collection the host creates.</summary>
        protected new IList<UIElement> Children
        {
            get { return _children ?? (_children = CreateChildCollection()); }
        }

        protected ICustomItemContainerGenerator CustomItemContainerGenerator
        {
            get
            {
                var generator = ItemContainerGenerator;
                if (generator == null)
                    return null;
                if (_generator == null || _generator.Inner != generator)
                    _generator = new HostGenerator(this, generator);
                return _generator;
            }
        }

        protected DataGridControl ParentDataGridControl
        {
            get { return ItemsControl.GetItemsOwner(this) as DataGridControl; }
        }

        protected virtual IList<UIElement> CreateChildCollection()
        {
            return new List<UIElement>();
        }

        /// <summary>Brings the item at the given index into view.</summary>
        protected virtual void BringIntoViewCore(int index)
        {
        }

        protected override void BringIndexIntoView(int index)
        {
            BringIntoViewCore(index);
        }

        protected virtual void OnItemsAdded(GeneratorPosition position, int index, int itemCount)
        {
        }

        protected virtual void OnItemsMoved(GeneratorPosition position, int index, GeneratorPosition oldPosition, int oldIndex, int itemCount, int itemUICount, IList<DependencyObject> affectedContainers)
        {
        }

        protected virtual void OnItemsReplaced(GeneratorPosition position, int index, GeneratorPosition oldPosition, int oldIndex, int itemCount, int itemUICount, IList<DependencyObject> affectedContainers)
        {
        }

        protected virtual void OnItemsRemoved(GeneratorPosition position, int index, GeneratorPosition oldPosition, int oldIndex, int itemCount, int itemUICount, IList<DependencyObject> affectedContainers)
        {
        }

        protected virtual void OnItemsReset()
        {
        }

        /// <summary>Called with the containers the generator no longer holds.</summary>
        protected virtual void OnContainersRemoved(IList<DependencyObject> removedContainers)
        {
        }

        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            base.OnItemsChanged(sender, args);
            var generator = ItemContainerGenerator;
            int index = generator == null ? -1 : generator.IndexFromGeneratorPosition(args.Position);
            int oldIndex = generator == null ? -1 : generator.IndexFromGeneratorPosition(args.OldPosition);
            var released = ReleasedContainers();

            switch (args.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    OnItemsAdded(args.Position, index, args.ItemCount);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    OnItemsMoved(args.Position, index, args.OldPosition, oldIndex, args.ItemCount, args.ItemUICount, released);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    OnItemsReplaced(args.Position, index, args.OldPosition, oldIndex, args.ItemCount, args.ItemUICount, released);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    OnItemsRemoved(args.Position, index, args.OldPosition, oldIndex, args.ItemCount, args.ItemUICount, released);
                    break;
                default:
                    OnItemsReset();
                    break;
            }

            if (released.Count > 0)
                OnContainersRemoved(released);
        }

        private IList<DependencyObject> ReleasedContainers()
        {
            var generator = ItemContainerGenerator as ItemContainerGenerator;
            if (generator == null || _children == null)
                return new List<DependencyObject>();
            return _children.Where(c => generator.IndexFromContainer(c) < 0).Cast<DependencyObject>().ToList();
        }

        private sealed class HostGenerator : ICustomItemContainerGenerator
        {
            private readonly DataGridItemsHost _host;

            public HostGenerator(DataGridItemsHost host, IItemContainerGenerator inner)
            {
                _host = host;
                Inner = inner;
            }

            public IItemContainerGenerator Inner { get; private set; }

            public bool IsRecyclingEnabled { get; set; }

            public int ItemCount
            {
                get
                {
                    var owner = ItemsControl.GetItemsOwner(_host);
                    return owner == null ? 0 : owner.Items.Count;
                }
            }

            public int GetRealizedIndexForContainer(DependencyObject container)
            {
                var generator = Inner as ItemContainerGenerator;
                return generator == null ? -1 : generator.IndexFromContainer(container);
            }

            public void RestoreFocus(DependencyObject container)
            {
                var owner = ItemsControl.GetItemsOwner(_host);
                var element = container as UIElement;
                if (owner != null && element != null && owner.IsKeyboardFocusWithin)
                    element.Focus();
            }

            public int GetCurrentIndex()
            {
                var grid = _host.ParentDataGridControl;
                return grid == null || grid.CurrentItem == null ? -1 : grid.Items.IndexOf(grid.CurrentItem);
            }

            public void SetCurrentIndex(int index)
            {
                var grid = _host.ParentDataGridControl;
                if (grid == null || index < 0 || index >= grid.Items.Count)
                    throw new DataGridException("There is no item at index " + index + ".");
                grid.CurrentItem = grid.Items[index];
            }

            public void Remove(GeneratorPosition position, int count)
            {
                var generator = Inner as ItemContainerGenerator;
                int index = Inner.IndexFromGeneratorPosition(position);
                var removed = generator == null || index < 0
                    ? new List<DependencyObject>()
                    : Enumerable.Range(index, count).Select(i => generator.ContainerFromIndex(i)).Where(c => c != null).ToList();
                Inner.Remove(position, count);
                if (removed.Count > 0)
                    _host.OnContainersRemoved(removed);
            }

            public void RemoveAll()
            {
                var removed = _host._children == null ? new List<DependencyObject>() : _host._children.Cast<DependencyObject>().ToList();
                Inner.RemoveAll();
                if (removed.Count > 0)
                    _host.OnContainersRemoved(removed);
            }

            public ItemContainerGenerator GetItemContainerGeneratorForPanel(Panel panel)
            {
                return Inner.GetItemContainerGeneratorForPanel(panel);
            }

            public IDisposable StartAt(GeneratorPosition position, GeneratorDirection direction)
            {
                return Inner.StartAt(position, direction);
            }

            public IDisposable StartAt(GeneratorPosition position, GeneratorDirection direction, bool allowStartAtRealizedItem)
            {
                return Inner.StartAt(position, direction, allowStartAtRealizedItem);
            }

            public DependencyObject GenerateNext()
            {
                return Inner.GenerateNext();
            }

            public DependencyObject GenerateNext(out bool isNewlyRealized)
            {
                return Inner.GenerateNext(out isNewlyRealized);
            }

            public void PrepareItemContainer(DependencyObject container)
            {
                Inner.PrepareItemContainer(container);
            }

            public GeneratorPosition GeneratorPositionFromIndex(int itemIndex)
            {
                return Inner.GeneratorPositionFromIndex(itemIndex);
            }

            public int IndexFromGeneratorPosition(GeneratorPosition position)
            {
                return Inner.IndexFromGeneratorPosition(position);
            }
        }
    }
}

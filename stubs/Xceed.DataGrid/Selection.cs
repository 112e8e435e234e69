// Stand-in for the Xceed DataGrid for WPF, written for this project: what a selection change tells.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Xceed.Wpf.DataGrid
{
    public enum SelectionUnit
    {
        Row,
        Cell
    }

    public class DataGridSelectionChangedEventArgs : EventArgs
    {
        public DataGridSelectionChangedEventArgs(IList<SelectionInfo> selectionInfos)
        {
            SelectionInfos = new ReadOnlyCollection<SelectionInfo>(selectionInfos);
        }

        /// <summary>One entry per grid context whose selection changed.</summary>
        public ReadOnlyCollection<SelectionInfo> SelectionInfos { get; private set; }
    }

    public class SelectionInfo
    {
        public SelectionInfo(DataGridContext dataGridContext, IList<object> removedItems, IList<object> addedItems)
        {
            DataGridContext = dataGridContext;
            RemovedItems = new ReadOnlyCollection<object>(removedItems);
            AddedItems = new ReadOnlyCollection<object>(addedItems);
        }

        public DataGridContext DataGridContext { get; private set; }

        public ReadOnlyCollection<object> RemovedItems { get; private set; }

        public ReadOnlyCollection<object> AddedItems { get; private set; }
    }

    public static class DataGridCommands
    {
        /// <summary>Opens the current row for editing; F2 by default.</summary>
        public static readonly System.Windows.Input.RoutedUICommand BeginEdit = new System.Windows.Input.RoutedUICommand(
            "Begin Edit", "BeginEdit", typeof(DataGridCommands),
            new System.Windows.Input.InputGestureCollection { new System.Windows.Input.KeyGesture(System.Windows.Input.Key.F2) });
    }
}

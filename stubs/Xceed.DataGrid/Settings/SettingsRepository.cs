// Stand-in for the Xceed DataGrid for WPF, written for this project: the user settings of a grid
// (its columns' widths, places and visibility, its sort and its grouping) as plain data the
// XmlSerializer can write and read back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace Xceed.Wpf.DataGrid.Settings
{
    [Flags]
    public enum UserSettings
    {
        None = 0,
        ColumnWidths = 1,
        ColumnPositions = 2,
        ColumnVisibilities = 4,
        Sorting = 8,
        Grouping = 16,
        All = ColumnWidths | ColumnPositions | ColumnVisibilities | Sorting | Grouping
    }

    public class SettingsRepository
    {
        public SettingsRepository()
        {
            Columns = new List<ColumnSettings>();
            Sorting = new List<SortSettings>();
            GroupFieldNames = new List<string>();
        }

        public List<ColumnSettings> Columns { get; set; }

        /// <summary>The sorted fields, first key first.</summary>
        public List<SortSettings> Sorting { get; set; }

        /// <summary>The grouped fields, outermost first.</summary>
        public List<string> GroupFieldNames { get; set; }

        internal void Capture(DataGridControl grid, UserSettings settings)
        {
            Columns.Clear();
            Sorting.Clear();
            GroupFieldNames.Clear();

            if ((settings & (UserSettings.ColumnWidths | UserSettings.ColumnPositions | UserSettings.ColumnVisibilities)) != 0)
            {
                foreach (var column in grid.Columns.Where(c => !string.IsNullOrEmpty(c.FieldName)))
                {
                    Columns.Add(new ColumnSettings
                    {
                        FieldName = column.FieldName,
                        Width = (settings & UserSettings.ColumnWidths) != 0 ? column.Width.Value : (double?)null,
                        VisiblePosition = (settings & UserSettings.ColumnPositions) != 0 ? column.VisiblePosition : (int?)null,
                        Visible = (settings & UserSettings.ColumnVisibilities) != 0 ? column.Visible : (bool?)null
                    });
                }
            }

            if ((settings & UserSettings.Sorting) != 0)
            {
                if (grid.Items.SortDescriptions.Count > 0)
                    Sorting.AddRange(grid.Items.SortDescriptions.Select(s => new SortSettings { FieldName = s.PropertyName, Direction = s.Direction }));
                else
                    Sorting.AddRange(grid.Columns.Where(c => c.SortDirection != SortDirection.None).Select(c => new SortSettings
                    {
                        FieldName = c.FieldName,
                        Direction = c.SortDirection == SortDirection.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending
                    }));
            }

            if ((settings & UserSettings.Grouping) != 0)
                GroupFieldNames.AddRange(grid.Items.GroupDescriptions.OfType<PropertyGroupDescription>().Select(g => g.PropertyName));
        }

        internal void Apply(DataGridControl grid, UserSettings settings)
        {
            foreach (var saved in Columns)
            {
                var column = grid.Columns[saved.FieldName];
                if (column == null)
                    continue;
                if ((settings & UserSettings.ColumnWidths) != 0 && saved.Width.HasValue)
                    column.Width = new ColumnWidth(saved.Width.Value);
                if ((settings & UserSettings.ColumnPositions) != 0 && saved.VisiblePosition.HasValue)
                    column.VisiblePosition = saved.VisiblePosition.Value;
                if ((settings & UserSettings.ColumnVisibilities) != 0 && saved.Visible.HasValue)
                    column.Visible = saved.Visible.Value;
            }

            if ((settings & UserSettings.Sorting) != 0)
            {
                foreach (var column in grid.Columns)
                {
                    var sort = Sorting.FirstOrDefault(s => s.FieldName == column.FieldName);
                    column.SortDirection = sort == null ? SortDirection.None
                                         : sort.Direction == ListSortDirection.Ascending ? SortDirection.Ascending : SortDirection.Descending;
                }
                if (grid.Items.CanSort)
                {
                    using (grid.Items.DeferRefresh())
                    {
                        grid.Items.SortDescriptions.Clear();
                        foreach (var sort in Sorting)
                            grid.Items.SortDescriptions.Add(new SortDescription(sort.FieldName, sort.Direction));
                    }
                }
            }

            if ((settings & UserSettings.Grouping) != 0 && grid.Items.CanGroup)
            {
                grid.Items.GroupDescriptions.Clear();
                foreach (var fieldName in GroupFieldNames)
                    grid.Items.GroupDescriptions.Add(new PropertyGroupDescription(fieldName));
            }
        }
    }

    public class ColumnSettings
    {
        public string FieldName { get; set; }

        public double? Width { get; set; }

        public int? VisiblePosition { get; set; }

        public bool? Visible { get; set; }
    }

    public class SortSettings
    {
        public string FieldName { get; set; }

        public ListSortDirection Direction { get; set; }
    }
}

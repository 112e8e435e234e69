// Stand-in for the Xceed DataGrid for WPF, written for this project: the views a DataGridControl
// is shown through. A view holds the header templates shown above the rows, the theme and the
// layout settings; the grid reads them and lays itself out again whenever one changes.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

namespace Xceed.Wpf.DataGrid.Views
{
    public enum ColumnStretchMode
    {
        /// <summary>Each column keeps its own width.</summary>
        None,
        /// <summary>All visible columns share the grid's width in proportion to their widths.</summary>
        All,
        /// <summary>The last visible column takes the width the others leave.</summary>
        Fill
    }

    public abstract class ViewBase : FrameworkContentElement
    {
        public static readonly DependencyProperty ThemeProperty = DependencyProperty.Register(
            "Theme", typeof(Theme), typeof(ViewBase), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty UseDefaultHeadersFootersProperty = DependencyProperty.Register(
            "UseDefaultHeadersFooters", typeof(bool), typeof(ViewBase), new FrameworkPropertyMetadata(true));

        private readonly ObservableCollection<DataTemplate> _fixedHeaders = new ObservableCollection<DataTemplate>();

        protected ViewBase()
        {
            _fixedHeaders.CollectionChanged += OnFixedHeadersChanged;
        }

        /// <summary>Templates laid above the rows, top to bottom.</summary>
        public ObservableCollection<DataTemplate> FixedHeaders
        {
            get { return _fixedHeaders; }
        }

        /// <summary>Whether a column title row is shown under the FixedHeaders templates.</summary>
        public bool UseDefaultHeadersFooters
        {
            get { return (bool)GetValue(UseDefaultHeadersFootersProperty); }
            set { SetValue(UseDefaultHeadersFootersProperty, value); }
        }

        public Theme Theme
        {
            get { return (Theme)GetValue(ThemeProperty); }
            set { SetValue(ThemeProperty, value); }
        }

        internal event EventHandler FixedHeadersChanged;

        internal event EventHandler LayoutSettingChanged;

        private void OnFixedHeadersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            FixedHeadersChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.OwnerType.IsAssignableFrom(GetType()) && typeof(ViewBase).IsAssignableFrom(e.Property.OwnerType))
                LayoutSettingChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class TableView : ViewBase
    {
        public static readonly DependencyProperty ShowRowSelectorPaneProperty = DependencyProperty.Register(
            "ShowRowSelectorPane", typeof(bool), typeof(TableView), new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty ShowFixedColumnSplitterProperty = DependencyProperty.Register(
            "ShowFixedColumnSplitter", typeof(bool), typeof(TableView), new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty IsAlternatingRowStyleEnabledProperty = DependencyProperty.Register(
            "IsAlternatingRowStyleEnabled", typeof(bool), typeof(TableView), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty ColumnStretchModeProperty = DependencyProperty.Register(
            "ColumnStretchMode", typeof(ColumnStretchMode), typeof(TableView), new FrameworkPropertyMetadata(ColumnStretchMode.None));

        /// <summary>Shows a narrow pane left of the rows that marks the current row.</summary>
        public bool ShowRowSelectorPane
        {
            get { return (bool)GetValue(ShowRowSelectorPaneProperty); }
            set { SetValue(ShowRowSelectorPaneProperty, value); }
        }

        /// <summary>Kept for the callers that switch it off; this stand-in draws no splitter.</summary>
        public bool ShowFixedColumnSplitter
        {
            get { return (bool)GetValue(ShowFixedColumnSplitterProperty); }
            set { SetValue(ShowFixedColumnSplitterProperty, value); }
        }

        public bool IsAlternatingRowStyleEnabled
        {
            get { return (bool)GetValue(IsAlternatingRowStyleEnabledProperty); }
            set { SetValue(IsAlternatingRowStyleEnabledProperty, value); }
        }

        public ColumnStretchMode ColumnStretchMode
        {
            get { return (ColumnStretchMode)GetValue(ColumnStretchModeProperty); }
            set { SetValue(ColumnStretchModeProperty, value); }
        }
    }

    public class TableflowView : TableView
    {
        public static readonly DependencyProperty ContainerHeightProperty = DependencyProperty.Register(
            "ContainerHeight", typeof(double), typeof(TableflowView), new FrameworkPropertyMetadata(double.NaN));

        public static readonly DependencyProperty IsDeferredLoadingEnabledProperty = DependencyProperty.Register(
            "IsDeferredLoadingEnabled", typeof(bool), typeof(TableflowView), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty RowFadeInAnimationDurationProperty = DependencyProperty.Register(
            "RowFadeInAnimationDuration", typeof(double), typeof(TableflowView), new FrameworkPropertyMetadata(0d));

        public static readonly DependencyProperty ScrollingAnimationDurationProperty = DependencyProperty.Register(
            "ScrollingAnimationDuration", typeof(double), typeof(TableflowView), new FrameworkPropertyMetadata(0d));

        /// <summary>Kept for the callers that switch it off: this stand-in always loads rows at once.</summary>
        public bool IsDeferredLoadingEnabled
        {
            get { return (bool)GetValue(IsDeferredLoadingEnabledProperty); }
            set { SetValue(IsDeferredLoadingEnabledProperty, value); }
        }

        /// <summary>Kept for the callers that set it to zero: this stand-in does not animate rows.</summary>
        public double RowFadeInAnimationDuration
        {
            get { return (double)GetValue(RowFadeInAnimationDurationProperty); }
            set { SetValue(RowFadeInAnimationDurationProperty, value); }
        }

        /// <summary>Kept for the callers that set it to zero: this stand-in scrolls without animation.</summary>
        public double ScrollingAnimationDuration
        {
            get { return (double)GetValue(ScrollingAnimationDurationProperty); }
            set { SetValue(ScrollingAnimationDurationProperty, value); }
        }

        /// <summary>The height of every row; NaN lets each row size to its content.</summary>
        public double ContainerHeight
        {
            get { return (double)GetValue(ContainerHeightProperty); }
            set { SetValue(ContainerHeightProperty, value); }
        }
    }
}

namespace Xceed.Wpf.DataGrid.Views
{
    /// <summary>The view a grid is printed through; its template shows the printing progress.</summary>
    public class PrintTableView : TableView
    {
        public static readonly DependencyProperty ProgressWindowContentTemplateProperty = DependencyProperty.Register(
            "ProgressWindowContentTemplate", typeof(DataTemplate), typeof(PrintTableView), new FrameworkPropertyMetadata(null));

        /// <summary>Shows an object with Description and PercentCompleted while the grid prints.</summary>
        public DataTemplate ProgressWindowContentTemplate
        {
            get { return (DataTemplate)GetValue(ProgressWindowContentTemplateProperty); }
            set { SetValue(ProgressWindowContentTemplateProperty, value); }
        }
    }
}

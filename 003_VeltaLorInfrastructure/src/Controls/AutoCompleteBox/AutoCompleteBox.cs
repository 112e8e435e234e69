using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VeltaLor.Infrastructure.Controls.AutoCompleteBox
{
    /// <summary>
    /// Text box for a search term that raises SearchButtonClicked when the search command runs
    /// on it or Enter is pressed in it. Enter also commits the typed text: the item of ItemsSource
    /// whose text (or a SearchableProperties value) it is becomes SelectedItem, or CheckNotFoundItem is raised with the text as
    /// sender when there is none; CommitRequested follows.
    /// </summary>
    public class AutoCompleteBox : TextBox
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(AutoCompleteBox));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(AutoCompleteBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        public AutoCompleteBox()
        {
            CommandBindings.Add(new CommandBinding(SearchCommand.SearchButtonCommand, (s, e) => OnSearchButtonClicked()));
        }

        public event EventHandler SearchButtonClicked;

        public event EventHandler CommitRequested;

        public event EventHandler CheckNotFoundItem;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Comma-separated property paths of an item listed for the search (e.g. "ID,ShortName, Market.ShortName").
        /// </summary>
        public string SearchListProperties { get; set; }

        /// <summary>
        /// Comma-separated property paths whose values the typed text is matched against; empty
        /// matches the item's own text.
        /// </summary>
        public string SearchableProperties { get; set; }

        /// <summary>
        /// Comma-separated property paths whose values, joined by ", ", show the selected item;
        /// empty shows the item's own text.
        /// </summary>
        public string SearchDisplayedProperties { get; set; }

        public void SelectAllText()
        {
            SelectAll();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Enter)
            {
                Commit();
                OnSearchButtonClicked();
                e.Handled = true;
            }
        }

        protected virtual void OnSearchButtonClicked()
        {
            EventHandler handler = SearchButtonClicked;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void Commit()
        {
            if (ItemsSource != null)
            {
                string text = (Text ?? string.Empty).Trim();
                object item = ItemsSource.Cast<object>().FirstOrDefault(i => i != null && GetValues(i, SearchableProperties).Any(v => string.Equals(v, text, StringComparison.OrdinalIgnoreCase)));
                if (item != null)
                {
                    SelectedItem = item;
                }
                else if (text.Length > 0)
                {
                    EventHandler notFound = CheckNotFoundItem;
                    if (notFound != null)
                        notFound(text, EventArgs.Empty);
                }
            }

            EventHandler handler = CommitRequested;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (AutoCompleteBox)d;
            box.Text = e.NewValue == null ? string.Empty : string.Join(", ", GetValues(e.NewValue, box.SearchDisplayedProperties));
        }

        /// <summary>
        /// The texts of the item's values at the comma-separated property paths, or the item's own
        /// text when no path is given; a path that leads to null is skipped.
        /// </summary>
        private static string[] GetValues(object item, string propertyPaths)
        {
            if (string.IsNullOrWhiteSpace(propertyPaths))
                return new[] { item.ToString() };

            return propertyPaths.Split(',')
                .Select(path => GetPathValue(item, path.Trim()))
                .Where(value => value != null)
                .Select(value => value.ToString())
                .ToArray();
        }

        private static object GetPathValue(object item, string path)
        {
            object value = item;
            foreach (string name in path.Split('.'))
            {
                if (value == null)
                    return null;
                var property = value.GetType().GetProperty(name);
                value = property == null ? null : property.GetValue(value, null);
            }
            return value;
        }
    }
}

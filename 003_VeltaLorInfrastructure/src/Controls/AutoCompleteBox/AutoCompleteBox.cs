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
    /// whose text it is becomes SelectedItem, or CheckNotFoundItem is raised with the text as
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
                object item = ItemsSource.Cast<object>().FirstOrDefault(i => i != null && string.Equals(i.ToString(), text, StringComparison.OrdinalIgnoreCase));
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
            box.Text = e.NewValue == null ? string.Empty : e.NewValue.ToString();
        }
    }
}

using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace VeltaLor.Infrastructure.Controls.AutoCompleteBox
{
    /// <summary>
    /// Text box for a search term that raises SearchButtonClicked when the search command runs
    /// on it or Enter is pressed in it.
    /// </summary>
    public class AutoCompleteBox : TextBox
    {
        public AutoCompleteBox()
        {
            CommandBindings.Add(new CommandBinding(SearchCommand.SearchButtonCommand, (s, e) => OnSearchButtonClicked()));
        }

        public event EventHandler SearchButtonClicked;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Enter)
            {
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
    }
}

/*
 * An editor for a filtered watch list. The user names the list, filters symbols, moves them
 * between a source list and a destination list, and can look up a client through a search popup. A
 * WatchListconditionViewModel is attached through the ViewModel property, which sets the
 * back-references and the DataContext. Every handler except Loaded uses _viewmodel without a null
 * check, so ViewModel must be set before they fire. The name box accepts only ASCII letters and
 * digits, and name or symbol changes ask the Save and Clear commands to re-evaluate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Globalization;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.PricingModule.Views.WatchList
{
    /// <summary>
    /// Interaction logic for WatchListcondition.xaml
    /// </summary>
    public partial class WatchListcondition : FoxViewBase
    {
        #region Constants

        /// <summary>
        /// Shares its function code with WatchListView.
        /// </summary>
        public const string FunctionCode = "FOXX10705";
        private WatchListconditionViewModel _viewmodel;
        /// <summary>
        /// Replaced with a new popup on every search-button click.
        /// </summary>
        private FoxXPopup SearchWindow;
        /// <summary>
        /// A single tooltip instance is reused to show and hide the name-validation message.
        /// </summary>
        private ToolTip tooltip;

        #endregion

        #region Constructors

        public WatchListcondition()
        {
            InitializeComponent();
            Height = RenderSize.Height;
            // Fixed initial size of 525 by 520.
            Height = 520;
            Width = 525;

            Loaded += WatchListcondition_Loaded;

            FilterTextBox.TextChanged += FilterTextBox_TextChanged;
            txt_watchlistName.TextChanged += txt_watchlistName_TextChanged;

            tooltip = new ToolTip { Content = "" };
            txt_watchlistName.ToolTip = tooltip;
        }

        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked(object sender, EventArgs e)
        {
            // The dialog shares this view's Window, and its result comes back through
            // dialog_DialogResultCreated.
            var dialog = new ClientSearchDialog() {Window = this.Window};
            dialog.DialogResultCreated += dialog_DialogResultCreated;

            // The popup titles come from the "clientsearch" resource in the Arabic and English
            // cultures, and its size is copied from the dialog.
            SearchWindow = new FoxXPopup(
                 InfrastructureFacade.Instance.Localization.GetResourceValue<string>(VeltaLor.FoxX.PricingModule.Properties.Resources.ResourceManager.BaseName, "clientsearch", new CultureInfo("ar")),
                 InfrastructureFacade.Instance.Localization.GetResourceValue<string>(VeltaLor.FoxX.PricingModule.Properties.Resources.ResourceManager.BaseName, "clientsearch", new CultureInfo("en")),
                 new Size(dialog.Width, dialog.Height),
                 PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = this.ViewModel.View
            };
            SearchWindow.ShowDialog();
        }

        private void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            // Only a ClientSearchDialog sender is handled; a null or empty Confirmed value is
            // ignored, and any other value starts the view model's asynchronous client ID lookup.
            if (sender is ClientSearchDialog)
            {
                var dialog =(ClientSearchDialog) sender;
                string confirmedItem = dialog.Confirmed;
                if (!string.IsNullOrEmpty(confirmedItem))
                {
                    _viewmodel.GetClientIdAsync(confirmedItem);
                }
            }
        }
        #endregion
        void txt_watchlistName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Tests one character at a time; a character matches only if it is an ASCII letter or
            // digit.
            Regex r = new Regex("[A-Za-z0-9]");
            foreach (var change in e.Changes)
            {
                // Only inserted text is checked; deletions pass straight through.
                if (change.AddedLength>0)
                {
                    // Reads the inserted run from the current text using the change's offset and
                    // length.
                    var subText = txt_watchlistName.Text.Substring(change.Offset, change.AddedLength);

                    for (int i = 0; i < subText.Length; i++)
                    {
                        var item = subText[i];
                        if (!r.IsMatch(item.ToString()))
                        {
                            // Replace removes every occurrence of that character from the whole
                            // text, not just the newly typed one. Assigning Text raises
                            // TextChanged again, so this handler re-runs on the cleaned text.
                            txt_watchlistName.Text = txt_watchlistName.Text.Replace(item.ToString(), "");
                            tooltip.Content = "Special characters are not allowed";
                            if (!tooltip.IsOpen)
                            {
                                tooltip.IsOpen = true;
                            }
                        }
                        else
                        {
                            // A valid character closes the warning, so when "a#b" is pasted, '#'
                            // opens the tooltip and the following 'b' closes it again.
                            tooltip.IsOpen = false;
                            tooltip.Content = "";
                        }
                    }

                    // The caret is moved to the end after every insertion, even when nothing was
                    // removed.
                    txt_watchlistName.CaretIndex = txt_watchlistName.Text.Length;

                }
            }

            // Pushes the name to the view model and asks Save and Clear to re-query, so bound
            // buttons update their enabled state.
            if (sender is TextBox)
            {
                _viewmodel.WatchListName = (sender as TextBox).Text;
            }
            _viewmodel.SaveCommand.RaiseCanExecuteChanged();
            _viewmodel.ClearCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Handles the TextChanged event of the FilterTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.TextChangedEventArgs"/> instance containing the event data.</param>
        private void FilterTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is TextBox)
            {
                // The filter text is sent to the view model on every change, with no delay.
                _viewmodel.FilterText = (sender as TextBox).Text;
            }
        }
        /// <summary>
        /// Handles the OnLoaded event of the WatchListcondition control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <seealso cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void WatchListcondition_Loaded(object sender, RoutedEventArgs e)
        {
            if (_viewmodel != null)
            {
                // Only filtered watch lists load their existing objects. Afterwards the first
                // source type is picked if none is selected and the list has any.
                if (_viewmodel.WatchListObject != null && _viewmodel.WatchListObject.ListSource == VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList.WatchListSource.FilteredWatchList)
                {
                    _viewmodel.SetLoadedObjects();
                }
                if (_viewmodel.CurrentItem == null && _viewmodel.SourceTypes.Count > 0)
                {
                    _viewmodel.CurrentItem = _viewmodel.SourceTypes[0];
                }
            }
            if (lstsource != null)
            {
                // Initial keyboard focus goes to the source symbol list.
                lstsource.Focus();
            }
        }
        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        public WatchListconditionViewModel ViewModel
        {
            get
            {
                return _viewmodel;
            }

            // The value must not be null, since it is dereferenced at once; this control becomes
            // the view model's View and OwnerView and its DataContext.
            set
            {
                _viewmodel = value;
                _viewmodel.View = this;
                _viewmodel.OwnerView = this;
                DataContext = _viewmodel;
            }
        }
        #region Overrides of FoxViewBase

        public override ViewModelBase Model
        {
            // Shares the DataContext with the ViewModel setter, but setting Model does not update
            // _viewmodel.
            get { return DataContext as ViewModelBase; }
            set { DataContext = value; }
        }

        #endregion

        public void ExecuteDelete(object arg)
        {

        }

        public bool CanExecuteDelete(object arg)
        {
            return true;
        }

        public void ExecuteClear(object arg)
        {

        }

        private void Butt_moveright_Click(object sender, RoutedEventArgs e)
        {

            // Each pass moves the current selected source symbol; the loop ends only once a
            // removal leaves the view model with no selected source symbol.
            while (_viewmodel.SelectedSourceSymbol != null)
            {
                _viewmodel.DestinationFilterationSymbols.Add(_viewmodel.SelectedSourceSymbol);
                _viewmodel.SourceFilterationSymbols.Remove(_viewmodel.SelectedSourceSymbol);
                _viewmodel.SaveCommand.RaiseCanExecuteChanged();
                _viewmodel.ClearCommand.RaiseCanExecuteChanged();
            }
        }

        private void Butt_MoveRightAll_Click(object sender, RoutedEventArgs e)
        {
            // Selecting everything first makes the same loop drain the whole source list.
            lstsource.SelectAll();
            while (_viewmodel.SelectedSourceSymbol != null)
            {
                _viewmodel.DestinationFilterationSymbols.Add(_viewmodel.SelectedSourceSymbol);
                _viewmodel.SourceFilterationSymbols.Remove(_viewmodel.SelectedSourceSymbol);
                _viewmodel.SaveCommand.RaiseCanExecuteChanged();
                _viewmodel.ClearCommand.RaiseCanExecuteChanged();
            }
        }

        private void Butt_MoveLeft_Click(object sender, RoutedEventArgs e)
        {

            while (_viewmodel.SelectedDestinationSymbol != null)
            {
                // Moving back goes through AddToSourceFilterationSymbols rather than a plain Add,
                // unlike the move to the right.
                _viewmodel.AddToSourceFilterationSymbols(_viewmodel.SelectedDestinationSymbol);
                _viewmodel.DestinationFilterationSymbols.Remove(_viewmodel.SelectedDestinationSymbol);
                _viewmodel.SaveCommand.RaiseCanExecuteChanged();
                _viewmodel.ClearCommand.RaiseCanExecuteChanged();
            }
        }

        private void Butt_MoveLeftAll_Click(object sender, RoutedEventArgs e)
        {
            // Selects every destination symbol so the loop returns all of them to the source.
            lstDestination.SelectAll();
            while (_viewmodel.SelectedDestinationSymbol != null)
            {
                _viewmodel.AddToSourceFilterationSymbols(_viewmodel.SelectedDestinationSymbol);
                _viewmodel.DestinationFilterationSymbols.Remove(_viewmodel.SelectedDestinationSymbol);
                _viewmodel.SaveCommand.RaiseCanExecuteChanged();
                _viewmodel.ClearCommand.RaiseCanExecuteChanged();
            }
        }

        #region Implementation of IView

        public override FrameworkElement FirstFocusControl
        {
            // Reports the name box as the first control to focus.
            get { return txt_watchlistName; }
        }
        #endregion

        private void lstsource_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
           
            // Moves every selected Symbol at once and ignores other item types. Removals wait
            // until the loop ends because removing items would change SelectedItems while it is
            // being enumerated.
            var selected = lstsource.SelectedItems;
            var symbolsToMove = new System.Collections.Generic.List<Symbol>();
            foreach (var item in selected)
            {
                if (item is Symbol)
                {
                    var symbol = item as Symbol;
                    _viewmodel.DestinationFilterationSymbols.Add(symbol);
                    symbolsToMove.Add(symbol);
                }
            }
            foreach (var s in symbolsToMove)
                _viewmodel.SourceFilterationSymbols.Remove(s);

            // Save and Clear are re-queried once for the whole batch, not once per symbol.
            _viewmodel.SaveCommand.RaiseCanExecuteChanged();
            _viewmodel.ClearCommand.RaiseCanExecuteChanged();
        }

        private void lstDestination_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click on the destination list uses the same one-at-a-time selection loop as
            // the move-left button.
            while (_viewmodel.SelectedDestinationSymbol != null)
            {
                _viewmodel.AddToSourceFilterationSymbols(_viewmodel.SelectedDestinationSymbol);
                _viewmodel.DestinationFilterationSymbols.Remove(_viewmodel.SelectedDestinationSymbol);
                _viewmodel.SaveCommand.RaiseCanExecuteChanged();
                _viewmodel.ClearCommand.RaiseCanExecuteChanged();
            }
        }
    }
}

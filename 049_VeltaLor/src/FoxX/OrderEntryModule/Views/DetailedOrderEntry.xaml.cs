/*
 * Code-behind for a detailed order entry screen. The constructor binds the view model as
 * DataContext, gives it back-references to this view, and fixes key and mask behaviour on the
 * numeric editors. Spin, focus, double-click and refresh gestures are passed to the view model,
 * which owns prices, quantities, client lookup and commands. Settings, client search and
 * conditional-order dialogs open as modal popups. A 3×4 grid of optional fields is scanned to find
 * free cells and to save the tab order back into the view model's placement settings.
 */
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls;
using VeltaLor.Infrastructure.Controls.AutoCompleteBox;
using VeltaLor.Infrastructure.Controls.FoxDatePicker;
using VeltaLor.Infrastructure.Controls.FoxDateTimePicker;
using VeltaLor.Infrastructure.Controls.FoxNatMidProgressBar;
using VeltaLor.Infrastructure.Controls.FoxXXamMaskedEditor;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.Views
{
    public partial class DetailedOrderEntry : FoxViewBase
    {
        public const string FunctionCode = "FOXX20129";

        public const bool IsOnlineOnly = true;

        private readonly DetailedOrderEntryViewModel _viewModel;
        private FoxXPopup _searchWindow;
        private readonly DelegateCommand<object> _settingsCommand;

        public ConditionalOrderAddView dialog;

        public DetailedOrderEntry(DetailedOrderEntryViewModel viewModel)
        {
            this.InitializeComponent();

            // The view model gets this view as both OwnerView and View. Later code uses
            // _viewModel.View as the client search popup's placement target.
            viewModel.OwnerView = this;
            viewModel.View = this;
            _viewModel = viewModel;

            this.DataContext = viewModel;

            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);

            // Passing true for handledEventsToo makes OnSpinControlKeyDown run even after the
            // editor has already marked the key as handled.
            QuantityTextBox.AddHandler(KeyDownEvent, new KeyEventHandler(OnSpinControlKeyDown), true);
            PriceTextBox.AddHandler(KeyDownEvent, new KeyEventHandler(OnSpinControlKeyDown), true);
            DiscVolumeTextBox.AddHandler(KeyDownEvent, new KeyEventHandler(OnSpinControlKeyDown), true);
            MinQuantityTextBox.AddHandler(KeyDownEvent, new KeyEventHandler(OnSpinControlKeyDown), true);

            // Adds one 'n' digit placeholder per digit of the truncate factor after the first. For
            // example, a factor of 1000 gives "1000".Length - 1 = 3, so ".nnn" is appended. A
            // one-digit factor gives an empty range and adds only ".".
            PriceTextBox.Mask += "." + string.Join("", Enumerable.Range(1, Constants.OrderEntryPriceFormatTruncateFactor.ToString().Length - 1).Select(x => 'n'));
        }

        /// <summary>
        /// The setter discards any assignment, so the getter always returns the command created in
        /// the constructor.
        /// </summary>
        public override System.Windows.Input.ICommand SettingsCommand
        {
            get
            {
                return _settingsCommand;
            }
            set
            {
            }
        }

        /// <summary>
        /// Builds a settings view model from this screen's view model and its localization and
        /// lookup services. It is shown in a centered modal popup sized to the settings view, with
        /// the title read from resources in both Arabic and English.
        /// </summary>
        protected void ExecuteSettingsCommand(object args)
        {
            var settingsViewModel = new DetailedOrderEntrySettingsViewModel(_viewModel, _viewModel.LocalizationService, _viewModel.TradingLookupsService);
            var settingsView = new DetailedOrderEntrySettings(settingsViewModel);

            var window = new FoxXPopup(
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", "SettingsWindow_Detailed", new System.Globalization.CultureInfo("ar")),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", "SettingsWindow_Detailed", new System.Globalization.CultureInfo("en")),
                new Size(settingsView.Width, settingsView.Height),
                PlacementMode.Center)
            {
                FoxXPopupContent = settingsView,
                DisablePlacementTargetOnPopup = false,
                PlacementTarget = this
            };
            // Both unloading and closing call ViewClosing on the settings view model. Unloading
            // also closes the popup window.
            window.Unloaded += (object o, RoutedEventArgs arg) =>
            {
                settingsViewModel.ViewClosing();
                window.Close();
            };
            window.Closing += (object o, CancelEventArgs arg) =>
            {
                settingsViewModel.ViewClosing();
            };

            // ShowDialog blocks until the popup closes, so the settings command returns only after
            // the dialog ends.
            window.ShowDialog();
        }

        private void OnSpinControlKeyDown(object sender, KeyEventArgs e)
        {
            // Resets Handled for Return so that Enter keeps routing to parent elements after the
            // spin editor has consumed it.
            if (e.Key == Key.Return)
            {
                e.Handled = false;
            }
        }

        private void PriceTextBoxExecutingCommand(object sender, Infragistics.Windows.Controls.Events.ExecutingCommandEventArgs e)
        {
            // Spin commands are replaced by tick-based stepping in the view model. Setting Cancel
            // stops the editor from applying its own increment.
            if (e.Command == MaskedEditorCommands.SpinUp)
            {
                _viewModel.SetNextPriceAccordingToTickValue(true);
                e.Cancel = true;
            }
            else if (e.Command == MaskedEditorCommands.SpinDown)
            {
                _viewModel.SetNextPriceAccordingToTickValue(false);
                e.Cancel = true;
            }
        }

        private void TriggerPriceTextBoxExecutingCommand(object sender, Infragistics.Windows.Controls.Events.ExecutingCommandEventArgs e)
        {
            // Same interception as for the price editor, but it steps the trigger price.
            if (e.Command == MaskedEditorCommands.SpinUp)
            {
                _viewModel.SetNextTriggerPriceAccordingToTickValue(true);
                e.Cancel = true;
            }
            else if (e.Command == MaskedEditorCommands.SpinDown)
            {
                _viewModel.SetNextTriggerPriceAccordingToTickValue(false);
                e.Cancel = true;
            }
        }

        private void ContractNumberSearchButtonClicked(object sender, EventArgs e)
        {
            _viewModel.RetriveUserContracts();
        }

        private void QuantityTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            // Rewrites the displayed text from the parsed value. A null value leaves the text
            // null.
            QuantityTextBox.Text = (QuantityTextBox.Value)?.ToString();
        }

        private void PriceTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            // A missing price is forced to 0 before the text is refreshed from the editor's value.
            if (_viewModel.Price == null)
            {
                _viewModel.Price = 0;
            }
            PriceTextBox.Text = PriceTextBox.Value.ToString();
        }

        private void QuantityTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            SelectAllText(sender as XamMaskedEditor);
        }

        private void PriceTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            // Setting a null price to 0 on focus means the editor always has a number to select
            // and spin from.
            if (_viewModel.Price == null)
            {
                _viewModel.Price = 0;
            }
            SelectAllText(sender as XamMaskedEditor);
        }

        private void MinQuantityTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            SelectAllText(sender as XamMaskedEditor);
        }

        private void DiscVolumeTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            SelectAllText(sender as XamMaskedEditor);
        }

        private void OrderAmountLostFocus(object sender, RoutedEventArgs e)
        {
            // An empty amount is shown as "0"; otherwise the text is taken from Value cast to a
            // string.
            if (OrderAmountTextEditor.Value == null)
                OrderAmountTextEditor.Text = "0";
            else
                OrderAmountTextEditor.Text = OrderAmountTextEditor.Value as string;
        }

        private void OrderAmountGotFocus(object sender, RoutedEventArgs e)
        {
            SelectAllText(sender as XamMaskedEditor);
        }

        private void SelectAllText(XamMaskedEditor editor)
        {
            // A sender that is not a XamMaskedEditor arrives as null and is ignored.
            if (editor == null)
                return;

            editor.SelectAll();
        }

        private void OnLoaded(object sender, EventArgs e)
        {
            _viewModel.ApplyOriginatorDefaultValue();
        }

        private void RefreshAllImagePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Share info is reloaded only while the core-banks indicator is collapsed. Core
            // banking info is always reloaded.
            if (_viewModel.LoadCoreBanksVisibility == Visibility.Collapsed)
            {
                _viewModel.LoadAvailableShareInfo();
            }

            _viewModel.LoadCoreBankingInfo();
        }

        private void RefreshSharesImagePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _viewModel.LoadAvailableShareInfo();
        }

        private void AutoCompleteBoxUserSymbolNameSearchButtonClicked(object sender, EventArgs e)
        {
            // The ClientSearchDialog raises DialogResultCreated when the user picks a result, and
            // DialogDialogResultCreated handles it.
            ClientSearchDialog dialog = new ClientSearchDialog
            {
                Window = Window   // provide owner window to child window so it can set Owner propertry
            };
            dialog.DialogResultCreated += DialogDialogResultCreated;

            // The popup is kept in _searchWindow, centered on the view model's View, with titles
            // read from resources in Arabic and English.
            _searchWindow = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("ar"))
                , InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("en"))
                , new Size(dialog.Width, dialog.Height)
                , PlacementMode.Center)
                { FoxXPopupContent = dialog, PlacementTarget = _viewModel.View };
            _searchWindow.ShowDialog();
        }

        private void DialogDialogResultCreated(object sender, EventArgs e)
        {
            if (sender is ClientSearchDialog dialog)
            {
                // Confirmed holds the chosen client as a string. A null or empty value skips the
                // asynchronous client id lookup.
                var selectedItem = dialog.Confirmed;
                if (!string.IsNullOrEmpty(selectedItem))
                {
                    _viewModel.GetClientIdAsync(selectedItem);
                }
            }
        }

        private void BtnSymbolFilterClick(object sender, RoutedEventArgs e)
        {
            _viewModel.OpenSymbolFilter.Execute(this);
        }

        /// <summary>
        /// Initial focus goes to the order type when amending. Otherwise it goes to the client
        /// search box if enabled, and to the portfolio combo if not.
        /// </summary>
        public override FrameworkElement FirstFocusControl
        {
            get
            {
                if (_viewModel.ScreenMode == ScreenMode.Amend)
                {
                    return OrderTypeCombo;
                }

                if (_viewModel.IsClientSearchBoxEnabled)
                {
                    return AutoCompleteBoxUserSymbolName;
                }

                return PortfolioCombo;
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The base handler runs first. Any key press then clears a pending placement message
            // together with its response text.
            base.OnPreviewKeyDown(e);

            if (!string.IsNullOrEmpty(_viewModel.PlacementMessage))
            {
                _viewModel.PlacementMessage = string.Empty;
                _viewModel.ResponseText = string.Empty;
            }
        }

        private void PriceTextBox_TextBoxDoubleClick(object sender, RoutedEventArgs e)
        {
            // A double-click fills in the best price only when the command can currently run.
            if (_viewModel.BestPriceCommand.CanExecute(null))
            {
                _viewModel.BestPriceCommand.Execute(null);
            }
        }

        private void QuantityTextBoxMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A buy order is sized by amount and a sell order by quantity. When amending, the
            // unexecuted part of the existing order is added back. For example, purchase power
            // 1000 plus active 500 minus executed 200 gives 1300. For a sale, 100 available shares
            // plus original 50 minus executed 20 gives 130.
            if (_viewModel.IsBuy)
            {
                switch (_viewModel.ScreenMode)
                {
                    case ScreenMode.Amend:
                        // A null purchase power counts as 0 through GetValueOrDefault.
                        _viewModel.OrderAmount = _viewModel.Position.PurchasePower.GetValueOrDefault() + (_viewModel.ActiveOrderAmount - _viewModel.ExecutedOrderAmount);
                        break;
                    default:
                        _viewModel.OrderAmount = _viewModel.Position.PurchasePower.GetValueOrDefault();
                        break;
                };
            }
            else
            {
                switch (_viewModel.ScreenMode)
                {
                    default:
                        _viewModel.Quantity = _viewModel.Shares.AvailableShares;
                        break;
                    case ScreenMode.Amend:
                        _viewModel.Quantity = _viewModel.Shares.AvailableShares + (_viewModel.OriginalQuantity - _viewModel.ExecutedQuantity);
                        break;
                }
            }

            // After the amount or quantity changes, the order calculator reruns on the current
            // order details if it is allowed to.
            if (_viewModel.OrderCalculatorCommand.CanExecute(_viewModel.OrderDetails))
            {
                _viewModel.OrderCalculatorCommand.Execute(_viewModel.OrderDetails);
            }
        }

        /// <summary>
        /// Searches the 3-row by 4-column optional fields grid in row-major order, starting at the
        /// seed. For a seed of (1,2) it checks (1,2), (1,3), then (2,0) through (2,3). If that
        /// finds nothing and both seed values were given, it searches again from (0,0). It returns
        /// (-1,-1) when every cell is occupied.
        /// </summary>
        public KeyValuePair<int, int> GetNextAvailableGridCell(int? seedRow = null, int? seedCol = null)
        {
            KeyValuePair<int, int>? nextCell = GetNext(seedRow, seedCol, 3, 4);
            if (nextCell != null)
            {
                return nextCell.Value;
            }
            // no results found, try searching starting from 0,0 point
            else if (seedRow != null && seedCol != null)
            {
                nextCell = GetNext(null, null, 3, 4);
                if (nextCell != null)
                {
                    return nextCell.Value;
                }
            }
            return new KeyValuePair<int, int>(-1, -1);
        }

        /// <summary>
        /// A null seed row or column counts as 0. Only the seed row starts at the seed column;
        /// every later row starts at column 0. A cell is free when GetElementAt finds no element
        /// there or the element is collapsed. The method returns null when no free cell remains
        /// from the seed onward.
        /// </summary>
        private KeyValuePair<int, int>? GetNext(int? seedRow, int? seedCol, int rowsCount, int colsCount)
        {
            for (int row = seedRow ?? default; row < rowsCount; row++)
            {
                for (int col = (row == (seedRow ?? default)) ? (seedCol ?? default) : 0; col < colsCount; col++)
                {
                    var element = GetElementAt(row, col);
                    if (element == null || element.Visibility == Visibility.Collapsed)
                    {
                        return new KeyValuePair<int, int>(row, col);
                    }
                }
            }

            // no available cell (empty) was found with this seed.
            return null;
        }

        /// <summary>
        /// Numbers the visible fields from 0 in row-major order, keyed by element Name, and
        /// replaces the stored FieldsIndices. If two fields share a name, Add throws. The exception
        /// goes to the global handler and the stored indices stay unchanged.
        /// </summary>
        public void SaveTabIndices()
        {
            try
            {
                Dictionary<string, int> indices = new Dictionary<string, int>();
                int index = 0;
                for (int row = 0; row < 3; row++)
                {
                    for (int col = 0; col < 4; col++)
                    {
                        var element = GetElementAt(row, col);
                        if (element != null)
                        {
                            indices.Add(element.Name, index++);
                        }
                    }
                }
                _viewModel.FieldsPlacementSettings.FieldsIndices = indices;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the first visible child placed at that Grid row and column, or null if there is
        /// none. Cast requires every child of the grid to be a FrameworkElement.
        /// </summary>
        public FrameworkElement GetElementAt(int row, int column)
        {
            return optionalFieldsGrid.Children
                   .Cast<FrameworkElement>()
                   .FirstOrDefault(e => (int)e.GetValue(Grid.RowProperty) == row && (int)e.GetValue(Grid.ColumnProperty) == column && e.IsVisible);
        }

        private void PriceTextBoxValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // When the price text is empty, the second child of the editor's scroll content panel
            // is collapsed if it is a SectionPresenter, and it is shown again once text returns.
            // Indexing Children[1] requires that panel to have at least two children.
            if (PriceTextBox.Text == "")
            {
                if (Infragistics.Windows.Utilities.GetDescendantFromType(sender as DependencyObject, typeof(ScrollContentPresenter), false) is ScrollContentPresenter presenter)
                {
                    if (presenter.Content is StackPanel panel)
                    {
                        if (panel.Children[1] is SectionPresenter)
                        {
                            (panel.Children[1] as SectionPresenter).Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
            else
            {
                if (Infragistics.Windows.Utilities.GetDescendantFromType(sender as DependencyObject, typeof(ScrollContentPresenter), false) is ScrollContentPresenter presenter)
                {
                    if (presenter.Content is StackPanel panel)
                    {
                        if (panel.Children[1] is SectionPresenter)
                        {
                            (panel.Children[1] as SectionPresenter).Visibility = Visibility.Visible;
                        }
                    }
                }
            }
        }

        private void PurchasePowerTextBoxMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking the purchase power box selects its whole text.
            if (sender is TextBox txt)
            {
                txt.SelectAll();
            }
        }

        private void AutoCompleteBoxUserSymbolName_OnCheckNotFoundItem(object sender, EventArgs e)
        {
            // The sender's string form is used as the search text for the client id lookup. A null
            // sender falls back to an empty string.
            _viewModel.GetClientIdAsync(sender?.ToString() ?? "");
        }

        private void OnAddOrderExpressionClick(object sender, RoutedEventArgs e)
        {
            // The dialog parameters carry the mode "Add" and the source window "DOE". The
            // dictionary cast works because Data was just set to a Dictionary.
            GlobalCommandEventArgs param = new GlobalCommandEventArgs()
            {
                Data = new Dictionary<string, object>() { { "mode", "Add" } }
            };
            ((Dictionary<string, object>)param.Data).Add("SourceWindow", "DOE");
            _viewModel.OpenAddConditionalOrder.Execute(param);

            // After the dialog command runs, a new empty condition is added. A null collection is
            // created holding that condition; an existing one is cleaned up first and then gets
            // the condition appended.
            if (_viewModel.GlobalConditionsDectionary is null)
            {
                _viewModel.GlobalConditionsDectionary = new ObservableCollection<COGlobalConditionModel> {
                        new COGlobalConditionModel{
                            ExpressionsInCondition =  new ObservableCollection<COExpressionModel>()
                        }
                    };
            }
            else
            {
                _viewModel.CleanupGlobalConditionsDectionary();

                _viewModel.GlobalConditionsDectionary.Add(new COGlobalConditionModel
                {
                    ExpressionsInCondition = new ObservableCollection<COExpressionModel>()
                });
            }
            InfrastructureFacade.Instance.Logger.Log("Show Add Expression Dialog", Category.Info, Priority.Low);
        }

        /// <summary>
        /// Opens the same conditional-order dialog in "Edit" mode from "DOE", leaving the global
        /// conditions collection unchanged.
        /// </summary>
        public void showEditConditionalPopupDialog()
        {
            GlobalCommandEventArgs param = new GlobalCommandEventArgs()
            {
                Data = new Dictionary<string, object>() { { "mode", "Edit" } }
            };
            ((Dictionary<string, object>)param.Data).Add("SourceWindow", "DOE");
            _viewModel.OpenAddConditionalOrder.Execute(param);
            InfrastructureFacade.Instance.Logger.Log("Show Edit Expression Dialog", Category.Info, Priority.Low);
        }
    }
}

/*
 * Code-behind for an order entry screen that connects the XAML controls to an OrderEntryViewModel
 * held in _viewModel, which is also the DataContext. The constructor wires each routed UI command
 * exposed by the view model to a CommandBinding whose handlers pass Execute and CanExecute on to
 * the matching view-model command. Keyboard handling is split across three handlers: the tunneling
 * preview handler places the order on Enter, the bubbling override closes the view on Escape, and
 * a handler on the masked editors passes Enter back up the route. Other handlers open modal popups
 * for client search, settings and conditional orders, and adjust masked editors. The editor
 * changes are select-all on focus, text re-formatting on lost focus, and price spin steps by tick
 * value.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Constants = VeltaLor.Infrastructure.Constants.Constants;

using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

using Microsoft.Practices.Unity;
using Infragistics.Windows;
using Infragistics.Windows.Editors;

using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;
using Infragistics.Controls.Editors;
using System.Collections.Generic;
using VeltaLor.Infrastructure.Controls.Dialog;

namespace VeltaLor.FoxX.OrderEntryModule.Views
{
    public partial class OrderEntryView
    {
        /// <summary>
        /// The same instance the constructor puts in DataContext; the Model setter changes
        /// DataContext but not this field, so every handler here keeps using the constructor's
        /// instance.
        /// </summary>
        private OrderEntryViewModel _viewModel;
        /// <summary>
        /// Holds the most recent client search popup; each click of the search button replaces it
        /// with a new one.
        /// </summary>
        private FoxXPopup SearchWindow;
        public const bool IsOnlineOnly = true;
        public const string FunctionCode = "FOXX20125";
        public ConditionalOrderAddView dialog;

        public OrderEntryView(OrderEntryViewModel viewModel)
        {
            // View and DataContext are set before InitializeComponent so bindings created while
            // the XAML loads already resolve against the view model.
            viewModel.View = this;
            this.DataContext = viewModel;
            InitializeComponent();
            _viewModel = viewModel;
            _viewModel.CanValidate = true;
            _viewModel.OwnerView = this;
            // Created once here; the SettingsCommand setter ignores assignments, so this instance
            // is the one always exposed.
            _settingsCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(this.ExecuteSettingsCommand);

            // Registering the bindings on this view lets any command source inside it, such as
            // buttons bound to ReportUICommand, run the view model's real command through the
            // handlers below.
            var reportCommandBinding = new CommandBinding(_viewModel.ReportUICommand);
            reportCommandBinding.Executed += ReportCommandBinding_Executed;
            reportCommandBinding.CanExecute += ReportCommandBinding_CanExecute;

            CommandBindings.Add(reportCommandBinding);

            var placeCommandBinding = new CommandBinding(_viewModel.PlaceNewOrderUICommand);
            placeCommandBinding.Executed += PlaceOrderCommandBinding_Executed;
            placeCommandBinding.CanExecute += PlaceOrderCommandBinding_CanExecute;

            CommandBindings.Add(placeCommandBinding);

            var simulateCommandBinding = new CommandBinding(_viewModel.SimulateUICommand);
            simulateCommandBinding.Executed += SimulateCommandBinding_Executed;
            simulateCommandBinding.CanExecute += SimulateCommandBinding_CanExecute;

            CommandBindings.Add(simulateCommandBinding);

            var calculateHitTakeCommandBinding = new CommandBinding(_viewModel.CalculateHitTakeUICommand);
            calculateHitTakeCommandBinding.Executed += CalculateHitTakeCommandBinding_Executed;
            calculateHitTakeCommandBinding.CanExecute += CalculateHitTakeCommandBinding_CanExecute;

            CommandBindings.Add(calculateHitTakeCommandBinding);

            var clearCommandBinding = new CommandBinding(_viewModel.ClearUICommand);
            clearCommandBinding.Executed += ClearCommandBinding_Executed;
            clearCommandBinding.CanExecute += ClearCommandBinding_CanExecute;

            CommandBindings.Add(clearCommandBinding);

            var retrieveCoreBankingInfoCommandBinding = new CommandBinding(_viewModel.RetrieveCoreBankingInfoUICommand);
            retrieveCoreBankingInfoCommandBinding.Executed += RetrieveCoreBankingInfoCommandBinding_Executed;
            retrieveCoreBankingInfoCommandBinding.CanExecute += RetrieveCoreBankingInfoCommandBinding_CanExecute;

            CommandBindings.Add(retrieveCoreBankingInfoCommandBinding);

            // Called after InitializeComponent, so the named controls already exist when the view
            // model reacts.
            this._viewModel.SetNatMidValues();
            // AddHandler with handledEventsToo set to true makes OnSpinControlKeyDown run even
            // after the editor or the preview handler has already marked the key as handled.
            this.QuantityTextBox.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(OnSpinControlKeyDown), true);
            this.PriceTextBox.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(OnSpinControlKeyDown), true);
            this.DiscVolumeTextBox.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(OnSpinControlKeyDown), true);
            this.MinQuantityTextBox.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(OnSpinControlKeyDown), true);

            // Appends a decimal part to the price mask with one 'n' per digit of the truncate
            // factor beyond the first. For example, a factor of 1000 has four characters, so
            // Range(1, 3) yields three and ".nnn" is appended. A one-digit factor appends only
            // ".".
            PriceTextBox.Mask += "." + string.Join("", Enumerable.Range(1, Constants.PriceFormatTruncateFactor.ToString().Length - 1).Select(x => 'n'));
        }

        /// <summary>
        /// For Enter, resets Handled to false so handlers further up the bubbling route that skip
        /// handled events still receive the key.
        /// </summary>
        private void OnSpinControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = false;
            }
        }

        private void ReportCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled state of the report command follows OrderConfirmationSlipReportCommand for
            // the same parameter.
            e.CanExecute = _viewModel.OrderConfirmationSlipReportCommand.CanExecute(e.Parameter);
        }

        private void ReportCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            _viewModel.OrderConfirmationSlipReportCommand.Execute(e.Parameter);
        }


        /// <summary>
        /// Opens the client search dialog in a modal popup centred on the view, titled with the
        /// "clientsearch" resource in both the Arabic and English cultures.
        /// </summary>
        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked(object sender, EventArgs e) 
        {
            var clientSearch = new ClientSearchDialog();
            // Subscribed before ShowDialog, because the result is delivered through this event
            // while the popup is open.
            clientSearch.DialogResultCreated += dialog_DialogResultCreated;
            clientSearch.Window = Window;
            SearchWindow = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", "clientsearch", resourceCulture: new System.Globalization.CultureInfo("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", "clientsearch", resourceCulture: new System.Globalization.CultureInfo("en")), new Size(clientSearch.Width, clientSearch.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                FoxXPopupContent = clientSearch,
                PlacementTarget = _viewModel.View,
            };
            SearchWindow.ShowDialog();
        }

        /// <summary>
        /// Acts only when the sender is a ClientSearchDialog with a non-empty Confirmed value; a
        /// null or empty confirmation leaves the order untouched.
        /// </summary>
        private void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            if (sender is ClientSearchDialog clientSearchDialog)
            {
                string confirmed = clientSearchDialog.Confirmed;
                if (!String.IsNullOrEmpty(confirmed))
                {
                    // Called without waiting for completion; the view model resolves the client id
                    // from the confirmed value.
                    _viewModel.GetClientIdAsync(confirmed);
                }
            }
        }

        private void PlaceOrderCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            _viewModel.PlaceNewOrderCommand.Execute(e.Parameter);
        }

        private void PlaceOrderCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.PlaceNewOrderCommand.CanExecute(e.Parameter);
        }

        private void CalculateHitTakeCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            _viewModel.CalculateHitTakeCommand.Execute(e.Parameter);
        }

        private void CalculateHitTakeCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CalculateHitTakeCommand.CanExecute(e.Parameter);
        }

        private void SimulateCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            _viewModel.SimulateCommand.Execute(e.Parameter);
        }

        private void SimulateCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.SimulateCommand.CanExecute(e.Parameter);
        }

        private void ClearCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The search box gets focus again after clearing, so entry restarts at the client
            // field.
            _viewModel.Clear();
            AutoCompleteBoxUserSymbolName.Focus();
        }

        private void ClearCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Clear is always enabled, whatever the order's state.
            e.CanExecute = true;
        }

        private void RetrieveCoreBankingInfoCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            _viewModel.RetrieveCoreBankingInfoCommand.Execute(e.Parameter);
        }

        private void RetrieveCoreBankingInfoCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.RetrieveCoreBankingInfoCommand.CanExecute(e.Parameter);
        }

        /// <summary>
        /// https://www.wpftutorial.net/KeyHandling.html
        /// You must use the PreviewKeyDown event to get notified of key strokes, unless you've made the TextBox readonly 
        /// This event is tunneling which means that it walks from the outside to the inside of a tree (from the main window down to the textbox)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Runs while the key tunnels down from the view, so it sees every key before the
            // focused control does.
            base.OnPreviewKeyDown(e);

            //Clear message pane when any key is pressed
            if (!string.IsNullOrEmpty(_viewModel.PlacementMessage))
            {
                // Any key press clears both the placement message and the response text, but only
                // while a placement message is shown.
                _viewModel.PlacementMessage = string.Empty;
                _viewModel.ResponseText = string.Empty;
            }

            // Enter places the order only when PlaceNewOrderCommand accepts the current
            // OrderDetails and InternalConfirmationDialog is null. Marking the event handled keeps
            // ordinary handlers from also acting on the same Enter.
            if ((e.Key == Key.Return) && (_viewModel.PlaceNewOrderCommand.CanExecute(_viewModel.OrderDetails)) &&   InternalConfirmationDialog == null)
            {
                _viewModel.PlaceNewOrderCommand.Execute(_viewModel.OrderDetails);
                e.Handled = true;

            }
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Escape)
            {
                // Escape removes this view from its hosting window through the window manager
                // service resolved from the container.
                var _windowsManagerService = InfrastructureFacade.Instance.Container.Resolve<IWindowsManagerService>();
                _windowsManagerService.RemoveViewFromWindow(this);
                e.Handled = true;
                return;
            }
            if (e.Key == Key.Tab)
            {
                // Tab moves focus to the view itself; the event is left unhandled.
                Focus();
                return;
            }
            return;
        }

        public override ViewModelBase Model
        {
            // Returns null when the DataContext is not a ViewModelBase.
            get { return DataContext as ViewModelBase; }
            set { DataContext = value; }
        }

        public override System.Windows.FrameworkElement FirstFocusControl
        {
            get
            {
                // Update mode starts at the order type combo. Otherwise focus goes to the client
                // search box when it is enabled, and to the portfolio combo when it is not.
                if (_viewModel.ScreenMode == ScreenMode.Update)
                {
                    return OrderTypeCombo;
                }
                else if (_viewModel.IsClientSearchBoxEnabled)
                {
                    return AutoCompleteBoxUserSymbolName;
                }
                else
                {
                    return PortfolioCombo;
                }
            }
        }

        private Microsoft.Practices.Prism.Commands.DelegateCommand<object> _settingsCommand;
        /// <summary>
        /// Read-only in effect: the empty setter discards any value assigned.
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
        /// Shows order entry settings in a modal popup whose own view model wraps this screen's
        /// view model and its localization and lookup services.
        /// </summary>
        protected void ExecuteSettingsCommand(object args)
        {
            var viewmodel = new OrderEntrySettingsViewModel(_viewModel, _viewModel.LocalizationService, _viewModel.TradingLookupsService);
            var view = new OrderEntrySettings(viewmodel);

            FoxXPopup PopupWindow = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", "SettingsWindow_OrderEntry", resourceCulture: new System.Globalization.CultureInfo("ar")),
                                  InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", "SettingsWindow_OrderEntry", resourceCulture: new System.Globalization.CultureInfo("en")), new Size(view.Width, view.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                FoxXPopupContent = view,
                DisablePlacementTargetOnPopup = false,
                PlacementTarget = this

            };

            // Unloading the popup both notifies the settings view model and closes the popup.
            PopupWindow.Unloaded += (o, arg) =>
            {
                viewmodel.ViewClosing();
                PopupWindow.Close();
            };


            // Closing notifies the settings view model too, so ViewClosing can run more than once
            // for a single popup.
            PopupWindow.Closing += (o, arg) =>
        {
            viewmodel.ViewClosing();
        };
            PopupWindow.ShowDialog();

        }

        
        private void btn_ExtraOrderDetails_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the extra details section: Visible becomes Collapsed, and any other value,
            // including Hidden, becomes Visible.
            _viewModel.ISDisplayingOrderExtraDetails = _viewModel.ISDisplayingOrderExtraDetails == System.Windows.Visibility.Visible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }

        private void QuantityTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Rewrites the text from the editor's parsed value, so on leaving the box the
            // displayed text matches the value.
            QuantityTextBox.Text = QuantityTextBox.Value.ToString();
        }

        private void PriceTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // A null price is set to 0 before re-formatting, so the box shows 0 rather than
            // staying blank.
            if (!_viewModel.Price.HasValue)
                _viewModel.Price = 0;
            PriceTextBox.Text = PriceTextBox.Value.ToString();
        }

        private void PriceTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Finds the first ScrollContentPresenter inside the editor. When its content is a
            // StackPanel, the second child is expected to be a SectionPresenter. That child is
            // collapsed while the price text is empty and shown otherwise.
            ScrollContentPresenter owningPresenter = (Infragistics.Windows.Utilities.GetDescendantFromType(sender as DependencyObject, typeof(ScrollContentPresenter), false) as ScrollContentPresenter);
            if (owningPresenter?.Content is StackPanel)
            {
                if (PriceTextBox.Text == "")
                    (((owningPresenter.Content as StackPanel).Children[1]) as SectionPresenter).Visibility = Visibility.Collapsed;
                else
                    (((owningPresenter.Content as StackPanel).Children[1]) as SectionPresenter).Visibility = Visibility.Visible;
            }
        }

        private void QuantityTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as Infragistics.Windows.Editors.XamMaskedEditor).SelectAll();
        }

        private void PriceTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Like the lost-focus handler, this turns a null price into 0 before selecting.
            if (!_viewModel.Price.HasValue)
                _viewModel.Price = 0;
            // The select-all is delayed by about 50 ms on a background thread and then queued to
            // the UI dispatcher. It therefore runs on the UI thread only after the current focus
            // handling has finished.
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(50);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    (sender as Infragistics.Windows.Editors.XamMaskedEditor).SelectAll();
                }));
            }).Start();
        }

        private void MinQuantityTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as Infragistics.Windows.Editors.XamMaskedEditor).SelectAll();
        }

        private void DiscVolumeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as Infragistics.Windows.Editors.XamMaskedEditor).SelectAll();
        }

        private void TradeAmountTextBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same re-formatting as the quantity box, applied to the trade amount editor.
            TradeAmountTextBlock.Text = TradeAmountTextBlock.Value.ToString();
        }

        private void TradeAmountTextBlock_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as Infragistics.Windows.Editors.XamMaskedEditor).SelectAll();
        }


        /// <summary>
        /// True when any direct child of dialogContainer is a visible ConfirmationDialog; with no
        /// such child it returns false.
        /// </summary>
        public bool HasConfirmationDialog()
        {
            var confirmationDialogs = dialogContainer.Children
                .OfType<ConfirmationDialog>()
                .Any(element => element.IsVisible);
            return confirmationDialogs;
        }
        #region Custom handling of spin-up / spin-down events of masked edit controls


        /// <summary>
        /// Replaces the editor's own spin increment: up and down ask the view model to step the
        /// price by its tick value. Cancel stops the editor from also changing the value. Other
        /// commands run normally.
        /// </summary>
        private void PriceTextBox_ExecutingCommand(object sender, Infragistics.Windows.Controls.Events.ExecutingCommandEventArgs e)
        {
            if (e.Command == Infragistics.Windows.Editors.MaskedEditorCommands.SpinUp)
            {
                _viewModel.SetNextPriceAccordingToTickValue(true);
                e.Cancel = true;
            }
            else if (e.Command == Infragistics.Windows.Editors.MaskedEditorCommands.SpinDown)
            {
                _viewModel.SetNextPriceAccordingToTickValue(false);
                e.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// Same tick-based stepping for the trigger price, reached through Model rather than
        /// _viewModel.
        /// </summary>
        private void TriggerPriceTextBox_ExecutingCommand(object sender, Infragistics.Windows.Controls.Events.ExecutingCommandEventArgs e)
        {
            if (e.Command == Infragistics.Windows.Editors.MaskedEditorCommands.SpinUp)
            {
                (this.Model as OrderEntryViewModel).SetNextTriggerPriceAccordingToTickValue(true);
                e.Cancel = true;
            }
            else if (e.Command == Infragistics.Windows.Editors.MaskedEditorCommands.SpinDown)
            {
                (this.Model as OrderEntryViewModel).SetNextTriggerPriceAccordingToTickValue(false);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The search button on the contract field asks the view model to retrieve the user's
        /// contracts.
        /// </summary>
        private void contractNumber_SearchButtonClicked(object sender, EventArgs e)
        {
            (this.Model as OrderEntryViewModel).RetriveUserContracts();
        }
        /// <summary>
        /// On load, focus starts at the client search box and the originator default is applied.
        /// </summary>
        private void OnLoaded(object sender, EventArgs e)
        {
            AutoCompleteBoxUserSymbolName.Focus();
            _viewModel.ApplyOriginatorDefaultValue();
        }

        private void BtnOrderCalculationClick(object sender, RoutedEventArgs e)
        {
            // The calculator command gets no parameter, while the symbol filter below receives
            // this view as its parameter.
            _viewModel.OpenOrderCalculator.Execute(null);
        }

        private void BtnSymbolFilterClick(object sender, RoutedEventArgs e)
        {
            _viewModel.OpenSymbolFilter.Execute(this);
        }

        private void AutoCompleteBoxUserSymbolName_OnCheckNotFoundItem(object sender, EventArgs e)
        {
            // Uses the sender's text form as the lookup value; a null sender becomes an empty
            // string.
            _viewModel.GetClientIdAsync(sender?.ToString() ?? "");
        }
        /// <summary>
        /// Clicked when Add New Condition is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddOrderExpressionClick(object sender, RoutedEventArgs e)
        {
            // The command arguments carry mode "Add" and SourceWindow "OE"; the edit path sends
            // the same keys with mode "Edit".
            GlobalCommandEventArgs data = new GlobalCommandEventArgs();
            data.Data = new Dictionary<string, object>() { { "mode", "Add" } };
            data.Data.Add("SourceWindow", "OE");
            // The dialog command runs before the condition collection is prepared below.
            _viewModel.OpenAddConditionalOrder.Execute(data);
            // A null collection is created holding one empty condition. An existing one is first
            // cleaned up by the view model, and then one empty condition is appended.
            if (_viewModel.GlobalConditionsDectionary == null)
            {
                _viewModel.GlobalConditionsDectionary = new ObservableCollection<COGlobalConditionModel>();
                _viewModel.GlobalConditionsDectionary.Add(new COGlobalConditionModel() {ExpressionsInCondition= new ObservableCollection<COExpressionModel>() });
            }
            else
            {
                _viewModel.CleanupGlobalConditionsDectionary();
                _viewModel.GlobalConditionsDectionary.Add(new COGlobalConditionModel() { ExpressionsInCondition = new ObservableCollection<COExpressionModel>() });
            }
            InfrastructureFacade.Instance.Logger.Log("Show Add Expression Dialog", Microsoft.Practices.Prism.Logging.Category.Info,
   Microsoft.Practices.Prism.Logging.Priority.Low, "log.log");
        }

        /// <summary>
        /// Display the Edit Condition Dialog
        /// </summary>
        public void showEditConditionalPopupDialog()
        {
            // Unlike the add path, this opens the dialog in "Edit" mode without creating or
            // cleaning the condition collection.
            GlobalCommandEventArgs data = new GlobalCommandEventArgs();
            data.Data = new Dictionary<string, object>() { { "mode", "Edit" } };
            data.Data.Add("SourceWindow", "OE");
            _viewModel.OpenAddConditionalOrder.Execute(data);
            InfrastructureFacade.Instance.Logger.Log("Show Edit Expression Dialog", Microsoft.Practices.Prism.Logging.Category.Info,
             Microsoft.Practices.Prism.Logging.Priority.Low, "log.log");
        }
    }
}

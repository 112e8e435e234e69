/*
 * Code-behind for an order maintenance screen. It binds the injected view model as DataContext,
 * fills in the client and portfolio filters ahead of time when given, and hooks grid mouse events,
 * the F9 key and the routed activate/suspend command. The Loaded handler then registers the view
 * model's commands and sets up its search model once. Row buttons copy their row's OrderDetails
 * into CurrentSelectedItem before calling the view model action. The status and status group
 * combos enable each other, and the check boxes in the grid's header and rows keep the orders'
 * IsChecked flags and IsAllSelected in step.
 */
namespace VeltaLor.FoxX.MaintainOrderModule.Views
{
    using Microsoft.Practices.Prism.Commands;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using VeltaLor.Infrastructure.PrismExtensions;
    using VeltaLor.FoxX.MaintainOrderModule.ViewModels;
    using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
    using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
    using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
    using Xceed.Wpf.DataGrid;

    /// <summary>
    /// Interaction logic for MaintainOrderView.xaml
    /// </summary>
    public partial class MaintainOrderView : FoxViewBase
    {
        #region constants
        /// <summary>
        /// Module function code.
        /// </summary>
        public const string FunctionCode = "FOXX20115";
        public const bool IsOnlineOnly = true; 
        #endregion

        #region fields

        /// <summary>
        /// Reference to filter command object.
        /// </summary>
        private readonly DelegateCommand<object> _filterCommand;

        /// <summary>
        /// Reference to view model instance.
        /// </summary>
        private readonly MaintainOrderViewModel _viewModel;

        /// <summary>
        /// Popup holding the client search dialog; a new one is created on each search button click
        /// and replaces the previous reference.
        /// </summary>
        private VeltaLor.Infrastructure.Controls.PopupWindow.FoxXPopup _searchWindow;

        /// <summary>
        /// Backs SettingsCommand and toggles the settings expander.
        /// </summary>
        private readonly DelegateCommand<object> _settingsCommand;
        #endregion



        public MaintainOrderView(MaintainOrderViewModel viewModel, Client client, object portfolioId)
        {

            this.InitializeComponent();
            // The view model keeps this view as both View and OwnerView; the client search popup
            // later uses View as its placement target.
            viewModel.View = this;
            viewModel.OwnerView = this;
            _viewModel = viewModel;
            this.DataContext = _viewModel;

            // Filters are filled in only when the client has a non-empty ID; portfolioId counts
            // only if it is a non-empty string, because `as string` turns any other type into null
            // and the portfolio step is skipped.
            if (client != null && !string.IsNullOrEmpty(client.ID))
            {
                _viewModel.SelectedClient = client;
                _viewModel.SearchModel.ClientId = client.ID;
                if (!string.IsNullOrEmpty(portfolioId as string))
                {
                    viewModel.SearchModel.PortfolioID = portfolioId.ToString();
                    // If Portfolios is still null here, only PortfolioID is set and
                    // SearchModel.Portfolio stays unassigned.
                    if (_viewModel.Portfolios != null)
                    {
                        _viewModel.SearchModel.Portfolio = _viewModel.Portfolios.FirstOrDefault(item => item.ID == portfolioId as string);
                    }
                }
            }

            this.MaintainOrderGrid.PreviewMouseDoubleClick += new MouseButtonEventHandler(MaintainOrderGrid_PreviewMouseDoubleClick);
            this.MaintainOrderGrid.PreviewMouseRightButtonDown += new MouseButtonEventHandler(MaintainOrderGrid_PreviewMouseRightButtonDown);
            // CanExecute always reports true, and the binding is added to this view's
            // CommandBindings, so the routed command is enabled for elements inside the view.
            var activateSuspendBinding = new CommandBinding(_viewModel.ActivateSuspendUICommand);
            activateSuspendBinding.CanExecute += new CanExecuteRoutedEventHandler(ActivateSuspendBinding_CanExecute);

            _filterCommand = new DelegateCommand<object>(this.ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(this.ExecuteSettingsCommand);

            this.CommandBindings.Add(activateSuspendBinding);
            this.PreviewKeyDown += new KeyEventHandler(MaintainOrderViewPreviewKeyDown);

            // Command registration and search model setup are put off until the view is loaded.
            this.Loaded += MaintainOrderView_Loaded;

            #region test autocomplete auto completebox
            this.AutoCompleteBoxUserSymbolName.LostKeyboardFocus += AutoCompleteBoxUserSymbolNameLostKeyboardFocus;
            #endregion

        }

        /// <summary>
        /// When the symbol box loses focus, the chosen symbol's market is copied into the market
        /// filter; with no symbol, or a symbol without a market, the filter is left as it was.
        /// </summary>
        private void AutoCompleteBoxUserSymbolNameLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (_viewModel.SearchModel.Symbol != null && _viewModel.SearchModel.Symbol.Market != null)
            {
                _viewModel.SearchModel.MarketModel = _viewModel.SearchModel.Symbol.Market;
            }
        }

        /// <summary>
        /// Walks up the visual tree from the clicked element to its enclosing DataCell and selects
        /// that row, so the context menu acts on the row under the pointer. A click outside any
        /// cell leaves the selection unchanged, and a row item that is not an OrderDetails makes
        /// SelectedItem null.
        /// </summary>
        void MaintainOrderGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;

            while ((dep != null) && !(dep is DataCell))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep != null)
            {
                var dataItem = (e.Source as DataGridControl).GetItemFromContainer(dep);
                this.MaintainOrderGrid.SelectedItem = dataItem as OrderDetails;
            }

            // The context menu is rebuilt on every right click, with the default command items
            // first.
            this.IsDefaultCommandMenuItemsFirst = true;
            this.MaintainOrderGrid.BuildContextMenuItem();
        }

        private void MaintainOrderView_Loaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel != null)
            {
                _viewModel.RegisterCommands();
                _viewModel.InitSearchModel();
                // Unsubscribing after the first run keeps later Loaded events from registering the
                // commands again and resetting the search model.
                this.Loaded -= MaintainOrderView_Loaded;
            }
        }

        /// <summary>
        /// F9 opens the cancelation dialog only when CanExcudeCancel allows it, and the key is
        /// marked handled only in that case, so otherwise it keeps routing.
        /// </summary>
        void MaintainOrderViewPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F9)
            {
                if (_viewModel.CanExcudeCancel(null))
                {
                    _viewModel.ShowCancelationDialog();
                    e.Handled = true;
                }
            }
        }

        void MaintainOrderGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;

            // Double clicks don't open details while the grid's current column is IsChecked; this
            // tests the current column, which may not be the column that was clicked.
            if (this.MaintainOrderGrid.CurrentColumn == null || !this.MaintainOrderGrid.CurrentColumn.FieldName.Equals("IsChecked"))
            {
                while ((dep != null) && !(dep is DataCell))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }
                // Only double clicks inside a data cell open transaction details, so headers and
                // empty grid space are ignored.
                if (dep != null)
                {
                    _viewModel.ExecuteTransactionDetailsCommand();
                    e.Handled = true;
                }
            }
        }
        static void ActivateSuspendBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }



        /// <summary>
        /// Execute the FilterCommand to show/hide the expander.
        /// </summary>
        private void ExecuteFilterCommand(object args)
        {
            // The filter command toggles both the filter expander and the grid's group-by header
            // together.
            this.expander1.ToggleExpansion();
            this.MaintainOrderGrid.ToggleGroupByHeader();
        }

        /// <summary>
        /// Gets/sets the view model.
        /// </summary>
        public override ViewModelBase Model
        {
            // Reads the model from DataContext, while the setter stores it through the base class.
            get
            {
                return this.DataContext as ViewModelBase;
            }

            set
            {
                base.Model = value;
            }
        }

        /// <summary>
        /// Gets the view filter command.
        /// </summary>
        public override ICommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
            // Assignments are ignored, so the command stays the one created in the constructor.
            set
            {
            }
        }

        /// <summary>
        /// Gets the first control to focus.
        /// </summary>
        public override FrameworkElement FirstFocusControl
        {
            get
            {
                // Focus starts on the client box when it is visible and on the portfolio combo
                // otherwise.
                if (_viewModel.ClientBoxVisibility == Visibility.Visible)
                    return this.AutoCompleteBoxClientSymbolName;
                return PortfolioCombo;
            }
        }

        void ModifyButton_Click(object sender, RoutedEventArgs e)
        {
            var modifyButton = sender as Button;
            if (modifyButton != null)
            {
                // The button's DataContext is its row's order, set as current before the command
                // runs, so the action applies to that row rather than to the grid selection; a
                // non-OrderDetails context sets it to null.
                _viewModel.CurrentSelectedItem = modifyButton.DataContext as OrderDetails;
                _viewModel.ExecuteModifyCommand();
            }
        }

        void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.Fillgrid();
        }

        void ActivateSuspendButton_Click(object sender, RoutedEventArgs e)
        {
            var activateSuspendButton = sender as Button;
            if (activateSuspendButton != null)
            {
                _viewModel.CurrentSelectedItem = activateSuspendButton.DataContext as OrderDetails;
                _viewModel.ActivateOrder();
            }
        }

        void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            var cancelButton = sender as Button;
            if (cancelButton != null)
            {
                _viewModel.CurrentSelectedItem = cancelButton.DataContext as OrderDetails;
                _viewModel.ShowCancelationDialog();
            }

        }


        /// <summary>
        /// Execute the SettingsCommand to show/hide the expander.
        /// </summary>
        protected void ExecuteSettingsCommand(object args)
        {
            this.settingexpander.ToggleExpansion();
        }


        /// <summary>
        /// Gets the view settings command.
        /// </summary>
        public override ICommand SettingsCommand
        {
            get
            {
                return _settingsCommand;
            }
            set
            {
            }
        }

        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked(object sender, EventArgs e)
        {
            // The dialog result handler is attached before the popup is shown so a confirmed
            // client is picked up.
            var dialog = new VeltaLor.FoxX.ClientSearchModule.Dialogs.ClientSearchDialog() { Window = this.Window };
            dialog.DialogResultCreated += dialog_DialogResultCreated;

            // The popup title is read from the "clientsearch" resource in both the Arabic and
            // English cultures, sized to the dialog and centered on the view.
            this._searchWindow = new VeltaLor.Infrastructure.Controls.PopupWindow.FoxXPopup(
                (string)Infralution.Localization.Wpf.CultureManager.GetResourceValueInternal("VeltaLor.FoxX.MaintainOrderModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("ar"), null),
                (string)Infralution.Localization.Wpf.CultureManager.GetResourceValueInternal("VeltaLor.FoxX.MaintainOrderModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("en"), null),
                new Size(dialog.Width, dialog.Height),
                System.Windows.Controls.Primitives.PlacementMode.Center
                )
            {
                FoxXPopupContent = dialog,
                PlacementTarget = this._viewModel.View
            };

            this._searchWindow.ShowDialog();
        }

        private void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            if (sender is VeltaLor.FoxX.ClientSearchModule.Dialogs.ClientSearchDialog)
            {
                // Confirmed holds the chosen client ID; null or empty means nothing was picked and
                // nothing happens.
                string id = (sender as VeltaLor.FoxX.ClientSearchModule.Dialogs.ClientSearchDialog).Confirmed;
                if (!string.IsNullOrEmpty(id))
                {
                    _viewModel.GetClientIdAsync(id);
                }
            }
        }

        /// <summary>
        /// In outstanding mode the status group combo can be used only while the selected status
        /// has a null ID; with any other status, no status, or outstanding mode hidden, it is
        /// disabled.
        /// </summary>
        private void StatusCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_viewModel.SearchModel != null)
            {

                if (_viewModel.SearchModel.OrderStatus != null && _viewModel.OutstandingVisibility)
                {
                    comboOrderStatusgroup.IsEnabled = _viewModel.SearchModel.OrderStatus.ID == null;
                }
                else
                {
                    comboOrderStatusgroup.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// The reverse of the status rule: a group with a null ID enables the status combo and
        /// resets it to the first entry, and any other group disables it. If that reset changes the
        /// index, StatusCombo_SelectionChanged runs again and re-evaluates the group combo.
        /// </summary>
        private void comboOrderStatusgroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_viewModel.SearchModel != null)
            {
                if (_viewModel.SearchModel.OrderStatusGroup != null && _viewModel.OutstandingVisibility)
                {
                    StatusCombo.IsEnabled = _viewModel.SearchModel.OrderStatusGroup.ID == null;

                    if (StatusCombo.IsEnabled)
                    {
                        StatusCombo.SelectedIndex = 0;
                    }
                }
                else
                {
                    StatusCombo.IsEnabled = false;
                }
            }
        }

        private void MaintainOrderGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Row heights are refitted when the grid loads and after each font or font size
            // change, so rows match the current text size.
            this.MaintainOrderGrid.RowAutoFit();
        }

        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            this.MaintainOrderGrid.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            this.MaintainOrderGrid.RowAutoFit();
        }

        private void ChkOutsandingOrders_Clicked(object sender, RoutedEventArgs e)
        {
            _viewModel.ChkOutstandingOrdersClickedHandler();
        }

        private void ChkClick(object sender, RoutedEventArgs e)
        {
            // The header check box sets every order in Orders to its own checked state.
            if ((sender as CheckBox).IsChecked.Value == true)
            {
                foreach (OrderDetails order in _viewModel.Orders)
                {
                    order.IsChecked = true;
                }
            }
            else
            {
                foreach (OrderDetails order in _viewModel.Orders)
                {
                    order.IsChecked = false;
                }
            }
        }

        private void CheckCellClick(object sender, RoutedEventArgs e)
        {
            // Unchecking any row clears IsAllSelected; checking a row does not set it back, even
            // when every row ends up checked.
            if ((sender as CheckBox).IsChecked.Value == false)
            {
                _viewModel.IsAllSelected = false;
            }
        }

    }
}

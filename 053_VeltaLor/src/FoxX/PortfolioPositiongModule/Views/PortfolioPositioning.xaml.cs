/*
 * Backs the portfolio positioning view, which shares one view model with every dialog it opens.
 * The constructor binds the view model, creates the filter and settings commands, and hooks the
 * grid's mouse and Loaded events. It then seeds the client and portfolio arguments and calls
 * InitialState last. Double-clicking a grid cell opens a DetailsDialog, and the cash button opens
 * CashDetails; both are added to dialogContainer. The client search popup returns an ID that is
 * passed to the view model's asynchronous client lookup. Other handlers forward refresh,
 * cash-position and totals requests to the view model, or re-fit grid rows after font changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.FoxX.PortfolioPositiongModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.AutoCompleteBox;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using Xceed.Wpf.DataGrid;
using System.Globalization;

namespace VeltaLor.FoxX.PortfolioPositiongModule.Views
{
    /// <summary>
    /// Represents the portfolio positioning view.
    /// </summary>
    public partial class PortfolioPositioning
    {

        // Instances

        /// <summary>
        /// The Breif View-Model instance
        /// </summary>
        private PortfolioPositioningViewModel _viewModel;


        /// <summary>
        /// The popup window for client search
        /// </summary>
        private FoxXPopup SearchWindow;

        public const string FunctionCode = "FOXX20110";

        #region Commands

        /// <summary>
        /// The filter command.
        /// </summary>
        private DelegateCommand<object> _filterCommand;

        /// <summary>
        /// The settings _settingsCommand command.
        /// </summary>
        private DelegateCommand<object> _settingsCommand;
        public const bool IsOnlineOnly = true;

        #endregion

        /// <summary>
        /// Bound through SettingsCommand; each execution flips the settings expander between open
        /// and closed.
        /// </summary>
        protected void ExecuteSettingsCommand(object args)
        {
            settings_expander.ToggleExpansion();
        }
        /// <summary>
        /// Gets or sets the settings command.
        /// </summary>
        public override ICommand SettingsCommand
        {
            // Returns the command created in the constructor; the setter discards assigned values,
            // so the command cannot be replaced.
            get { return _settingsCommand; }
            set { }
        }
        #region Ctor.


        /// <summary>
        /// Initializes controlView instance.
        /// </summary>
        public PortfolioPositioning(
            PortfolioPositioningViewModel viewModel,
            Client client,
            


            object portfolioId)
        {
          

            // The DataContext is set before InitializeComponent, so XAML elements inherit the view
            // model as they are created. The view model also receives this view as both OwnerView
            // and View.
            _viewModel = viewModel;
            DataContext = _viewModel;
            _viewModel.OwnerView = this;
            _viewModel.View = this;

            InitializeComponent();
           
            // Until these lines run, FilterCommand and SettingsCommand return null.
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
           
            // DataGrid Row DoubleClick subscribing 
            this.portfolioHoldingDetailsGrid.PreviewMouseDoubleClick += portfolioHoldingDetailsGrid_PreviewMouseDoubleClick;

            // Right-click selects the row under the pointer before the context menu is built.
            this.portfolioHoldingDetailsGrid.PreviewMouseRightButtonDown += portfolioHoldingDetailsGrid_PreviewMouseRightButtonDown;

            //! Register a Loaded event to load saved state
            this.portfolioHoldingDetailsGrid.Loaded += this.PortfolioHoldingDetailsGridLoaded;
            // The client is applied only when it has a non-empty ID. The portfolio id is used only
            // when it is a non-empty string: an id of "P1" sets PortfolioIdArgs to "P1", while a
            // boxed number gives null from the string cast and is ignored. PortfolioIdArgs is
            // assigned ahead of SelectedClient.
            if (client != null && !string.IsNullOrEmpty(client.ID))
            {
                if (!string.IsNullOrEmpty(portfolioId as string))
                {
                    _viewModel.PortfolioIdArgs = portfolioId.ToString();
                }
                _viewModel.SelectedClient = client;
            }

          
            // Toggles only when the header is collapsed, so the group-by header always starts
            // expanded; the filter command toggles it again later.
            if (!this.portfolioHoldingDetailsGrid.GroupByHeaderExpanded)
            {
                this.portfolioHoldingDetailsGrid.ToggleGroupByHeader();
            }

          
            // Called after the client and portfolio arguments are in place.
            this._viewModel.InitialState();
        }

        void portfolioHoldingDetailsGrid_PreviewMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Climbs visual parents from the clicked element to the first DataCell. That cell's
            // item becomes the selection, or null when the item is not a Symbol. The context menu
            // is rebuilt whether or not a cell was found.
            for (DependencyObject depObject = e.OriginalSource as DependencyObject; VisualTreeHelper.GetParent(depObject) != null; depObject = VisualTreeHelper.GetParent(depObject))
            {
                if (depObject is DataCell)
                {
                    this.portfolioHoldingDetailsGrid.SelectedItem = (e.Source as DataGridControl).GetItemFromContainer(depObject) as Symbol;
                    break;
                }
            }
            this.portfolioHoldingDetailsGrid.BuildContextMenuItem();
        }

        private void PortfolioHoldingDetailsGridLoaded(object sender, RoutedEventArgs e)
        {
            // If there is a loaded state
            if (this.Model != null)
            {
                (this.Model as PortfolioPositioningViewModel).PopulateStateObject((this.Model as PortfolioPositioningViewModel).LastPopulatedSate, PopulateStateMode.GridLayout);
            }
        }

        /// <summary>
        /// Handles DataGrid Row DoubleClick event.
        /// </summary>
        void portfolioHoldingDetailsGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var depObject = e.OriginalSource as DependencyObject;
            var currentItem = (e.Source as DataGridControl).CurrentItem;
            // Stops at the first DataCell or at the tree root, so a double-click outside every
            // cell opens nothing.
            while (VisualTreeHelper.GetParent(depObject) != null)
            {

                if (depObject is DataCell)
                {
                    OpenDetailsGrid(depObject, currentItem);
                    break;
                }
                if (depObject != null)
                {
                    depObject = VisualTreeHelper.GetParent(depObject);
                }
            }

        }

        private void OpenDetailsGrid(DependencyObject dep, object currentItem)
        {
            // Each call adds another DetailsDialog bound to the same view model. Its title is the
            // "CustodianDetails" resource, followed by " - " and the symbol when the selected
            // holding has one; for example, "Custodian Details - ABC".
            DetailsDialog detailsDialog = new DetailsDialog(_viewModel);
            if (_viewModel.SelectedPortfolioHolding.Symbol != null)
            {
                detailsDialog.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources", "CustodianDetails") + " - " + _viewModel.SelectedPortfolioHolding.Symbol?.ToString();

            }
            else
            {
                detailsDialog.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources", "CustodianDetails");
            }
            dialogContainer.Children.Add(detailsDialog);
        }

        #endregion


        #region ICommand Members

        /// <summary>
        /// Executes the filter command.
        /// </summary>
        /// <param name="args">The args.</param>
        private void ExecuteFilterCommand(object args)
        {
            // Flips the filter expander and the grid's group-by header together.
            expander1.ToggleExpansion();
            this.portfolioHoldingDetailsGrid.ToggleGroupByHeader();
        }

        #endregion ICommand Members


        #region Abstract Members
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public override ViewModelBase Model
        {
            // The model is the DataContext cast to ViewModelBase; assignments are ignored.
            get { return DataContext as ViewModelBase; }
            set { }
        }

        /// <summary>
        /// Gets or sets the filter command.
        /// </summary>
        public override ICommand FilterCommand
        {
            get { return _filterCommand; }
            set { }
        }
        #endregion Abstract Members
      
        public override FrameworkElement FirstFocusControl
        {
            get
            {
                // Focus goes to the client search box when it is visible, otherwise to the
                // portfolio combo.
                if (this._viewModel.ClientBoxVisibility == Visibility.Visible)
                {
                    return AutoCompleteBoxUserSymbolName;
                }
                return PortfolioCombo;
            }
        }

        private void PortfolioCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change in portfolio selection asks the view model to raise its totals change.
            _viewModel.NotifyTotalsChange();
        }

        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked(object sender, EventArgs e)
        {
            // The result handler is subscribed before the popup opens, and a new dialog and
            // subscription are created for each click. The popup receives the "clientsearch" title
            // in Arabic and English, takes the dialog's size and is centered on the view.
            ClientSearchDialog dialog = new ClientSearchDialog { Window = Window };
            dialog.DialogResultCreated += dialog_DialogResultCreated;
            SearchWindow = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources", "clientsearch", new CultureInfo("ar")),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources", "clientsearch", new CultureInfo("en")), 
                new System.Windows.Size(dialog.Width, dialog.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = _viewModel.View
            };
            SearchWindow.ShowDialog();

        }

        void dialog_DialogResultCreated(object sender, System.EventArgs e)
        {
            // Acts only for a ClientSearchDialog whose Confirmed value is non-empty; the lookup by
            // that ID then runs asynchronously.
            if (sender is ClientSearchDialog)
            {
                var clientId = (sender as ClientSearchDialog).Confirmed;
                // If ClientID is not empty -> get the selected client
                if (!String.IsNullOrEmpty(clientId))
                {                   
                    _viewModel.GetClientIdAsync(clientId);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the refresh button.
        /// </summary>
        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            // Refresh is skipped when no view model is bound.
            if (_viewModel != null)
            {
                _viewModel.RefreshPortfolio();
            }
        }

        /// <summary>
        /// Handles the Click event of the cash details button.
        /// </summary>
        private void CashDetailsButton_Click(object sender, RoutedEventArgs e)
        {
            // The CashDetails constructor registers this dialog on the shared view model. Each
            // click adds another instance to dialogContainer.
            CashDetails cashDetails = new CashDetails(_viewModel);
            cashDetails.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PortfolioPositiongModule.Properties.Resources", "CashDetails");

            dialogContainer.Children.Add(cashDetails);
        }

        private void btn_CoreBanks_Click(object sender, RoutedEventArgs e)
        {
            // The core banks button asks the view model to load the cash position.
            _viewModel.LoadCashPosition();
        }

        /// <summary>
        /// Handles the settings control font changed event.
        /// </summary>
        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Re-fits row heights to the newly selected font.
            this.portfolioHoldingDetailsGrid.RowAutoFit();
        }

        /// <summary>
        /// Handles the settings control font size changed event.
        /// </summary>
        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Re-fits row heights to the new font size.
            this.portfolioHoldingDetailsGrid.RowAutoFit();
        }
    }
}

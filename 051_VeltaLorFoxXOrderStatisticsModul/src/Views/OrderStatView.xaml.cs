/*
 * Code-behind for the order statistics view, wiring its controls to an OrderStatViewModel received
 * in the constructor. The constructor makes the view model the data context, gives it references
 * back to this view, and builds filter and settings commands that only toggle panels and the
 * grid's group-by header. The search and reset buttons forward to the view model. The client
 * search button opens a popup, and the client confirmed there is handed back to the view model for
 * an asynchronous id lookup. Font setting changes re-fit the grid rows.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.OrderStatisticsModule.ViewModels;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.Infrastructure;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace VeltaLor.FoxX.OrderStatisticsModule.Views
{
    /// <summary>
    /// Interaction logic for OrderStatView.xaml
    /// </summary>
    public partial class OrderStatView : FoxViewBase
    {
        public const bool IsOnlineOnly = true;
        private readonly DelegateCommand<object> _filterCommand;
        private readonly OrderStatViewModel _viewModel;
        private readonly DelegateCommand<object> _settingsCommand;
	    public const string FunctionCode = "FOXX20105";

        public OrderStatView(OrderStatViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            _viewModel = viewModel;
            // The view model keeps this view both as View and as OwnerView. View later serves as
            // the placement target that centers the client search popup.
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
        }

        #region SettingsCommand
        /// <summary>
        /// Exposes the command built in the constructor; assignments are ignored, so callers cannot
        /// replace it.
        /// </summary>
        public override ICommand SettingsCommand
        {
            get
            {
                return _settingsCommand;
            }
            set
            {
                // nothing
            }
        }

        protected void ExecuteSettingsCommand(object args)
        {
            settings_expander.ToggleExpansion();
        }

        #endregion

        #region Model

        public override ViewModelBase Model
        {
            get { return _viewModel; }
            // Setting only changes the data context; the getter keeps returning the view model
            // passed to the constructor.
            set { DataContext = value; }
        }

        #endregion

        #region Filter Command

        protected void ExecuteFilterCommand(object args)
        {
            // The group-by header and the filter panel are toggled together, so each execution
            // flips both.
            Grid_OrderStat.ToggleGroupByHeader();
            filter_expander.ToggleExpansion();
        }

        #endregion

        #region FilterCommand
        public override ICommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
            set
            {
                // nothing
            }
        }
        #endregion

        #region First Focus Control
        public override FrameworkElement FirstFocusControl
        {
            get
            {
                // Initial focus goes to the client search box when the view model shows it,
                // otherwise to the portfolio selector.
                if (_viewModel.ClientBoxVisibility == Visibility.Visible)
                    return AutoCompleteBoxUserSymbolNameClient;
                else
                    return PortfolioCombo;
            }
        }
        #endregion First Focus Control

        private void AutoCompleteBoxUserSymbolNameClient_SearchButtonClicked(object sender, EventArgs e)
        {
            //show client search dialog
            var dialog = new ClientSearchDialog { Window = Window };
            dialog.DialogResultCreated += dialog_DialogResultCreated;
            // The popup takes two titles read from the same resource key, one for the Arabic
            // culture and one for English, and is sized to the dialog's own width and height.
            var _window = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderStatisticsModule.Properties.Resources", "clientsearch", new CultureInfo("ar"), null), 
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderStatisticsModule.Properties.Resources", "clientsearch", new CultureInfo("en"), null), 
                new Size(dialog.Width, dialog.Height), PlacementMode.Center) { FoxXPopupContent = dialog };
            // to set the dialog center on the main window
            _window.PlacementTarget = _viewModel.View;
            // The chosen client is delivered through the DialogResultCreated handler subscribed
            // above.
            _window.ShowDialog();
        }

        void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            if (sender is ClientSearchDialog)
            {
                var client = ((ClientSearchDialog)sender).Confirmed;
                // A null or empty confirmed value triggers no lookup.
                if (!string.IsNullOrEmpty(client))
                {
                    _viewModel.GetClientIdAsync(client);
                }
            }
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.GetOrdersData();
        }

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.ResetUI();
        }

        #region Settings events executed commands        
        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Row heights depend on the font, so rows are re-fitted after a font change; the font
            // size handler below does the same.
            Grid_OrderStat.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            Grid_OrderStat.RowAutoFit();
        }

        #endregion Settings events executed commands
    }
}

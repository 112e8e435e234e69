/*
 * Code-behind for the Time and Sales grid view. The constructor styles the grid, binds the
 * injected view model as DataContext and gives the model references back to the view. If a symbol
 * with both market and ID is passed, it preselects that market and symbol in single-symbol mode
 * and opens the filter panel. Filter and settings commands toggle their expanders. The Loaded
 * handler marks the view model's initialization as finished. Font changes in the settings control
 * refit the grid rows.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Practices.Prism.Commands;

using VeltaLor.Infrastructure.Controls.AutoCompleteBox;
using VeltaLor.Infrastructure.Controls.FoxCommenSettingsControl;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Controls.Grid;
using VeltaLor.FoxX.TimeAndSalesModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using System.Windows.Input;
using System.Timers;
using VeltaLor.Infrastructure.Controls.HiddenExpander;
using Infragistics.Windows.Editors;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.FoxX.TimeAndSalesModule.Views
{
    /// <summary>
    /// Interaction logic for TimeAndSalesView.xaml
    /// </summary>
    public partial class TimeAndSalesView : FoxViewBase
    {
         private DelegateCommand<object> _filterCommand;
         /// <summary>
         /// Kept separately from DataContext so the Loaded handler still reaches the constructor's
         /// view model.
         /// </summary>
         private readonly TimeAndSalesViewModel _viewModel;
         private DelegateCommand<object> _settingsCommand;
         /// <summary>
         /// Exposed through ClearsearchTimer, and its interval is set in the constructor. This file
         /// neither starts it nor subscribes to it.
         /// </summary>
         private Timer _clearsearchTimer = new Timer();
         public const string FunctionCode = "FOXX10115";

         /// <summary>
         /// Initializes a new instance of the <see cref="TimeAndSalesView"/> class.
         /// </summary>
         /// <param name="viewModel">The view model.</param>
         public TimeAndSalesView(TimeAndSalesViewModel viewModel, Symbol si)
        {
            this.InitializeComponent();
            // A fixed row color disables alternating rows and sets a solid background with black
            // text. Otherwise the table view's theme follows the dynamic "GridTheme" resource, so
            // later resource changes restyle it.
            if (Constants.OverwriteAlternativeRowColor)
            {
                ((Xceed.Wpf.DataGrid.Views.TableView)this.Grid_TimeAndSales.View).IsAlternatingRowStyleEnabled = false;
                this.Grid_TimeAndSales.Background = new System.Windows.Media.SolidColorBrush(Constants.TimeAndSalesRowColor);
                this.Grid_TimeAndSales.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            }
            else
            {
                ((System.Windows.FrameworkContentElement)Grid_TimeAndSales.View).SetResourceReference(Xceed.Wpf.DataGrid.Views.TableView.ThemeProperty, "GridTheme");
            }

            base.DataContext = viewModel;
            _viewModel = viewModel;
            // The view model gets the view through both View and OwnerView before any symbol
            // preselection below touches its properties.
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            // All three checks must pass. A null symbol or an empty market or ID leaves the view
            // model's defaults and the filter panel's state as they are.
            if (si != null && !String.IsNullOrEmpty(si.MarketID) && !String.IsNullOrEmpty(si.ID))
            {
                // First throws InvalidOperationException when no market in Markets has the
                // symbol's market ID. The market is set before the symbols state and the symbol.
                this._viewModel.SelectedMarket = this._viewModel.Markets.First(s => s.ID == si.MarketID);
                this._viewModel.CurrentSymbolsState = TimeAndSalesViewModel.SymbolsState.Single;
                this._viewModel.SelectedSymbol = si;
                this.filter_expander.IsExpanded = true;
            };
            // The interval is in milliseconds, so 2000 means two seconds between elapsed events.
            _clearsearchTimer.Interval = 2000;
            _filterCommand = new DelegateCommand<object>(this.ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(this.ExecuteSettingsCommand);

        }

        /// <summary>
        /// Gets the settings command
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
        /// <summary>
        /// Executes the SettingsCommand.
        /// </summary>
        /// <param name="args">The arguments.</param>
        protected void ExecuteSettingsCommand(object args)
        {
            this.settings_expander.ToggleExpansion();
        }
        /// <summary>
        /// Gets or sets the clearsearch timer.
        /// </summary>
        /// <value>
        /// The clearsearch timer.
        /// </value>
        public System.Timers.Timer ClearsearchTimer
        {
            get
            {
                return _clearsearchTimer;
            }
            set
            {
                _clearsearchTimer = value;
            }
        }
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public override ViewModelBase Model
        {
            get
            {
                // The as-cast yields null when DataContext is not a ViewModelBase. Setting Model
                // replaces only DataContext, and _viewModel keeps the constructor's instance.
                return base.DataContext as ViewModelBase;
            }
            set
            {
                base.DataContext = value;
            }
        }

        /// <summary>
        /// Executes the FilterCommand.
        /// </summary>
        /// <param name="args">The arguments.</param>
        protected void ExecuteFilterCommand(object args)
        {
           this.filter_expander.ToggleExpansion();
        }

        /// <summary>
        /// Gets the filter command.
        /// </summary>
        /// <value>
        /// The filter command.
        /// </value>
        public override ICommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
        }
        /// <summary>
        /// Gets the first focus control.
        /// </summary>
        /// <value>
        /// The first focus control.
        /// </value>
        public override FrameworkElement FirstFocusControl
        {
            get
            {
                return this.Grid_TimeAndSales;
            }
        }

        /// <summary>
        /// Handles the Loaded event of the FoxViewBase control.
        /// </summary>
        private void FoxViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once in WPF, for example on re-parenting. The guard means
            // the flag is only written on the first false-to-true transition.
            if (!this._viewModel.InitializationFinished)
            {
                this._viewModel.InitializationFinished = true;
            }
        }

        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Font family and size changes both refit row heights, so rows grow or shrink with the
            // new text metrics.
            this.Grid_TimeAndSales.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            this.Grid_TimeAndSales.RowAutoFit();
        }
    }
}

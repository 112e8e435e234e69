/*
 * Drives the market summary report window. The view's constructor assigns View, which binds
 * GenerateReportCommand into the window's command bindings. The command is enabled only while a
 * market is selected. Running it shows the busy indicator and queues GenerateReport on a
 * background worker. GenerateReport builds the market model off the UI thread and wraps its lists
 * in six named report data sources. It then posts back to the dispatcher to load the RDLC for the
 * current language, pass the logo path, render, and clear the busy state. Language changes rebind
 * the market list and regenerate the report. ViewClosing releases the WinForms viewer and its
 * host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.MarketSummaryReportModule.Models;
using VeltaLor.FoxX.MarketSummaryReportModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using Microsoft.Reporting.WinForms;

namespace VeltaLor.FoxX.MarketSummaryReportModule.ViewModels
{
    /// <summary>
    /// Market summary report screen view model.
    /// </summary>
    public class MarketSummaryReportViewModel : ViewModelBase
    {

        #region Private Members

        /// <summary>
        /// Market summary view.
        /// </summary>
        MarketSummaryReportView _view;

        /// <summary>
        /// Market Structure service.
        /// </summary>
        IMarketStructure _marketStructure;

        /// <summary>
        /// Background worker used for generating the report in asynchronous mode.
        /// </summary>
        private QueuedBackgroundWorker _generateReportworker;

        /// <summary>
        /// Selected market.
        /// </summary>
        MarketModel _selectedMarket;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MarketSummaryReportViewModel"/> class.
        /// </summary>
        /// <param name="marketStructure">Market Structure service.</param>
        public MarketSummaryReportViewModel(IMarketStructure marketStructure)
        {

            LogicalRegion = LogicalRegion.FullWindow;

            // Create worker that will generate the report in background.
            this._generateReportworker = new QueuedBackgroundWorker();

            this._marketStructure = marketStructure;


            // Create the RoutedCommand.
            this.GenerateReportCommand = new RoutedCommand();

        }

        #endregion

        #region Async methods

        /// <summary>
        /// Asynchronously generates a report.
        /// </summary>
        public void GenerateReportAsync()
        {
            // The busy indicator starts on the UI thread before queuing. Ending it is left to the
            // dispatcher callbacks posted from GenerateReport.
            View.StartBusyTask();
            this._generateReportworker.RunAsync(GenerateReport, null);
        }
        #endregion

        #region Menu methods

        /// <summary>
        /// Generates a report, this function is called by the .NET worker thread.
        /// </summary>
        /// <param name="args">Function Arguments.</param>
        /// <returns>null.</returns>
        public object GenerateReport(object args)
        {
            // The selection is read on the worker thread. A market chosen after the job was queued
            // is the one used.
            if (this.SelectedMarket != null)
            {
                MarketSummaryModel marketSummaryModelHolder = new MarketSummaryModel(this.SelectedMarket);
                try
                {
                    // Each name has to match a data set name declared in the RDLC files, or the
                    // report cannot bind that section.
                    ReportDataSource dataSourceValues =
                       new ReportDataSource("MarketDataSet", marketSummaryModelHolder.MarketSummaryModels);

                    ReportDataSource dataSourceValues1 =
                       new ReportDataSource("IndicesDataSet", marketSummaryModelHolder.Indices);

                    ReportDataSource dataSourceValues2 =
                       new ReportDataSource("ActiveByValueDataSet", marketSummaryModelHolder.MostActiveSymbolsByValue);

                    ReportDataSource dataSourceValues3 =
                       new ReportDataSource("ActiveByVolumeDataSet", marketSummaryModelHolder.MostActiveSymbolsByVolume);

                    ReportDataSource dataSourceValues4 =
                       new ReportDataSource("TopGainers", marketSummaryModelHolder.TopGainersSymbols);

                    ReportDataSource dataSourceValues5 =
                       new ReportDataSource("TopLosers", marketSummaryModelHolder.TopLoosersSymbols);

                    // The report viewer is a UI control, so all viewer work is posted to the
                    // dispatcher. GenerateReport returns before this code runs, and exceptions
                    // thrown inside the posted action do not reach the catch below.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (View.MarketSummaryReportViewer != null)
                        {
                            // Needed because the logo reaches the report as a file URI rather than
                            // an embedded image.
                            View.MarketSummaryReportViewer.LocalReport.EnableExternalImages = true;
                            ReportParameter logoPath = new ReportParameter();
                            logoPath.Name = "Path";
                            // AbsoluteUri turns the local path into the file URI form that the
                            // report expects for its Path parameter.
                            var uriPath = new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.MarketSummaryReportModule\\Images\\Reportslogo.png");
                            logoPath.Values.Add(uriPath.AbsoluteUri);

                            // Clearing first keeps repeated runs, such as those after a language
                            // change, from piling up a second set of same-named data sources.
                            View.MarketSummaryReportViewer.LocalReport.DataSources.Clear();

                            View.MarketSummaryReportViewer.LocalReport.DataSources.Add(dataSourceValues);
                            View.MarketSummaryReportViewer.LocalReport.DataSources.Add(dataSourceValues1);
                            View.MarketSummaryReportViewer.LocalReport.DataSources.Add(dataSourceValues2);
                            View.MarketSummaryReportViewer.LocalReport.DataSources.Add(dataSourceValues3);
                            View.MarketSummaryReportViewer.LocalReport.DataSources.Add(dataSourceValues4);
                            View.MarketSummaryReportViewer.LocalReport.DataSources.Add(dataSourceValues5);

                            // The two checks are independent. When neither language flag is set,
                            // any report definition loaded on an earlier run stays in place.
                            if (InfrastructureFacade.Instance.Localization.IsEnglish)
                            {
                                View.MarketSummaryReportViewer.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.MarketSummaryReportModule.Reports.MarketSummaryReporten.rdlc";
                            }
                            if (InfrastructureFacade.Instance.Localization.IsArabic)
                            {
                                View.MarketSummaryReportViewer.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.MarketSummaryReportModule.Reports.MarketSummaryReportar.rdlc";
                            }
                            // Parameters are set after the report definition is chosen because
                            // they apply to the loaded definition.
                            View.MarketSummaryReportViewer.LocalReport.SetParameters(logoPath);
                            View.MarketSummaryReportViewer.RefreshReport();
                            View.MarketSummaryReportViewer.Refresh();
                        }
                        // Runs even when the viewer is null, so the busy state is cleared whenever
                        // this posted action runs.
                        View.EndBusyTask();
                    }));
                }
                catch (Exception Ex)
                {
                    // End busy task.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // An exception thrown while building the data sources still clears the
                        // busy state, through the dispatcher because this code runs on the worker
                        // thread.
                        View.EndBusyTask();
                    }));
                    // Handle exceptions.
                    InfrastructureFacade.Instance.HandleException(Ex);
                }
            }
            return null;
        }

        #endregion

        #region Public Properties

        public MarketModel SelectedMarket
        {
            get
            {
                return _selectedMarket;
            }
            set
            {
                _selectedMarket = value;
                // The notification lets bound controls such as the market combo box follow the new
                // selection.
                OnPropertyChanged("SelectedMarket");
            }
        }

        /// <summary>
        /// List of markets.
        /// </summary>
        public BindingList<MarketModel> Markets
        {
            // Each read calls the market structure service and returns a new list. The
            // language-change handler relies on this to rebind fresh items.
            get { return new BindingList<MarketModel>(this._marketStructure.GetFeedMarkets(FeedMessageTypes.MktData)); }
        }

        /// <summary>
        /// Market Summary view.
        /// </summary>
        public MarketSummaryReportView View
        {
            get
            {
                return this._view;
            }
            set
            {
                this._view = value;
                // Each assignment adds another command binding to the view, so View is expected to
                // be set once, from the view's constructor.
                this.WireCommands();
            }
        }

        /// <summary>
        /// Generate Report Command.
        /// </summary>
        public RoutedCommand GenerateReportCommand { get; set; }
        #endregion

        #region Wire Commands

        /// <summary>
        /// Wires commands to command handlers.
        /// </summary>
        private void WireCommands()
        {
            CommandBinding generateReportCommandBinding = new CommandBinding(GenerateReportCommand);
            generateReportCommandBinding.CanExecute += new CanExecuteRoutedEventHandler(GenerateReporCommandBindingCanExecute);
            generateReportCommandBinding.Executed += new ExecutedRoutedEventHandler(GenerateReporCommandBindingExecuted);

            this.View.CommandBindings.Add(generateReportCommandBinding);
        }
        /// <summary>
        /// Generate Report Command binding handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Executed Routed Event Args.</param>
        private void GenerateReporCommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            GenerateReportAsync();
        }

        /// <summary>
        /// Generate Report Command Binding Can Execute.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Can Execute Routed Event Args.</param>
        private void GenerateReporCommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Keeps the generate button disabled until a market is chosen.
            e.CanExecute = (SelectedMarket != null);
        }
        #endregion

        #region Protected Functions

        /// <summary>
        /// Call on language changing.
        /// </summary>
        /// <param name="sender">event sender.</param>
        /// <param name="e">event argument.</param>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            // Setting ItemsSource to null and then back forces the combo box to rebuild its items
            // for the new language. The old index is restored by position, so it selects whichever
            // market now sits at that index.
            int index = this.View.comboMarkets.SelectedIndex;
            this.View.comboMarkets.ItemsSource = null;
            this.View.comboMarkets.ItemsSource = this.Markets;
            this.View.comboMarkets.SelectedIndex = index;

            // Regenerates so that the displayed report switches to the other language's RDLC.
            if (View.MarketSummaryReportViewer != null && this.SelectedMarket != null)
            {
                this.GenerateReportAsync();
            }
        }
        #endregion

        #region ViewModelBase Members

        /// <summary>
        /// Gets view id.
        /// </summary>
        public override string ViewID
        {
            get
            {
                // Returns null when no view is attached yet or the view has no metadata attached.
                if (this.View != null)
                {
                    // Get attached view meta data.
                    var viewMetaDataValue = this.View.GetValue(VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);

                    if (viewMetaDataValue != null)
                    {
                        // Return instantity id.
                        return (viewMetaDataValue as VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData).ID;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Called when view closing.
        /// </summary>
        public override void ViewClosing()
        {
            // Data sources are cleared before the viewer is disposed. The viewer is then detached
            // from the panel and from the WinForms host before the host itself is disposed. The
            // view calls this from its Close override, before the window closes.
            View.MarketSummaryReportViewer.LocalReport.DataSources.Clear();
            View.MarketSummaryReportViewer.Dispose();
            View.MarketSummaryReportViewer = null;
            View.dckpnlMain.Children.Clear();
            View.winformsHost.Child = null;
            View.winformsHost.Dispose();
            // Call base function.
            base.ViewClosing();
        }

        /// <summary>
        /// Gets/sets view display name.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // Looks up the display title in the module resources, using Arabic when that
                // language is active and English otherwise.
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                    "VeltaLor.FoxX.MarketSummaryReportModule.Properties.Resources",
                    "marketsummaryreport",
                    InfrastructureFacade.Instance.Localization.IsArabic ? CultureInfo.GetCultureInfo("ar") : CultureInfo.GetCultureInfo("en"));
            }
        }

        #endregion
    }
}

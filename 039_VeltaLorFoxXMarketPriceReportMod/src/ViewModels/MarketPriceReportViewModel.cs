/*
 * Drives the report window: it holds the selected market, lists the price-feed markets and builds
 * the report. GenerateReportAsync starts the view's busy indicator and queues GenerateReport on a
 * background worker. The worker builds the model and four report data sources off the UI thread.
 * It then hands the viewer updates to the Dispatcher: data sources, English or Arabic report
 * definition, logo parameter, refresh and end of the busy state. Assigning View adds a command
 * binding whose can-execute depends on SelectedMarket. A language change rebinds the market list
 * and regenerates. ViewClosing tears down the viewer and its WinForms host.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Input;
using VeltaLor.FoxX.MarketPriceReportModule.Models;
using VeltaLor.FoxX.MarketPriceReportModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using System.Collections.ObjectModel;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.FoxX.MarketPriceReportModule.ViewModels
{
    public class MarketPriceReportViewModel : ViewModelBase
    {
        #region Fields

        private MarketPriceReportView _view;
        private IMarketStructure _marketStructure;
        private QueuedBackgroundWorker _generateReportworker;
        private MarketModel _selectedMarket;
        
        #endregion

        #region Cstor & Init

        public MarketPriceReportViewModel(IMarketStructure marketStructure)
        {
            LogicalRegion = LogicalRegion.Workspace;
            _marketStructure = marketStructure;
            GenerateReportCommand = new RoutedCommand();
            // Report builds go through this worker instead of running on the UI thread.
            _generateReportworker = new QueuedBackgroundWorker();

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// View must already be assigned, or this throws NullReferenceException before anything is
        /// queued.
        /// </summary>
        public void GenerateReportAsync()
        {
            View.StartBusyTask();
            _generateReportworker.RunAsync(GenerateReport, null);
        }

        public object GenerateReport(object args)
        {
            // With no market selected, nothing is built or shown and null is returned.
            if (SelectedMarket != null)
            {
                try
                {
                    // The model reads the market's feed data at this moment, so the report
                    // reflects the state at generation time.
                    MarketPriceReportModel model = new MarketPriceReportModel(SelectedMarket);

                    // Each data source name must match a dataset name declared in the embedded
                    // .rdlc report, or the report cannot bind that dataset.
                    Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource("MarketPriceDataSet", model.MarketPriceModels);

                    Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_Indices = new Microsoft.Reporting.WinForms.ReportDataSource("Indices", model.Indices);

                    Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_FeedModels = new Microsoft.Reporting.WinForms.ReportDataSource("PriceFeedModels", model.PriceFeedModels);

                    Microsoft.Reporting.WinForms.ReportDataSource reportDataSource_MostActiveSymbol = new Microsoft.Reporting.WinForms.ReportDataSource("MostActiveByVolumeChartDataSet", model.MostActiveSymbolsByVolume);

                    // BeginInvoke is asynchronous, so GenerateReport returns before the viewer is
                    // updated.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // The viewer is null after ViewClosing, so a build that finishes after the
                        // window closes only ends the busy state.
                        if (View.MarketPriceReportViewer != null)
                        {
                            // External images must be enabled because the logo reaches the report
                            // as a file URI parameter and is not embedded.
                            View.MarketPriceReportViewer.LocalReport.EnableExternalImages = true;

                            Microsoft.Reporting.WinForms.ReportParameter reportParamterlogo = new Microsoft.Reporting.WinForms.ReportParameter();
                            reportParamterlogo.Name = "Path";
                            // AbsoluteUri turns the local path into a file URI string that the
                            // report can load.
                            string LogoPath = new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.MarketPriceReportModule\\Images\\Reportslogo.png").AbsoluteUri;
                            reportParamterlogo.Values.Add(LogoPath);

                            // Clearing first keeps repeated generations from piling up duplicate
                            // data sources.
                            View.MarketPriceReportViewer.LocalReport.DataSources.Clear();
                            View.MarketPriceReportViewer.LocalReport.DataSources.Add(reportDataSource);
                            View.MarketPriceReportViewer.LocalReport.DataSources.Add(reportDataSource_Indices);
                            View.MarketPriceReportViewer.LocalReport.DataSources.Add(reportDataSource_FeedModels);
                            View.MarketPriceReportViewer.LocalReport.DataSources.Add(reportDataSource_MostActiveSymbol);

                            if (InfrastructureFacade.Instance.Localization.IsEnglish)
                            {
                                // Set the report resource and show the report.
                                View.MarketPriceReportViewer.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.MarketPriceReportModule.Reports.MarketPriceReporten.rdlc";
                            }

                            // The two language checks are independent: if neither applies, the
                            // previously set report definition stays in place, and if both apply,
                            // Arabic wins.
                            if (InfrastructureFacade.Instance.Localization.IsArabic)
                            {
                                // Set the report resource and show the report.
                                View.MarketPriceReportViewer.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.MarketPriceReportModule.Reports.MarketPriceReportar.rdlc";
                            }

                            // Set after the report definition is chosen, because the Path
                            // parameter has to be declared in that definition.
                            View.MarketPriceReportViewer.LocalReport.SetParameters(reportParamterlogo);

                            // RefreshReport re-renders the report, while Refresh repaints the
                            // WinForms control.
                            View.MarketPriceReportViewer.RefreshReport();
                            View.MarketPriceReportViewer.Refresh();
                        }
                        View.EndBusyTask();
                    }));
                }
                catch (Exception ex)
                {
                    // On failure, the busy indicator is still ended on the UI thread, and the
                    // exception is handled on the worker thread.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        View.EndBusyTask();
                    }));
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
            return null;
        }
        public MarketModel SelectedMarket
        {
            get
            {
                return _selectedMarket;
            }
            set
            {
                // The setter does no equality check, so PropertyChanged is raised on every
                // assignment, including the same value.
                _selectedMarket = value;
                OnPropertyChanged("SelectedMarket");
            }
        }

        public ObservableCollection<MarketModel> Markets
        {
            // Queries the market structure again on each read.
            get { return _marketStructure.GetFeedMarkets(FeedMessageTypes.PriceFeed); }
        }

        #endregion

        #region Commands


        public MarketPriceReportView View
        {
            get
            {
                return _view;
            }
            // Each assignment adds a command binding to the assigned view.
            set
            {
                _view = value;
                WireCommands();
            }
        }

        public RoutedCommand GenerateReportCommand { get; set; }

        #endregion

        #region Wiring

        private void WireCommands()
        {
            CommandBinding generatebinding = new CommandBinding(GenerateReportCommand);
            generatebinding.CanExecute += GenerateReporCommandBindingCanExecute;
            generatebinding.Executed += GenerateReporCommandBindingExecuted;
            View.CommandBindings.Add(generatebinding);
        }

        #endregion

        #region Commands Handlers

        void GenerateReporCommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            GenerateReportAsync();
        }

        void GenerateReporCommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command stays disabled until a market is selected.
            e.CanExecute = (SelectedMarket != null);
        }

        #endregion

        #region Private Methods

        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            // Clearing ItemsSource before reassigning it forces the combo to re-read Markets and
            // refresh its texts. The selection is restored by position, so it assumes the list
            // order is unchanged.
            int selectedIndex = View.comboMarkets.SelectedIndex;
            View.comboMarkets.ItemsSource = null;
            View.comboMarkets.ItemsSource = Markets;
            View.comboMarkets.SelectedIndex = selectedIndex;

            // Regenerates the report only when a viewer exists and a market is selected, so an
            // open report switches to the new language.
            if (View.MarketPriceReportViewer != null && SelectedMarket != null)
                GenerateReportAsync();
        }
        #endregion

 

        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    var viewMetaData = View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);

                    // Returns null when there is no view or no metadata attached to it.
                    if (viewMetaData != null)
                        return (viewMetaData as ViewMetaData).ID;
                }
                return null;
            }
        }

        public override void ViewClosing()
        {
            // Nulling the viewer after disposing it lets a pending dispatcher callback skip viewer
            // work. The host child is detached before the host is disposed.
            View.MarketPriceReportViewer.LocalReport.DataSources.Clear();
            View.MarketPriceReportViewer.Dispose();
            View.MarketPriceReportViewer = null;

            View.dckpnlMain.Children.Clear();
            View.winformsHost.Child = null;
            View.winformsHost.Dispose();

            base.ViewClosing();
        }

        #region DisplayName

        public override string DisplayName
        {
            get
            {
                // Any language other than Arabic falls back to the English resource.
                if (InfrastructureFacade.Instance.Localization.IsArabic)
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketPriceReportModule.Properties.Resources", "marketpricereport", CultureInfo.GetCultureInfo("ar"), null);
                else
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketPriceReportModule.Properties.Resources", "marketpricereport", CultureInfo.GetCultureInfo("en"), null);
            }
        }
        #endregion
    }

}

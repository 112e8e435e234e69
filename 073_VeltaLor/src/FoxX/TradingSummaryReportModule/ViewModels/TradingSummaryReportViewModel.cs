/*
 * Drives a trading summary report screen: choosing a client loads its data on a background worker,
 * and the client's first portfolio, its market list and that market's symbols then fill in through
 * a chain of property setters. Generating the report queries the reporting service on a second
 * worker, wraps the rows and the current selections as named report data sources, and loads an
 * embedded RDLC into the hosted WinForms report viewer on the dispatcher. The View property must
 * be assigned before commands or report generation are used, because that assignment wires the
 * generate command and auto-selects a sole client, and most members dereference View.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using VeltaLor.FoxX.ReportingInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using Microsoft.Reporting.WinForms;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingSummaryReportModule.Views;

namespace VeltaLor.FoxX.TradingSummaryReportModule.ViewModels
{
    /// <summary>
    /// Savable view model whose state hooks save nothing; all selection state lives in the fields
    /// below and is rebuilt from the services.
    /// </summary>
    public class TradingSummaryReportViewModel : SavableViewModel<Dictionary<string, Object>>
    {
        private readonly ITradingService _tradingService;
        private readonly IMarketStructure _marketStructureService;
        private readonly IReportingService _reportingService;
        private readonly ILogInStateManagerService _logInStateManagerService;

        /// <summary>
        /// Report generation and client data loading run on separate worker instances;
        /// GetClientIdAsync also uses the update worker.
        /// </summary>
        private readonly QueuedBackgroundWorker _generateReportworker;
        private readonly QueuedBackgroundWorker _updateDataWorker;
        private readonly IUnityContainer _container;
        private Client _selectedClient;
        private BindingList<Portfolio> _portfolios;
        private Portfolio _selectedPortfolio;
        private VeltaLor.FoxX.PricingModelInfrastructure.Models.MarketModel _selectedMarket;
        private BindingList<MarketModel> _markets;
        private   System.Collections.ObjectModel.ObservableCollection<VeltaLor.FoxX.PricingModelInfrastructure.Models.Symbol> _allSymbols;
        private VeltaLor.FoxX.PricingModelInfrastructure.Models.Symbol _symbol;
        private DateTime _fromDate;
        private TradingSummaryReportView _view;
        /// <summary>
        /// Single-item lists reused as report data sources; each getter below clears and refills
        /// its list with the current selection.
        /// </summary>
        private readonly List<Client> _currentClientDataSource = new List<Client>();
        private readonly List<Portfolio> _currentPortfolioDataSource = new List<Portfolio>();
        private readonly List<MarketModel> _currentMarketDataSource = new List<MarketModel>();
        private readonly List<Symbol> _currentSymbolDataSource = new List<Symbol>();


        public TradingSummaryReportViewModel(IUnityContainer container,
            ITradingService tradingService,
            IMarketStructure marketStructureService,
            IReportingService reportingService, ILogInStateManagerService logInStateManagerService)
        {
            _container = container;
            _tradingService = tradingService;
            _marketStructureService = marketStructureService;
            _reportingService = reportingService;
            _logInStateManagerService = logInStateManagerService;
            GenerateReportCommand = new RoutedCommand();
            _generateReportworker = new QueuedBackgroundWorker();
            _updateDataWorker = new QueuedBackgroundWorker();
            // Goes through the setter's range check; today's midnight is not after DateTime.Now,
            // so it is kept as is.
            FromDate = DateTime.Now.Date;
        }

        public Visibility ClientSearchVisibility
        {
            get
            {
                // The client picker is shown or hidden per logged-in user through the
                // ShowClientSearch flag.
                if (_logInStateManagerService.CurrentUser.ShowClientSearch)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public FoxObservableCollection<Client> ClientList
        {
            get { return _tradingService.ClientsList; }
        }

        public Client SelectedClient
        {
            get { return _selectedClient; }
            set
            {
                SetClient(value);
            }
        }

        /// <summary>
        /// Set Client
        /// </summary>
        /// <param name="value"></param>
        private void SetClient(Client value)
        {
            // A non-null client starts an asynchronous data update and returns early, so
            // SelectedClient change notification is raised later by the completion callback; a
            // null client clears the dependent selections and notifies at once.
            _selectedClient = value;
            if (_selectedClient != null)
            {
                // This anonymous object has the same property names and types as the prototypes
                // passed to Cast in the worker and callback, which C# treats as one anonymous type
                // within an assembly.
                var args = new { Client = SelectedClient, NeglectCache = false, UpdatePortofolioProduct = false };
                _updateDataWorker.RunAsync(UpdateClientDataAsync, args, UpdateClientDataWorkerComleted);
                return;
            }
            else
            {
                // Clearing SelectedPortfolio through its setter also clears Markets, and Symbol
                // and AllSymbols are cleared directly.
                Portfolios = null;
                SelectedPortfolio = null;
                Markets = null;
                Symbol = null;
                AllSymbols = null;
            }
            OnPropertyChanged("SelectedClient");
        }

        /// <summary>
        /// Update selected client Async
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private object UpdateClientDataAsync(object arg)
        {
            // Cast receives a prototype of the same anonymous shape; the object returned from here
            // reaches UpdateClientDataWorkerComleted as result.
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = true }, arg);
            // Runs on the worker thread; the client update goes through the view's long-running
            // call wrapper, and the callback ends the busy task.
            View.CallLongRunningMethod(() => _tradingService.UpdateClientData(updateClientDataArgs.Client, updateClientDataArgs.NeglectCache, updateClientDataArgs.UpdatePortofolioProduct));
            return updateClientDataArgs;
        }

        /// <summary>
        /// Update client callback
        /// </summary>
        /// <param name="result"></param>
        /// <param name="error"></param>
        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            // Runs after the worker finishes, whether or not error is set; error itself is not
            // inspected here.
            View.EndBusyTask();

            //call propert change to update the SelectedClient (it's not always updated from new BindingList)
            OnPropertyChanged("SelectedClient");
            //Set Portfolio
            var resultCast = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = false }, result);
            if (resultCast != null && resultCast.Client != null)
            {
                // Portfolios come from the updated client, and selecting the first one cascades
                // into Markets, SelectedMarket and AllSymbols.
                Portfolios = resultCast.Client.Portfolios;
                if (Portfolios != null)
                {
                    SelectedPortfolio = Portfolios.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Queues GetClientId on the update worker without a completion callback.
        /// </summary>
        public void GetClientIdAsync(string clientId)
        {
            _updateDataWorker.RunAsync(GetClientId, clientId);
        }

        public object GetClientId(string clientId)
        {
            // Fetches the client through a trading service resolved from the global container and
            // assigns SelectedClient, which in turn queues UpdateClientDataAsync on the same
            // worker; the null return only satisfies the worker's delegate signature.
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId);
            return null;
        }

        public BindingList<Portfolio> Portfolios
        {
            get { return _portfolios; }
            set
            {
                _portfolios = value;
                OnPropertyChanged("Portfolios");
            }
        }

        public Portfolio SelectedPortfolio
        {
            get { return _selectedPortfolio; }
            set
            {
                _selectedPortfolio = value;
                OnPropertyChanged("SelectedPortfolio");
                if (value != null)
                {
                    // The market list is rebuilt from the portfolio's market accounts, then the
                    // first entry of TradingMarketsLookup is put at index 0 and selected by
                    // default; a portfolio with accounts in two markets gives three entries with
                    // the lookup entry on top.
                    Markets = new BindingList<MarketModel>(SelectedPortfolio.MarketAccounts.Select(k => k.Market).ToList());
                    Markets.Insert(0, _marketStructureService.TradingMarketsLookup.FirstOrDefault());
                    // If the selected entry has a null ID, GenerateReport falls back to the
                    // symbol's market ID or -1.
                    SelectedMarket = Markets.FirstOrDefault();
                }
                else
                {
                    Markets = null;
                }

            }
        }

        public BindingList<MarketModel> Markets
        {
            get { return _markets; }
            set
            {
                _markets = value;
                OnPropertyChanged("Markets");
            }
        }

        public MarketModel SelectedMarket
        {
            get { return _selectedMarket; }
            set
            {
                _selectedMarket = value;
                OnPropertyChanged("SelectedMarket");
                if (value != null)
                {
                    // AllSymbols refers to the market's own SymbolsBindingList rather than a new
                    // collection.
                    AllSymbols = SelectedMarket.SymbolsBindingList;
                }
                else
                {
                    AllSymbols = null;
                    Symbol = null;
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Symbol> AllSymbols
        {
            get { return _allSymbols; }
            set
            {
                _allSymbols = value;
                OnPropertyChanged("AllSymbols");
            }
        }

        public Symbol Symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                OnPropertyChanged("Symbol");
            }
        }

        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                // Dates before Constants.DataMinDate or after the current moment are replaced by
                // DateTime.Now, including the time of day; a date set to tomorrow becomes the
                // present instant.
                if (value < Constants.DataMinDate || value > DateTime.Now)
                {
                    _fromDate = DateTime.Now;
                }
                else
                {
                    _fromDate = value;
                }

                OnPropertyChanged("FromDate");
            }
        }

        public List<Client> CurrentClientDataSource
        {
            get
            {
                // The same list instance is returned on every read and always holds exactly one
                // item, which is null when nothing is selected.
                _currentClientDataSource?.Clear();
                _currentClientDataSource.Add(SelectedClient);
                return _currentClientDataSource;
            }
        }

        public List<Portfolio> CurrentPortfolioDataSource
        {
            get
            {
                _currentPortfolioDataSource?.Clear();
                _currentPortfolioDataSource.Add(SelectedPortfolio);
                return _currentPortfolioDataSource;
            }
        }

        public List<MarketModel> CurrentMarketDataSource
        {
            get
            {
                _currentMarketDataSource?.Clear();
                _currentMarketDataSource.Add(SelectedMarket);
                return _currentMarketDataSource;
            }
        }

        public List<Symbol> CurrentSymbolDataSource
        {
            get
            {
                _currentSymbolDataSource?.Clear();
                _currentSymbolDataSource.Add(Symbol);
                return _currentSymbolDataSource;
            }
        }

        public TradingSummaryReportView View
        {
            get { return _view; }
            set
            {
                _view = value;
                OnPropertyChanged("View");
                // Each assignment of View runs the single-client check and adds another command
                // binding to the view, so assigning View twice binds the command twice.
                HandleClient();
                WireCommands();
            }
        }

        public RoutedCommand GenerateReportCommand { get; set; }

        private void WireCommands()
        {
            var generateReportCommandBinding = new CommandBinding { Command = GenerateReportCommand };
            generateReportCommandBinding.CanExecute += GenerateReporCommandBindingCanExecute;
            generateReportCommandBinding.Executed += GenerateReporCommandBindingExecuted;
            View.CommandBindings.Add(generateReportCommandBinding);
        }

        private void GenerateReporCommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            GenerateReportAsync();
        }

        private void GenerateReporCommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // WPF queries this to enable or disable the generate command; Validate decides.
            e.CanExecute = Validate();
        }

        private bool Validate()
        {
            // All three selections must be present and FromDate must differ from
            // DateTime.MinValue; Symbol is optional.
            if (SelectedClient != null
                && SelectedMarket != null
                && SelectedPortfolio != null
                && FromDate != DateTime.MinValue)
            {
                return true;
            }
            return false;
        }

        private void HandleClient()
        {
            // With exactly one client available it is selected automatically, which starts the
            // client data load.
            if (ClientList != null && ClientList.Count == 1)
            {
                SelectedClient = ClientList.FirstOrDefault();
            }
        }

        public void GenerateReportAsync()
        {
            // Checks the selections again, since this is also called from the language-change
            // handler outside command routing; StartBusyTask runs on the calling thread and the
            // completion callback ends it.
            if (SelectedClient != null
                    && SelectedMarket != null
                    && SelectedPortfolio != null)
            {
                View.StartBusyTask();
                _generateReportworker.RunAsync(GenerateReport, null, GenerateReportworkerCompleted);
            }
        }

        private void GenerateReportworkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();
        }

        /// <summary>
        /// Runs on the report worker thread, so view work is posted to the dispatcher; a null
        /// return in all cases means the completion callback gets no data.
        /// </summary>
        private object GenerateReport(object args)
        {
            try
            {
                // Market ID resolution: the market's ID wins, else the symbol's MarketID, else -1;
                // unparsable text leaves 0, so "12" gives 12, "abc" gives 0 and no IDs at all give
                // -1.
                int? marketID = -1;
                if (SelectedMarket.ID != null)
                {
                    int.TryParse(SelectedMarket.ID, out int newMarketId);
                    marketID = newMarketId;
                }
                else if (Symbol != null && Symbol.MarketID != null)
                {
                    int.TryParse(Symbol.MarketID, out int newMarketId);
                    marketID = newMarketId;
                }

                // Symbol ID is passed as null when no symbol is chosen; long.Parse throws on a
                // non-numeric portfolio ID, which the catch below handles.
                var tempResult = _reportingService.GetTradingSummaryReport(_fromDate,
                    marketID.Value,
                    Symbol == null ? null : Symbol.ID,
                    SelectedClient.ID,
                    long.Parse(SelectedPortfolio.ID));

                if (tempResult != null)
                {
                    // The report viewer matches these names to the data set names declared in the
                    // report definition, so renaming either side breaks the binding.
                    var ds = new ReportDataSource("TradingSummaryReportModelDataSet", tempResult.TradingSummaryTransactions);
                    var ds1 = new ReportDataSource("ClientInfoDataSet", CurrentClientDataSource);
                    var ds2 = new ReportDataSource("CurrentPortfolioDataSet", CurrentPortfolioDataSource);
                    var ds3 = new ReportDataSource("MarketDataSet", CurrentMarketDataSource);
                    // The viewer is a UI control, so it is only touched on the dispatcher thread;
                    // the data sources were built beforehand on the worker.
                    Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // ViewClosing sets the viewer to null, so a report that finishes after the
                        // view is closed is dropped here.
                        if (View.reportViewer1 == null)
                        {
                            return;
                        }

                        // Needed for the report to load the logo from the file URI passed in the
                        // Path parameter.
                        View.reportViewer1.LocalReport.EnableExternalImages = true;

                        var basePath = AppDomain.CurrentDomain.BaseDirectory;

                        var param = new ReportParameter() { Name = "Path" };


                        // The logo path is built from the application base directory into the
                        // module's Images folder and turned into a file URI string by AbsoluteUri.
                        var path = new Uri($"{basePath}" + "\\\\..\\Modules\\VeltaLor.FoxX.TradingSummaryReportModule\\Images\\Reportslogo.png").AbsoluteUri;

                        param.Values.Add(path);

                        // Clearing first keeps repeated generations from piling up duplicate data
                        // sources.
                        View.reportViewer1.LocalReport.DataSources?.Clear();

                        View.reportViewer1.LocalReport.DataSources.Add(ds);
                        View.reportViewer1.LocalReport.DataSources.Add(ds1);
                        View.reportViewer1.LocalReport.DataSources.Add(ds2);
                        View.reportViewer1.LocalReport.DataSources.Add(ds3);
                        // The report definition is chosen by UI language; if neither English nor
                        // Arabic is active, the previously set resource stays in place.
                        if (InfrastructureFacade.Instance.Localization.IsEnglish)
                        {
                            View.reportViewer1.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.TradingSummaryReportModule.Reports.TradingSummaryReport.rdlc";
                        }
                        if (InfrastructureFacade.Instance.Localization.IsArabic)
                        {
                            View.reportViewer1.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.TradingSummaryReportModule.Reports.TradingSummaryReport_ar.rdlc";
                        }

                        // The Path parameter is set after the report definition is chosen, and
                        // then the report is re-rendered.
                        View.reportViewer1.LocalReport.SetParameters(param);
                        View.reportViewer1.RefreshReport();
                        View.reportViewer1.Refresh();
                    }));
                }

            }
            catch (Exception e)
            {
                // On failure the busy indicator is ended on the dispatcher and the exception is
                // passed to the global handler; the completion callback also calls EndBusyTask
                // afterwards.
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    View.EndBusyTask();
                }));
                InfrastructureFacade.Instance.HandleException(e);
                return null;
            }
            return null;
        }

        public override string DisplayName
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.TradingSummaryReportModule.Properties.Resources", "TradingSummaryReport"); }
        }

        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            // A language switch re-runs the report so the matching localized definition is loaded,
            // but only while the viewer still exists and IsZenroLixOnline is true.
            if (View.reportViewer1 != null && InfrastructureFacade.Instance.IsZenroLixOnline)
            {
                GenerateReportAsync();
            }
        }

        public override void ViewClosing()
        {
            // Tears down the hosted viewer and its WinForms host; setting reportViewer1 to null is
            // what the dispatcher callback and the language handler check before using it.
            View.reportViewer1.LocalReport.DataSources?.Clear();
            View.reportViewer1.Dispose();
            View.reportViewer1 = null;
            View.dckpnlMain.Children.Clear();

            View.winformsHost.Child = null;
            View.winformsHost.Dispose();
            base.ViewClosing();
        }

        public override string GetViewId()
        {
            // The view ID comes from metadata attached to the view; a view without metadata yields
            // an empty string.
            var viewMetaData = (ViewMetaData)View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
            if (viewMetaData == null)
            {
                return string.Empty;
            }
            return viewMetaData.ID;
        }

        /// <summary>
        /// Gets the current state of the ViewModel and View combined in an State Object or Dictionary
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            // No state is saved: this returns null, PopulateStateObject does nothing, and
            // IsSameState always reports a match.
            return null;
        }

        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {

        }

        /// <summary>
        /// Determines whether the new stateObject represents the same state as the ViewModel and View
        /// abstractly, such equality is defined by the concrete class of stateObject and the information that it keeps
        /// </summary>
        /// <param name="stateObjetct"></param>
        /// <returns></returns>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            return true;
        }
    }
}

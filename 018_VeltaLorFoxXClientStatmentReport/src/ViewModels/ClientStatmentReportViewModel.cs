/*
 * Builds a client statement report and shows it in a WinForms report viewer hosted inside a WPF
 * view. The user or a lookup picks a client; that selection reloads the client's data on one
 * background worker, and the completion callback fills the portfolio list and picks its first
 * portfolio. That choice in turn fills the market list and the base currency. The report command
 * or a language change starts the other worker, which fetches the statement data through the
 * reporting service and then loads it into the viewer on the UI thread. The view model also passes
 * itself to the report as the single row of the "clientData" source, so its text properties appear
 * in the report header.
 */
using Microsoft.Practices.Unity;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using VeltaLor.FoxX.ClientStatmentReportModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using Constants = VeltaLor.Infrastructure.Constants.Constants;

namespace VeltaLor.FoxX.ClientStatmentReportModule.ViewModels
{
    /// <summary>
    /// View model behind the client statement screen; the View setter must be assigned before any
    /// command, report or client update runs, since those paths call into the view.
    /// </summary>
    public class ClientStatmentReportViewModel : ViewModelBase
    {
        private ClientStatmentReportView _view;
        ClientStatementReportModel clientstatmentreport;
        private VeltaLor.FoxX.TradingLookupsInfrastructure.Models.Currency _portfolioBaseCurrency;
        ILogInStateManagerService _authorizationService;
        IMarketStructure _marketStructureService;
        IReportingService _reportingService;
        private readonly IPortfolioServiceConnector _portfolioServiceConnector;
        private readonly ITradingService _tradingService;

        /// <summary>
        /// One worker runs report generation and the other runs client loading, so a slow report
        /// fetch does not hold up a client change.
        /// </summary>
        private readonly QueuedBackgroundWorker _generateReportworker;
        private readonly QueuedBackgroundWorker _updateDataWorker;
        private readonly IUnityContainer _container;

        private Client _selectedClient;
        private BindingList<Portfolio> _portfolios;
        private Portfolio _portfolioDetails;

        private BindingList<MarketModel> _markets;
        private MarketModel _selectedMarket;

        private ObservableCollection<Currency> _currencies;

        /// <summary>
        /// Cached one-element list returned by Clientatamentlist; it keeps its last value while no
        /// client is selected.
        /// </summary>
        private List<ClientStatmentReportViewModel> _clientatamentlist;


        public ClientStatmentReportViewModel(IUnityContainer container, IReportingService reportingService, ITradingService tradingService, IPortfolioServiceConnector portfolioServiceConnector, IMarketStructure marketStructure, ILogInStateManagerService authorizationService)
        {
            LogicalRegion = LogicalRegion.ClientStatmentReportRegion;
            this._container = container;
            _authorizationService = authorizationService;
            _marketStructureService = marketStructure;
            _portfolioServiceConnector = portfolioServiceConnector;
            // Currencies starts from the market structure service here, is nulled when the client
            // is cleared and is set again once client data has loaded.
            Currencies = _marketStructureService.Currencies;
            _reportingService = reportingService;
            _tradingService = tradingService;
            _generateReportworker = new QueuedBackgroundWorker();
            _updateDataWorker = new QueuedBackgroundWorker();
            GenerateReportCommand = new RoutedCommand();
            // Defaulting to today means Validate's DateTime.MinValue check passes before the user
            // touches the date.
            SelectedFromDate = DateTime.Now.Date;
        }

        /// <summary>
        /// Marks the view busy, then runs GenerateReport on the report worker; GenerateReport ends
        /// the busy state on the UI thread when it finishes or fails.
        /// </summary>
        public void GenerateReportAsync(DateTime fromdate)
        {
            View.StartBusyTask();
            _generateReportworker.RunAsync(GenerateReport, fromdate);
        }
        public DateTime SelectedFromDate { get; set; }

        public Visibility ClientBoxVisibility
        {
            get
            {
                if (_authorizationService.CurrentUser.ShowClientSearch == true)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Forces every bound selector to re-read under the new culture by clearing each selection,
        /// raising notifications, then putting the saved values back, and regenerates the report
        /// when it can.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("DisplayName");
            var tempClient = SelectedClient;
            var tempProt = PortfolioDetails;
            var tempMarket = SelectedMarket;
            var tempbasecurrency = PortfolioBaseCurrency;
            var tempselectedfromdate = SelectedFromDate;
            // The backing field is written directly so that SetClientBackingField does not start a
            // client reload just for a culture change.
            _selectedClient = null;
            OnPropertyChanged("SelectedClient");
            PortfolioDetails = null;
            SelectedMarket = null;
            PortfolioBaseCurrency = null;
            SelectedFromDate = DateTime.MinValue;
            _selectedClient = tempClient;
            OnPropertyChanged("SelectedClient");
            // Setting PortfolioDetails rebuilds Markets, selects its first entry and overwrites
            // the base currency, so the saved market and currency must be restored after this line
            // and not before.
            PortfolioDetails = tempProt;
            SelectedMarket = tempMarket;
            PortfolioBaseCurrency = tempbasecurrency;
            SelectedFromDate = tempselectedfromdate;
            // The report is rebuilt only when the viewer still exists, the application is online
            // and every required selection is present.
            if (View.reportViewer1 != null && InfrastructureFacade.Instance.IsFoxXOnline && Validate())
            {
                GenerateReportAsync(SelectedFromDate);
            }
        }
        public override string DisplayName
        {
            get
            {
                // The title is read in Arabic or English depending on the current localization,
                // using the "clientstatmentreport" resource key.
                var culture = InfrastructureFacade.Instance.Localization.IsArabic
                                  ? CultureInfo.GetCultureInfo("ar")
                                  : CultureInfo.GetCultureInfo("en");
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                    "VeltaLor.FoxX.ClientStatmentReportModule.Properties.Resources",
                    "clientstatmentreport", culture);
            }
        }

        public FoxObservableCollection<Client> ClientList
        {
            get
            {
                return _tradingService.ClientsList;
            }
        }

        public Client SelectedClient
        {
            get { return _selectedClient; }
            set
            {
                // All assignments go through SetClientBackingField, which starts or clears the
                // dependent data; for a non-null client the change notification is raised later,
                // by the completion callback.
                SetClientBackingField(value);
            }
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

        public Portfolio PortfolioDetails
        {
            get { return _portfolioDetails; }
            set
            {
                _portfolioDetails = value;
                OnPropertyChanged("PortfolioDetails");
                // A non-null portfolio fills Markets from its market accounts and puts the first
                // TradingMarketsLookup entry at index 0, so that entry becomes the default
                // SelectedMarket; for example, accounts on markets A and B give the list [lookup
                // first, A, B] with the lookup entry selected.
                if (value != null)
                {
                    this.PortfolioBaseCurrency = _portfolioDetails.Currency;
                    this.Markets = new BindingList<MarketModel>(PortfolioDetails.MarketAccounts.Select(k => k.Market).ToList());
                    Markets.Insert(0, _marketStructureService.TradingMarketsLookup.FirstOrDefault());
                    SelectedMarket = Markets.FirstOrDefault();
                }
                else
                {
                    // Clearing the portfolio also clears the markets and the base currency.
                    // SelectedMarket keeps its old value.
                    this.Markets = null;
                    this.PortfolioBaseCurrency = null;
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
            }
        }

        public ObservableCollection<Currency> Currencies
        {
            get { return _currencies; }
            set
            {
                _currencies = value;
                OnPropertyChanged("Currencies");
            }
        }


        public Currency PortfolioBaseCurrency
        {
            get
            {
                return _portfolioBaseCurrency;
            }
            set
            {
                _portfolioBaseCurrency = value;
                OnPropertyChanged("PortfolioBaseCurrency");
            }
        }


        /// <summary>
        /// This and the following text properties are read by the report through the "clientData"
        /// source; clientName and clientID dereference SelectedClient without a null check.
        /// </summary>
        public string clientName
        {
            get
            {
                return SelectedClient.FullName;
            }
        }
        public string clientID
        {
            get
            {
                return SelectedClient.ID;
            }
        }
        public string Portfolioid
        {
            get
            {
                if (PortfolioDetails != null)
                    return PortfolioDetails.ID;

                return null;
            }
        }
        public string Accountname
        {
            get
            {
                if (PortfolioDetails != null)
                    return PortfolioDetails.Name;

                return null;
            }

        }

        /// <summary>
        /// Builds the English period line from the "fromperiod" resource, SelectedFromDate, the
        /// "to" resource and today's date, all dates in Constants.DateTimeFormat. SelectedFromDate
        /// may differ from the picker date that GenerateReport receives.
        /// </summary>
        public string Period_en
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                      "VeltaLor.FoxX.ClientStatmentReportModule.Properties.Resources", "fromperiod", CultureInfo.GetCultureInfo("en")) + " "
                      + SelectedFromDate.Date.ToString(Constants.DateTimeFormat) + " " + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                      "VeltaLor.FoxX.ClientStatmentReportModule.Properties.Resources", "to", CultureInfo.GetCultureInfo("en")) + " " + DateTime.Today.Date.ToString(Constants.DateTimeFormat);
            }
        }
        /// <summary>
        /// Same period line as Period_en, but with both resource words read from the Arabic
        /// culture; the dates use the same format.
        /// </summary>
        public string Period_ar
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                      "VeltaLor.FoxX.ClientStatmentReportModule.Properties.Resources", "fromperiod", CultureInfo.GetCultureInfo("ar")) + " "
                        + SelectedFromDate.Date.ToString(Constants.DateTimeFormat) + " " + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                      "VeltaLor.FoxX.ClientStatmentReportModule.Properties.Resources", "to", CultureInfo.GetCultureInfo("ar")) + " " + DateTime.Today.Date.ToString(Constants.DateTimeFormat);
            }
        }
        /// <summary>
        /// Filled from the client information lookup inside GenerateReport before the report data
        /// sources are built.
        /// </summary>
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string PostOfficeBox { get; set; }
        /// <summary>
        /// Wraps this view model in a one-element list so the report can treat it as the single row
        /// of the "clientData" data source.
        /// </summary>
        public List<ClientStatmentReportViewModel> Clientatamentlist
        {
            get
            {
                if (SelectedClient != null)
                {

                    _clientatamentlist = new List<ClientStatmentReportViewModel>() { this };
                }
                return _clientatamentlist;
            }
        }
        /// <summary>
        /// Runs on the report worker. It gathers the selection, fills the address fields, fetches
        /// the statement and builds four data sources, then switches to the UI thread to load them
        /// into the viewer. It always returns null, and any exception goes to HandleException with
        /// the busy state ended.
        /// </summary>
        public object GenerateReport(DateTime fromdate)
        {
            clientstatmentreport = new ClientStatementReportModel();
            try
            {
                if (SelectedClient == null)
                {
                    MessageBox.Show("Please Select Client ID");
                    return null;
                }
                string clientID = SelectedClient.ID;
                // The portfolio ID must parse as a long; a parse failure throws and is handled by
                // the catch below.
                long portfolioId = long.Parse(PortfolioDetails.ID);
                string portfolioCurrencyID = PortfolioBaseCurrency.ID;
                // marketId stays -1 when the market has no ID. int.TryParse sets it to 0 when the
                // ID is present but not numeric; for example, "12" gives 12, null gives -1 and
                // "abc" gives 0.
                int marketId = -1;
                if (SelectedMarket.ID != null)
                {
                    int.TryParse(SelectedMarket.ID, out marketId);
                }
                // A null result leaves Address, PostOfficeBox and PostalCode holding whatever
                // earlier calls set.
                ClientInformationModel clientInformationModel = _portfolioServiceConnector.GetClientInformation(SelectedClient.ID);
                if (clientInformationModel != null)
                {
                    Address = clientInformationModel.Address;
                    PostOfficeBox = clientInformationModel.PostOfficeBox;
                    PostalCode = clientInformationModel.PostalCode;
                }

                clientstatmentreport = _reportingService.GetClientStatementReport(fromdate, clientID, portfolioId, portfolioCurrencyID, marketId);

                // The names "Transaction", "Feed", "Feed2" and "clientData" are the data set names
                // the report definitions bind to, so they must match those definitions.
                ReportDataSource ds = new ReportDataSource("Transaction", clientstatmentreport.StatementPeriodTransactions);
                ReportDataSource ds1 = new ReportDataSource("Feed", clientstatmentreport.PortfolioTransactions);
                ReportDataSource ds2 = new ReportDataSource("Feed2", clientstatmentreport.PortfolioHoldingDetails);
           ReportDataSource ds3 = new ReportDataSource("clientData", Clientatamentlist);

                // The viewer is a UI object and this method runs on a worker, so every viewer
                // change is posted to the dispatcher.
                Dispatcher.BeginInvoke(new Action(() =>
                {

                    if (View.reportViewer1 != null)
                    {
                        // External images must be enabled for the report to load the logo from the
                        // file URI passed in the "Path" parameter.
                        View.reportViewer1.LocalReport.EnableExternalImages = true;
                        ReportParameter parameter = new ReportParameter
                        {
                            Name = "Path"
                        };
                        // Builds the logo location from the application base directory and
                        // converts it to an absolute file URI string.
                        var path = new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.ClientStatmentReportModule\\Images\\Reportslogo.png").AbsoluteUri;
                        parameter.Values.Add(path);
                        // Existing sources are cleared first so that repeated runs do not add
                        // duplicate data set names.
                        View.reportViewer1.LocalReport.DataSources.Clear();
                        View.reportViewer1.LocalReport.DataSources.Add(ds);
                        View.reportViewer1.LocalReport.DataSources.Add(ds1);
                        View.reportViewer1.LocalReport.DataSources.Add(ds2);
                        View.reportViewer1.LocalReport.DataSources.Add(ds3);
                        // The English and Arabic report definitions are picked independently; if
                        // neither language flag is set, the previously assigned definition stays.
                        if (InfrastructureFacade.Instance.Localization.IsEnglish)
                        {
                            View.reportViewer1.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.ClientStatmentReportModule.Reports.Clientstatment_report.rdlc";
                        }
                        if (InfrastructureFacade.Instance.Localization.IsArabic)
                        {
                            View.reportViewer1.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.ClientStatmentReportModule.Reports.clientstatment_report_ar.rdlc";
                        }
                        // Parameters are set after the report definition is assigned, because
                        // parameters belong to the loaded definition.
                        View.reportViewer1.LocalReport.SetParameters(parameter);
                        View.reportViewer1.RefreshReport();
                        View.reportViewer1.Refresh();
                    }

                    View.EndBusyTask();
                }));
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    View.EndBusyTask();
                }));
                return null;
            }
            return null;
        }

        /// <summary>
        /// Assigning the view auto-selects a sole client and adds the report command binding to the
        /// view; each assignment adds another binding.
        /// </summary>
        public ClientStatmentReportView View
        {
            get { return _view; }
            set
            {
                _view = value;
                OnPropertyChanged("View");
                HandleClient();
                WireCommands();
            }
        }

        public RoutedCommand GenerateReportCommand { get; set; }

        private void WireCommands()
        {
            CommandBinding generateEvaluationCommandBinding = new CommandBinding(GenerateReportCommand);
            generateEvaluationCommandBinding.CanExecute += GenerateReporCommandBindingCanExecute;
            generateEvaluationCommandBinding.Executed += GenerateReporCommandBindingExecuted;
            View.CommandBindings.Add(generateEvaluationCommandBinding);

        }

        /// <summary>
        /// The report date comes from the date picker here rather than from SelectedFromDate; with
        /// no date picked, the user is prompted and nothing runs.
        /// </summary>
        private void GenerateReporCommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            DateTime fromdate;
            if (View.fromdatepicker.SelectedDate != null)
            {
                fromdate = View.fromdatepicker.SelectedDate.Value;
            }
            else
            {
                MessageBox.Show("Please Enter From Date");
                return;
            }
            GenerateReportAsync(fromdate);
        }

        private void GenerateReporCommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enables the command only when Validate passes, so WPF greys out the trigger until
            // the required selections exist.
            e.CanExecute = Validate();
        }

        private bool Validate()
        {
            // The client, portfolio, market and a date other than DateTime.MinValue are all
            // required; LocalizationPropertyChanged uses MinValue to mark the date as unset.
            if (SelectedClient != null && PortfolioDetails != null && SelectedMarket != null && SelectedFromDate != DateTime.MinValue)
            {
                return true;
            }
            return false;
        }

        private void HandleClient()
        {
            // When the client list has exactly one entry, it is selected automatically, which
            // starts its data load.
            if (ClientList != null && ClientList.Count == 1)
                SelectedClient = ClientList.FirstOrDefault();
        }

        private void SetClientBackingField(Client value)
        {
            _selectedClient = value;
            if (_selectedClient != null)
            {
                // NeglectCache is true, so the trading service is asked to bypass cached client
                // data; portfolio products are not refreshed.
                var updateClientDataArgs = new { Client = _selectedClient, NeglectCache = true, UpdatePortofolioProduct = false };
                _updateDataWorker.RunAsync(UpdateClientDataAsync, updateClientDataArgs, UpdateClientDataWorkerComleted);
            }
            else
            {
                // Clearing the client cascades: PortfolioDetails null also clears Markets and
                // PortfolioBaseCurrency through its setter.
                Portfolios = null;
                PortfolioDetails = null;
                Markets = null;
                Currencies = null;
                OnPropertyChanged("SelectedClient");
            }
        }

        object UpdateClientDataAsync(object arg)
        {
            // The anonymous object passed to Cast has the same property names and types as the
            // argument built in SetClientBackingField, which lets the argument be read back as
            // that shape.
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = false }, arg);
            // The update runs through the view's CallLongRunningMethod. The same argument object
            // is returned so the completion callback can check which client it belonged to.
            View.CallLongRunningMethod(() => _tradingService.UpdateClientData(updateClientDataArgs.Client, updateClientDataArgs.NeglectCache, updateClientDataArgs.UpdatePortofolioProduct));
            return updateClientDataArgs;
        }

        void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            // Ends the busy state and notifies SelectedClient, whatever the outcome.
            View.EndBusyTask();
            OnPropertyChanged("SelectedClient");
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = true }, result);
            // Results are applied only if the loaded client is still the selected one, so a slow
            // load for an earlier selection cannot overwrite a newer choice.
            if (updateClientDataArgs != null && updateClientDataArgs.Client == _selectedClient)
            {
                Portfolios = updateClientDataArgs.Client != null ? updateClientDataArgs.Client.Portfolios : null;
                if (Portfolios != null)
                {
                    // Picking the first portfolio runs the PortfolioDetails setter, which fills
                    // Markets, SelectedMarket and PortfolioBaseCurrency in turn.
                    PortfolioDetails = Portfolios.FirstOrDefault();
                }
                // Currencies is restored here because clearing the client had set it to null.
                Currencies = _marketStructureService.Currencies;
            }
        }
        public void GetClientIdAsync(string clientId)
        {
            // Runs the lookup on the client update worker with no completion callback; the
            // client's data reload comes from the SelectedClient setter inside GetClientId.
            _updateDataWorker.RunAsync(GetClientId, clientId, null);
        }

        public object GetClientId(string clientId)
        {
            // The trading service is resolved from the global container here, not taken from the
            // injected field. A null result clears the client and everything that depends on it.
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId);
            return null;
        }

        public override void ViewClosing()
        {
            // Tears down the hosted report viewer in order: clear its data, dispose it, detach it
            // from the WinForms host, then dispose the host before the base closing logic runs.
            View.reportViewer1.LocalReport.DataSources.Clear();
            View.reportViewer1.Dispose();
            View.reportViewer1 = null;
            View.dckpnlMain.Children.Clear();
            View.winformsHost.Child = null;
            View.winformsHost.Dispose();
            base.ViewClosing();

        }
    }
}

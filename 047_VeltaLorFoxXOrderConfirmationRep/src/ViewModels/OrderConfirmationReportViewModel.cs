/*
 * Drives an order confirmation report screen where the user picks a client, portfolio, market and
 * date range, and the result is shown in a WinForms report viewer hosted in the view. Choosing a
 * client loads that client's data on a background worker, and the completion callback fills
 * Portfolios. Setting PortfolioDetails then rebuilds Markets and selects its first entry. Report
 * data is fetched on a second worker, and its completion binds two data sources and a logo path
 * parameter to the local report. The View must be assigned before the command works, because its
 * setter wires the command binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Input;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderConfirmationReportModule.Views;
using VeltaLor.FoxX.ReportingInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using Microsoft.Reporting.WinForms;
using System.Windows;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using HorizontalAlignment = System.Windows.HorizontalAlignment;

namespace VeltaLor.FoxX.OrderConfirmationReportModule.ViewModels
{
    /// <summary>
    /// ViewModel for Order Confirmation report view.
    /// </summary>
    public class OrderConfirmationReportViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Filled by GenerateReport on the report worker and read by GenerateReportCompleted; it is
        /// set to null when the fetch throws.
        /// </summary>
        private OrderConfirmationSlipReportModel _orderconfirmationSlipReport;
        private readonly ILogInStateManagerService _authorizationService;
        private readonly IMarketStructure _marketStructureService;
        private IReportingService _reportingService;
        private readonly ITradingService _tradingService;
        private readonly IClientService _clientService;

        /// <summary>
        /// SetClient and GetClientIdAsync both use _updateDataWorker, while only
        /// GenerateReportAsync uses this worker.
        /// </summary>
        private readonly QueuedBackgroundWorker _generateReportworker;
        private readonly QueuedBackgroundWorker _updateDataWorker;
        private readonly IUnityContainer _container;
        private Client _selectedClient;
        private BindingList<Portfolio> _portfolios;
        private Portfolio _portfolioDetails;
        private BindingList<MarketModel> _markets;
        private MarketModel _selectedMarket;
        private ClientInformationModel _clientInformationModel;
        /// <summary>
        /// Rebuilt as a one-element list holding this instance whenever OrderConfirmationlist is
        /// read with a client selected; the report binds it as DataSet2, so header fields come from
        /// this view model's properties.
        /// </summary>
        private List<OrderConfirmationReportViewModel> _Orderconfirmationlist;

        private OrderConfirmationReportView _view;
        /// <summary>
        /// Captured by LocalizationPropertyChanged, then consumed and cleared by
        /// UpdateClientDataWorkerComleted so the same portfolio and market can be reselected by ID
        /// after the client reload.
        /// </summary>
        private Portfolio _restorePortfolio;
        private MarketModel _restoreMarket;
        #endregion

        #region Constructor
        public OrderConfirmationReportViewModel(
                        IUnityContainer container,
                        IReportingService reportingService,
                        ITradingService tradingService,
                        IMarketStructure marketStructure,
                        ILogInStateManagerService authorizationService,
                        IClientService clientService)
        {
            LogicalRegion = LogicalRegion.MainRegion;
            PreferdWidth = 750;
            PreferdHeight = 600;

            _container = container;
            _authorizationService = authorizationService;
            _marketStructureService = marketStructure;
            _reportingService = reportingService;
            _tradingService = tradingService;
            _clientService = clientService;

            _generateReportworker = new QueuedBackgroundWorker();
            _updateDataWorker = new QueuedBackgroundWorker();

            GenerateReportCommand = new RoutedCommand();
            // Both dates start at today, so Validate's DateTime.MinValue checks pass before the
            // user touches the date pickers.
            selectedtoDate = DateTime.Today;
            selectedfromDate = DateTime.Today;
        }
        #endregion
        #region Commands
        public RoutedCommand GenerateReportCommand { get; set; }
        #endregion
        #region Properties
        public Visibility ClientBoxVisibility
        {
            get
            {
                // Reads CurrentUser on every get, so a user must be logged in when the view binds
                // this property.
                if (!_authorizationService.CurrentUser.ShowClientSearch)
                    return Visibility.Collapsed;
                return Visibility.Visible;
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
            get
            {
                return _selectedClient;
            }
            set
            {
                SetClient(value);
            }
        }

        /// <summary>
        /// Set the selected Client.
        /// </summary>
        private void SetClient(Client value)
        {
            // For a non-null client, the SelectedClient notification waits until the background
            // refresh completes; for null, the dependent lists are cleared and the notification is
            // raised at once.
            _selectedClient = value;
            if (_selectedClient != null)
            {
                // Anonymous object passed through the worker; Cast recovers it with a template of
                // the same property names, types and order, which the compiler gives the same
                // anonymous type.
                var args = new
                {
                    Client = _selectedClient,
                    NeglectCache = false,
                    UpdatePortofolioProduct = false
                };

                _updateDataWorker.RunAsync<object, object>(UpdateClientDataAsync, args, UpdateClientDataWorkerComleted);
                return;
            }
            else
            {
                Portfolios = null;
                PortfolioDetails = null;
                Markets = null;
            }

            OnPropertyChanged("SelectedClient");
        }
        private object UpdateClientDataAsync(object arg)
        {
            // The template only supplies the type shape for Cast; its resolved Client and flag
            // values are discarded in favour of those in arg.
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = false }, arg);
            // The returned args carry the client on to UpdateClientDataWorkerComleted, which reads
            // its refreshed Portfolios.
            View.CallLongRunningMethod(
                () => _tradingService.UpdateClientData(updateClientDataArgs.Client, updateClientDataArgs.NeglectCache, updateClientDataArgs.UpdatePortofolioProduct));
            return updateClientDataArgs;
        }
        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            View.EndBusyTask();
            OnPropertyChanged("SelectedClient");

            // Restore targets are copied to locals and cleared first, so a later ordinary client
            // change does not reuse them.
            var restorePortfolio = _restorePortfolio;
            var restoreMarket = _restoreMarket;
            _restorePortfolio = null;
            _restoreMarket = null;

            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = true }, result);
            if (updateClientDataArgs != null)
            {
                Portfolios = updateClientDataArgs.Client.Portfolios;
                if (Portfolios != null)
                {
                    // Example: if the restore portfolio had ID 7 and the refreshed list has a
                    // portfolio with ID 7, that one is reselected; otherwise the first portfolio
                    // is used. The static Equals tolerates null IDs.
                    var restored = restorePortfolio == null ? null : Portfolios.FirstOrDefault(p => p != null && Equals(p.ID, restorePortfolio.ID));
                    PortfolioDetails = restored ?? updateClientDataArgs.Client.Portfolios.FirstOrDefault();
                    // Setting PortfolioDetails has just rebuilt Markets and selected its first
                    // entry, so the market is restored by ID only after that, and only when the
                    // portfolio itself was restored.
                    if (restored != null && restoreMarket != null && Markets != null)
                    {
                        var restoredMarket = Markets.FirstOrDefault(k => k != null && Equals(k.ID, restoreMarket.ID));
                        if (restoredMarket != null)
                            SelectedMarket = restoredMarket;
                    }
                }
            }

        }
        public void GetClientIdAsync(string clientId)
        {
            // No completion callback is given; GetClientId assigns SelectedClient from the worker,
            // and that assignment queues a further client data refresh through SetClient.
            _updateDataWorker.RunAsync<string, object>(GetClientId, clientId, null);
        }
        public object GetClientId(string clientId)
        {
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId, false, null);
            return null;
        }
        public BindingList<Portfolio> Portfolios
        {
            get
            {
                return _portfolios;
            }
            set
            {
                _portfolios = value;
                OnPropertyChanged("Portfolios");
            }
        }

        public Portfolio PortfolioDetails
        {
            get
            {
                return _portfolioDetails;
            }
            set
            {
                _portfolioDetails = value;
                OnPropertyChanged("PortfolioDetails");

                if (value != null)
                {
                    // Markets come from the portfolio's market accounts, with the first
                    // TradingMarketsLookup entry inserted at index 0 and selected by default. For
                    // example, two accounts give three entries, and the lookup entry is selected.
                    Markets = new BindingList<MarketModel>(_portfolioDetails.MarketAccounts.Select(k => k.Market).ToList());
                    Markets.Insert(0, _marketStructureService.TradingMarketsLookup.FirstOrDefault());
                    SelectedMarket = Markets.FirstOrDefault();
                }
                else
                {
                    // Clearing the portfolio clears Markets, but SelectedMarket keeps its old
                    // value.
                    Markets = null;
                }

            }
        }
        public BindingList<MarketModel> Markets
        {
            get
            {
                return _markets;
            }
            set
            {
                _markets = value;
                OnPropertyChanged("Markets");
            }
        }
        /// <summary>
        /// The dates raise no change notification; they are read directly by Validate and
        /// GenerateReport.
        /// </summary>
        public System.DateTime selectedfromDate { get; set; }
        /// <summary>
        /// Get or set value of statement date.
        /// </summary>
        public DateTime selectedtoDate { get; set; }

        public MarketModel SelectedMarket
        {
            get
            {
                return _selectedMarket;
            }
            set
            {
                _selectedMarket = value;
                OnPropertyChanged("SelectedMarket");
            }
        }
        /// <summary>
        /// These read-only values are exposed as DataSet2 fields. Each dereferences its source
        /// without a null check, so rendering needs a selected client, a selected market and a
        /// loaded ClientInformationModel.
        /// </summary>
        public string clientName
        {
            get { return SelectedClient.Name; }
        }
        public string clientID
        {
            get { return SelectedClient.ID; }
        }
        public string address
        {
            get { return ClientInformationModel.Address; }
        }
        public string PostalCode
        {
            get { return this.ClientInformationModel.PostalCode; }
        }
        public string PostOfficeBox
        {
            get { return this.ClientInformationModel.PostOfficeBox; }
        }

        public string MarketaccountName
        {
            get { return SelectedMarket.FullName; }
        }
        public ClientInformationModel ClientInformationModel
        {
            get { return _clientInformationModel; }
            set
            {
                _clientInformationModel = value;
                OnPropertyChanged("ClientInformationModel");
            }
        }

        public List<OrderConfirmationReportViewModel> OrderConfirmationlist
        {
            get
            {
                // With no client selected, the previously built list is returned, or null if none
                // was ever built.
                if (SelectedClient != null)
                {
                    _Orderconfirmationlist = new List<OrderConfirmationReportViewModel>();
                    _Orderconfirmationlist.Add(this);
                }
                return _Orderconfirmationlist;
            }
        }

        public OrderConfirmationReportView View
        {
            get
            {
                return _view;
            }
            set
            {
                _view = value;
                OnPropertyChanged("View");
                // Each assignment of View runs HandleClient and then adds another CommandBinding
                // to the new view.
                HandleClient();
                WireCommands();
            }
        }
        private void WireCommands()
        {
            // Generate Report
            var generateReportCommandBinding = new CommandBinding(GenerateReportCommand);
            // WPF requeries CanExecute, so the Generate Report command stays disabled until
            // Validate passes.
            generateReportCommandBinding.CanExecute += GenerateReporCommandBindingCanExecute;
            generateReportCommandBinding.Executed += GenerateReporCommandBindingExecuted;
            View.CommandBindings.Add(generateReportCommandBinding);

        }

        /// <summary>
        /// Execution handler of command of Generate Report.
        /// </summary>
        private void GenerateReporCommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            GenerateReportAsync();
        }


        void GenerateReporCommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = Validate();
        }
        bool Validate()
        {
            // All three selections must be set and neither date may be MinValue; the order of from
            // and to dates is not compared.
            if (SelectedClient != null && PortfolioDetails != null && SelectedMarket != null && selectedfromDate != DateTime.MinValue && selectedtoDate != DateTime.MinValue)
            {
                return true;
            }
            return false;
        }
        #endregion
        public override string DisplayName
        {
            get
            {
                // The resource culture is Arabic when IsArabic is set and English otherwise.
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                    "VeltaLor.FoxX.OrderConfirmationReportModule.Properties.Resources", "OrderConfirmationSlipReport",
                    InfrastructureFacade.Instance.Localization.IsArabic ? System.Globalization.CultureInfo.GetCultureInfo("ar") : System.Globalization.CultureInfo.GetCultureInfo("en"));
            }
        }
        private void HandleClient()
        {
            if (ClientList != null)
            {
                // A client is auto-selected only when the list holds exactly one.
                if (ClientList.Count == 1)
                {
                    SelectedClient = ClientList.FirstOrDefault();
                }
            }

        }
        #region Public Methods

        public void GenerateReportAsync()
        {
            // Only the client is checked here, since the other selections are guarded by
            // CanExecute and by the Validate call in LocalizationPropertyChanged.
            if (SelectedClient == null)
            {
                MessageBox.Show(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderConfirmationReportModule.Properties.Resources", "errormessage"));
                return;

            }
            View.StartBusyTask();
            // The worker is passed null args; GenerateReport reads the selections and dates from
            // this view model's state.
            _generateReportworker.RunAsync<object, object>(GenerateReport, null, GenerateReportCompleted);
        }

        private void GenerateReportCompleted(object result, Exception error)
        {
            View.EndBusyTask();

            // A null result means the service returned null or threw, so the viewer keeps its
            // previous content and only the busy indicator ends.
            if (result != null)
            {
                // The names DataSet1 and DataSet2 must match the dataset names declared in the
                // embedded RDLC report definition.
                var orderconfirmtionSlipReport = new ReportDataSource("DataSet1", _orderconfirmationSlipReport.OrderConfirmationSlips);
                var reportparameter = new ReportDataSource("DataSet2", OrderConfirmationlist);
                {
                    //Pass the all datasource to report viewer
                    if (View.reportViewer1 != null)
                    {
                        //set the report viewer propties
                        View.reportViewer1.LocalReport.EnableExternalImages = true;
                        // The logo is passed as an absolute file URI string, which the report can
                        // load only because EnableExternalImages is set just above.
                        var imagePathParameter = new Microsoft.Reporting.WinForms.ReportParameter { Name = "Path" };
                        var imagePath = new Uri(AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.MarketSummaryReportModule\\Images\\Reportslogo.png").AbsoluteUri;
                        imagePathParameter.Values.Add(imagePath);
                        // Clearing first keeps data sources from an earlier run from piling up in
                        // the LocalReport.
                        View.reportViewer1.LocalReport.DataSources.Clear();
                        View.reportViewer1.LocalReport.DataSources.Add(orderconfirmtionSlipReport);
                        View.reportViewer1.LocalReport.DataSources.Add(reportparameter);
                        //Set the Report Embedded resource file 
                     View.reportViewer1.LocalReport.ReportEmbeddedResource = InfrastructureFacade.Instance.Localization.IsEnglish ? "VeltaLor.FoxX.OrderConfirmationReportModule.Reports.OrderConfirmation_report.rdlc" : "VeltaLor.FoxX.OrderConfirmationReportModule.Reports.OrderConfirmation_report_ar.rdlc";
                        // Parameters are set after ReportEmbeddedResource picks the English or
                        // Arabic definition, because SetParameters checks them against the loaded
                        // definition's declared parameters.
                        View.reportViewer1.LocalReport.SetParameters(imagePathParameter);
                        View.reportViewer1.RefreshReport();
                        View.reportViewer1.Refresh();
                    }
                }

            }


        }


        public object GenerateReport(object args)
        {
            try
            {
                _orderconfirmationSlipReport = new OrderConfirmationSlipReportModel();
                // The market ID stays -1 only when the ID is null; a non-numeric ID leaves 0,
                // because int.TryParse writes 0 on failure.
                int market = -1;
                if (SelectedMarket.ID != null)
                    int.TryParse(SelectedMarket.ID, out market);
                // The call passes an empty string as the fourth argument, and the client and
                // portfolio IDs come straight from the current selections.
                _orderconfirmationSlipReport = _reportingService.GetOrderConfirmationSlipReport(selectedfromDate, selectedtoDate, market, "", SelectedClient.ID, PortfolioDetails.ID);
                if (_orderconfirmationSlipReport == null)
                {
                    return null;
                }
                else
                {
                    // This runs on the worker thread; the address, PostalCode and PostOfficeBox
                    // report fields read from this model.
                    ClientInformationModel = _orderconfirmationSlipReport.Client;
                }
            }
            catch (Exception ex)
            {
                // The exception goes to the shared handler, and the null return makes
                // GenerateReportCompleted skip the viewer.
                _orderconfirmationSlipReport = null;
                InfrastructureFacade.Instance.HandleException(ex);
            }
            return _orderconfirmationSlipReport;
        }
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            // Setting each selection to null and back raises change notifications for all three,
            // which rebinds them after a language switch.
            var client = SelectedClient;
            var portfolioDetails = PortfolioDetails;
            var market = SelectedMarket;

            // A null client makes SetClient clear Portfolios, PortfolioDetails and Markets.
            SelectedClient = null;
            PortfolioDetails = null;
            SelectedMarket = null;

            // Restore targets are set before the client is reassigned, so the refresh queued by
            // SetClient can reselect them once it completes, even though the synchronous
            // assignments below run first.
            _restorePortfolio = portfolioDetails;
            _restoreMarket = market;
            SelectedClient = client;
            PortfolioDetails = portfolioDetails;
            SelectedMarket = market;

            // The report is regenerated only when the viewer exists, the application is online and
            // Validate passes.
            if (View.reportViewer1 != null && InfrastructureFacade.Instance.IsFoxXOnline && Validate())
            {
                GenerateReportAsync();
            }
        }
        public override void ViewClosing()
        {
            // Teardown releases the report data and viewer first, then detaches and disposes the
            // WindowsFormsHost before the base class closes the view.
            View.reportViewer1.LocalReport.DataSources.Clear();
            View.reportViewer1.Dispose();
            View.reportViewer1 = null;
            View.dckpnlMain.Children.Clear();
            View.winformsHost.Child = null;
            View.winformsHost.Dispose();

            base.ViewClosing();
        }
        #endregion
    }
}

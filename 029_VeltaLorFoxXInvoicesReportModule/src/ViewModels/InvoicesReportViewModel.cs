namespace VeltaLor.FoxX.InvoicesReportModule.ViewModels
{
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
    using VeltaLor.FoxX.InvoicesReportModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;
    using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
    /// <summary>
    /// View model of the invoices report.
    /// </summary>
    public class InvoicesReportViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the invoices report view model.
        /// </summary>
        /// <param name="marketStructure"></param>
        /// <param name="container"></param>
        /// <param name="reportingService"></param>
        /// <param name="lookupsService"></param>
        /// <param name="tradingService"></param>
        /// <param name="autherizationService"></param>
        public InvoicesReportViewModel(
            IMarketStructure marketStructure,
            IUnityContainer container,
            IReportingService reportingService,
            ILookupsService lookupsService,
            ITradingService tradingService,
            ILogInStateManagerService autherizationService)
        {
            LogicalRegion = LogicalRegion.MainWindowLeft;
            _container = container;
            _marketStructureService = marketStructure;
            _reportingService = reportingService;
            _tradingService = tradingService;
            _tradingLookupsService = lookupsService;
            _authorizationService = autherizationService;
            // Create the background worker for generate the report

            _generateReportworker = new QueuedBackgroundWorker();
            _updateDataWorker = new QueuedBackgroundWorker();

            // Create the command
            GenerateReportCommand = new RoutedCommand();

            // Set the default fromDate an toDate
            SelectedtoDate = DateTime.Now.Date;
            SelectedfromDate = DateTime.Now.Date;

            BrokerDisplayName = true;

        }

          /// <summary>
        /// Refreshes the lookups and the report when the language changes.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            var clint = SelectedClient;
            var market = SelectedMarket;
            var symbol = SelectedSymbol;
            var broker = SelectedBroker;
            var orserSide = SelectedOrderSide;

            SelectedClient = null;
            SelectedMarket = null;
            SelectedSymbol = null;
            SelectedBroker = null;
            SelectedOrderSide = null;
            View.cmb_Brokers.ItemsSource = Brokers;
            View.cmb_Ordersides.ItemsSource = OrderSides;

            SelectedClient = clint;
            SelectedMarket = market;
            SelectedSymbol = symbol;
            SelectedBroker = broker;
            SelectedOrderSide = orserSide;

            // Regenerate the report
            if (View.InvoicesReportViewer == null  ||
                !InfrastructureFacade.Instance.IsFoxXOnline || !Validate())
                return;
            GenerateReportAsync();
        }

        /// <summary>
        /// Gets the client data async.
        /// </summary>
        /// <param name="clientId"></param>
        public void GetClientIdAsync(string clientId)
        {
            _updateDataWorker.RunAsync<string, object>(GetClientId, clientId);
        }

        /// <summary>
        /// Gets the client data and sets it as the selected client.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public object GetClientId(string clientId)
        {
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId);
            return null;
        }

        public FoxObservableCollection<Client> ClientList {get {return _tradingService.ClientsList;}}
        
        /// <summary>
        /// Gets or sets the symbols.
        /// </summary>
        public ObservableCollection<Symbol> Symbols
        {
            get { return _symbols; }
            set
            {
                _symbols = value;
                SelectedSymbol = null;
                OnPropertyChanged("Symbols");
            }
        }

        /// <summary>
        /// Gets or sets the selected symbol.
        /// </summary>
        /// <value>The selected symbol.</value>
        public Symbol SelectedSymbol
        {
            get
            {
                return _selectedSymbol;
            }
            set
            {
                SetSymbolBackingField(value);
            }
        }

        /// <summary>
        /// Set the symbol backing field when selected symbol is set.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetSymbolBackingField(Symbol value)
        {
            _selectedSymbol = value;
            OnPropertyChanged("SelectedSymbol");
        }

        /// <summary>
        /// Gets or sets the selected from date.
        /// </summary>
        /// <value>The selected from date.</value>
        public DateTime SelectedfromDate
        {
            get
            {
                return _selectedFromDate;
            }
            set
            {
                _selectedFromDate = value;
                OnPropertyChanged("SelectedfromDate");
            }
        }

        /// <summary>
        /// Gets or sets the selected to date.
        /// </summary>
        /// <value>The selected to date.</value>
        public DateTime SelectedtoDate
        {
            get
            {
                return _selectedtoDate;
            }
            set
            {
                _selectedtoDate = value;
                OnPropertyChanged("SelectedtoDate");
            }
        }

        /// <summary>
        /// Gets the client name.
        /// </summary>
        /// <value>The name of the client.</value>
        public string ClientName
        {
            get
            {
                return SelectedClient.Name;
            }
        }

        /// <summary>
        /// Gets the markets.
        /// </summary>
        /// <value>The markets.</value>
        public List<MarketModel> Markets
        {
            get
            {
                var markets = _marketStructureService.TradingMarketsLookup.ToList();
                SelectedMarket = markets.FirstOrDefault();
                return markets;
            }
        }

        /// <summary>
        /// Gets or sets the selected market.
        /// </summary>
        /// <value>The selected market.</value>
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
                Symbols = _selectedMarket != null ? new ObservableCollection<Symbol>(_selectedMarket.Symbols) : new ObservableCollection<Symbol>(_marketStructureService.TradingSymbols);
            }
        }

        /// <summary>
        /// Gets or sets the selected client.
        /// </summary>
        /// <value>The selected client.</value>
        public Client SelectedClient
        {
            get
            {
                return _selectedClient;
            }
            set
            {
                SetClientBackingField(value);
            }
        }

        /// <summary>
        /// Set the client back ground field when off selected client is set.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetClientBackingField(Client value)
        {
            _selectedClient = value;

            if (_selectedClient != null)
            {
                var param = new { Client = _selectedClient, NeglectCache = false, UpdatePortofolioProduct = false };

                View.Dispatcher.BeginInvoke(new Action(() =>
                {
                    View.StartBusyTask();
                }));

                _updateDataWorker.RunAsync(UpdateClientDataAsync, param, UpdateClientDataWorkerComleted);
            }
        }
        
        private object UpdateClientDataAsync(object arg)
        {
            var args = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = false}, arg);
           _tradingService.UpdateClientData(args.Client, args.NeglectCache, args.UpdatePortofolioProduct);
            return args;
        }

        /// <summary>
        /// Callback method when update client data has been completed.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="error">The error.</param>
        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {            
            View.EndBusyTask();
            if (error != null)
            {
                InfrastructureFacade.Instance.HandleException(error);
                return;
            }
            OnPropertyChanged("SelectedClient");
        }

        /// <summary>
        /// Gets or sets whether the broker display name is shown.
        /// </summary>
        public bool BrokerDisplayName { get; set; }

        /// <summary>
        /// Gets the Brokers.
        /// </summary>
        /// <value>The brokers.</value>
        public List<BaseModel> Brokers
        {
            get
            {
                var lookups = _tradingLookupsService.GetLookup<Broker>("");

                if (lookups == null)
                    return new List<BaseModel>();

                // Convert to array then list, then order
                var listbrokers = new List<BaseModel>(Array.ConvertAll(lookups.ToArray(), item => item));
                listbrokers = listbrokers.OrderBy(model => model.Name).ToList();
                listbrokers.Insert(0, new BaseBusiness
                {
                    ID = null,
                    ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.InvoicesReportModule.Properties.Resources", "select_ar"),
                    EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.InvoicesReportModule.Properties.Resources", "select_en")
                });
                
                SelectedBroker = listbrokers.FirstOrDefault();

                return (listbrokers);
            }
        }

        /// <summary>
        /// Display name of the model.
        /// </summary>
        public override string DisplayName
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.InvoicesReportModule.Properties.Resources", "InvoicesReport", InfrastructureFacade.Instance.Localization.IsArabic ? CultureInfo.GetCultureInfo("ar") : CultureInfo.GetCultureInfo("en"));}
        }


        

        public Visibility ClientBoxVisibility
        {
            get
            {
            if (_authorizationService.CurrentUser.ShowClientSearch)
                return Visibility.Visible;
            return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets the selected broker.
        /// </summary>
        public BaseModel SelectedBroker
        {
            get
            {
                return _selectedBroker;
            }
            set
            {
                _selectedBroker = value;
                OnPropertyChanged("SelectedBroker");
            }
        }

        /// <summary>
        /// Gets or sets the filtered order types.
        /// </summary>
        public BindingList<OrderType> FilteredOrderTypes
        {
            get
            {
                return _filteredOrderTypes;
            }
            set
            {
                _filteredOrderTypes = value;
                OnPropertyChanged("FilteredOrderTypes");
            }
        }

        /// <summary>
        /// Gets the sides.
        /// </summary>
        public IList<OrderSideModel> OrderSides
        {
            get
            {
                var sides = new List<OrderSideModel>(Array.ConvertAll(_tradingLookupsService.GetLookup<OrderSideModel>("").ToArray(), item => (OrderSideModel)item));
                sides = sides.OrderBy(model => model.Name).ToList();
                sides.Insert(0, new OrderSideModel
                {
                    ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.InvoicesReportModule.Properties.Resources", "select_ar"),
                    EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.InvoicesReportModule.Properties.Resources", "select_en")
                });
                SelectedOrderSide = sides.FirstOrDefault();

                return (sides);
            }
        }

        /// <summary>
        /// Gets or sets the selected order side.
        /// </summary>
        public OrderSideModel SelectedOrderSide
        {
            get
            {
                return _selectedOrderSide;
            }
            set
            {
                _selectedOrderSide = value;
                OnPropertyChanged("SelectedOrderSide");
            }
        }


        /// <summary>
        /// Generates the report async.
        /// </summary>
        public void GenerateReportAsync()
        {
            View.InvoicesReportViewer.LocalReport.SubreportProcessing -= LocalReportSubreportProcessing;

            if (SelectedClient == null)
            {
                MessageBox.Show(InfrastructureFacade.Instance.Localization.GetResourceValue<string>
                    ("VeltaLor.FoxX.OrderConfirmationReportModule.Properties.Resources", "errormessage"));
                return;
            }
            
            View.StartBusyTask();
            _generateReportworker.RunAsync(GenerateReport, null);
             
        }
        /// <summary>
        /// InvoicesViewModels list to tell rdlc to mark it as collection
        /// </summary>
        public List<InvoicesReportViewModel> InvoicesViewModellist
        {
            get
            {
                _invoicesViewModellist = new List<InvoicesReportViewModel>();
                _invoicesViewModellist.Add(this);
                return _invoicesViewModellist;
            }
        }
        /// <summary>
        /// Convert SideType string from SideType Table to char
        /// </summary>
        /// <param name="orderSide"></param>
        /// <returns></returns>
        private static string GetSideTypeValue(OrderSideModel orderSide)
        {
            switch (orderSide.Side)
            {
                case OrderSide.Buy:
                    return "B";
                case OrderSide.Sell:
                    return "S";
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// Gets or sets the invoices report data.
        /// </summary>
        public List<InvoicesModel> InvoicesReportData { get; set; }
        /// <summary>
        /// Loads the report data and binds it to the report viewer.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public object GenerateReport(object args)
        {
            try
            {
                InvoicesReportData = _reportingService.GetInvoicesReport(SelectedfromDate, SelectedtoDate, SelectedClient.ID,
                    SelectedMarket.ID, SelectedBroker.ID, SelectedSymbol != null ? SelectedSymbol.ID : string.Empty, GetSideTypeValue(SelectedOrderSide), BrokerDisplayName);

                var ds = new ReportDataSource("InvoicesDataSet", InvoicesReportData);
                var ds2 = new ReportDataSource("InvoicesReportViewModelDataSet", InvoicesViewModellist);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (View.InvoicesReportViewer != null)
                    {
                        View.InvoicesReportViewer.LocalReport.EnableExternalImages = true;
                        View.InvoicesReportViewer.LocalReport.SubreportProcessing += LocalReportSubreportProcessing;
                        View.InvoicesReportViewer.LocalReport.DataSources.Clear();
                        View.InvoicesReportViewer.LocalReport.DataSources.Add(ds);
                        View.InvoicesReportViewer.LocalReport.DataSources.Add(ds2);

                        if (InfrastructureFacade.Instance.Localization.IsEnglish)
                            View.InvoicesReportViewer.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.InvoicesReportModule.Reports.InvoicesReporten.rdlc";
                        if (InfrastructureFacade.Instance.Localization.IsArabic)
                            View.InvoicesReportViewer.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.InvoicesReportModule.Reports.InvoicesReportar.rdlc";
                        View.InvoicesReportViewer.RefreshReport();
                        View.InvoicesReportViewer.Refresh();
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
                    MessageBox.Show(e.Message);
                }));
            }
            return null;
        }
        /// <summary>
        /// This Event will be fired when the report will find a subreport
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LocalReportSubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            try
            {
                var id = int.Parse(e.Parameters["InvoiceIdParameter"].Values[0]);
                var invoice = InvoicesReportData[id];

                //   Add report's data source
                e.DataSources.Add(new ReportDataSource("Transaction", invoice.TransactionsModels));
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
            }
        }

        /// <summary>
        /// Wire the GenerateReportCommand.
        /// </summary>
        private void WireCommands()
        {
            var generateReportCommandBinding = new CommandBinding { Command = GenerateReportCommand };
            generateReportCommandBinding.CanExecute += GenerateReporCommandBindingCanExecute;
            generateReportCommandBinding.Executed += GenerateReporCommandBindingExecuted;
            View.CommandBindings.Add(generateReportCommandBinding);
        }

        /// <summary>
        /// Bind GenerateReportCommand to GenerateReportCommand method in code behind.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void GenerateReporCommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            GenerateReportAsync();
        }

        /// <summary>
        /// if the loaded customers list conatines just one client it will make it as default
        /// </summary>
        private void HandleClient()
        {
            if (ClientList != null)
                if (ClientList.Count == 1)
                    SelectedClient = ClientList.FirstOrDefault();
        }


        /// <summary>
        /// Bind GenerateReportCommand to GenerateReportCommand method in code behind.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void GenerateReporCommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = Validate();
        }

        /// <summary>
        /// Validates the selected client and dates.
        /// </summary>
        /// <returns></returns>
        private bool Validate()
        {
            return SelectedClient != null && SelectedtoDate.Date >= SelectedfromDate.Date && SelectedfromDate.Date <= DateTime.Now.Date && SelectedtoDate.Date <= DateTime.Now.Date;
        }

        /// <summary>
        /// Gets or sets the invoices report view.
        /// </summary>
        /// <value>The invoices report view.</value>
        public InvoicesReportView View
        {
            get
            {
                return _view;
            }
            set
            {
                _view = value;
                HandleClient();
                WireCommands();
            }
        }

        /// <summary>
        /// Gets or sets the generate report command.
        /// </summary>
        /// <value>The generate report command.</value>
        public RoutedCommand GenerateReportCommand { get; set; }

        /// <summary>
        /// Reference for authorization service.
        /// </summary>
        private ILogInStateManagerService _authorizationService;

        /// <summary>
        /// Reference for the market structure service.
        /// </summary>
        private IMarketStructure _marketStructureService;

        /// <summary>
        /// Reference for Lookups Service.
        /// </summary>
        private readonly ILookupsService _tradingLookupsService;

        /// <summary>
        /// Reference for reporting service.
        /// </summary>
        private readonly IReportingService _reportingService;

        /// <summary>
        /// Reference for trading service.
        /// </summary>
        private readonly ITradingService _tradingService;

        /// <summary>
        /// Worker for generating the report async.
        /// </summary>
        private readonly QueuedBackgroundWorker _generateReportworker;

       /// <summary>
        /// Background worker for updateing data async.
        /// </summary>
        private readonly QueuedBackgroundWorker _updateDataWorker;
        

        /// <summary>
        /// Holds the container to resolve model type from.
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// Holds the backing field of symbols.
        /// </summary>
        private ObservableCollection<Symbol> _symbols;


        /// <summary>
        /// Holds the selected symbol.
        /// </summary>
        private Symbol _selectedSymbol;

        /// <summary>
        /// Holds the selected from date 
        /// </summary>
        private DateTime _selectedFromDate;

        /// <summary>
        /// Holds the selected to date 
        /// </summary>
        private DateTime _selectedtoDate;
       
        /// <summary>
        /// Hold the selected market backing field.
        /// </summary>
        private MarketModel _selectedMarket;

        /// <summary>
        /// Backing field for selected client.
        /// </summary>
        private Client _selectedClient;

        /// <summary>
        /// Holds the selected broker
        /// </summary>
        private BaseModel _selectedBroker;

        /// <summary>
        /// Backing field for filtered order type
        /// </summary>
        private BindingList<OrderType> _filteredOrderTypes = new BindingList<OrderType>();
        /// <summary>
        /// Holds the selected order side.
        /// </summary>
        private OrderSideModel _selectedOrderSide;
        /// <summary>
        /// InvoicesViewModellist
        /// </summary>
        private List<InvoicesReportViewModel> _invoicesViewModellist;
        /// <summary>
        /// Holds the instance of the invoices report view.
        /// </summary>
        private InvoicesReportView _view;
    }
}

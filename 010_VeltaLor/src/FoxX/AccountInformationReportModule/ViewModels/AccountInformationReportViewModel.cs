/*
 * Drives an account information report screen. Picking a client loads its data on a background
 * worker, and the first of its portfolios is then loaded with balances. That portfolio fills the
 * market list, base currency and cash account choices used to build a local report. Loads and
 * report generation run on two QueuedBackgroundWorker instances, and their completion callbacks
 * feed results back through the bound properties, so each step starts the next. The view must be
 * assigned before any selection changes, because the busy indicator, the report viewer and the
 * auto-selection of a sole client all go through View.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Unity;
using Microsoft.Reporting.WinForms;
using VeltaLor.FoxX.AccountInformationReportModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using Client = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client;

#endregion

namespace VeltaLor.FoxX.AccountInformationReportModule.ViewModels
{
    /// <summary>
    /// Holds the selection chain client, then portfolio, then market, cash account and base
    /// currency. The setters for client and portfolio start background loads instead of only
    /// storing the value.
    /// </summary>
    public class AccountInformationReportViewModel : ViewModelBase
    {
        #region Fields
        #region Services

        private readonly ILogInStateManagerService _authorizationService;
        private readonly ITradingService _tradingService;
        private readonly IPortfolioServiceConnector _portfolioServiceConnector;
        private readonly IMarketStructure _marketStructureService;
        private IReportingService _reportingService;
        private readonly IUnityContainer _container;

        /// <summary>
        /// Used only by GenerateReportAsync. It is kept apart from _updateDataWorker, which serves
        /// client loads, portfolio loads and lookups by client id.
        /// </summary>
        private readonly QueuedBackgroundWorker _generateReportworker;
        private readonly QueuedBackgroundWorker _updateDataWorker;

        #endregion

        private bool _canGenerate;
        private Client _selectedClient;
        private BindingList<Portfolio> _portfolios;
        /// <summary>
        /// Written both by the PortfolioDetails setter and, without change notification, by
        /// UpdatePortofolioDataAsync on a worker thread, which swaps in the refreshed portfolio
        /// before the completion callback reads it.
        /// </summary>
        private Portfolio _portfolioDetails;
        private BindingList<MarketModel> _markets;
        private MarketModel _selectedMarket;
        private CashAccountDetail _selectedCashAccount;
        private ObservableCollection<Currency> _currencies;
        private Currency _portfolioBaseCurrency;
        private AccountInformationReportView _view;
        #endregion

        #region CTOR

        public AccountInformationReportViewModel(IUnityContainer container, IReportingService reportingService, ITradingService tradingService, IPortfolioServiceConnector portfolioServiceConnector, IMarketStructure marketStructure,
            ILogInStateManagerService authorizationService)
        {
            LogicalRegion = LogicalRegion.ReportView;

            _container = container;
            _authorizationService = authorizationService;

            _tradingService = tradingService;
            _portfolioServiceConnector = portfolioServiceConnector;
            _marketStructureService = marketStructure;

            _reportingService = reportingService;
            _generateReportworker = new QueuedBackgroundWorker();
            _updateDataWorker = new QueuedBackgroundWorker();
            // Stores a reference to the market structure service's collection, so changes made to
            // that collection show through this property.
            Currencies = _marketStructureService.Currencies;
        }
        #endregion

        #region Properties
        public bool CanGenerate
        {
            get
            {
                return _canGenerate;
            }
            set
            {
                _canGenerate = value;
                OnPropertyChanged("CanGenerate");
            }
        }
        /// <summary>
        /// Read on demand without change notification; it follows the current user's
        /// ShowClientSearch flag at the moment the binding reads it.
        /// </summary>
        public Visibility ClientBoxVisibility
        {
            get
            {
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
        /// For a non-null client the SelectedClient notification is deferred to
        /// UpdateClientDataWorkerComleted, after the load ends; only the null path raises it here,
        /// after clearing portfolios, markets and the generate flag.
        /// </summary>
        private void SetClient(Client value)
        {
            _selectedClient = value;
            if (_selectedClient != null)
            {
                // Property names, types and order must match the prototypes in
                // UpdateClientDataAsync and UpdateClientDataWorkerComleted, so that all three
                // declarations share one compiler-generated anonymous type.
                var parameter = new
                {
                    Client = value,
                    NeglectCache = false,
                    UpdatePortofolioProduct = true
                };
                // BeginInvoke puts the busy indicator on the UI thread, because SetClient can also
                // run on a worker thread through GetClientId.
                Dispatcher.BeginInvoke(new Action(() => View.StartBusyTask()));
                _updateDataWorker.RunAsync(UpdateClientDataAsync, parameter, UpdateClientDataWorkerComleted);
                return;
            }
            else
            {
                Portfolios = null;
                PortfolioDetails = null;
                Markets = null;
                CanGenerate = false;
            }
            OnPropertyChanged("SelectedClient");
        }

        private object UpdateClientDataAsync(object arg)
        {
            // The prototype matches the anonymous type built in SetClient; its Resolve<Client>()
            // call still runs each time this method runs.
            var parameter = Cast(new
            {
                Client = _container.Resolve<Client>(),
                NeglectCache = false,
                UpdatePortofolioProduct = true
            }, arg);

            _tradingService.UpdateClientData(parameter.Client, parameter.NeglectCache, parameter.UpdatePortofolioProduct);

            // Returns the argument unchanged so the completion callback receives the same client
            // as its result.
            return parameter;
        }

        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            // Runs whether or not the load failed, and after a failure still goes on to the result
            // check below, which clears dependent data when the result holds no client.
            View.EndBusyTask();
            if (error != null)
            {
                InfrastructureFacade.Instance.HandleException(error);
                ShowCustomMessageBox(MessageBoxButton.OK, error.Message, DisplayName, DisplayName);
            }

            OnPropertyChanged("SelectedClient");

            var args = Cast(new
            {
                Client = _container.Resolve<Client>(),
                NeglectCache = false,
                UpdatePortofolioProduct = true
            }, result);

            if (args != null && args.Client != null)
            {
                CanGenerate = true;
                // Assigning PortfolioDetails the first portfolio starts the portfolio load in
                // turn; an empty list gives null, which clears markets and base currency instead.
                Portfolios = args.Client.Portfolios;
                if (Portfolios != null) PortfolioDetails = args.Client.Portfolios.FirstOrDefault();
            }
            else
            {
                Portfolios = null;
                PortfolioDetails = null;
                Markets = null;
                CanGenerate = false;
            }
        }

        /// <summary>
        /// No completion callback is passed; GetClientId acts only through its assignment to
        /// SelectedClient.
        /// </summary>
        public void GetClientIdAsync(string clientId)
        {
            _updateDataWorker.RunAsync(GetClientId, clientId, null);

        }
        public object GetClientId(string clientId)
        {
            // Assigning SelectedClient on the worker thread runs SetClient there, which queues
            // another job on the same _updateDataWorker.
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId, false);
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
                // A null portfolio clears dependents synchronously; CashAccounts is raised so
                // bindings re-read it and get null.
                if (_portfolioDetails == null)
                {
                    PortfolioBaseCurrency = null;
                    Markets = null;
                    OnPropertyChanged("CashAccounts");
                    return;
                }

                // Passes NeglectCache and AttachAccountBalance as true, where the client load
                // passes NeglectCache false.
                var parameter = new
                {
                    Client = SelectedClient,
                    Portfolio = _portfolioDetails,
                    NeglectCache = true,
                    AttachAccountBalance = true
                };
                Dispatcher.BeginInvoke(new Action(() => View.StartBusyTask()));
                _updateDataWorker.RunAsync(UpdatePortofolioDataAsync, parameter, UpdatePortofolioDataWorkerCompleted);
            }
        }

        private void UpdatePortofolioDataWorkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            if (error != null)
            {
                InfrastructureFacade.Instance.HandleException(error);
                return;
            }

            // Reads the field that UpdatePortofolioDataAsync replaced, so currency and markets
            // come from the refreshed portfolio.
            PortfolioBaseCurrency = _portfolioDetails!=null? _portfolioDetails.Currency:null;

            if (_portfolioDetails != null)
            {
                // Example: a portfolio with market accounts for markets A and B gives [L, A, B]
                // after the insert, where L is the first entry of TradingMarketsLookup, and
                // SelectedMarket becomes L.
                Markets = new BindingList<MarketModel>(PortfolioDetails.MarketAccounts.Select(k => k.Market).ToList());
                Markets.Insert(0, _marketStructureService.TradingMarketsLookup.FirstOrDefault());
                SelectedMarket = Markets.FirstOrDefault();
            }
            else
                Markets = null;

            // Raising CashAccounts makes bindings re-read the getter, which rebuilds the list and
            // resets SelectedCashAccount to the "all" entry.
            OnPropertyChanged("CashAccounts");
        }

        private object UpdatePortofolioDataAsync(object arg)
        {
            var args = Cast(new
            {
                Client = _container.Resolve<Client>(),
                Portfolio = _container.Resolve<Portfolio>(),
                NeglectCache = true,
                AttachAccountBalance = true
            }, arg);
            // Assigns the backing field directly from the worker thread, so no PortfolioDetails
            // notification fires and the setter's load is not started again.
            _portfolioDetails = _tradingService.UpdatePortfolioData(args.Client, args.Portfolio, args.NeglectCache, args.AttachAccountBalance);

            return null;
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
        /// Built anew on every read as two synthetic entries, "all" and "total", named in Arabic
        /// and English from the module resources; null while no portfolio is selected.
        /// </summary>
        public List<CashAccountDetail> CashAccounts
        {
            get
            {
                if (PortfolioDetails != null)
                {

                    var result = new List<CashAccountDetail>();
                    result.Add(new CashAccountDetail { CashAccountNumber = "all", HideID = true, ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.AccountInformationReportModule.Properties.Resources", "allcashaccs", new CultureInfo("ar")), EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.AccountInformationReportModule.Properties.Resources", "allcashaccs", new CultureInfo("en")) });

                    result.Add(new CashAccountDetail { CashAccountNumber = "total", HideID = true, ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.AccountInformationReportModule.Properties.Resources", "totalcashaccs", new CultureInfo("ar")), EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.AccountInformationReportModule.Properties.Resources", "totalcashaccs", new CultureInfo("en")) });

                    // Each read resets the selection to the "all" entry, so raising CashAccounts
                    // discards any earlier cash account choice.
                    SelectedCashAccount = result.FirstOrDefault();
                    return result;
                }
                return null;
            }
        }

        public CashAccountDetail SelectedCashAccount
        {
            get
            {
                return _selectedCashAccount;
            }
            set
            {
                _selectedCashAccount = value;
                OnPropertyChanged("SelectedCashAccount");
            }
        }

        public ObservableCollection<Currency> Currencies
        {
            get
            {
                return _currencies;
            }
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

        public AccountInformationReportView View
        {
            get
            {
                return _view;
            }
            // Setting the view runs HandleClient, so a user with exactly one client gets it
            // selected as soon as the view is attached.
            set
            {
                _view = value;
                HandleClient();
            }
        }

        private void HandleClient()
        {
            // With one client, SelectedClient starts a background load whose completion sets the
            // portfolios; the block below also sets them at once from the client's current
            // Portfolios, starting a portfolio load independent of the one the completion starts.
            if (ClientList != null && ClientList.Count == 1)
                {
                SelectedClient = ClientList.FirstOrDefault();
                if (SelectedClient != null && SelectedClient.Portfolios != null)
                    {
                        CanGenerate = true;
                        Portfolios = SelectedClient.Portfolios;
                    PortfolioDetails = Portfolios.FirstOrDefault();

                    }
                }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Calls View.StartBusyTask directly, not through the Dispatcher as the load paths do;
        /// GenerateReport ends the busy state on the UI thread both on success and in its catch.
        /// </summary>
        public void GenerateReportAsync()
        {
            View.StartBusyTask();
            _generateReportworker.RunAsync<object, object>(GenerateReport, null);
        }

        public object GenerateReport(object args)
        {
            try
            {
                // Runs on the report worker, so the client information fetch and model building
                // use the selections as they stand when the job runs; a null SelectedClient throws
                // here and lands in the catch.
                var report = new Models.AccountInformationModel(_portfolioServiceConnector.GetClientInformation(SelectedClient.ID), PortfolioDetails, SelectedMarket, SelectedCashAccount, PortfolioBaseCurrency);
                // These data source names must match the dataset names declared in the .rdlc
                // reports for the viewer to bind them.
                var ds = new ReportDataSource("AccountInformationModelDataSet", report.AccountInformationModels);
                var ds1 = new ReportDataSource("PortfolioHoldingDetailsDataSet", report.PortfolioHodlingDetails);
                var ds2 = new ReportDataSource("CashAccountsDataSet", report.CashAccounts);

                // The viewer is a WinForms control, so all work on it is marshalled to the UI
                // thread.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (View.reportViewer1 != null)
                    {
                        // External images are enabled so the report can load the logo from the
                        // file URI passed as the Path parameter.
                        View.reportViewer1.LocalReport.EnableExternalImages = true;
                        var reportPath = new ReportParameter { Name = "Path" };
                        // The ".." segment steps up from the application base directory to a
                        // sibling Modules folder; Uri normalizes the path and AbsoluteUri yields a
                        // file URI string.
                        var path = new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\Modules\VeltaLor.FoxX.AccountInformationReportModule\Images\Reportslogo.png").AbsoluteUri;
                        reportPath.Values.Add(path);
                        // Clearing first keeps data sources from an earlier run from remaining
                        // alongside the new three.
                        View.reportViewer1.LocalReport.DataSources.Clear();
                        View.reportViewer1.LocalReport.DataSources.Add(ds);
                        View.reportViewer1.LocalReport.DataSources.Add(ds1);
                        View.reportViewer1.LocalReport.DataSources.Add(ds2);

                        // Only English or Arabic selects a report definition; in any other
                        // language the previously set embedded resource, if any, stays in use.
                        if (InfrastructureFacade.Instance.Localization.IsEnglish)
                            View.reportViewer1.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.AccountInformationReportModule.Reports.AccountInformationReport_en.rdlc";
                        if (InfrastructureFacade.Instance.Localization.IsArabic)
                            View.reportViewer1.LocalReport.ReportEmbeddedResource = "VeltaLor.FoxX.AccountInformationReportModule.Reports.AccountInformationReport_ar.rdlc";

                        // Parameters are set after the report definition is chosen, since they
                        // apply to the loaded report.
                        View.reportViewer1.LocalReport.SetParameters(reportPath);
                        View.reportViewer1.RefreshReport();
                        View.reportViewer1.Refresh();
                    }
                    // Ends the busy state even when the viewer has been removed.
                    View.EndBusyTask();
                }));
            }
            catch (Exception exc)
            {
                // Only exceptions raised before BeginInvoke returns reach this catch; exceptions
                // inside the queued UI work do not.
                Dispatcher.BeginInvoke(new Action(() => View.EndBusyTask()));
                InfrastructureFacade.Instance.HandleException(exc);
            }
            return null;
        }

        /// <summary>
        /// After a language switch, re-announces every selection so bound controls re-read them and
        /// show localized text, then rebuilds the report if one can be shown.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            Client client = SelectedClient;
            Portfolio portfolio = PortfolioDetails;
            MarketModel market = SelectedMarket;
            CashAccountDetail cashAccount = SelectedCashAccount;
            Currency currency = PortfolioBaseCurrency;
            // Goes through the fields, not the setters, so SetClient and the PortfolioDetails
            // setter start no new loads; raising once with nulls and once with the restored values
            // gives bindings a real change even though the objects are the same.
            _selectedClient = null; _portfolioDetails = null; _selectedMarket = null; _selectedCashAccount = null; _portfolioBaseCurrency = null; RaiseSelectionChanged();
            _selectedClient = client; _portfolioDetails = portfolio; _selectedMarket = market; _selectedCashAccount = cashAccount; _portfolioBaseCurrency = currency; RaiseSelectionChanged();
            // Regenerates only while the viewer exists, a client has been loaded and the
            // application reports itself online.
            if (View.reportViewer1 != null && CanGenerate && InfrastructureFacade.Instance.IsFoxXOnline)
                GenerateReportAsync();
        }

        private void RaiseSelectionChanged()
        {
            OnPropertyChanged("SelectedClient");
            OnPropertyChanged("PortfolioDetails");
            OnPropertyChanged("SelectedMarket");
            OnPropertyChanged("SelectedCashAccount");
            OnPropertyChanged("PortfolioBaseCurrency");
        }
        #endregion

        public override string DisplayName
        {
            get
            {
                // Any language other than Arabic falls back to the English resource.
                if (InfrastructureFacade.Instance.Localization.IsArabic)
                {
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.AccountInformationReportModule.Properties.Resources", "AccountInformationReport", CultureInfo.GetCultureInfo("ar"));
                }
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.AccountInformationReportModule.Properties.Resources", "AccountInformationReport", CultureInfo.GetCultureInfo("en"));
            }
        }

        /// <summary>
        /// Tears down in order: detach data sources, dispose the viewer and drop the reference, so
        /// later reportViewer1 null checks in GenerateReport and LocalizationPropertyChanged skip
        /// it, then empty the panel and dispose the WinForms host before the base class runs.
        /// </summary>
        public override void ViewClosing()
        {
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

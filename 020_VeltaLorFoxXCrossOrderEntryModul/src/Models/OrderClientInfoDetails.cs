/*
 * Keeps the client side of a cross order entry screen: the chosen client, portfolio, cash account
 * and custodian, plus share and balance figures for the host's selected symbol. Choosing a client
 * refreshes its data on a background worker. The completion handler then picks a portfolio, and
 * the portfolio setter filters custodians, chooses a cash account and starts the share and balance
 * loads. Symbol changes arrive through the hosting view model's PropertyChanged and run the same
 * steps. Each background load calls StartBusyTask on the host view, and its completion handler
 * calls EndBusyTask. HostingViewModel must be assigned before any selection is made, and
 * HostingClosing removes the event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.CrossOrderEntryModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.CrossOrderEntryModule.Models
{
    /// <summary>
    /// View-model state for the client part of an order; most members reach HostingViewModel and
    /// its View without a null check, so the host has to be attached first.
    /// </summary>
    public class OrderClientInfoDetails : ViewModelBase
    {
        #region Variables

        private readonly ITradingService _tradingService;
        private readonly ILookupsService _lookupsService;
        private readonly ILogInStateManagerService _logInStateManager;
        /// <summary>
        /// Action codes passed with the same permission id to HasAction: ViewShares gates the share
        /// figures, ViewPortofolio gates the balance figures and the core banking button.
        /// </summary>
        private const string ViewPortofolio = "2";
        private const string ViewShares = "1";
        /// <summary>
        /// There is one worker per kind of load; GetClientIdAsync and the SelectedClient setter
        /// both use _clientDataWorker.
        /// </summary>
        private readonly QueuedBackgroundWorker _clientDataWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _retrieveCoreBankingInfoWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _retrieveSharesInfoWorker = new QueuedBackgroundWorker();

        #endregion


        #region Constructors
        
        public OrderClientInfoDetails(ITradingService tradingService, ILookupsService lookupsService, ILogInStateManagerService logInStateManager)
        {
            _tradingService = tradingService;
            _lookupsService = lookupsService;
            _logInStateManager = logInStateManager;
            // Evaluating CanExecute runs CanLoadCoreBankInfo, which resets the share and balance
            // figures whenever a selection is missing, so every RaiseCanExecuteChanged can clear
            // them.
            RetrieveCoreBankingInfoUICommand = new DelegateCommand(ExecuteLoadCoreBankInfo, CanExecuteLoadCoreBankInfo);
            // The constructor subscribes here, and HostingClosing unsubscribes.
            InfrastructureFacade.Instance.Localization.PropertyChanged += LocalizationPropertyChanged;
          }

        #endregion

        #region Properties

        private CrossOrderEntryViewModel _hostingViewModel;
        public CrossOrderEntryViewModel HostingViewModel
        {
            get { return _hostingViewModel; }
            // Subscribing here lets symbol changes on the host reach this object; HostingClosing
            // removes the handler only from the host that is current then.
            set
            {
                _hostingViewModel = value;
                _hostingViewModel.PropertyChanged += HostingViewModelPropertyChanged;
            }
        }

        #region Portofolio Properties

        private Client _selectedClient;
        public Client SelectedClient
        {
            get { return _selectedClient; }
            // For a non-null client, the SelectedClient notification waits for
            // UpdateClientDataWorkerComleted, after the refresh. For null, it is raised at once.
            // Portfolios is notified in both cases, and for a non-null client again on completion.
            set
            {
                _selectedClient = value;
                if (value != null)
                {
                    HostingViewModel.View.StartBusyTask();
                    _clientDataWorker.RunAsync(UpdateClientDataAsync, _selectedClient, UpdateClientDataWorkerComleted);
                }
                else
                {
                    OnPropertyChanged("SelectedClient");
                    HostingViewModel.PlaceOrderCommand.RaiseCanExecuteChanged();
                    RetrieveCoreBankingInfoUICommand.RaiseCanExecuteChanged();
                }
                OnPropertyChanged("Portfolios");
            }
        }

        /// <summary>
        /// The online or offline portfolio list is chosen on each read from the host's
        /// IsOfflineMode, and is null while no client is chosen.
        /// </summary>
        public BindingList<Portfolio> Portfolios
        {
            get
            {
                if (SelectedClient == null)
                {
                    return null;
                }
                return _hostingViewModel.IsOfflineMode ? SelectedClient.ActiveOfflinePortfolios : SelectedClient.ActiveOnlinePortfolios;
            }
        }

        private Portfolio _selectedPortfolio;
        public Portfolio SelectedPortfolio
        {
            get { return _selectedPortfolio; }
            // Custodians are refreshed first, with null as the preferred custodian, so the default
            // is picked again. The cash account follows. Share and balance loads start only when
            // client, portfolio, symbol and host view are all present; otherwise
            // CanLoadCoreBankInfo resets the figures.
            set
            {
                _selectedPortfolio = value;
                PopulateCustodians(_selectedPortfolio, null, SelectedSymbol);
                UpdateCashAccountSelection();
                if (CanLoadCoreBankInfo())
                {
                    LoadAvailableShareInfo();
                }
                OnPropertyChanged("SelectedPortfolio");
                HostingViewModel.PlaceOrderCommand.RaiseCanExecuteChanged();
                RetrieveCoreBankingInfoUICommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Read from the host on every access, so the symbol is never held here.
        /// </summary>
        public Symbol SelectedSymbol => HostingViewModel.SelectedSymbol;

        private CashAccount _selectedCashAccount;
        public CashAccount SelectedCashAccount
        {
            get { return _selectedCashAccount; }
            set
            {
                _selectedCashAccount = value;
                OnPropertyChanged("SelectedCashAccount");
                HostingViewModel.PlaceOrderCommand.RaiseCanExecuteChanged();
                RetrieveCoreBankingInfoUICommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsBuy { get; set; }

        public bool IsSell { get; set; }

        private BindingList<Custodian> _custodians = new BindingList<Custodian>();
        public BindingList<Custodian> Custodians
        {
            get { return _custodians; }
            set
            {
                _custodians = value;
                OnPropertyChanged("Custodians");
                HostingViewModel.PlaceOrderCommand.RaiseCanExecuteChanged();
                RetrieveCoreBankingInfoUICommand.RaiseCanExecuteChanged();
            }
        }

        private Custodian _selectedCustodian;
        public Custodian SelectedCustodian
        {
            get { return _selectedCustodian; }
            set
            {
                _selectedCustodian = value;
                OnPropertyChanged("SelectedCustodian");
                HostingViewModel.PlaceOrderCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// True when no CustomerVerificationProtocol lookup entry has IsCoreBankAvailable, and also
        /// when the lookup is empty. It is evaluated on each read. When true, balances load
        /// together with shares; when false, they load only through
        /// RetrieveCoreBankingInfoUICommand.
        /// </summary>
        public bool AttachAccountBalance => new List<CustomerVerificationProtocol>(_lookupsService.GetLookup<CustomerVerificationProtocol>(string.Empty).ToArray().Select(item => (CustomerVerificationProtocol)item)).Where(i => i.IsCoreBankAvailable).Count() == 0;

        /// <summary>
        /// The core banking button shows only when balances are not loaded automatically and the
        /// user holds the ViewPortofolio action.
        /// </summary>
        public Visibility LoadCoreBanksVisibility => !AttachAccountBalance && _logInStateManager.HasAction("FOXX20126", ViewPortofolio) ? Visibility.Visible : Visibility.Collapsed;

        public DelegateCommand RetrieveCoreBankingInfoUICommand { get; set; }

        #endregion

        #region Share Properties

        private int? _availableShares;
        public int? AvailableShares
        {
            get { return _availableShares; }
            set
            {
                _availableShares = value;
                OnPropertyChanged("AvailableShares");
            }
        }

        private decimal? _purchasePower;
        public decimal? PurchasePower
        {
            get { return _purchasePower; }
            set
            {
                _purchasePower = value;
                OnPropertyChanged("PurchasePower");
            }
        }

        private decimal? _blockedAmount;
        public decimal? BlockedAmount
        {
            get { return _blockedAmount; }
            set
            {
                _blockedAmount = value;
                OnPropertyChanged("BlockedAmount");
            }
        }

        private int? _outstandingShares;
        public int? OutstandingShares
        {
            get { return _outstandingShares; }
            set
            {
                _outstandingShares = value;
                OnPropertyChanged("OutstandingShares");
            }
        }

        public Visibility SharesView => _logInStateManager.HasAction("FOXX20126", ViewShares) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility PortofolioView => _logInStateManager.HasAction("FOXX20126", ViewPortofolio) ? Visibility.Visible : Visibility.Collapsed;

        #endregion

        public FoxObservableCollection<Client> Clients => _tradingService.ClientsList;
        #endregion

        #region Methods

        /// <summary>
        /// Runs GetClientId on the client worker with no completion callback. The assignment inside
        /// it goes through the SelectedClient setter, which queues the data refresh as a second
        /// job.
        /// </summary>
        public void GetClientIdAsync(string clientId)
        {
            _clientDataWorker.RunAsync<string, object>(GetClientId, clientId, null);
        }

        /// <summary>
        /// After a language switch, each selection is set to null and then back to the item with
        /// the same ID. This makes the setters and bindings run again. The portfolio is looked up
        /// in ActivePortfolios; if no ID matches, that selection stays null.
        /// </summary>
        private void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("SelectedClient.FullName");
            if (SelectedPortfolio != null)
            {
                string selectedPortfolioId = SelectedPortfolio.ID;
                SelectedPortfolio = null;
                SelectedPortfolio = SelectedClient.ActivePortfolios.FirstOrDefault(p => p.ID == selectedPortfolioId);
                // Reassigning the portfolio reruns UpdateCashAccountSelection, which may pick
                // another account, so the previous cash account is restored by ID.
                if (SelectedCashAccount != null && SelectedPortfolio != null)
                {
                    string selectedCashAccountId = SelectedCashAccount.ID;
                    SelectedCashAccount = null;
                    SelectedCashAccount = SelectedPortfolio.CashAccounts.FirstOrDefault(c => c.ID == selectedCashAccountId);
                }
                // PopulateCustodians also fell back to the default custodian, so the previous
                // custodian is restored by ID in the same way.
                if (SelectedCashAccount != null && SelectedPortfolio != null && SelectedCustodian != null)
                {
                    string selectedCustodianId = SelectedCustodian.ID;
                    SelectedCustodian = null;
                    SelectedCustodian = Custodians.FirstOrDefault(c => c.ID == selectedCustodianId);
                }
            }
        }


        private void ExecuteLoadCoreBankInfo()
        {
            LoadCoreBankingInfo();
        }

        private bool CanExecuteLoadCoreBankInfo()
        {
            return CanLoadCoreBankInfo();
        }

        /// <summary>
        /// Returns null only because the worker expects a result type.
        /// </summary>
        private object GetClientId(string clientId)
        {
            SelectedClient = _tradingService.GetClientData(clientId);
            return null;
        }

        /// <summary>
        /// Rebuilds Custodians in place for the portfolio's market account on the symbol's market.
        /// Only custodians matching the trade side are kept. Example: IsBuy is true, there are
        /// accounts for markets A and B, and the symbol trades on B. The first B account is used,
        /// and only its custodians with AvaialableForBuy are kept.
        /// </summary>
        private void PopulateCustodians(Portfolio populationPortfolio, Custodian selectedCustodian, Symbol symbol)
        {
            if (populationPortfolio == null || populationPortfolio.MarketAccounts == null || symbol == null)
            {
                // Clearing the existing list rather than replacing it keeps the bound collection
                // instance; the Custodians setter does not run.
                Custodians.Clear();
                SelectedCustodian = null;
                return;
            }
            IEnumerable<MarketAccount> list = from marketAccoubt in populationPortfolio.MarketAccounts
                                              where marketAccoubt.Market.ID == symbol.Market.ID
                select marketAccoubt;
            // Only the first account on the symbol's market is used, even if the portfolio has
            // several.
            MarketAccount marketAccountClass = list.FirstOrDefault();
            if (marketAccountClass == null || marketAccountClass.Custodians == null || marketAccountClass.Custodians.Count == 0)
            {
                Custodians.Clear();
                SelectedCustodian = null;
                return;
            }
            IEnumerable<Custodian> custodians = from custodian in marketAccountClass.Custodians
                                                where (IsBuy && custodian.AvaialableForBuy) || (IsSell && custodian.AvaialableForSell)
                                                select custodian;
            Custodians.Clear();
            foreach (Custodian custodian in custodians)
            {
                Custodians.Add(custodian);
            }
            // If filtering leaves no custodians, including when IsBuy and IsSell are both false,
            // SelectedCustodian keeps its previous value.
            if (Custodians.Count > 0)
            {
                // Every caller in this class passes null here, so selection always falls to the
                // default branch.
                if (selectedCustodian != null && Custodians.Contains(selectedCustodian))
                {
                    SelectedCustodian = selectedCustodian;
                }
                else
                {
                    // Example: custodians X, and Y with DefaultCustodian set, give Y; if none is
                    // marked default, X is chosen.
                    SelectedCustodian = Custodians.FirstOrDefault(custodian => custodian.DefaultCustodian) ?? Custodians[0];
                }
            }
           
        }

        /// <summary>
        /// Does nothing when no portfolio is selected, so the current cash account is then kept.
        /// </summary>
        private void UpdateCashAccountSelection()
        {
            if (SelectedPortfolio != null)
            {
                // Matches on currency short name; a null symbol matches nothing and leads to the
                // fallback below.
                CashAccount cashAccountClass = SelectedPortfolio.CashAccounts.Where(c => SelectedSymbol != null && c.Currency.ShortName == SelectedSymbol.Currency.ShortName).FirstOrDefault();

                if (cashAccountClass != null)
                {
                    SelectedCashAccount = cashAccountClass;
                }
                else
                {
                    if (SelectedPortfolio.CashAccounts != null && SelectedPortfolio.CashAccounts.Count > 0)
                    {
                        SelectedCashAccount = SelectedPortfolio.CashAccounts[0];
                    }
                    else
                    {
                        SelectedCashAccount = null;
                    }
                }
            }
        }

        /// <summary>
        /// The service refreshes the client it is given, and the same instance is returned for the
        /// completion handler.
        /// </summary>
        private Client UpdateClientDataAsync(Client arg)
        {
            _tradingService.UpdateClientData(arg);
            return arg;
        }

        private void UpdateClientDataWorkerComleted(Client result, Exception error)
        {
            HostingViewModel.View.EndBusyTask();
            OnPropertyChanged("SelectedClient");
            OnPropertyChanged("Portfolios");
            HostingViewModel.PlaceOrderCommand.RaiseCanExecuteChanged();
            if (result != null)
            {
                if (SelectedClient != null && Portfolios != null && Portfolios.Count > 0)
                {
                    // Keeps the current portfolio when the refreshed list still contains it,
                    // reselected by ID; otherwise the first portfolio is taken. The assignment
                    // always runs the setter, so custodians, cash account and figures are
                    // refreshed as well.
                    SelectedPortfolio = SelectedPortfolio != null && Portfolios.Contains(SelectedPortfolio) ? Portfolios.FirstOrDefault(x => x.ID == SelectedPortfolio.ID) : Portfolios[0];
                }
                else
                {
                    SelectedPortfolio = null;
                }
            }
        }

        /// <summary>
        /// Only SelectedSymbol changes are handled; other host properties are ignored.
        /// </summary>
        private void HostingViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedSymbol")
            {
                PopulateCustodians(SelectedPortfolio, null, HostingViewModel.SelectedSymbol);
                if (SelectedSymbol == null)
                {
                    // An empty property name tells bindings that all properties changed, so every
                    // field shows the cleared symbol. The cash account is left as it was.
                    OnPropertyChanged(string.Empty);
                }
                else
                {
                    UpdateCashAccountSelection();
                }
                if (CanLoadCoreBankInfo())
                {
                    LoadAvailableShareInfo();
                }
            }
        }

        /// <summary>
        /// Doubles as a reset. Share counts go to 0 and money amounts to null whenever a needed
        /// selection or the host view is missing.
        /// </summary>
        private bool CanLoadCoreBankInfo()
        {
            if (HostingViewModel.View == null || SelectedClient == null || SelectedPortfolio == null || SelectedSymbol == null)
            {
                AvailableShares = 0;
                OutstandingShares = 0;
                PurchasePower = null;
                BlockedAmount = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Share figures need the ViewShares action. Balances load here only when
        /// AttachAccountBalance is true. Each started load adds a busy task, so two may run at
        /// once.
        /// </summary>
        private void LoadAvailableShareInfo()
        {
            if (_logInStateManager.HasAction("FOXX20126", ViewShares))
            {
                HostingViewModel.View.StartBusyTask();
                _retrieveSharesInfoWorker.RunAsync<object, object>(LoadPortfolioSharesInfo, null, SharesInfoWorkerCompleted);
            }
            if (AttachAccountBalance)
            {
                LoadCoreBankingInfo();
            }
        }

        private void LoadCoreBankingInfo()
        {
            // The permission check comes before StartBusyTask, so no busy task starts without a
            // worker to end it.
            if (!_logInStateManager.HasAction("FOXX20126", ViewPortofolio))
            {
                return;
            }
            HostingViewModel.View.StartBusyTask();
            _retrieveCoreBankingInfoWorker.RunAsync<object, object>(LoadPortfolioBalance, null, CoreBankingInfoWorkerCompleted);
        }

        /// <summary>
        /// GetPosition writes straight into the backing fields, so no notification fires here;
        /// CoreBankingInfoWorkerCompleted raises them afterwards.
        /// </summary>
        private object LoadPortfolioBalance(object obj)
        {
            if (SelectedClient != null && SelectedPortfolio != null && SelectedSymbol != null)
            {
                _tradingService.GetPosition(SelectedClient.ID, SelectedPortfolio.ID, SelectedSymbol.ID, SelectedSymbol.MarketID, out _purchasePower, out _blockedAmount);
            }
            return null;
        }

        /// <summary>
        /// Ends the busy task and raises notifications whatever the error argument holds.
        /// </summary>
        private void SharesInfoWorkerCompleted(object result, Exception error)
        {
            HostingViewModel.View.EndBusyTask();
            OnPropertyChanged("AvailableShares");
            OnPropertyChanged("OutstandingShares");
        }

        private void CoreBankingInfoWorkerCompleted(object result, Exception error)
        {
            HostingViewModel.View.EndBusyTask();
            OnPropertyChanged("PurchasePower");
            OnPropertyChanged("BlockedAmount");
        }

        /// <summary>
        /// Like LoadPortfolioBalance, but the out parameters fill the share-count backing fields.
        /// </summary>
        private object LoadPortfolioSharesInfo(object obj)
        {
            if (SelectedClient != null && SelectedPortfolio != null && SelectedSymbol != null)
            {
                _tradingService.GetShares(SelectedClient.ID, SelectedPortfolio.ID, SelectedSymbol.ID, SelectedSymbol.MarketID, out _availableShares, out _outstandingShares);
            }
            return null;
        }

        /// <summary>
        /// A custodian is not required; ToClientInfo sends an empty ID when none is selected.
        /// </summary>
        public bool ValidateClientInfo()
        {
            return SelectedClient != null && SelectedPortfolio != null && SelectedCashAccount != null;
        }

        /// <summary>
        /// Uses the null branch of the SelectedClient setter, so notifications fire at once and
        /// Portfolios becomes null. The portfolio and cash account selections are left as they are.
        /// </summary>
        public void Clear()
        {
            SelectedClient = null;
        }

        public override string ToString()
        {
            // Both SelectedClient and SelectedPortfolio must be set, because their FullName values
            // are passed straight into the localized format string.
            return string.Format(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.CrossOrderEntryModule.Properties.Resources", "ClientInfo"), SelectedClient.FullName, SelectedPortfolio.FullName);
        }

        public OrderClientInfo ToClientInfo()
        {
            // Client, cash account and portfolio must be selected; ValidateClientInfo checks
            // exactly these three.
            return new OrderClientInfo
                {
                    ClientId = SelectedClient.ID,
                    CustodianId = SelectedCustodian == null ? string.Empty : SelectedCustodian.ID,
                    CashAccountId = SelectedCashAccount.ID,
                    PortfolioId = SelectedPortfolio.ID
                };
        }
        #endregion

        /// <summary>
        /// Call this when the host closes. It detaches the handlers attached in the constructor and
        /// in the HostingViewModel setter.
        /// </summary>
        public void HostingClosing()
        {
            base.ViewClosing();
            _hostingViewModel.PropertyChanged -= HostingViewModelPropertyChanged;
            InfrastructureFacade.Instance.Localization.PropertyChanged -= LocalizationPropertyChanged;
        }
    }
}

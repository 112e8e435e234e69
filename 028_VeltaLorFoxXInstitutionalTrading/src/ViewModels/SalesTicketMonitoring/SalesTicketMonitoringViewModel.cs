/*
 * Drives a WPF sales ticket monitoring screen: it holds the search criteria in a TicketMonitor,
 * filters the tickets service's list into Tickets, and offers per-ticket actions. A search runs
 * SearchTickets on _worker, which snapshots the criteria into _clonedTicketMonitor, builds a
 * Dynamic LINQ string in ApplyFilters and assigns the sorted result on the UI thread. Later
 * TicketsRetrievedEvent notifications merge fresh data through _updateWorker, reusing _lastFilter
 * and keeping expanded master rows open. Cancel, close, delete and activate/suspend show a
 * confirmation popup, park the ticket in _operationTicket, then call the institution service on a
 * dedicated BackgroundWorker. View must be assigned before the routed UI commands or worker
 * completions run; GetStatObject and PopulateStateObject save and restore layout and criteria
 * through a string-keyed dictionary.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Globalization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using InstititionalTradingInfrastructure.Constans;
using InstititionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Settings;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;

namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModels.SalesTicketMonitoring
{
    /// <summary>
    /// Validates the ticket number through IDataErrorInfo, keeps buy and sell row colors in
    /// BuyColor and SellColor, and publishes the selected ticket to linked views through ILinkable.
    /// </summary>
    public class SalesTicketMonitoringViewModel : SavableViewModel<Dictionary<string, object>>, System.ComponentModel.IDataErrorInfo,IOrderRowColored,ILinkable
    {
        #region Fields

        /// <summary>
        /// The ticket chosen by the most recent cancel, close, delete or activate/suspend prompt;
        /// it bridges the popup and the dialog handler that hands it to a worker, and all four
        /// actions share it, so a newer prompt replaces the older ticket.
        /// </summary>
        private VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket _operationTicket;
        /// <summary>
        /// Captured in the constructor from Dispatcher.CurrentDispatcher, which is the calling
        /// thread's dispatcher; the DoWork handlers post their result messages through it, so the
        /// object has to be built on the UI thread for those messages to reach the screen.
        /// </summary>
        private Dispatcher _dispatcher;
        /// <summary>
        /// Dynamic LINQ predicate built by the last explicit search; event-driven refreshes reuse
        /// it so background updates follow the last search rather than criteria edited but not yet
        /// searched.
        /// </summary>
        private string _lastFilter;
        private readonly IUnityContainer _container;
        private readonly ITradingService _tradingService;
        private VeltaLor.FoxX.MarketStructureInfrastructure.Services.IMarketStructure _marketStructureService;
        private ILinkingManager _linkingManager;
        private ViewMetaData _viewMetaData;
        private readonly IClientService _clientService;
        private ILookupsService _tradingLookupsService;
        private IInstitutionService _institutionService;
        private ILogInStateManagerService _logInStateManagerService;
        private ITicketsService _ticketsService;
        
        /// <summary>
        /// Password taken from the confirmation dialog; only the cancel and suspend service calls
        /// receive it.
        /// </summary>
        private SecureString _password;
        
        private DataItemCollection _commandMenuItems;

        /// <summary>
        /// The delegate commands hold the per-ticket rules; the routed UI commands further down
        /// only find the ticket row under the clicked element and forward to these.
        /// </summary>
        private DelegateCommand<object> _searchCommand;
        private DelegateCommand<object> _resetCommand;
        private DelegateCommand<Ticket> _createSubTicketCommand;
        private DelegateCommand<Ticket> _modiFyCommand;
        private DelegateCommand<Ticket> _cancelCommand;
        private DelegateCommand<Ticket> _closeCommand;
        private DelegateCommand<Ticket> _deleteCommand;
        private DelegateCommand<Ticket> _viewTicketSummaryCommand;
        private DelegateCommand<Ticket> _activateSuspendCommand;
        private readonly DelegateCommand<Ticket> _generateTicketOrderCommand;

        /// <summary>
        /// Created lazily by their property getters, which also add a CommandBinding to View, so
        /// View must be set before any of these getters is read.
        /// </summary>
        private RoutedCommand _createSubTicketUICommand;
        private RoutedCommand _modifyUICommand;
        private RoutedCommand _cancelUICommand;
        private RoutedCommand _closeUICommand;
        private RoutedCommand _deleteUICommand;
        private RoutedCommand _viewTicketSummaryUICommand;
        private RoutedUICommand _generateTicketOrderUICommand;
        private RoutedCommand _activateSuspendUICommand;

        /// <summary>
        /// Cleared by the IDataErrorInfo indexer when TicketNumber is not a whole number; it gates
        /// both CanExecuteSearchMethod and ExecuteSearchCommand.
        /// </summary>
        private bool _searchEnabling = true;
        
        /// <summary>
        /// Kept so ViewClosing can unsubscribe UpdateTickets from TicketsRetrievedEvent.
        /// </summary>
        private SubscriptionToken _ticketsUpdateEventToken;

        private static readonly string ResourceName = "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources";
        private readonly QueuedBackgroundWorker _queuedBackgroundWorker;
        private readonly QueuedBackgroundWorker _updateWorker = new QueuedBackgroundWorker();
        /// <summary>
        /// Runs SearchTickets; UpdateTickets reads its IsBusy to skip merges during a search. A
        /// BackgroundWorker throws InvalidOperationException if RunWorkerAsync is called while it
        /// is still busy, which applies to this and every worker below.
        /// </summary>
        private readonly BackgroundWorker _worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _cancelworker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _closeworker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _deleteworker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _activateSuspendworker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _calculateVWAPPriceBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _calculateVWAPMarketVolumeBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        /// <summary>
        /// Runs client data loads and client ID lookups; SetClient and GetClientIdAsync both post
        /// work here.
        /// </summary>
        private QueuedBackgroundWorker _updateDataWorker = new QueuedBackgroundWorker();

        /// <summary>
        /// Snapshot of TicketMonitor taken at search time and after restoring state; ApplyFilters
        /// and FilterTickets read it, so edits to the live criteria do not change results until the
        /// next snapshot.
        /// </summary>
        private VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.TicketMonitor _clonedTicketMonitor;
        private VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.TicketMonitor _ticketMonitor;
        private VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client _selectedClient;
        private ObservableCollection<BaseLookup> _brokerList;
        private FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket> _tickets = new FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket>();
        private VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket _selectedTicket;
        /// <summary>
        /// Master of the selected sub ticket, or null when the selection is a master; when set,
        /// each read of Tickets refreshes that master's detail rows.
        /// </summary>
        private VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket _masterSelectedTicket;
        private System.Windows.Media.FontFamily _selectedFont = new System.Windows.Media.FontFamily("Segoe UI");
        /// <summary>
        /// Portfolio ID restored from saved state while the client's portfolios are still loading;
        /// UpdateClientDataWorkerCompleted matches it and then clears it.
        /// </summary>
        private string SelectedPortfolioID;
        private double _selectedFontSize = 12;
        /// <summary>
        /// The ColorInfo objects are never replaced; the color setters overwrite their contents
        /// through FromColor.
        /// </summary>
        private readonly ColorInfo _buyColor = new ColorInfo();
        private readonly ColorInfo _sellColor = new ColorInfo();
        private System.ComponentModel.BindingList<VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio> _portfolios;
        /// <summary>
        /// Filled as a side effect of reading TicketStatusList, which rebuilds it on every read.
        /// </summary>
        private List<VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatusGroup> _ticketStatusGroupList;
        private VeltaLor.FoxX.InstitutionalTradingModule.Views.SalesTicketMonitoring.SalesTicketMonitoringView _view;
        private string _groupHeader;

        #endregion

        #region IsCanceller
        /// <summary>
        /// True only when a monitor exists and the outstanding box is unchecked;
        /// ChkOutstandingOrdersClickedHandler raises its change notification.
        /// </summary>
        public bool OutstandingVisibility { get { return TicketMonitor != null && !TicketMonitor.IsCheckedOustanding; } }

        /// <summary>
        /// Ends the busy indicator, reports any error, then raises Tickets so the grid rebinds
        /// after the search finishes.
        /// </summary>
        private void SearchTicketsWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EndBusyTaskAndShowError(sender, e);
            OnPropertyChanged("Tickets");
        }

        /// <summary>
        /// Shared completion for the search and both VWAP workers; the busy indicator is ended
        /// before the error check, so it is cleared whether or not DoWork threw, and an error is
        /// logged and then shown in a box titled with DisplayName.
        /// </summary>
        private void EndBusyTaskAndShowError(object sender, RunWorkerCompletedEventArgs e)
        {
            View.EndBusyTask();
            if (e.Error != null)
            {
                InfrastructureFacade.Instance.HandleException(e.Error);
                CustomMessageBox.ShowMessage(DisplayName, e.Error.Message, MessageBoxButton.OK, View, true);
            }
        }

        #endregion


        /// <summary>
        /// Raises TicketNumber as well because TicketNumber reads through the monitor.
        /// </summary>
        public VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.TicketMonitor TicketMonitor
        {
            get { return _ticketMonitor; }
            set
            {
                _ticketMonitor = value;
                OnPropertyChanged("TicketMonitor");
                OnPropertyChanged("TicketNumber");

            }
        }

        /// <summary>
        /// Proxies TicketMonitor.TicketNumber, so it needs a non-null TicketMonitor; its validation
        /// lives in the IDataErrorInfo indexer at the end of the class.
        /// </summary>
        public string TicketNumber
        {
            get
            {
                return TicketMonitor.TicketNumber;
            }

            set
            {
                TicketMonitor.TicketNumber = value;
                OnPropertyChanged("TicketNumber");

            }
        }

        /// <summary>
        /// Comes straight from the trading service; PopulateStateObject searches it for the
        /// restored client ID.
        /// </summary>
        public FoxObservableCollection<VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client> ClientList
        {
            get { return _tradingService.ClientsList; }
        }

        public VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client SelectedClient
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
        /// A non-null client starts an asynchronous load and SelectedClient's change notification
        /// waits for the completion handler; a null client clears client, portfolios and portfolio
        /// at once and notifies immediately.
        /// </summary>
        private void SetClient(VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client value)
        {
            _selectedClient = value;
            if (value != null)
            {
                //Run background worker to update client data
                var taskArgument = new
                {
                    Client = _selectedClient,
                    NeglectCache = false,
                    UpdatePortofolioProduct = false
                };
                // Posted with BeginInvoke to the view's dispatcher because SetClient can run on a
                // worker thread when reached through GetClientId.
                View.Dispatcher.BeginInvoke(new Action(() => { View.StartBusyTask(); }));

                // The argument's anonymous shape (Client, NeglectCache, UpdatePortofolioProduct)
                // matches the templates given to Cast in UpdateClientDataAsync and
                // UpdateClientDataWorkerCompleted; C# treats anonymous types with the same
                // property names, types and order in one assembly as one type, so all three must
                // change together.
                _updateDataWorker.RunAsync(UpdateClientDataAsync, taskArgument, UpdateClientDataWorkerCompleted);
            }
            else
            {
                TicketMonitor.Client = null;
                Portfolios = null;
                TicketMonitor.Portfolio = null;
                OnPropertyChanged("SelectedClient");
            }
        }

        /// <summary>
        /// Built once from the broker lookup and cached; when the lookup returns null the field
        /// stays null and the next read tries again. The restore code resolves both Broker and
        /// Creator from this list.
        /// </summary>
        public ObservableCollection<BaseLookup> BrokerList
        {
            get
            {
                if (_brokerList == null)
                {
                    BindingList<BaseLookup> Brokers = _tradingLookupsService.GetLookup<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.Broker>();
                    if (Brokers != null)
                    {
                        _brokerList = new System.Collections.ObjectModel.ObservableCollection<BaseLookup>(Array.ConvertAll(Brokers.ToArray(),
                                                                       item => (VeltaLor.FoxX.TradingLookupsInfrastructure.Models.Broker)item));
                    }
                }

                return _brokerList;
            }
        }

        /// <summary>
        /// For a non-null ticket MasterSelectedTicket is reset and then set to the ticket's master
        /// when the ticket is a sub ticket; a null value leaves the previous master in place. The
        /// linking manager is notified last so linked views can pull the ticket through
        /// GetLinkingObjectByType.
        /// </summary>
        public VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket SelectedTicket
        {
            get
            {
                return _selectedTicket;
            }
            set
            {
                _selectedTicket = value;

                if (value != null)
                {
                    MasterSelectedTicket = null;
                    if (!value.IsMasterTicket)
                        MasterSelectedTicket = value.MasterTicket;
                }

                OnPropertyChanged("SelectedTicket");
                _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Ticket);
            }
        }

        public VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket MasterSelectedTicket
        {
            get { return _masterSelectedTicket; }
            set
            {
                _masterSelectedTicket = value;
                OnPropertyChanged("MasterSelectedTicket");
            }
        }

        /// <summary>
        /// Runs on _updateDataWorker. The object built with a Client resolved from the container
        /// only serves as Cast's type template; the real client comes from arg. The task is
        /// returned so the completion handler receives the same client.
        /// </summary>
        private object UpdateClientDataAsync(object arg)
        {
            var task = Cast(new
            {
                Client = _container.Resolve<VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client>(),
                NeglectCache = false,
                UpdatePortofolioProduct = false
            }, arg);
           _tradingService.UpdateClientData(task.Client, task.NeglectCache, task.UpdatePortofolioProduct);
            return task;
        }

        /// <summary>
        /// Ends the busy indicator and notifies SelectedClient, then installs the loaded client's
        /// portfolios on the monitor and the portfolio combo. Example: a pending
        /// SelectedPortfolioID of P2 with portfolios [P1, P2] selects P2; with no pending ID it
        /// selects P1; a pending ID not in the list leaves the portfolio null.
        /// </summary>
        private void UpdateClientDataWorkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            OnPropertyChanged("SelectedClient");
            var args = Cast(new
            {
                Client = _container.Resolve<VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client>(),
                NeglectCache = false,
                UpdatePortofolioProduct = false
            }, result);

            if (args != null && args.Client !=null)
            {
                TicketMonitor.Client = args.Client;
                Portfolios = args.Client.PortfoliosLookup;
                View.PortfolioCombo.ItemsSource = Portfolios;
                if (Portfolios != null && Portfolios.Count > 0)
                {
                    // The pending ID is consumed after one use so a later client change falls back
                    // to the first portfolio.
                    TicketMonitor.Portfolio = SelectedPortfolioID != null? Portfolios.Where(p => p.ID == SelectedPortfolioID).FirstOrDefault() : Portfolios.FirstOrDefault() ;
                    SelectedPortfolioID = null;
                }
                else
                    TicketMonitor.Portfolio = null;
            }
        }

        /// <summary>
        /// Runs GetClientId on _updateDataWorker; assigning SelectedClient there posts a second
        /// piece of work, the client data load, to the same worker.
        /// </summary>
        public void GetClientIdAsync(string clientId)
        {
            _updateDataWorker.RunAsync(GetClientId,clientId);
        }

        /// <summary>
        /// Executes on the worker; the returned null is ignored, and all visible effects come from
        /// the SelectedClient setter.
        /// </summary>
        public object GetClientId(string clientId)
        {
       
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId);
            return null;

        }

        public System.ComponentModel.BindingList<VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio> Portfolios
        {
            get { return _portfolios; }
            set
            {
                _portfolios = value;
                OnPropertyChanged("Portfolios");
            }
        }

        /// <summary>
        /// Each read rebuilds the list from the market structure service and also sets
        /// TicketMonitor.Market to its first entry, so a binding or any caller that reads it resets
        /// the market unless the caller assigns the market again afterwards, as PopulateStateObject
        /// and LoadDefaultValues do.
        /// </summary>
        public List<VeltaLor.FoxX.PricingModelInfrastructure.Models.MarketModel> AllMarkets
        {
            get
            {
                var allMarkets = _marketStructureService.TradingMarketsLookup.ToList();
                TicketMonitor.Market = allMarkets.FirstOrDefault();
                return allMarkets;
            }
        }

        /// <summary>
        /// Returns every trading symbol when no market is chosen and only the market's symbols
        /// otherwise; a new collection is built on each read.
        /// </summary>
        public ObservableCollection<Symbol> Symbols
        {
            get
            {
                if (TicketMonitor.Market == null)
                    return new ObservableCollection<Symbol>(_marketStructureService.TradingSymbols);
                return new ObservableCollection<Symbol>(TicketMonitor.Market.Symbols);
            }
        }

        /// <summary>
        /// Exposed for the view; the routed generate-order command also calls this command with
        /// SelectedTicket.
        /// </summary>
        public DelegateCommand<Ticket> GenerateTicketOrder { get { return _generateTicketOrderCommand; } }

        /// <summary>
        /// Each read runs FilterOrderTypes, which also resets TicketMonitor.DefaultOrderType to the
        /// leading "all" entry.
        /// </summary>
        public List<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType> OrderTypes
        {
            get
            {
                return FilterOrderTypes();
            }
        }

        /// <summary>
        /// The side lookup plus an "all" entry with a null ID at index 0, named from the "all"
        /// resource in both Arabic and English; a null-ID side makes FilterOrderTypes offer order
        /// types for both sides.
        /// </summary>
        public List<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderSideModel> TicketSides
        {
            get
            {
                var sides = new List<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderSideModel>(Array.ConvertAll(_tradingLookupsService.GetLookup<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderSideModel>().ToArray(),
                                                               item => (VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderSideModel)item));

                sides.Insert(0, new VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderSideModel
                {
                    ID = null,
                    ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "all",
                                                    new CultureInfo("ar")),
                    EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "all",
                                                    new CultureInfo("en"))
                });

                return sides;

            }
        }

        /// <summary>
        /// Status groups from the lookup including its "all" option;
        /// ChkOutstandingOrdersClickedHandler picks from this list.
        /// </summary>
        public List<VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatusGroup> TicketStatusGroupList
        {
            get { return _ticketStatusGroupList; }
            set
            {
                _ticketStatusGroupList = value;
                OnPropertyChanged("TicketStatusGroupList");
            }
        }

        /// <summary>
        /// Returns null when the status lookup is null. Otherwise statuses are listed,
        /// TicketStatusGroupList is refreshed, every group with an ID is inserted at the front, and
        /// an "all" status goes in front of them. Example: groups [All, G3, G4] and statuses [S1,
        /// S2] give [All, G4, G3, S1, S2]. Groups share this list with statuses; ApplyFilters
        /// recognises them with an is TicketStatusGroup test.
        /// </summary>
        public List<BaseDomainLookup> TicketStatusList
        {
            get
            {
                List<BaseDomainLookup> TcketStatusList = null;
                if (_tradingLookupsService.GetLookup<VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatus>() != null)
                {
                    TcketStatusList = new List<BaseDomainLookup>(Array.ConvertAll(_tradingLookupsService.GetLookup<VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatus>().ToArray(),
                                                                   item => (VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatus)item));

                    BindingList<BaseLookup> tcketList = _tradingLookupsService.GetLookupWithAllOption<VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatusGroup>();

                    if (tcketList != null)
                        TicketStatusGroupList = new List<VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatusGroup>(Array.ConvertAll(tcketList.ToArray(),
                                                                   item => (VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatusGroup)item));

                    // Each group is inserted at index 0, so the groups end up above the statuses
                    // in reverse lookup order.
                    foreach (VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatusGroup item in TicketStatusGroupList)
                    {
                        if (item.ID != null)
                        {
                            TcketStatusList.Insert(0, item);
                        }
                    }

                    TcketStatusList.Insert(0, new VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatus(null)
                    {
                        ID = null,
                        ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "all",
                                                        new CultureInfo("ar")),
                        EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "all",
                                                        new CultureInfo("en"))
                    });
                }
                return TcketStatusList;
            }
        }

        // IsCanceller : Activate action privileges

        public bool UserCanCancelMaster
        {
            get
            {
                // Every UserCan property below asks the login state for one action code under the
                // institutional function code on each read; nothing is cached, so permission
                // changes take effect at the next binding refresh.
                return _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.CANCEL_MASTER_ACTION);
            }
        }

        public bool UserCanCancelSub
        {
            get
            {
                return _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.CANCEL_SUB_ACTION);
            }
        }

        public bool UserCanDelete
        {
            get
            {
                return _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.DELETE_ACTION);
            }
        }
        public bool UserCanClose
        {
            get
            {
                return _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.CLOSE_ACTION);
            }
        }

        public bool UserCanActivate
        {
            get
            {
                return _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.ACTIVATE_ACTION);
            }
        }

        public bool UserCanSusbendMaster
        {
            get
            {
                return _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.SUSPEND_MASTER_ACTION);
            }
        }

        public bool UserCanSusbendSub
        {
            get
            {
                return _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.SUSPEND_SUB_ACTION);
            }
        }

        /// <summary>
        /// Each assignment runs LoadDefaultValues, which reads the lookups, resets the criteria and
        /// focuses the client box.
        /// </summary>
        public VeltaLor.FoxX.InstitutionalTradingModule.Views.SalesTicketMonitoring.SalesTicketMonitoringView View
        {
            get { return _view; }
            set
            {
                _view = value;
                LoadDefaultValues();
            }
        }
        /// <summary>
        /// The filter string followed by From and To, separated by semicolons, as last built by
        /// ApplyFilters; it is also stored in each ticket's Tag, and the merge code copies it to
        /// masters before reopening their details.
        /// </summary>
        public object Query { get; set; }

        /// <summary>
        /// Adds eight items with IDs 1 to 8, each bound to a routed UI command; reading those
        /// command properties creates them and registers their bindings on View, and
        /// GenerateTicketOrderUICommand yields null while View is unset.
        /// </summary>
        protected override void ConstructCustomContextMenuItems()
        {
            var createSubTicketMenuItem = new DataItem
            {
                ID = 1,
                Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "createsubticket"),
                Command = CreateSubTicketUICommand
            };
            CommandMenuItems.Add(createSubTicketMenuItem);


            var modifyTicketMenuItem = new DataItem
            {
                ID = 2,
                Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "modifyticket"),
                Command = ModifyUICommand
            };
            CommandMenuItems.Add(modifyTicketMenuItem);


            var cancelTicketMenuItem = new DataItem
            {
                ID = 3,
                Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "cancelTicket"),
                Command = CancelUICommand
            };
            CommandMenuItems.Add(cancelTicketMenuItem);


            var closeTicketMenuItem = new DataItem
            {
                ID = 4,
                Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "CloseTicket"),
                Command = CloseUICommand
            };
            CommandMenuItems.Add(closeTicketMenuItem);


            var deleteTicketMenuItem = new DataItem
            {
                ID = 5,
                Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "delete"),
                Command = DeleteUICommand
            };
            CommandMenuItems.Add(deleteTicketMenuItem);


            var viewticketsummaryMenuItem = new DataItem
            {
                ID = 6,
                Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ViewTicketexecSummary"),
                Command = ViewTicketSummaryUICommand
            };
            CommandMenuItems.Add(viewticketsummaryMenuItem);

            var activateSuspendMenuItem = new DataItem
            {
                ID = 7,
                Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Activate_Suspend"),
                Command = ActivateSuspendUICommand
            };
            CommandMenuItems.Add(activateSuspendMenuItem);


            var generateTicketOrderMenuItem = new DataItem()
            {
                ID = 8,
                Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "GenerateTicketOrders"),
                Command = GenerateTicketOrderUICommand
            };

            CommandMenuItems.Add(generateTicketOrderMenuItem);

        }

        #region Constructor
        /// <summary>
        /// Services are stored before commands are built, the monitor exists before it is cloned
        /// and observed, and worker handlers are wired before anything can start a worker.
        /// </summary>
        public SalesTicketMonitoringViewModel(
            IClientService clientService,
            IUnityContainer container,
            ITradingService tradingService,
            VeltaLor.FoxX.MarketStructureInfrastructure.Services.IMarketStructure marketStructureService,
            ILookupsService lookupsService,
            IInstitutionService institutionService,
            ILogInStateManagerService logInStateManagerService,
            ITicketsService ticketsService,
            ILinkingManager linkingManager)
        {
            // Captures the constructing thread's dispatcher for the worker-posted messages.
            _dispatcher = Dispatcher.CurrentDispatcher;
            LogicalRegion = LogicalRegion.MainContentArea;

            // Preferred window size, in WPF device-independent units, for the screen.
            PreferdWidth = 1300;
            PreferdHeight = 800;

            //Set services
            _container = container;
            _institutionService = institutionService;
            _logInStateManagerService = logInStateManagerService;
            _tradingService = tradingService;
            _tradingLookupsService = lookupsService;
            _clientService = clientService;
            _marketStructureService = marketStructureService;
            _ticketsService = ticketsService;
            _linkingManager = linkingManager;

            //Init commands
            _searchCommand = new DelegateCommand<object>(ExecuteSearchCommand, CanExecuteSearchMethod);
            _resetCommand = new DelegateCommand<object>(ExecuteResetCommand, CanExecuteResetCommand);
            _createSubTicketCommand = new DelegateCommand<Ticket>(ExecuteCreateSubTicketCommand, CanExecuteCreateSubTicketCommand);
            _modiFyCommand = new DelegateCommand<Ticket>(ExecuteModify, CanExecuteModify);
            _cancelCommand = new DelegateCommand<Ticket>(ExecuteCancel, CanExecuteCancel);
            _closeCommand = new DelegateCommand<Ticket>(ExecuteClose, CanExecuteClose);
            _deleteCommand = new DelegateCommand<Ticket>(ExecuteDelete, CanExecuteDelete);
            _viewTicketSummaryCommand = new DelegateCommand<Ticket>(ExecuteViewTicketsummary, CanViewTicketSummary);
            _activateSuspendCommand = new DelegateCommand<Ticket>(ExecuteActivateSuspend, CanExecuteActivateSuspend);

            _generateTicketOrderCommand = new DelegateCommand<Ticket>(ExecuteGenerateTicketOrder, CanGenerateTicketOrder);

            //Init models
       
            _ticketMonitor = new VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.TicketMonitor()
            {
                To = DateTime.Now,
                From = DateTime.Now
            };
            // Gives event-driven updates a snapshot before the first search; at that point
            // _lastFilter is null and a StringBuilder built from null is empty, so those updates
            // apply no predicate.
            _clonedTicketMonitor = (VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.TicketMonitor)this.TicketMonitor.Clone();
            _selectedTicket = new VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket();

            _queuedBackgroundWorker = new QueuedBackgroundWorker();

            // Refreshed again in LocalizationPropertyChanged when the language changes.
            GroupHeader = Header;

            // Lets a change of side refresh the OrderTypes list; ViewClosing detaches it.
            TicketMonitor.PropertyChanged += _ticketMonitor_PropertyChanged;

            // Adding Workers

            _worker.DoWork += SearchTickets;
            // Search completion reports any error and re-raises Tickets.
            _worker.RunWorkerCompleted += SearchTicketsWorkerCompleted;

            _cancelworker.DoWork += CancelTicket;
            // These completions only end the busy indicator; the DoWork handlers post their own
            // success or reply messages through _dispatcher.
            _cancelworker.RunWorkerCompleted += (o, args) =>
                {
                    View.EndBusyTask();
                };

            _closeworker.DoWork += CloseTicket;
            _closeworker.RunWorkerCompleted += (o, args) =>
            {
                View.EndBusyTask();
            };

            _deleteworker.DoWork += DeleteTicket;
            _deleteworker.RunWorkerCompleted += (o, args) => { View.EndBusyTask(); };

            _activateSuspendworker.DoWork += ActivateSuspendTicket;
            _activateSuspendworker.RunWorkerCompleted += (o, args) => { View.EndBusyTask(); };

            _calculateVWAPPriceBackgroundWorker.DoWork += CalculateVWAPAsync;
            // Both VWAP workers share the completion that ends the busy indicator and shows
            // errors.
            _calculateVWAPPriceBackgroundWorker.RunWorkerCompleted += EndBusyTaskAndShowError;

            _calculateVWAPMarketVolumeBackgroundWorker.DoWork += CalculateVWAPMarketVolumeAsync;
            _calculateVWAPMarketVolumeBackgroundWorker.RunWorkerCompleted += EndBusyTaskAndShowError;

            // Runs before View is set; the color setters enumerate Tickets, which is safe here
            // only because _tickets comes from its field initializer and MasterSelectedTicket is
            // still null, so the Tickets getter does not reach View.
            InitializeScreenColors();

            // Event subscriptons


            _ticketsUpdateEventToken = VeltaLor.Infrastructure.InfrastructureFacade.Instance.EventAggregatorService
                                                     .GetEvent<global::InstititionalTradingInfrastructure.Events.TicketsRetrievedEvent>()
                                                     .Subscribe(UpdateTickets);
        }


        #endregion
        
        #region Search Command handlers

        /// <summary>
        /// DoubleClickActions calls this command's CanExecute and Execute directly.
        /// </summary>
        public ICommand ViewTicketSummaryCommand
        {
            get { return _viewTicketSummaryCommand; }
        }

        /// <summary>
        /// Needs a ticket that allows order generation and a user holding the order-generation
        /// action.
        /// </summary>
        private bool CanGenerateTicketOrder(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket arg)
        {
            return arg != null && arg.CanGenerateOrders && _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.ORDERGEN_ACTION);
        }

        #endregion

        #region properties

        /// <summary>
        /// While a master is selected, each read calls DismissSubTicketFromTicketsList, which
        /// touches the grid, so reading Tickets then needs View and should happen on the UI thread.
        /// </summary>
        public FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket> Tickets
        {
            get
            {
                if (MasterSelectedTicket != null)
                    DismissSubTicketFromTicketsList();

                return _tickets;
            }
            set
            {
                _tickets = value;
                OnPropertyChanged("Tickets");
            }
        }

        #region Screening service

        /// <summary>
        /// Saved by its Source name in GetStatObject and looked up again among system fonts on
        /// restore.
        /// </summary>
        public FontFamily SelectedFont
        {
            get { return _selectedFont; }
            set
            {
                _selectedFont = value;
                OnPropertyChanged("SelectedFont");
            }
        }

        public double SelectedFontSize
        {
            get { return _selectedFontSize; }
            set
            {
                _selectedFontSize = value;
                OnPropertyChanged("SelectedFontSize");
            }
        }

        /// <summary>
        /// Overwrites the shared ColorInfo and raises an empty-named change on every ticket, which
        /// in INotifyPropertyChanged means all properties changed, so each row re-reads its color
        /// bindings.
        /// </summary>
        public System.Windows.Media.Color BuyColor
        {
            get { return (System.Windows.Media.Color)_buyColor; }
            set
            {
                _buyColor.FromColor(value);

                foreach (VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket ticket in Tickets)
                    ticket.RaisePropertyChange("");

                OnPropertyChanged("BuyColor");
            }
        }

        /// <summary>
        /// Same pattern as BuyColor for the sell color.
        /// </summary>
        public System.Windows.Media.Color SellColor
        {
            get { return (System.Windows.Media.Color)_sellColor; }
            set
            {
                _sellColor.FromColor(value);

                foreach (VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket ticket in Tickets)
                    ticket.RaisePropertyChange("");
                OnPropertyChanged("SellColor");
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Localized on every read; GroupHeader holds a copy refreshed on language change.
        /// </summary>
        public string Header
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "gridviewheader"); }
        }

        public string GroupHeader
        {
            get { return _groupHeader; }
            set
            {
                _groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }
        }

        #region Search

        public ICommand SearchCommand
        {
            get { return _searchCommand; }
        }

        /// <summary>
        /// Mirrors the flag kept by the IDataErrorInfo indexer.
        /// </summary>
        private bool CanExecuteSearchMethod(object arg)
        {
            return _searchEnabling;
        }

        /// <summary>
        /// Checks the flag again because ResetCommand calls this path directly; the busy indicator
        /// starts before the worker so it is visible during the whole search.
        /// </summary>
        private void ExecuteSearchCommand(object obj)
        {
            if (_searchEnabling)
            {
                View.StartBusyTask();
                _worker.RunWorkerAsync();
            }
        }

        #endregion

        #region Reset

        public ICommand ResetCommand
        {
            get { return _resetCommand; }
        }

        private bool CanExecuteResetCommand(object arg)
        {
            return true;
        }

        /// <summary>
        /// Restores the default criteria and then searches with them, so reset always produces a
        /// fresh result set.
        /// </summary>
        private void ExecuteResetCommand(object obj)
        {
            LoadDefaultValues();
            _searchCommand.Execute(null);
        }

        #endregion

        #region Context Menu Commands

        #region CreateSubTicket

        /// <summary>
        /// The binding on View lets the routed command, raised from the grid context menu, bubble
        /// up to the view and reach CsCbCanExecute and CsCbExecuted.
        /// </summary>
        public RoutedCommand CreateSubTicketUICommand
        {
            get
            {
                if (_createSubTicketUICommand == null)
                {
                    RoutedUICommand command = new RoutedUICommand
                    (
                        "CreateSubTicketUICommand",
                        "CreateSubTicketUICommand",
                        typeof(SalesTicketMonitoringViewModel)
                    );

                    CommandBinding CsCb = new CommandBinding(command);
                    CsCb.CanExecute += new CanExecuteRoutedEventHandler(CsCbCanExecute);
                    CsCb.Executed += new ExecutedRoutedEventHandler(CsCbExecuted);
                    View.CommandBindings.Add(CsCb);

                    return _createSubTicketUICommand = command;
                }
                else
                    return _createSubTicketUICommand;
            }
        }

        /// <summary>
        /// Forwards to ExecuteCommand, which finds the Ticket from the element that raised the
        /// command; marking it handled stops further routing.
        /// </summary>
        void CsCbExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExecuteCommand(e.OriginalSource, _createSubTicketCommand);
            e.Handled = true;
        }

        void CsCbCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enablement follows the ticket of the row under the clicked element, not
            // SelectedTicket.
            e.CanExecute = CanExecuteCommand(e.OriginalSource, _createSubTicketCommand);
            e.Handled = true;
        }

        public ICommand CreateSubTicketCommand
        {
            get { return _createSubTicketCommand; }
        }

        /// <summary>
        /// Needs a ticket that allows sub tickets and the create action.
        /// </summary>
        private bool CanExecuteCreateSubTicketCommand(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket arg)
        {
            if (arg != null && arg.CanCreateSubTicket &&
               (_logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.CREATE_ACTION)))
                return true;

            return false;
        }

        /// <summary>
        /// Hands ticket entry the result of CopyMasterTicketValues under "TicketEntryArgs" and
        /// opens it through the context menu service with "Create_Sub_Ticket"; a null ticket passes
        /// a null Ticket in the args.
        /// </summary>
        private void ExecuteCreateSubTicketCommand(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket obj)
        {
            var args = new global::InstititionalTradingInfrastructure.Navigation.CommandArgs.OpenTicketEntryCommandArgs()
            {
                Ticket = obj != null ? obj.CopyMasterTicketValues() : null
            };

            var contextEventOut = new VeltaLor.Infrastructure.ContextMenu.GlobalCommandEventArgs();
            contextEventOut.Data = new Dictionary<string, object>();
            contextEventOut.Window = View.Window;
            contextEventOut.Data.Add("TicketEntryArgs", args);

            ContextMenuService.Execute(contextEventOut, TicketEntryView.FunctionCode, "Create_Sub_Ticket");
        }

        #endregion

        #region Modify
        public RoutedCommand ModifyUICommand
        {
            get
            {
                if (_modifyUICommand == null)
                {
                    RoutedUICommand command = new RoutedUICommand
                    (
                        "ModifyUICommand",
                        "ModifyUICommand",
                        typeof(SalesTicketMonitoringViewModel)
                    );

                    CommandBinding MdCb = new CommandBinding(command);
                    MdCb.CanExecute += new CanExecuteRoutedEventHandler(MdCbCanExecute);
                    MdCb.Executed += new ExecutedRoutedEventHandler(MdCbExecuted);
                    View.CommandBindings.Add(MdCb);

                    return _modifyUICommand = command;
                }
                else
                    return _modifyUICommand;
            }
        }

        void MdCbExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExecuteCommand(e.OriginalSource, _modiFyCommand);
            e.Handled = true;
        }

        void MdCbCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecuteCommand(e.OriginalSource, _modiFyCommand);
            e.Handled = true;
        }

        public ICommand ModifyCommand
        {
            get { return _modiFyCommand; }
        }

        /// <summary>
        /// Needs a ticket and both the modify action and the ticket's own modifiable flag.
        /// </summary>
        private bool CanExecuteModify(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket arg)
        {
            if (arg != null &&
                (_logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.MODIFY_ACTION) && arg.IsTicketModifiable))
                return true;

            return false;
        }

        /// <summary>
        /// Unlike create-sub-ticket, the ticket itself goes into the args and the entry is opened
        /// with "Ticket".
        /// </summary>
        private void ExecuteModify(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket obj)
        {
            var args = new global::InstititionalTradingInfrastructure.Navigation.CommandArgs.OpenTicketEntryCommandArgs()
            {
                Ticket = obj
            };

            var contextEventOut = new VeltaLor.Infrastructure.ContextMenu.GlobalCommandEventArgs();
            contextEventOut.Data = new Dictionary<string, object>();
            contextEventOut.Window = View.Window;
            contextEventOut.Data.Add("TicketEntryArgs", args);
            ContextMenuService.Execute(contextEventOut, TicketEntryView.FunctionCode, "Ticket");
        }
        #endregion
        
        #region Cancel

        public RoutedCommand CancelUICommand
        {
            get
            {
                if (_cancelUICommand == null)
                {
                    RoutedUICommand command = new RoutedUICommand
                    (
                        "CancelUICommand",
                        "CancelUICommand",
                        typeof(SalesTicketMonitoringViewModel)
                    );

                    CommandBinding CCb = new CommandBinding(command);
                    CCb.CanExecute += new CanExecuteRoutedEventHandler(CCbCanExecute);
                    CCb.Executed += new ExecutedRoutedEventHandler(CCbExecuted);
                    View.CommandBindings.Add(CCb);

                    return _cancelUICommand = command;
                }
                else
                    return _cancelUICommand;
            }
        }

        void CCbExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExecuteCommand(e.OriginalSource, _cancelCommand);
            e.Handled = true;

        }

        void CCbCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecuteCommand(e.OriginalSource, _cancelCommand);
            e.Handled = true;

        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        /// <summary>
        /// The action code depends on the ticket: a master needs CANCEL_MASTER_ACTION, a sub ticket
        /// CANCEL_SUB_ACTION, and the ticket must report itself cancelable.
        /// </summary>
        private bool CanExecuteCancel(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket arg)
        {
            if (arg != null &&
                arg.IsTicketCancelable &&
                _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, arg.IsMasterTicket ? InstitutionalConstants.CANCEL_MASTER_ACTION : InstitutionalConstants.CANCEL_SUB_ACTION))
                return true;

            return false;
        }

        /// <summary>
        /// The message is "cancelmsg", the ticket number and "QuesMark" joined together; popup
        /// titles come from the Arabic and English resources. _operationTicket is set before
        /// ShowDialog so it is in place whenever the dialog reports its result.
        /// </summary>
        private void ExecuteCancel(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket obj)
        {
            VeltaLor.Infrastructure.Controls.Dialog.ConfirmationDialog cDlg = new VeltaLor.Infrastructure.Controls.Dialog.ConfirmationDialog()
            {
                ConfirmationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "cancelmsg")
                                        + (obj != null ? obj.TicketNumber : "")
                                        + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "QuesMark")
            };
            cDlg.DialogResultCreated += HandelCancelDialogAction;
            var popupWindow = new FoxXPopup(
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmCancel", new CultureInfo("ar")),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmCancel", new CultureInfo("en")),
                new Size(cDlg.Width, cDlg.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                FoxXPopupContent = cDlg,
                PlacementTarget = View
            };
            _operationTicket = obj;
            popupWindow.ShowDialog();

        }

        /// <summary>
        /// Runs only on a confirmed ConfirmationDialog; the password is stored before the worker
        /// starts because CancelTicket reads _password on the worker thread.
        /// </summary>
        void HandelCancelDialogAction(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog && ((ConfirmationDialog)sender).Confirmed)
            {
                _password = ((ConfirmationDialog)sender).Password;
                _cancelworker.RunWorkerAsync(_operationTicket);
                View.StartBusyTask();
            }
        }

        #endregion

        #region Close

        public RoutedCommand CloseUICommand
        {
            get
            {
                if (_closeUICommand == null)
                {
                    RoutedUICommand command = new RoutedUICommand
                    (
                        "CloseUICommand",
                        "CloseUICommand",
                        typeof(SalesTicketMonitoringViewModel)
                    );

                    CommandBinding ClCb = new CommandBinding(command);
                    ClCb.CanExecute += new CanExecuteRoutedEventHandler(ClCbCanExecute);
                    ClCb.Executed += new ExecutedRoutedEventHandler(ClCbExecuted);
                    View.CommandBindings.Add(ClCb);

                    return _closeUICommand = command;
                }
                else
                    return _closeUICommand;
            }
        }

        void ClCbExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExecuteCommand(e.OriginalSource, _closeCommand);
            e.Handled = true;
        }

        void ClCbCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecuteCommand(e.OriginalSource, _closeCommand);
            e.Handled = true;
        }

        public ICommand CloseCommand
        {
            get { return _closeCommand; }
        }

        /// <summary>
        /// The permission check runs even when arg is null; the ticket must also report itself
        /// closable.
        /// </summary>
        private bool CanExecuteClose(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket arg)
        {
            return (_logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.CLOSE_ACTION) && arg != null && arg.IsTicketClosable);
        }

        /// <summary>
        /// Same confirmation flow as cancel, with the close resources and HandelCloseDialogAction.
        /// </summary>
        private void ExecuteClose(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket obj)
        {
            ConfirmationDialog cDlg = new ConfirmationDialog()
            {
                ConfirmationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "closemsg")
                                      + (obj != null ? obj.TicketNumber : "")
                                      + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "QuesMark"),
            };
            cDlg.DialogResultCreated += HandelCloseDialogAction;
            var popupWindow = new FoxXPopup(
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmClose", new CultureInfo("ar")),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmClose", new CultureInfo("en")),
                new Size(cDlg.Width, cDlg.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                FoxXPopupContent = cDlg,
                PlacementTarget = View
            };
            _operationTicket = obj;
            popupWindow.ShowDialog();
        }

        /// <summary>
        /// Close passes no password; only cancel and suspend send _password to the service.
        /// </summary>
        void HandelCloseDialogAction(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog && ((ConfirmationDialog)sender).Confirmed)
            {
                _closeworker.RunWorkerAsync(_operationTicket);
                View.StartBusyTask();
            }
        }

        #endregion

        #region Delete

        public RoutedCommand DeleteUICommand
        {
            get
            {
                if (_deleteUICommand == null)
                {
                    RoutedUICommand command = new RoutedUICommand
                    (
                        "DeleteUICommand",
                        "DeleteUICommand",
                        typeof(SalesTicketMonitoringViewModel)
                    );

                    CommandBinding DlCB = new CommandBinding(command);
                    DlCB.CanExecute += new CanExecuteRoutedEventHandler(DlCBCanExecute);
                    DlCB.Executed += new ExecutedRoutedEventHandler(DlCBExecuted);
                    View.CommandBindings.Add(DlCB);

                    return _deleteUICommand = command;
                }
                else
                    return _deleteUICommand;
            }
        }

        void DlCBExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExecuteCommand(e.OriginalSource, _deleteCommand);
            e.Handled = true;
        }

        void DlCBCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecuteCommand(e.OriginalSource, _deleteCommand);
            e.Handled = true;
        }

        public ICommand DeleteCommand
        {
            get { return _deleteCommand; }
        }

        /// <summary>
        /// Needs the delete action and a ticket that reports itself deletable.
        /// </summary>
        private bool CanExecuteDelete(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket arg)
        {
            return (_logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.DELETE_ACTION) && arg != null && arg.IsTicketDeletable);
        }

        /// <summary>
        /// Same confirmation flow as cancel, with the delete resources and
        /// HandelDeleteDialogAction.
        /// </summary>
        private void ExecuteDelete(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket obj)
        {
            ConfirmationDialog cDlg = new ConfirmationDialog()
            {
                ConfirmationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "delmsg")
                                      + (obj != null ? obj.TicketNumber : "")
                                     + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "QuesMark"),
            };
            cDlg.DialogResultCreated += HandelDeleteDialogAction;
            var popupWindow = new FoxXPopup(
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmDelete", new CultureInfo("ar")),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmDelete", new CultureInfo("en")),
                new Size(cDlg.Width, cDlg.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                FoxXPopupContent = cDlg,
                PlacementTarget = View
            };
            _operationTicket = obj;
            popupWindow.ShowDialog();
        }

        /// <summary>
        /// Starts the delete worker with the parked ticket only on confirmation.
        /// </summary>
        void HandelDeleteDialogAction(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog && ((ConfirmationDialog)sender).Confirmed)
            {
                _deleteworker.RunWorkerAsync(_operationTicket);
                View.StartBusyTask();
            }
        }
        #endregion

        #region Generate Ticket Order

        /// <summary>
        /// Unlike the other routed commands it is created only once View exists, returning null
        /// before that; its owner type is the runtime type and it carries an Alt+D key gesture.
        /// </summary>
        public RoutedUICommand GenerateTicketOrderUICommand
        {
            get
            {
                if (_generateTicketOrderUICommand == null && View != null)
                {
                    _generateTicketOrderUICommand = new RoutedUICommand(
                        "GenerateTicketOrderUICommand",
                        "GenerateTicketOrderUICommand",
                        (GetType()),
                        new InputGestureCollection { new KeyGesture(Key.D, ModifierKeys.Alt) });

                    CommandBinding gcb = new CommandBinding(_generateTicketOrderUICommand);
                    gcb.CanExecute += GenerateTicketCmdBindingCanExecute;
                    gcb.Executed += GenerateTicketCmdBindingExecuted;
                    View.CommandBindings.Add(gcb);
                    return _generateTicketOrderUICommand;
                }
                else
                    return _generateTicketOrderUICommand;
            }
        }

        /// <summary>
        /// Acts on SelectedTicket rather than walking the visual tree, so the keyboard shortcut
        /// works on the current selection.
        /// </summary>
        private void GenerateTicketCmdBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            _generateTicketOrderCommand.Execute(SelectedTicket);
        }

        private void GenerateTicketCmdBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Also evaluated against SelectedTicket.
            e.CanExecute = _generateTicketOrderCommand.CanExecute(SelectedTicket);
        }
        #endregion

        #region View Ticket Summary

        public RoutedCommand ViewTicketSummaryUICommand
        {
            get
            {
                if (_viewTicketSummaryUICommand == null)
                {
                    RoutedUICommand command = new RoutedUICommand
                   (
                      "ViewTicketSummaryUICommand",
                      "ViewTicketSummaryUICommand",
                      typeof(SalesTicketMonitoringViewModel)
                   );

                    CommandBinding VsCB = new CommandBinding(command);
                    VsCB.CanExecute += new CanExecuteRoutedEventHandler(VsCBCanExecute);
                    VsCB.Executed += new ExecutedRoutedEventHandler(VsCBExecuted);
                    View.CommandBindings.Add(VsCB);

                    return _viewTicketSummaryUICommand = command;
                }
                else
                    return _viewTicketSummaryUICommand;
            }
        }

        void VsCBExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExecuteCommand(e.OriginalSource, _viewTicketSummaryCommand);
            e.Handled = true;
        }

        void VsCBCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecuteCommand(e.OriginalSource, _viewTicketSummaryCommand);
            e.Handled = true;
        }

        /// <summary>
        /// Depends only on the ticket's flag; no login action is checked.
        /// </summary>
        private bool CanViewTicketSummary(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket arg)
        {
            return arg != null && arg.CanViewTicketSummary;
        }

        /// <summary>
        /// Opens the execution summary view with the ticket under "TicketExecutionSummaryKey".
        /// </summary>
        private void ExecuteViewTicketsummary(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket obj)
        {
            var contextEventOut = new VeltaLor.Infrastructure.ContextMenu.GlobalCommandEventArgs();
            contextEventOut.Data = new Dictionary<string, object>();
            contextEventOut.Window = View.Window;
            contextEventOut.Data.Add("TicketExecutionSummaryKey", obj);
            ContextMenuService.Execute(contextEventOut, TicketExecutionSummaryView.FunctionCode);
        }

        /// <summary>
        /// Opens the same summary view with the same key plus "OpenInOrderGenerationMode" set to
        /// true.
        /// </summary>
        private void ExecuteGenerateTicketOrder(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket obj)
        {
            var contextEventOut = new VeltaLor.Infrastructure.ContextMenu.GlobalCommandEventArgs();
            contextEventOut.Data = new Dictionary<string, object>();
            contextEventOut.Window = View.Window;
            contextEventOut.Data.Add("TicketExecutionSummaryKey", obj);
            contextEventOut.Data.Add("OpenInOrderGenerationMode", true);
            ContextMenuService.Execute(contextEventOut, TicketExecutionSummaryView.FunctionCode);
        }
        #endregion

        #region Activate/Suspend

        public RoutedCommand ActivateSuspendUICommand
        {
            get
            {
                if (_activateSuspendUICommand == null)
                {
                    RoutedUICommand command = new RoutedUICommand
                    (
                        "ActivateSuspendUICommand",
                        "ActivateSuspendUICommand",
                        typeof(SalesTicketMonitoringViewModel)
                    );

                    CommandBinding AsCB = new CommandBinding(command);
                    AsCB.CanExecute += new CanExecuteRoutedEventHandler(AsCBCanExecute);
                    AsCB.Executed += new ExecutedRoutedEventHandler(AsCBExecuted);
                    View.CommandBindings.Add(AsCB);

                    return _activateSuspendUICommand = command;
                }
                else
                    return _activateSuspendUICommand;
            }
        }

        void AsCBExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ExecuteCommand(e.OriginalSource, _activateSuspendCommand);
            e.Handled = true;
        }

        void AsCBCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecuteCommand(e.OriginalSource, _activateSuspendCommand);
            e.Handled = true;
        }

        public ICommand ActivateSuspendCommand
        {
            get { return _activateSuspendCommand; }
        }

        /// <summary>
        /// Either branch may enable it: activation needs ACTIVATE_ACTION, while suspension needs
        /// SUSPEND_MASTER_ACTION for a master or SUSPEND_SUB_ACTION for a sub ticket. Example: a
        /// sub ticket offering only suspension is enabled just for a user holding
        /// SUSPEND_SUB_ACTION.
        /// </summary>
        private bool CanExecuteActivateSuspend(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket arg)
        {
            if (arg != null &&
                ((arg.HasActivateAction && _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.ACTIVATE_ACTION)) ||
                (arg.HasSuspendAction && arg.IsMasterTicket && _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.SUSPEND_MASTER_ACTION)) ||
                 (arg.HasSuspendAction && !arg.IsMasterTicket && _logInStateManagerService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.SUSPEND_SUB_ACTION))))
                return true;

            return false;
        }

        /// <summary>
        /// Dereferences obj without a null test; the message uses "activatemsg" when the ticket
        /// offers activation and "suspendmsg" otherwise.
        /// </summary>
        private void ExecuteActivateSuspend(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket obj)
        {
            ConfirmationDialog cDlg;
            if (obj.HasActivateAction)
            {
                cDlg = new ConfirmationDialog()
                {
                    ConfirmationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "activatemsg")
                                          + obj.TicketNumber
                                          + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "QuesMark")
                };
            }
            else
            {
                cDlg = new ConfirmationDialog()
                {
                    ConfirmationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "suspendmsg")
                                          + obj.TicketNumber
                                          + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "QuesMark")
                };
            }
            cDlg.DialogResultCreated += HandelActivationSuspensionDialogAction;
            var popupWindow = new FoxXPopup(
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Confirmactsus", new CultureInfo("ar")),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Confirmactsus", new CultureInfo("en")),
                new Size(cDlg.Width, cDlg.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                FoxXPopupContent = cDlg,
                PlacementTarget = View
            };
            _operationTicket = obj;
            popupWindow.ShowDialog();
        }

        /// <summary>
        /// The dialog's password is copied before the Confirmed test, and the worker starts only on
        /// confirmation; SuspendTicket later reads that password.
        /// </summary>
        void HandelActivationSuspensionDialogAction(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog)
            {
                VeltaLor.Infrastructure.Controls.Dialog.ConfirmationDialog dialog = (VeltaLor.Infrastructure.Controls.Dialog.ConfirmationDialog)sender;
                _password = dialog.Password;

                if (((ConfirmationDialog)sender).Confirmed)
                {
                    _activateSuspendworker.RunWorkerAsync(_operationTicket);
                    View.StartBusyTask();
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns quietly when the source is not a DependencyObject. Starting at the source's
        /// parent, it walks up the visual tree and executes the command with the Ticket of each
        /// Xceed DataRow it passes.
        /// </summary>
        private void ExecuteCommand(object originalSource, DelegateCommand<Ticket> ticketCommand)
        {
            var originalDependencyObject = originalSource as DependencyObject;

            if (originalDependencyObject == null)
                return;

            for (DependencyObject parentObject = VisualTreeHelper.GetParent(originalDependencyObject);
                 parentObject != null;
                 parentObject = VisualTreeHelper.GetParent(parentObject))
            {
                var dataRow = parentObject as Xceed.Wpf.DataGrid.DataRow;
                if (dataRow != null)
                {
                    var Ticket = dataRow.DataContext as Ticket;
                    if (Ticket != null)
                    {
                        ticketCommand.Execute(Ticket);
                    }
                }
            }
        }

        /// <summary>
        /// Starts at the source's parent and returns the CanExecute result for the first DataRow
        /// with a Ticket; a source outside a row, or not a DependencyObject, yields false.
        /// </summary>
        private bool CanExecuteCommand(object originalSource, DelegateCommand<Ticket> ticketCommand)
        {
            var originalDependencyObject = originalSource as DependencyObject;

            if (originalDependencyObject == null)
                return false;

            for (DependencyObject parentObject = VisualTreeHelper.GetParent(originalDependencyObject);
                 parentObject != null;
                 parentObject = VisualTreeHelper.GetParent(parentObject))
            {
                var dataRow = parentObject as Xceed.Wpf.DataGrid.DataRow;
                if (dataRow != null)
                {
                    var Ticket = dataRow.DataContext as Ticket;
                    if (Ticket != null)
                    {
                        return ticketCommand.CanExecute(Ticket);
                    }
                }
            }

            return false;
        }

        #endregion

        #region Other Comannds

        /// <summary>
        /// A master with sub tickets toggles its details; a master without sub tickets, or any sub
        /// ticket, opens the summary when its status ID is not "1" and the summary command allows
        /// it. TicketStatus is dereferenced, so it must be non-null.
        /// </summary>
        public void DoubleClickActions(VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket currentTicket)
        {
            if (currentTicket != null)
            {
                if (currentTicket.IsMasterTicket)
                {
                    if (currentTicket.HasSubTickets)
                        View.SalesTicketMonitoringGrid.CurrentContext.ToggleDetailExpansion(currentTicket);
                    else if (!currentTicket.HasSubTickets && currentTicket.TicketStatus.ID != "1" && ViewTicketSummaryCommand.CanExecute(currentTicket))
                        ViewTicketSummaryCommand.Execute(currentTicket);
                }
                if (!currentTicket.IsMasterTicket && currentTicket.TicketStatus.ID != "1" && ViewTicketSummaryCommand.CanExecute(currentTicket))
                    ViewTicketSummaryCommand.Execute(currentTicket);
            }
        }

        #region Calucaltors

        /// <summary>
        /// Starts the busy indicator and the VWAP price worker; errors end up in
        /// EndBusyTaskAndShowError.
        /// </summary>
        public void CalculateVWAPPrice()
        {
            View.StartBusyTask();
            _calculateVWAPPriceBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and writes Price on SelectedTicket only when its price type ID
        /// is "1"; PriceType must be non-null.
        /// </summary>
        void CalculateVWAPAsync(object sender, DoWorkEventArgs e)
        {
            if (SelectedTicket.PriceType.ID == "1")
            {
                SelectedTicket.Price = _institutionService.GetWapPrice(SelectedTicket);
            }
        }

        /// <summary>
        /// Same pattern as CalculateVWAPPrice for the market volume value.
        /// </summary>
        public void CalculateVWAPMarketVolume()
        {
            View.StartBusyTask();
            _calculateVWAPMarketVolumeBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Writes TotalVolumeTradedVWAP only under the same price type test.
        /// </summary>
        void CalculateVWAPMarketVolumeAsync(object sender, DoWorkEventArgs e)
        {
            if (SelectedTicket.PriceType.ID == "1")
                SelectedTicket.TotalVolumeTradedVWAP = _institutionService.GetWapMarketVolume(SelectedTicket);
        }

        #endregion

        #endregion

        #region private methods

        /// <summary>
        /// Reads the default buy and sell colors from application resources by key; the setters
        /// then refresh every row. Used by the constructor, by theme changes and as the fallback
        /// when restored colors cannot be cast.
        /// </summary>
        private void InitializeScreenColors()
        {
            BuyColor = (System.Windows.Media.Color)new ColorInfo((System.Windows.Media.Color)VeltaLor.Infrastructure.InfrastructureFacade.Instance.GetResource("FoxX_BuyDefaultColor"));
            SellColor = (System.Windows.Media.Color)new ColorInfo((System.Windows.Media.Color)VeltaLor.Infrastructure.InfrastructureFacade.Instance.GetResource("FoxX_SellDefaultColor"));
        }

        /// <summary>
        /// The event's list is not used; the merge re-reads the tickets service. Nothing is queued
        /// while _worker is searching, because the search itself reloads the list.
        /// </summary>
        private void UpdateTickets(List<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket> tickets)
        {
            if (!_worker.IsBusy)
                _updateWorker.RunAsync<object, object>(_updateWorker_DoWork, null);
        }

        /// <summary>
        /// Runs the whole merge synchronously on the view's dispatcher since it touches the grid
        /// and the bound list. The steps are: record expanded masters, filter fresh data with the
        /// last filter, add new top-level tickets, drop vanished ones, reopen the recorded masters,
        /// then notify and refresh the grid view.
        /// </summary>
        private object _updateWorker_DoWork(object arg)
        {
            if (View != null)
            {
                View.Dispatcher.Invoke(() =>
                {
                    if (Tickets != null)
                    {
                        // Expanded rows are remembered by ticket number, not by reference, because
                        // the list contents change during the merge.
                        HashSet<string> expandedTickets = new HashSet<string>();

                        foreach (VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket item in Tickets)
                            if (item != null && View != null && View.SalesTicketMonitoringGrid.CurrentContext != null &&
                                View.SalesTicketMonitoringGrid.CurrentContext.AreDetailsExpanded(item))
                                expandedTickets.Add(item.TicketNumber);

                        // useLastFilter is true, so the merge applies the last search's predicate
                        // instead of the current criteria.
                        FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket> newTicketList = FilterTickets(_ticketsService.Tickets, true);

                        foreach (VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket item in newTicketList)
                        {
                            // A ticket counts as new when no listed ticket has its number.
                            if (Tickets.FirstOrDefault(t => item != null && t != null && item.TicketNumber == t.TicketNumber) == null)
                            {
                                try
                                {
                                    // A new sub ticket whose master is listed is not added at top
                                    // level; when the master's details are open its Tag is set to
                                    // Query and its details are toggled, and the reopen pass
                                    // further down restores them.
                                    if (Tickets.Select(t => t.TicketNumber).Contains(item.MasterTicketNumber))
                                    {
                                        //Get the master and expand it
                                        var dataContext = View.SalesTicketMonitoringGrid.CurrentContext;
                                        if (dataContext.AreDetailsExpanded(item.MasterTicket) && dataContext.DataGridControl.Items.Contains(item.MasterTicket))
                                        {
                                            item.MasterTicket.Tag = Query;

                                            dataContext.ToggleDetailExpansion(item.MasterTicket);//open
                                        }
                                    }
                                    else
                                        Tickets.Add(item);
                                }
                                catch (Exception ex)
                                {
                                    InfrastructureFacade.Instance.HandleException(ex);
                                }
                            }
                        }

                        //Filter added or deleted
                        var itemsToRemove = Tickets.Except(newTicketList).ToList();

                        // Tickets that no longer pass the filter are removed; Except compares with
                        // the ticket type's equality.
                        foreach (var item in itemsToRemove)
                        {
                            Tickets.Remove(item);
                        }

                        // Only done when the grid is bound through an Xceed
                        // DataGridCollectionView.
                        if (View.SalesTicketMonitoringGrid.ItemsSource is Xceed.Wpf.DataGrid.DataGridCollectionView)
                        {
                            foreach (var expandedTicketNumber in expandedTickets)
                            {
                                var dataContext = View.SalesTicketMonitoringGrid.CurrentContext;

                                var ticket = Tickets.FirstOrDefault(t => t.TicketNumber == expandedTicketNumber);
                                if (ticket != null)
                                {
                                    // Tag gets the current Query before reopening so the detail
                                    // rows see the latest filter text.
                                    ticket.Tag = Query;
                                    // Collapsing then expanding forces the detail rows to be
                                    // rebuilt.
                                    dataContext.CollapseDetails(ticket);
                                    dataContext.ExpandDetails(ticket);
                                }
                            }
                        }

                        // Notifies bindings and then refreshes the collection view so sorting and
                        // grouping reapply.
                        OnPropertyChanged("Tickets");
                        if (View.SalesTicketMonitoringGrid.ItemsSource is Xceed.Wpf.DataGrid.DataGridCollectionView)
                            (View.SalesTicketMonitoringGrid.ItemsSource as Xceed.Wpf.DataGrid.DataGridCollectionView).Refresh();
                    }
                });
            }

            return null;
        }

        /// <summary>
        /// When the snapshot's status ID is not "9", status-"9" tickets are removed with RemoveAll,
        /// which changes the list object passed in. The rest is filtered by ApplyFilters and
        /// ordered by TicketNumber with NumericStringComparer; a null input returns null.
        /// </summary>
        private FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket> FilterTickets(List<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket> availableTickets, bool useLastFilter = false)
        {
            if (_clonedTicketMonitor != null && _clonedTicketMonitor.TicketStatus != null && _clonedTicketMonitor.TicketStatus.ID != "9")
            {
                availableTickets.RemoveAll(i => i.TicketStatus.ID == "9");
            }

            FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket> TicketList = null;

            if (availableTickets != null)
            {

                TicketList = ApplyFilters(new FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket>(availableTickets), useLastFilter);
                if (TicketList != null)
                {
                    TicketList = new FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket>(TicketList.OrderBy(t => t.TicketNumber, new VeltaLor.FoxX.InstitutionalTradingModule.Helpers.NumericStringComparer()));
                }
            }

            return TicketList;
        }

        /// <summary>
        /// A Buy side keeps buy order types, a Sell side keeps sell order types, and a missing side
        /// or a null-ID side keeps both; every branch keeps only limit or basic market types. An
        /// "all" entry is placed first and made the DefaultOrderType.
        /// </summary>
        private List<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType> FilterOrderTypes()
        {
            var orderTypes = new List<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType>();

            if (TicketMonitor.TicketSide != null && TicketMonitor.TicketSide.ID != null && TicketMonitor.TicketSide.Side == VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide.Buy)
            {
                orderTypes.AddRange(new List<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType>(Array.ConvertAll(_tradingLookupsService.GetLookup<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType>().ToArray(),
                                                                   item => (VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType)item)).Where(orderType => orderType.IsBuy && (orderType.IsLimitOrder || orderType.IsBasicMarketOrder)));
            }
            else if (TicketMonitor.TicketSide != null && TicketMonitor.TicketSide.ID != null && TicketMonitor.TicketSide.Side == VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide.Sell)
            {
                orderTypes.AddRange(new List<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType>(Array.ConvertAll(_tradingLookupsService.GetLookup<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType>().ToArray(),
                                                                   item => (VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType)item)).Where(orderType => orderType.IsSell && (orderType.IsLimitOrder || orderType.IsBasicMarketOrder)));

            }
            else
            {
                orderTypes.AddRange(new List<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType>(Array.ConvertAll(_tradingLookupsService.GetLookup<VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType>().ToArray(),
                                                                   item => (VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType)item)).Where(orderType => orderType.IsLimitOrder || orderType.IsBasicMarketOrder));
            }

            orderTypes.Insert(0, new VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType
            {
                ID = null,
                ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "all",
                                                    new CultureInfo("ar")),
                EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "all",
                                                    new CultureInfo("en"))
            });

            TicketMonitor.DefaultOrderType = orderTypes.FirstOrDefault();

            return orderTypes;
        }

        #region Load & clear default values

        /// <summary>
        /// The order matters: clearing the client clears portfolio data, reading TicketStatusList
        /// refreshes TicketStatusGroupList before ChkOutstandingOrdersClickedHandler uses it, and
        /// with IsCheckedOustanding true that handler replaces the status and date window just set
        /// here.
        /// </summary>
        internal void LoadDefaultValues()
        {
            SelectedClient = null;
            TicketMonitor.Portfolio = null;
            TicketMonitor.Symbol = null;
            // AllMarkets already selects its first market while being read; the assignment makes
            // that explicit.
            TicketMonitor.Market = AllMarkets.FirstOrDefault();
            TicketMonitor.TicketStatus = TicketStatusList.FirstOrDefault();
            TicketNumber = null;
            // Setting the side raises TicketSide, which makes OrderTypes refresh.
            TicketMonitor.TicketSide = TicketSides.FirstOrDefault();
            TicketMonitor.DefaultOrderType = OrderTypes.FirstOrDefault();
            TicketMonitor.To = DateTime.Now;
            TicketMonitor.From = DateTime.Today;
            TicketMonitor.Broker = null;
            TicketMonitor.Creator = null;
            TicketMonitor.IsCheckedOustanding = true;
            ChkOutstandingOrdersClickedHandler();

            // Focus is set only when a view exists, because the constructor path runs without one.
            if (View != null)
                Dispatcher.Invoke(() => { View.AutoCompleteBoxClientSymbolName.Focus(); });
        }

        #endregion

        /// <summary>
        /// Runs on the worker thread: snapshots the criteria, refreshes the service, filters with a
        /// freshly built predicate and swaps the list on the UI thread.
        /// </summary>
        private void SearchTickets(object sender, DoWorkEventArgs e)
        {
            _clonedTicketMonitor = (VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.TicketMonitor)this.TicketMonitor.Clone();

            //refresh tickets
            if (_ticketsService != null)
            {
                _ticketsService.RefreshTickets();
                var filteredTickets = this.FilterTickets(_ticketsService.Tickets);
                Dispatcher.Invoke(() => { this.Tickets = filteredTickets; });
            }

            // Sub tickets whose master is also listed are removed so they show only in the
            // master's details. Example: [M1, S1 of M1, S2 of M9] becomes [M1, S2].
            Dispatcher.Invoke(() =>
            {
                foreach (var item in this.Tickets.Where(tk => (!tk.IsMasterTicket && this.Tickets.Contains(tk.MasterTicket))).ToList())
                {
                    this.Tickets.Remove(item);
                }

                if (this.Tickets.Count != 0)
                {
                    // Selecting the first ticket also notifies the linking manager.
                    SelectedTicket = Tickets.FirstOrDefault();
                }
            });
        }

        /// <summary>
        /// Builds a Dynamic LINQ predicate from the snapshot, joining clauses with " AND " through
        /// the connector flag. Example: client C1 and ticket number 15 give ClientID = "C1" AND
        /// TicketNumber = "15". A portfolio ID of "-1", a market with no ID and a side ID of "0"
        /// add no clause.
        /// </summary>
        private FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket> ApplyFilters(FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket> tickets, bool useLastFilter = false)
        {
            if (tickets == null)
                return null;

            StringBuilder sbFilter = new StringBuilder();

            if (useLastFilter == false)
            {
                bool connector = false;

                if (_clonedTicketMonitor.Client != null)
                {
                    sbFilter.Append("ClientID = \"" + _clonedTicketMonitor.Client.ID + "\"");
                    connector = true;
                }

                if (_clonedTicketMonitor.Portfolio != null && _clonedTicketMonitor.Portfolio.ID != "-1")
                {
                    if (connector)
                        sbFilter.Append(" AND ");

                    sbFilter.Append("PortfolioID = \"" + _clonedTicketMonitor.Portfolio.ID + "\"");
                    connector = true;
                }

                if (_clonedTicketMonitor.Symbol != null)
                {
                    if (connector)
                        sbFilter.Append(" AND ");

                    sbFilter.Append("Symbol != null AND Symbol.ID = \"" + _clonedTicketMonitor.Symbol.ID + "\"");
                    connector = true;
                }

                if (_clonedTicketMonitor.Market != null && _clonedTicketMonitor.Market.ID != null)
                {
                    if (connector)
                        sbFilter.Append(" AND ");

                    sbFilter.Append("Symbol != null AND Symbol.MarketID = \"" + _clonedTicketMonitor.Market.ID + "\"");
                    connector = true;
                }

                // && binds tighter than ||, so this runs when the status has an ID or the
                // snapshot's group ID is "3".
                if (_clonedTicketMonitor.TicketStatus != null && _clonedTicketMonitor.TicketStatus.ID != null ||
                    (_clonedTicketMonitor.TicketStatusGroup != null && _clonedTicketMonitor.TicketStatusGroup.ID != null && _clonedTicketMonitor.TicketStatusGroup.ID.Equals("3"))) //Outstanding
                {
                    if (connector)
                        sbFilter.Append(" AND ");

                    String statusGroupFilter = "";

                    // A group expands to an OR list of its member IDs with the trailing OR cut
                    // off. Example: members 2 and 5 give TicketStatus != null AND (TicketStatus.ID
                    // = "2" OR TicketStatus.ID = "5" ).
                    if (_clonedTicketMonitor.TicketStatus != null && _clonedTicketMonitor.TicketStatus is VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatusGroup)
                    {
                        VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatusGroup tmpTicketStatusGroup = (VeltaLor.FoxX.InstititionalTradingInfrastructure.Model.TicketStatusGroup)_clonedTicketMonitor.TicketStatus;
                        foreach (var id in tmpTicketStatusGroup.TicketStatusList)
                        {
                            statusGroupFilter = statusGroupFilter + "TicketStatus.ID = \"" + id + "\" OR ";
                        }
                        int lastIndex = statusGroupFilter.LastIndexOf("OR");
                        statusGroupFilter = statusGroupFilter.Remove(lastIndex);
                    }
                    else
                    {
                        // Assumes TicketStatus is non-null on this path.
                        statusGroupFilter = statusGroupFilter + "TicketStatus.ID = \"" + _clonedTicketMonitor.TicketStatus.ID + "\"";
                    }

                    sbFilter.Append("TicketStatus != null AND (" + statusGroupFilter + ")");
                    connector = true;
                }

                if (!string.IsNullOrEmpty(_clonedTicketMonitor.TicketNumber))
                {
                    if (connector)
                        sbFilter.Append(" AND ");

                    sbFilter.Append("TicketNumber = \"" + _clonedTicketMonitor.TicketNumber + "\"");
                    connector = true;
                }

                if (_clonedTicketMonitor.TicketSide != null && _clonedTicketMonitor.TicketSide.ID != "0")
                {
                    if (connector)
                        sbFilter.Append(" AND ");

                    sbFilter.Append("Side = \"" + _clonedTicketMonitor.TicketSide.Side.ToString() + "\"");
                    connector = true;
                }

                if (_clonedTicketMonitor.DefaultOrderType != null && _clonedTicketMonitor.DefaultOrderType.ID != null)
                {
                    if (connector)
                        sbFilter.Append(" AND ");

                    sbFilter.Append("DefaultOrderType != null AND DefaultOrderType.ID = \"" + _clonedTicketMonitor.DefaultOrderType.ID + "\"");
                    connector = true;
                }

                if (_clonedTicketMonitor.Broker != null)
                {
                    if (connector)
                        sbFilter.Append(" AND ");

                    sbFilter.Append("BrokerID = \"" + _clonedTicketMonitor.Broker.ID + "\"");
                    connector = true;
                }

                if (_clonedTicketMonitor.Creator != null)
                {
                    if (connector)
                        sbFilter.Append(" AND ");

                    sbFilter.Append("CreatorID = \"" + _clonedTicketMonitor.Creator.ID + "\"");
                    connector = true;
                }

                // Saved only on the explicit search path; event-driven merges read it back.
                _lastFilter = sbFilter.ToString();
            }
            else
            {
                sbFilter = new StringBuilder(_lastFilter);
            }

            if (!string.IsNullOrEmpty(sbFilter.ToString()))
            {
                // Dynamic LINQ parses the string against Ticket's properties and throws if a name
                // in it does not exist there.
                var list = tickets.AsQueryable().Where(sbFilter.ToString(), _clonedTicketMonitor.From, _clonedTicketMonitor.To);

                if (list != null)
                {
                    tickets = new FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket>(list);
                }
            }

            // When a group is chosen and it is not the list's ID "3" group, tickets are kept only
            // if both From and To have values and the creation date falls between their dates
            // inclusive; time of day is ignored, so a ticket created late on the To day still
            // passes.
            if (TicketStatusGroupList != null && _clonedTicketMonitor.TicketStatusGroup != null)
            {
                if (_clonedTicketMonitor.TicketStatusGroup != TicketStatusGroupList.FirstOrDefault(x => x.ID == "3"))
                    tickets = new FoxBindingList<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket>(tickets.Where(tk => (_clonedTicketMonitor.From.HasValue && _clonedTicketMonitor.To.HasValue && tk.CreationDate.Date >= _clonedTicketMonitor.From.Value.Date && tk.CreationDate.Date <= _clonedTicketMonitor.To.Value.Date)));
            }

            // Built from the live TicketMonitor dates, not the snapshot. Example: filter F gives
            // "F;From;To" and an empty filter gives ";From;To".
            Query = string.IsNullOrEmpty(sbFilter.ToString()) ? ";" + TicketMonitor.From + ";" + TicketMonitor.To : sbFilter + ";" + TicketMonitor.From + ";" + TicketMonitor.To;
            foreach (var ticket in tickets)
            {
                ticket.Tag = Query;
            }

            return tickets;
        }

        /// <summary>
        /// Collapsing and re-expanding the selected master rebuilds its detail rows; nothing
        /// happens while its details are closed.
        /// </summary>
        private void DismissSubTicketFromTicketsList()
        {
            if (MasterSelectedTicket != null && View.SalesTicketMonitoringGrid.AreDetailsExpanded(MasterSelectedTicket))
            {
                View.SalesTicketMonitoringGrid.CollapseDetails(MasterSelectedTicket);
                View.SalesTicketMonitoringGrid.ExpandDetails(MasterSelectedTicket);
            }
        }

        #region Commands DoWork Handlers

        /// <summary>
        /// Runs on the worker thread; a ReplyCode of "0" shows the localized deleted message, any
        /// other reply shows the service's ReplyMessage, and a null ticket does nothing. Messages
        /// go through _dispatcher because the worker cannot touch the UI.
        /// </summary>
        private void DeleteTicket(object sender, DoWorkEventArgs e)
        {
            VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket ticket = e.Argument as VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket;
            if (ticket != null)
            {
                TradingReponse response = _institutionService.DeleteTicket(ticket.TicketNumber);
                if (response.ReplyCode != null && response.ReplyCode.Equals("0"))
                {
                    _dispatcher.BeginInvoke(new Action(() => {
                        CustomMessageBox.ShowMessage(
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "deleting", new CultureInfo("ar")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "deleting", new CultureInfo("en")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ticketdeleted"),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ticketdeleted"),
                            MessageBoxButton.OK, View, true);
                    }));
                }
                else
                {
                    _dispatcher.BeginInvoke(new Action(() => {
                        CustomMessageBox.ShowMessage(
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "deleting", new CultureInfo("ar")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "deleting", new CultureInfo("en")),
                            response.ReplyMessage, response.ReplyMessage, MessageBoxButton.OK, View, true);
                    }));
                }
            }
        }

        /// <summary>
        /// Same reply handling as DeleteTicket, with the password from the confirmation dialog.
        /// </summary>
        private void CancelTicket(object sender, DoWorkEventArgs e)
        {
            VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket ticket = e.Argument as VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket;

            if (ticket != null)
            {
                TradingReponse response = _institutionService.CancelTicket(ticket.TicketNumber, _password);
                if (response.ReplyCode != null && response.ReplyCode.Equals("0"))
                {
                    _dispatcher.BeginInvoke(new Action(() =>
                    {
                        CustomMessageBox.ShowMessage(
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "canceling", new CultureInfo("ar")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "canceling", new CultureInfo("en")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ticketcanceled"),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ticketcanceled"),
                            MessageBoxButton.OK, View, true);
                    }));
                }
                else
                {
                    _dispatcher.BeginInvoke(new Action(() => {
                        CustomMessageBox.ShowMessage(
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "canceling", new CultureInfo("ar")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "canceling", new CultureInfo("en")),
                            response.ReplyMessage, response.ReplyMessage, MessageBoxButton.OK, View, true);
                    }));
                }
            }
        }

        /// <summary>
        /// Same reply handling as DeleteTicket with the close resources; no password is sent.
        /// </summary>
        private void CloseTicket(object sender, DoWorkEventArgs e)
        {
            VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket ticket = e.Argument as VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket;

            if (ticket != null)
            {
                TradingReponse response = _institutionService.CloseTicket(ticket.TicketNumber);
                if (response.ReplyCode != null && response.ReplyCode.Equals("0"))
                {
                    _dispatcher.BeginInvoke(new Action(() => {
                        CustomMessageBox.ShowMessage(
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "closing", new CultureInfo("ar")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "closing", new CultureInfo("en")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ticketclosed"),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ticketclosed"),
                            MessageBoxButton.OK, View, true);
                    }));
                }
                else
                {
                    _dispatcher.BeginInvoke(new Action(() => {
                        CustomMessageBox.ShowMessage(
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "closing", new CultureInfo("ar")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "closing", new CultureInfo("en")),
                            response.ReplyMessage, response.ReplyMessage, MessageBoxButton.OK, View, true);
                    }));
                }
            }
        }

        /// <summary>
        /// Activation and suspension are tested separately, so a ticket reporting both flags gets
        /// both calls in that order; suspension sends the password.
        /// </summary>
        private void ActivateSuspendTicket(object sender, DoWorkEventArgs e)
        {
            VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket ticket = e.Argument as VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket;

            if (ticket != null && ticket.HasActivateAction)
            {
                TradingReponse response = _institutionService.ActivateTicket(ticket.TicketNumber);
                if (response.ReplyCode != null && response.ReplyCode.Equals("0"))
                {
                    _dispatcher.BeginInvoke(new Action(() => {
                        CustomMessageBox.ShowMessage(
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "activating", new CultureInfo("ar")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "activating", new CultureInfo("en")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ticketactivated"),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ticketactivated"),
                            MessageBoxButton.OK, View, true);
                    }));
                }
                else
                {
                    _dispatcher.BeginInvoke(new Action(() =>
                    {
                        CustomMessageBox.ShowMessage(
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "activating", new CultureInfo("ar")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "activating", new CultureInfo("en")),
                            response.ReplyMessage, response.ReplyMessage, MessageBoxButton.OK, View, true);
                    }));
                }
            }

            if (ticket != null && ticket.HasSuspendAction)
            {
                TradingReponse response = _institutionService.SuspendTicket(ticket.TicketNumber, _password);
                if (response.ReplyCode != null && response.ReplyCode.Equals("0"))
                {
                    _dispatcher.BeginInvoke(new Action(() => {
                        CustomMessageBox.ShowMessage(
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "suspending", new CultureInfo("ar")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "suspending", new CultureInfo("en")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ticketsuspended"),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ticketsuspended"),
                            MessageBoxButton.OK, View, true);
                    }));
                }
                else
                {
                    _dispatcher.BeginInvoke(new Action(() => {
                        CustomMessageBox.ShowMessage(
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "suspending", new CultureInfo("ar")),
                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "suspending", new CultureInfo("en")),
                            response.ReplyMessage, response.ReplyMessage, MessageBoxButton.OK, View, true);
                    }));
               }
            }
        }
        #endregion

        #endregion

        #region private event handlers

        /// <summary>
        /// A change of side makes the order type list reload, which also resets DefaultOrderType to
        /// its "all" entry.
        /// </summary>
        void _ticketMonitor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TicketSide")
            {
                OnPropertyChanged("OrderTypes");
            }
        }

        #endregion

        #region overrides

        /// <summary>
        /// Compares grid layout, both expanders, font, font size and both colors with a saved
        /// state; search criteria are not compared. SettingVisibility is checked only when present,
        /// and a font not found among system fonts is not compared. Any exception, including a
        /// missing required key, is logged and counts as the same state.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                object currentObject = VeltaLor.Infrastructure.Persistence.Helpers.XceedGridHelper.SaveXceedGridSettings(View.SalesTicketMonitoringGrid);
                object oldObject = stateObjetct["gridState"];
                if (!VeltaLor.Infrastructure.Persistence.Helpers.XceedGridHelper.XceedGridSettingsEquals(currentObject, oldObject))
                    return false;

                bool oldFilterVisibility = (bool)stateObjetct["FilterExpanderVisibility"];
                bool currentFilterVisibility = View.filter_expander.IsExpanded;
                if (oldFilterVisibility != currentFilterVisibility) return false;

                if (stateObjetct.ContainsKey("SettingVisibility"))
                {
                    bool oldSettingVisibility = (bool)stateObjetct["SettingVisibility"];
                    bool currentSettingVisibility = View.settingexpander.IsExpanded;
                    if (oldSettingVisibility != currentSettingVisibility) return false;
                }

                FontFamily oldFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                if (oldFont != null && !oldFont.Equals(SelectedFont))
                    return false;

                if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
                    return false;

                ColorInfo oldColor = (ColorInfo)stateObjetct["buyColor"];
                ColorInfo newColor = new ColorInfo(BuyColor);

                if (!oldColor.Equals(newColor))
                    return false;

                ColorInfo oldSellColor = (ColorInfo)stateObjetct["sellColor"];
                ColorInfo newSellColor = new ColorInfo(SellColor);

                if (!oldSellColor.Equals(newSellColor))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return true;
            }
        }

        /// <summary>
        /// Clearing Tickets notifies bindings, and unsubscribing the token stops the aggregator
        /// from calling UpdateTickets after the view is gone.
        /// </summary>
        public override void ViewClosing()
        {
            base.ViewClosing();
            Tickets = null;
            TicketMonitor.PropertyChanged -= _ticketMonitor_PropertyChanged;
            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<global::InstititionalTradingInfrastructure.Events.TicketsRetrievedEvent>().Unsubscribe(_ticketsUpdateEventToken);
        }

        public override string DisplayName
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "salesticketmonitoring");
            }
        }

        /// <summary>
        /// Stores the metadata in _viewMetaData and returns an empty string when there is none,
        /// whereas ViewID returns null.
        /// </summary>
        public string GetViewId()
        {
            _viewMetaData = (ViewMetaData)View.GetValue(VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
            if (_viewMetaData == null)
                return string.Empty;

            return _viewMetaData.ID;
        }

        /// <summary>
        /// Writes layout keys plus one ID per search criterion, null when unset; the key names must
        /// match PopulateStateObject and IsSameState. Any exception is logged and yields null.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                Dictionary<string, object> stateObject = new Dictionary<string, object>
                 {
                    {"FilterExpanderVisibility", View.filter_expander.IsExpanded},
                    {"SettingVisibility", View.settingexpander.IsExpanded},
                    {"gridState", VeltaLor.Infrastructure.Persistence.Helpers.XceedGridHelper.SaveXceedGridSettings(View.SalesTicketMonitoringGrid)},
                    {"SelectedFont",SelectedFont != null ? SelectedFont.ToString() : ""},
                    {"SelectedFontSize",SelectedFontSize},
                    {"buyColor",new ColorInfo(BuyColor)},
                    {"sellColor",new ColorInfo(SellColor)},
                    {"SelectedLinkContext", SelectedLinkContext}
                 };

                //Search Criteria
                if (SelectedClient != null)
                    stateObject.Add("SelectedClientID", SelectedClient.ID);
                else
                    stateObject.Add("SelectedClientID", null);

                if (TicketMonitor.Market != null)
                    stateObject.Add("SelectedMarketID", TicketMonitor.Market.ID);
                else
                    stateObject.Add("SelectedMarketID", null);

                if (TicketMonitor.TicketStatus != null)
                    stateObject.Add("SelectedTicketStatusID", TicketMonitor.TicketStatus.ID);
                else
                    stateObject.Add("SelectedTicketStatusID", null);

                if (TicketMonitor.TicketSide != null)
                    stateObject.Add("SelectedTicketSideID", TicketMonitor.TicketSide.ID);
                else
                    stateObject.Add("SelectedTicketSideID", null);

                if (TicketNumber != null)
                    stateObject.Add("SelectedTicketNumber", TicketNumber);
                else
                    stateObject.Add("SelectedTicketNumber", null);

                if (TicketMonitor.Portfolio != null)
                    stateObject.Add("SelectedPortfolioID", TicketMonitor.Portfolio.ID);
                else
                    stateObject.Add("SelectedPortfolioID", null);

                if (TicketMonitor.Symbol != null)
                    stateObject.Add("SelectedSymbolID", TicketMonitor.Symbol.ID);
                else
                    stateObject.Add("SelectedSymbolID", null);

                if (TicketMonitor.DefaultOrderType != null)
                    stateObject.Add("SelectedDefaultOrderTypeID", TicketMonitor.DefaultOrderType.ID);
                else
                    stateObject.Add("SelectedDefaultOrderTypeID", null);

                if (TicketMonitor.Broker != null)
                    stateObject.Add("SelectedBrokerID", TicketMonitor.Broker.ID);
                else
                    stateObject.Add("SelectedBrokerID", null);

                if (TicketMonitor.Creator != null)
                    stateObject.Add("SelectedCreatorID", TicketMonitor.Creator.ID);
                else
                    stateObject.Add("SelectedCreatorID", null);

                return stateObject;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Restores layout in every mode, then either resets and searches (RestorePersistentView)
        /// or restores the criteria by ID (LinkingGroupChange, WeakOpen). Any exception is logged
        /// and the remaining steps are skipped.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    object oldObject = stateObjetct["gridState"];
                    VeltaLor.Infrastructure.Persistence.Helpers.XceedGridHelper.LoadXceedGridSettings(View.SalesTicketMonitoringGrid, oldObject);

                    if (stateObjetct.ContainsKey("FilterExpanderVisibility"))
                        View.filter_expander.IsExpanded = (bool)stateObjetct["FilterExpanderVisibility"];

                    if (stateObjetct.ContainsKey("SettingVisibility"))
                        View.settingexpander.IsExpanded = (bool)stateObjetct["SettingVisibility"];

                    // SingleOrDefault yields null when the saved font is not installed, so
                    // SelectedFont can become null.
                    if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                        this.SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                    this.SelectedFontSize = (double)stateObjetct["SelectedFontSize"];
                    OnPropertyChanged("SelectedFont");
                    OnPropertyChanged("SelectedFontSize");

                    // The link context is restored only when the linking group changes.
                    if (populateStateMode == PopulateStateMode.LinkingGroupChange)
                        if (stateObjetct.ContainsKey("SelectedLinkContext"))
                        {
                            SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                            _linkingManager.NotifyLinkContextChange(this);
                        }


                    ColorInfo buyColor = (ColorInfo)stateObjetct["buyColor"];
                    ColorInfo sellColor = (ColorInfo)stateObjetct["sellColor"];

                    // A stored value that cannot be cast back to a Color falls back to the
                    // resource defaults.
                    try
                    {
                        BuyColor = (System.Windows.Media.Color)buyColor;
                        SellColor = (System.Windows.Media.Color)sellColor;
                    }
                    catch
                    {
                        InitializeScreenColors();
                    }

                    if (populateStateMode == PopulateStateMode.RestorePersistentView)
                        _resetCommand.Execute(null);
                    else if (populateStateMode == PopulateStateMode.LinkingGroupChange || populateStateMode == PopulateStateMode.WeakOpen)
                    {
                        // Setting the client starts an asynchronous portfolio load, which is why
                        // the portfolio ID is parked further down.
                        string selectedClientId = stateObjetct["SelectedClientID"] as string;
                        SelectedClient = ClientList.FirstOrDefault(c => c.ID == selectedClientId);

                        string selectedMarketId = stateObjetct["SelectedMarketID"] as string;
                        // Reading AllMarkets resets the market first, so this assignment has to
                        // follow it.
                        if (AllMarkets != null)
                            TicketMonitor.Market = AllMarkets.FirstOrDefault(m => m.ID == selectedMarketId);

                        string selectedTicketStatusId = stateObjetct["SelectedTicketStatusID"] as string;
                        if (TicketStatusList != null)
                            TicketMonitor.TicketStatus = TicketStatusList.FirstOrDefault(s => s.ID == selectedTicketStatusId);

                        string selectedTicketSideId = stateObjetct["SelectedTicketSideID"] as string;
                        if (TicketSides != null)
                            TicketMonitor.TicketSide = TicketSides.FirstOrDefault(s => s.ID == selectedTicketSideId);

                        // The TicketNumber setter raises validation through the indexer, which may
                        // disable search.
                        TicketNumber = stateObjetct["SelectedTicketNumber"] as string;

                        // Portfolios may still belong to the previous client here;
                        // UpdateClientDataWorkerCompleted applies the parked ID once the load
                        // ends.
                        SelectedPortfolioID = stateObjetct["SelectedPortfolioID"] as string;
                        if (Portfolios != null)
                            TicketMonitor.Portfolio = Portfolios.FirstOrDefault(p => p.ID == SelectedPortfolioID);

                        string selectedSymbolId = stateObjetct["SelectedSymbolID"] as string;
                        if (Symbols != null)
                            TicketMonitor.Symbol = Symbols.FirstOrDefault(s => s.ID == selectedSymbolId);

                        string selectedDefaultOrderTypeId = stateObjetct["SelectedDefaultOrderTypeID"] as string;
                        // Reading OrderTypes resets DefaultOrderType, so the restored value is
                        // assigned afterwards.
                        if (OrderTypes != null)
                            TicketMonitor.DefaultOrderType = OrderTypes.FirstOrDefault(o => o.ID == selectedDefaultOrderTypeId);

                        string selectedBrokerId = stateObjetct["SelectedBrokerID"] as string;
                        if (BrokerList != null)
                            TicketMonitor.Broker = (VeltaLor.FoxX.TradingLookupsInfrastructure.Models.Broker)BrokerList.FirstOrDefault(o => o.ID == selectedBrokerId);

                        string selectedCreatorId = stateObjetct["SelectedCreatorID"] as string;
                        // Creator is resolved from the same broker list as Broker.
                        if (BrokerList != null)
                            TicketMonitor.Creator = (VeltaLor.FoxX.TradingLookupsInfrastructure.Models.Broker)BrokerList.FirstOrDefault(o => o.ID == selectedCreatorId);

                        // The snapshot affects the status "9" removal and the date window in later
                        // merges; the predicate still comes from _lastFilter.
                        _clonedTicketMonitor = (VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.TicketMonitor)this.TicketMonitor.Clone();

                        // Removes sub tickets shown under a listed master, as SearchTickets does.
                        foreach (var item in this.Tickets.Where(tk => (!tk.IsMasterTicket && this.Tickets.Contains(tk.MasterTicket))).ToList())
                        {
                            this.Tickets.Remove(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Null when there is no view or no metadata attached to it.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    var viewMetaData = View.GetValue(VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData != null)
                        return (viewMetaData as ViewMetaData).ID;
                }
                return null;
            }
        }

        /// <summary>
        /// Reapplies the resource default colors after a theme change, replacing custom colors.
        /// </summary>
        public override void ApplicationThemeChangedEventHandler(object obj)
        {
            base.ApplicationThemeChangedEventHandler(obj);
            InitializeScreenColors();
        }

        /// <summary>
        /// Each combo is rebound to a freshly localized list and its previous index is restored.
        /// The symbol is fetched again by ID and market, and the grid rows are refit to the new
        /// text.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("SelectedFont");
            OnPropertyChanged("SelectedFontSize");

            GroupHeader = Header;


            string selectedSymbolId = TicketMonitor.Symbol != null ? TicketMonitor.Symbol.ID : null;
            string marketId = TicketMonitor.Symbol != null ? TicketMonitor.Symbol.MarketID : null;

            // Rebinding reads AllMarkets, which resets the market; restoring the index puts the
            // previous choice back.
            var selectedIndex = View.MarketCombo.SelectedIndex;
            View.MarketCombo.ItemsSource = null;
            View.MarketCombo.ItemsSource = AllMarkets;
            View.MarketCombo.SelectedIndex = selectedIndex;

            selectedIndex = View.PortfolioCombo.SelectedIndex;
            View.PortfolioCombo.ItemsSource = null;
            View.PortfolioCombo.ItemsSource = Portfolios;
            View.PortfolioCombo.SelectedIndex = selectedIndex;

            selectedIndex = View.comboOrderType.SelectedIndex;
            View.comboOrderType.ItemsSource = null;
            View.comboOrderType.ItemsSource = OrderTypes;
            View.comboOrderType.SelectedIndex = selectedIndex;

            selectedIndex = View.comboTicketStatus.SelectedIndex;
            View.comboTicketStatus.ItemsSource = null;
            View.comboTicketStatus.ItemsSource = TicketStatusList;
            View.comboTicketStatus.SelectedIndex = selectedIndex;

            selectedIndex = View.comboTicketSide.SelectedIndex;
            View.comboTicketSide.ItemsSource = null;
            View.comboTicketSide.ItemsSource = TicketSides;
            View.comboTicketSide.SelectedIndex = selectedIndex;


            if (selectedSymbolId != null && marketId != null && _marketStructureService.TradingSymbols != null)
                TicketMonitor.Symbol = _marketStructureService.GetSymbol(selectedSymbolId, marketId);

            OnPropertyChanged("TicketMonitor");

            if (View != null)
                View.SalesTicketMonitoringGrid.RowAutoFit();
        }

        #endregion

        #region IDataErrorInfo members

        /// <summary>
        /// For TicketNumber, a non-empty value that int.TryParse rejects disables search and
        /// returns the localized error; any other value re-enables it. Example: "12a" and
        /// "99999999999", which exceeds int, both disable search, while "" enables it. Other
        /// property names leave the flag unchanged and return null.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string message = null;
                if (propertyName == "TicketNumber")
                    _searchEnabling = true;

                int value;
                if (propertyName == "TicketNumber" && !string.IsNullOrEmpty(TicketNumber) && !int.TryParse(TicketNumber, out value))
                {
                    _searchEnabling = false;
                    _searchCommand.RaiseCanExecuteChanged();

                    message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Please_enter_a_valid_TicketNumber");
                }

                _searchCommand.RaiseCanExecuteChanged();
                return message;
            }
        }

        /// <summary>
        /// Always evaluates the indexer with null, which returns null and refreshes the search
        /// command's enablement.
        /// </summary>
        public string Error
        {
            get { return this[null]; }
        }

        #endregion

        #region ILinkable
        /// <summary>
        /// Only tickets are published to linked views.
        /// </summary>
        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return new BindingList<LinkIdentifiers> { LinkIdentifiers.Ticket };
        }

        /// <summary>
        /// Incoming linked objects are ignored; this view only publishes.
        /// </summary>
        public BaseModel LinkingObject
        {
            set
            {
            }
        }

        /// <summary>
        /// Returns SelectedTicket for any requested type as long as its summary can be viewed,
        /// otherwise null.
        /// </summary>
        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            if (SelectedTicket == null || !SelectedTicket.CanViewTicketSummary)
                return null;

            return SelectedTicket;
        }

        #endregion

        /// <summary>
        /// Checked selects the group with ID "3" and the status with ID "3" named "Outstanding",
        /// with From at DateTime.MinValue and To at now; unchecked selects the first group and
        /// status and sets both dates to now. TicketStatusGroupList must already be filled by a
        /// read of TicketStatusList.
        /// </summary>
        public void ChkOutstandingOrdersClickedHandler()
        {
            if (TicketMonitor != null)
            {
                if (TicketMonitor.IsCheckedOustanding)
                {
                    TicketMonitor.TicketStatusGroup = TicketStatusGroupList.FirstOrDefault(x => x.ID == "3");
                    TicketMonitor.TicketStatus = TicketStatusList.FirstOrDefault(x => x.ID == "3" && x.Name.Equals("Outstanding"));
                    TicketMonitor.From = DateTime.MinValue;
                    TicketMonitor.To = DateTime.Now;
                }
                else
                {
                    TicketMonitor.TicketStatusGroup = TicketStatusGroupList.FirstOrDefault();
                    TicketMonitor.TicketStatus = TicketStatusList.FirstOrDefault();
                    TicketMonitor.From = DateTime.Now;
                    TicketMonitor.To = DateTime.Now;

                }
            }
            OnPropertyChanged("OutstandingVisibility");
        }

        /// <summary>
        /// Explicit implementation forwarding to the inherited SelectedLinkContext.
        /// </summary>
        LinkContext ILinkable.SelectedLinkContext
        {
            get { return SelectedLinkContext; }
            set { SelectedLinkContext = value; }
        }
    }
}

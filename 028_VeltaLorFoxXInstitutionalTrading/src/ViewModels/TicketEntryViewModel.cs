using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using Infralution.Localization.Wpf;
using InstititionalTradingInfrastructure.Constans;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.InstititionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingModule.Views;
using VeltaLor.FoxX.InstitutionalTradingModule.Views.SubTicketsModificationGrid;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels.SubTicketsModificationGrid;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModels {
	public class TicketEntryViewModel : SavableViewModel<Dictionary<string, object>>, IDataErrorInfo {
		/// <summary>
		/// The dispatcher of the thread that created this view model.
		/// </summary>
		private Dispatcher _dispatcher;
		private IUnityContainer _container;
		private readonly ColorInfo _buyColor = new ColorInfo ();
		private readonly ColorInfo _sellColor = new ColorInfo ();
		private readonly BackgroundWorker _createTicketBackgroundWorker = new BackgroundWorker {WorkerSupportsCancellation = true};
		private readonly BackgroundWorker _modifyTicketBackgroundWorker = new BackgroundWorker {WorkerSupportsCancellation = true};
		private readonly BackgroundWorker _approveTicketBackgroundWorker = new BackgroundWorker {WorkerSupportsCancellation = true};
		private readonly BackgroundWorker _rejectTicketBackgroundWorker = new BackgroundWorker {WorkerSupportsCancellation = true};
		private LocalizationService _localizationService;
		private readonly ITradingService _tradingService;
		private IMarketStructure _marketStructureService;
		private readonly SolidColorBrush _viewBackground = new SolidColorBrush ();
		private bool _showSuccessMessage = true;
		private ViewMetaData _viewMetaData;
		private BindingList<OrderType> _filteredOrderTypes = new BindingList<OrderType> ();
		private ILookupsService _tradingLookupsService;
		private IInstitutionService _institutionService;
		private ILogInStateManagerService _logInStateManagerService;
		private readonly IWindowsManagerService _windowsManagerService;
		private DelegateCommand<Ticket> _proceedCommand;
		private DelegateCommand<Ticket> _clearCommand;
		private DelegateCommand<Ticket> _approveTicketCommand;
		private DelegateCommand<Ticket> _rejectTicketCommand;
		private DelegateCommand<Ticket> _addSubTicketCommand;
		private bool _issInputsValid = true;
		private SubTicketModificationGridView _subTicketModificationGridView;
		private SubTicketsModificationGridViewModel _subTicketsGridViewModel;
		private string _warningConfirmationCode;
		private string _warningConfirmationMessage;
		private TicketEntryView _view;
		private const string InstitutionalTradingModuleResourceName = "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources";
		#region Constructor
		public TicketEntryViewModel (
			IUnityContainer container,
			ITradingService tradingService,
			IMarketStructure marketStructureService,
			ILookupsService lookupsService,
			IInstitutionService institutionService,
			ILogInStateManagerService logInStateManagerService,
			IWindowsManagerService windowsManagerService,
			LocalizationService localizationService) {
			_dispatcher = Dispatcher.CurrentDispatcher;
			LogicalRegion = LogicalRegion.RightRegion;
			PreferdWidth = 720;
			_container = container;
			_institutionService = institutionService;
			_logInStateManagerService = logInStateManagerService;
			_tradingService = tradingService;
			_tradingLookupsService = lookupsService;
			_marketStructureService = marketStructureService;
			_windowsManagerService = windowsManagerService;
			LocalizationService = localizationService;

			_proceedCommand = new DelegateCommand<Ticket> (ExecuteProceedCommand, CanExecuteProceedCommand);
			_clearCommand = new DelegateCommand<Ticket> (ExecuteClearCommand, CanExecuteClearCommand);
			_approveTicketCommand = new DelegateCommand<Ticket> (ExecuteApproveCommand, CanExecuteApproveCommand);
			_rejectTicketCommand = new DelegateCommand<Ticket> (ExecuteRejectCommand, CanExecuteRejectCommand);
			_addSubTicketCommand = new DelegateCommand<Ticket> (ExecuteAddSubTicket, CanExecuteAddSubTicket);

			_createTicketBackgroundWorker.DoWork += CreateTicketAsync;
			_createTicketBackgroundWorker.RunWorkerCompleted += (o, args) => {
				View.EndBusyTask ();
				if (args.Error != null) ShowWorkerError ("ticketcreation", args.Error);
			};
			_modifyTicketBackgroundWorker.DoWork += ModifyTicketAsync;
			_modifyTicketBackgroundWorker.RunWorkerCompleted += (o, args) => {
				View.EndBusyTask ();
				if (args.Error != null) ShowWorkerError ("ticketmodification", args.Error);
			};
			_approveTicketBackgroundWorker.DoWork += ApproveTicketAsync;
			_approveTicketBackgroundWorker.RunWorkerCompleted += ApproveTicketBackgroundWorkerRunWorkerCompleted;
			_rejectTicketBackgroundWorker.DoWork += RejectTicketAsync;
			_rejectTicketBackgroundWorker.RunWorkerCompleted += RejectTicketBackgroundWorkerRunWorkerCompleted;

			InitializeScreenColors ();

		}
		#endregion


		#region Localization
		/// <summary>
		/// Gets or sets the trading lookups service.
		/// </summary>
		/// <value>
		/// The trading lookups service.
		/// </value>
		public ILookupsService TradingLookupsService {
			get { return _tradingLookupsService; }
			set { _tradingLookupsService = value; }
		}

		/// <summary>
		/// Gets or sets the localization service.
		/// </summary>
		/// <value>
		/// The localization service.
		/// </value>
		public LocalizationService LocalizationService {
			get { return _localizationService; }
			set { _localizationService = value; }
		}
		#endregion

		#region SubTickets
		/// <summary>
		/// Gets the add sub ticket command.
		/// </summary>
		/// <value>
		/// The add sub ticket command.
		/// </value>
		public ICommand AddSubTicketCommand {
			get { return _addSubTicketCommand; }
		}

		private long? _subTicketQuantity;
		/// <summary>
		/// Gets or sets the quantity.
		/// </summary>
		/// <value>
		/// The quantity.
		/// </value>
		public Int64? SubTicketQuantity {
			get { return _subTicketQuantity; }
			set {
				_subTicketQuantity = value;

				if (TicketQuantity > 0) {
					try {
						decimal? subTicketPercentage;
						subTicketPercentage = ((decimal)(value ?? 0) * 100) / (decimal?)TicketQuantity;
						if (SubTicketPercentage != subTicketPercentage)
							SubTicketPercentage = subTicketPercentage;
					} catch (Exception exception) {
						InfrastructureFacade.Instance.HandleException (exception);
					}
				}
				_addSubTicketCommand.RaiseCanExecuteChanged ();
				OnPropertyChanged ("SubTicketQuantity");
			}
		}

		private decimal? _subTicketPercentage;
		/// <summary>
		/// Gets or sets the quantity percentage.
		/// </summary>
		/// <value>
		/// The quantity percentage.
		/// </value>
		public decimal? SubTicketPercentage {
			get { return _subTicketPercentage; }
			set {
				if (TicketQuantity > 0) {
					try {
						if ((value ?? 0) <= 100 && (value ?? 0) >= 0) {
							_subTicketPercentage = value;

							long c = (long)decimal.Round((decimal)TicketQuantity.Value / 100 * (value ?? 0), 10);
							if (SubTicketQuantity != c)
								SubTicketQuantity = c;
						}
					} catch (Exception exception) {
						InfrastructureFacade.Instance.HandleException (exception);
					}
				}
				OnPropertyChanged ("SubTicketPercentage");
			}
		}

		/// <summary>
		/// Gets the sub ticket modification grid view.
		/// </summary>
		/// <value>
		/// The sub ticket modification grid view.
		/// </value>
		public SubTicketModificationGridView SubTicketModificationGridView {
			get {
				if (_subTicketModificationGridView == null) {
					_subTicketModificationGridView = _container.Resolve<SubTicketModificationGridView> ();
					_subTicketsGridViewModel = _subTicketModificationGridView.Model as SubTicketsModificationGridViewModel;
					if (_subTicketsGridViewModel != null) {
						_subTicketsGridViewModel.MasterTicket = TicketDetails;
						_subTicketsGridViewModel.MasterTicketQuantity = TicketDetails.Quantity;
						_subTicketsGridViewModel.TotalsVisibility = Visibility.Visible;
						_subTicketsGridViewModel.CanShowActions = true;
						SubTicketsDetails = _subTicketsGridViewModel.SubTicketsDetails;
						SubTicketsDetails.ListChanged += SubTicketsDetailsListChanged;
					}
				}
				return _subTicketModificationGridView;
			}
		}

		public bool CanShowModificationGridActions {
			get { return _subTicketsGridViewModel.CanShowActions; }
			set { _subTicketsGridViewModel.CanShowActions = value; }
		}

		/// <summary>
		/// Gets the total clients percentage.
		/// </summary>
		public decimal? TotalSubTicketsPercentage {
			get { return _subTicketsGridViewModel == null ? 0 : _subTicketsGridViewModel.TotalClientsPercent; }
		}

		private void SubTicketsDetailsListChanged (object sender, ListChangedEventArgs e) {
			TicketDetails.SubTicketDetails = SubTicketsDetails;

			if (_subTicketsGridViewModel != null) {
				_subTicketsGridViewModel.CalculateTotals ();
			}
			_addSubTicketCommand.RaiseCanExecuteChanged ();
			_proceedCommand.RaiseCanExecuteChanged ();
			OnPropertyChanged ("ExceedTicketQuantityVisibility");
		}

		/// <summary>
		/// Gets or sets the sub tickets details.
		/// </summary>
		/// <value>
		/// The sub tickets details.
		/// </value>
		public BindingList<SubTicketModification> SubTicketsDetails { get; set; }

		#endregion

		#region inner properties

		/// <summary>
		/// Gets or sets the buy color.
		/// </summary>
		/// <value>
		/// The buy color.
		/// </value>
		public Color BuyColor {
			get => (Color)_buyColor;
			set {
				_buyColor.FromColor (value);
				OnPropertyChanged ("ViewBackground");
			}
		}
		/// <summary>
		/// Gets or sets the sell color.
		/// </summary>
		/// <value>
		/// The sell color.
		/// </value>
		public Color SellColor {
			get => (Color)_sellColor;
			set {
				_sellColor.FromColor (value);
				OnPropertyChanged ("ViewBackground");
			}
		}

		private TicketEntrySettingsModel _settingsModel;
		/// <summary>
		/// Gets or sets the settings model.
		/// </summary>
		/// <value>The settings model.</value>
		public TicketEntrySettingsModel SettingsModel {
			get { return _settingsModel; }
			set {
				_settingsModel = value;
				ApplyOrderSideDefaultValue ();
				ShowSuccessMessage = value.ShowMessageSuccess;
				OnPropertyChanged ("ViewBackground");
			}
		}

		/// <summary>
		/// Gets the view background.
		/// </summary>
		/// <value>The view background.</value>
		public SolidColorBrush ViewBackground {
			get {
				if (SelectedOrderSide != null) _viewBackground.Color = (SelectedOrderSide.IsSell) ? SellColor : BuyColor;
				return _viewBackground;
			}
		}

		private ScreenMode _screenMode;
		/// <summary>
		/// Gets or sets the screen mode.
		/// </summary>
		/// <value>The screen mode.</value>
		public ScreenMode ScreenMode {
			get {
				if (_screenMode == ScreenMode.UNKNOW) {
					return ScreenMode = ScreenMode.CREATE;
				}
				return _screenMode;
			}
			set {
				_screenMode = value;
				OnPropertyChanged ("");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show success message].
		/// </summary>
		/// <value><c>true</c> if [show success message]; otherwise, <c>false</c>.</value>
		public bool ShowSuccessMessage {
			get { return _showSuccessMessage; }
			set {
				_showSuccessMessage = value;
				OnPropertyChanged ("ShowSuccessMessage");
			}
		}

		private string _currentModeName;
		/// <summary>
		/// Gets the name of the current mode.
		/// </summary>
		/// <value>The name of the current mode.</value>
		public string CurrentModeName {
			get {
				if (ScreenMode == ScreenMode.CREATE) {
					return _currentModeName = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "submit");
				}
				if (ScreenMode == ScreenMode.MODIFY) {
					return _currentModeName = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Modify");
				}
				return _currentModeName;
			}
		}

		private ScreenTicketType _screenTicketType;
		/// <summary>
		/// Gets or sets the type of the screen ticket.
		/// </summary>
		/// <value>The type of the screen ticket.</value>
		public ScreenTicketType ScreenTicketType {
			get { return _screenTicketType; }
			set {
				_screenTicketType = value;
				OnPropertyChanged ("");
				LoadDefaultValues ();
			}
		}

		/// <summary>
		/// Gets the name of the screen ticket type.
		/// </summary>
		/// <value>The name of the screen ticket type.</value>
		public string ScreenTicketTypeName {
			get {
				return (ScreenTicketType == ScreenTicketType.MasterTicket)
					? InfrastructureFacade.Instance.Localization
						.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "masterticket")
					: InfrastructureFacade.Instance.Localization
						.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "subticket");
			}
		}

		private Ticket _ticketDetails;
		/// <summary>
		/// Gets or sets the ticket details.
		/// </summary>
		/// <value>The ticket details.</value>
		public Ticket TicketDetails {
			get {
				if (_ticketDetails == null) {
					return _ticketDetails = new Ticket ();
				}
				return _ticketDetails;
			}
			set {
				if (TicketDetails != null) {
					TicketDetails.PropertyChanged -= TicketDetails_PropertyChanged;
				}
				_ticketDetails = value;
				if (SelectedOrderSide != null) {
					SelectedOrderSide.Side = value.Side;
					FilterOrderTypes ();
				}
				if (TicketDetails != null) {
					TicketDetails.PropertyChanged += TicketDetails_PropertyChanged;
				}
				OnPropertyChanged ("TicketDetails");
				OnPropertyChanged ("SelectedSymbol");
				OnPropertyChanged ("SelectedPriceType");
				OnPropertyChanged ("IsPriceTypeEnabled");
				OnPropertyChanged ("IsPriceEnabled");
				OnPropertyChanged ("VWAPTimeEnabled");
				OnPropertyChanged ("SelectedBroker");
				OnPropertyChanged ("Quantity");
				OnPropertyChanged ("QuantityPercentage");
				OnPropertyChanged ("ViewBackground");
				OnPropertyChanged ("SelectedOwner");
				OnPropertyChanged ("SubTicketQuantity");
				OnPropertyChanged ("SubTicketPercentage");
				OnPropertyChanged ("SelectedOrderSide");
				// In case of modify prepopulate the fields with the appropriate values.
				if (ScreenMode == ScreenMode.MODIFY || ScreenMode == ScreenMode.ApproveReject) {
					View.CallLongRunningMethod (() => {
						object ret = PopulateTicketFieldsAsync (null);
						PopulateTicketFieldsAsyncCompleted (ret, null);
					});
				}
				if (ScreenMode == ScreenMode.CREATE && ScreenTicketType == ScreenTicketType.SubTicket) {
					if (_ticketDetails != null && _ticketDetails.Symbol != null) {
						_ticketDetails.VWAPEndTime = _ticketDetails.Symbol.TradingSession.EndTime;
						_ticketDetails.VWAPStartTime = DateTime.Now;
					}
				}
			}
		}

		private FoxObservableCollection<Client> _clientList;
		/// <summary>
		/// Gets or sets the list of clients.
		/// </summary>
		/// <value>The client list.</value>
		public FoxObservableCollection<Client> ClientList {
			get {
				if (SelectedOwner == null || string.IsNullOrEmpty (SelectedOwner.ID)) {
					return _tradingService.ClientsList;
				}
				return _clientList;
			}
			set {
				_clientList = value;
				OnPropertyChanged ("ClientList");
			}
		}

		private Client _selectedClient;
		/// <summary>
		/// Gets or sets the selected client.
		/// </summary>
		/// <value>The selected client.</value>
		public Client SelectedClient {
			get { return _selectedClient; }
			set { SetClient (value); }
		}

		private void SetClient (Client value) {
			_selectedClient = value;
			if (value != null) {
				var updateClientDataArgs = new { Client = _selectedClient, NeglectCache = false, UpdatePortofolioProduct = false, InstitutionalOwner = SelectedOwner };
				View.CallLongRunningMethod (() => {
					object ret = UpdateClientDataAsync (updateClientDataArgs);
					UpdateClientDataWorkerComleted (ret, null);
				});
			} else {
				TicketDetails.ClientID = null;
				Portfolio = null;
				OnPropertyChanged ("SelectedClient");
			}
		}

		private object UpdateClientDataAsync (object arg) {
			var args = Cast (new { Client = _container.Resolve<Client> (), NeglectCache = false, UpdatePortofolioProduct = false, InstitutionalOwner = SelectedOwner }, arg);
			_tradingService.UpdateClientData (args.Client, args.NeglectCache, args.UpdatePortofolioProduct, args.InstitutionalOwner != null ? args.InstitutionalOwner.ID : null);
			return args;
		}

		private void UpdateClientDataWorkerComleted (object result, Exception error) {
			View.EndBusyTask ();
			OnPropertyChanged ("SelectedClient");
			var args = Cast (new { Client = _container.Resolve<Client> (), NeglectCache = false, UpdatePortofolioProduct = false, InstitutionalOwner = SelectedOwner }, result);
			if (args != null && args.Client != null) {
				TicketDetails.Client = args.Client;
				TicketDetails.ClientID = args.Client.ID;
				if (args.Client.ActivePortfolios != null && args.Client.ActivePortfolios.Count > 0) {
					Portfolio = args.Client.ActivePortfolios.FirstOrDefault ();
				} else {
					Portfolio = null;
				}
			} else {
				TicketDetails.ClientID = null;
			}

			OnPropertyChanged ("Portfolio");
		}

		public void GetClientIdAsync (string clientId) {
			View.CallLongRunningMethod (() => {
				GetClientId (clientId);
			});
		}

		/// <summary>
		/// Loads the data of the given client and selects it.
		/// </summary>
		/// <param name="clientId">Institution's client ID.</param>
		public object GetClientId (string clientId) {
			SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService> ().GetClientData (clientId, false, SelectedOwner != null ? SelectedOwner.ID : null);
			return null;
		}

		/// <summary>
		/// Gets or sets the selected broker.
		/// </summary>
		/// <value>The selected broker.</value>
		public BaseModel SelectedBroker {
			get {
				if ((TicketDetails != null) && (TicketDetails.Broker == null)) {
					return TicketDetails.Broker = Brokers.FirstOrDefault ();
				}
				return TicketDetails.Broker;
			}
			set {
				TicketDetails.Broker = value;
				OnPropertyChanged ("SelectedBroker");
			}
		}

		/// <summary>
		/// Gets or sets the name of the selected owner.
		/// </summary>
		/// <value>The name of the selected owner.</value>
		public Bank SelectedOwner {
			get {
				if (TicketDetails.InstitutionalOwner == null) {
					return TicketDetails.InstitutionalOwner = BanksList.FirstOrDefault ();
				}
				return TicketDetails.InstitutionalOwner;
			}
			set {
				TicketDetails.InstitutionalOwner = value;
				if (value != null) {
					View.CallLongRunningMethod (() => {
						object ret = GetInstitutionalclientsAsync (value.ID);
						GetInstitutionalclientsWorkerComleted (ret, null);
					});
					if (_selectedClient != null) {
						SelectedClient = new Client { ID = SelectedClient.ID };
					}
					if (SubTicketsDetails != null && ScreenMode == ScreenMode.CREATE) {
						SubTicketsDetails.Clear ();
					}
				}
				OnPropertyChanged ("SelectedOwner");
				OnPropertyChanged ("CanEditSubTickets");
				OnPropertyChanged ("ProratedVisibility");
			}
		}

		private void GetInstitutionalclientsWorkerComleted (object result, Exception error) {
			View.EndBusyTask ();
			FoxObservableCollection<Client> newClientCollection = result as FoxObservableCollection<Client>;

			ClientList = newClientCollection ?? _tradingService.ClientsList;

			OnPropertyChanged ("ClientList");
		}

		private object GetInstitutionalclientsAsync (string arg) {
			return _tradingService.GetInstitutionalOwnerClients (arg);
		}

		/// <summary>
		/// Gets or sets the portfolio.
		/// </summary>
		/// <value>The portfolio.</value>
		public Portfolio Portfolio {
			get { return TicketDetails.Portfolio; }
			set {
				TicketDetails.Portfolio = value;
				TicketDetails.PortfolioID = value != null ? value.ID : null;
				OnPropertyChanged ("Portfolio");
			}
		}

		private ObservableCollection<Symbol> _allSymbols;
		/// <summary>
		/// Gets the name of the all symbol.
		/// </summary>
		/// <value>The name of the all symbol.</value>
		public ObservableCollection<Symbol> AllSymbols {
			get {
				return _allSymbols ??
					   (_allSymbols = new ObservableCollection<Symbol> (_marketStructureService.TradingSymbols));
			}
		}

		/// <summary>
		/// Gets or sets the order side.
		/// </summary>
		/// <value>The order side.</value>
		public IList<OrderSideModel> OrderSides {
			get {
				return new
					List<OrderSideModel> (Array.ConvertAll (_tradingLookupsService.GetLookup<OrderSideModel> ("").ToArray (), Item => (OrderSideModel)Item));
			}
		}

		/// <summary>
		/// Gets the banks list.
		/// </summary>
		/// <value>The banks list.</value>
		public List<Bank> BanksList {
			get {
				if (_tradingLookupsService.GetLookup<Bank> ("") == null) return new List<Bank> ();
				var list = new List<Bank> (Array.ConvertAll (_tradingLookupsService.GetLookup<Bank> ("").ToArray (), Item => (Bank)Item)).Where (
					x => x.BankOwnerIndex == BankOwnderIndex.InstitutionalOwner
						 && (x.Status == null || x.Status.ToUpper ().Equals ("A"))).ToList ();
				var orderedList = list.OrderBy (model => model.Name).ToList ();
				orderedList.Insert (0, new Bank {
					ID = null,
					ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "select_ar"),
					EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "select_en"),
					BankOwnerIndex = BankOwnderIndex.InstitutionalOwner
				});
				if (TicketDetails.InstitutionalOwner == null || TicketDetails.InstitutionalOwner.ID == null) ApplyInstOwnerDefaultValue ();
				return orderedList;
			}
		}

		/// <summary>
		/// Gets or sets the filtered order types.
		/// </summary>
		/// <value>The filtered order types.</value>
		public BindingList<OrderType> FilteredOrderTypes {
			get { return _filteredOrderTypes; }
			set {
				_filteredOrderTypes = value;
				OnPropertyChanged ("FilteredOrderTypes");
			}
		}

		/// <summary>
		/// Gets the priceType.
		/// </summary>
		/// <value>The priceType.</value>
		public List<PriceType> PriceTypes {
			get {
				return
					new List<PriceType> (Array.ConvertAll (_tradingLookupsService.GetLookup<PriceType> ("").ToArray (), Item => (PriceType)Item));
			}
		}

		/// <summary>
		/// Gets the brokders list.
		/// </summary>
		/// <value>The brokders list.</value>
		public List<Broker> Brokers {
			get {
				if (_tradingLookupsService.GetLookup<Broker> ("") == null) return new List<Broker> ();
				var list = new List<Broker> (Array.ConvertAll (_tradingLookupsService.GetLookup<Broker> ("").ToArray (), Item => (Broker)Item))
					.OrderBy (model => model.Name).Where (item => item.InstBroker).ToList ();
				list.Insert (0, new Broker {
					ID = null,
					ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "select_ar"),
					EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "select_en")
				});
				return list;
			}
		}

		/// <summary>
		/// Gets or sets the client ref.
		/// </summary>
		/// <value>The client ref.</value>
		public string ClientRef {
			get { return TicketDetails.ClientRef; }
			set {
				TicketDetails.ClientRef = value;
				OnPropertyChanged ("ClientRef");
			}
		}

		/// <summary>
		/// Gets or sets the selected order side.
		/// </summary>
		/// <value>
		/// The selected order side.
		/// </value>
		public OrderSideModel SelectedOrderSide {
			get { return OrderSides.FirstOrDefault (x => x.Side == TicketDetails.Side); }
			set {
				if (value != null) {
					TicketDetails.Side = value.Side;
				}
				OnPropertyChanged ("SelectedOrderSide");
				OnPropertyChanged ("ViewBackground");
				FilterOrderTypes ();
			}
		}

		/// <summary>
		/// Gets or sets the selected symbol.
		/// </summary>
		/// <value>The selected symbol.</value>
		public Symbol SelectedSymbol {
			get { return TicketDetails.Symbol; }
			set {
				TicketDetails.Symbol = value;
				if (TicketDetails.Symbol != null) {
					TicketDetails.VWAPEndTime = TicketDetails.Symbol.TradingSession.EndTime;
					TicketDetails.VWAPStartTime = DateTime.Now;
				} else {
					TicketDetails.VWAPEndTime = DateTime.MinValue;
					TicketDetails.VWAPStartTime = DateTime.MinValue;
				}

				OnPropertyChanged ("SelectedSymbol");
				OnPropertyChanged ("IsPriceTypeEnabled");
				OnPropertyChanged ("IsPriceEnabled");
				OnPropertyChanged ("VWAPTimeEnabled");
				FilterOrderTypes ();
				if ((ScreenMode == ScreenMode.CREATE) && (SelectedPriceType != null)) {
					if (value != null) {
						TicketPrice = (SelectedPriceType.ID == "1") ? (value.PriceFeedModel != null) ? value.PriceFeedModel.AveragePrice : new Decimal (.1) : new Decimal (.1);
					} else {
						TicketPrice = .1M;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the Price Type.
		/// </summary>
		/// <value>The Price Type.</value>
		public PriceType SelectedPriceType {
			get { return TicketDetails.PriceType; }
			set {
				TicketDetails.PriceType = value;
				if (TicketDetails.PriceType != null && TicketDetails.PriceType.ID == "1" && TicketDetails.Symbol != null) {
					TicketDetails.VWAPEndTime = TicketDetails.Symbol.TradingSession.EndTime;
					TicketDetails.VWAPStartTime = DateTime.Now;
				}
				OnPropertyChanged ("SelectedPriceType");
				OnPropertyChanged ("VWAPTimeEnabled");
				if ((ScreenMode == ScreenMode.CREATE) && (value != null))
					TicketPrice = (value.ID == "1" && SelectedSymbol != null && SelectedSymbol.PriceFeedModel != null) ? SelectedSymbol.PriceFeedModel.AveragePrice : new Decimal (.1);
			}
		}

		public string QuantityFieldText {
			get {
				return InfrastructureFacade.Instance.Localization.GetResourceValue<string> (
					InstitutionalTradingModuleResourceName,
					(ScreenTicketType == ScreenTicketType.SubTicket) ? "MasterQuantity" : "Quantity");
			}
		}

		/// <summary>
		/// Gets or sets the Quantity.
		/// </summary>
		/// <value>The Quantity.</value>
		public Int64? Quantity {
			get { return TicketDetails != null ? TicketDetails.Quantity : 0; }
			set {
				if (TicketDetails != null) {
					TicketDetails.Quantity = value ?? 0;
					OnPropertyChanged ("Quantity");
					if (!TicketDetails.IsMasterTicket && TicketDetails.MasterTicket.Quantity != 0) {
						try {
							decimal q = (((decimal)(value ?? 0) * 100) / (decimal)TicketDetails.MasterTicket.Quantity);
							if (QuantityPercentage != q)
								QuantityPercentage = q;
						} catch (Exception exception) {
							InfrastructureFacade.Instance.HandleException (exception);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the Quantity percentage.
		/// </summary>
		/// <value>The Quantity percentage.</value>
		public decimal? QuantityPercentage {
			get { return TicketDetails != null ? TicketDetails.QuantityPercentage : 0; }
			set {
				if (TicketDetails != null) {
					if ((value ?? 0) <= 100 && (value ?? 0) >= 0) {
						TicketDetails.QuantityPercentage = value ?? 0;
						if (!TicketDetails.IsMasterTicket) {
							try {
								long c = (long)decimal.Round((decimal)TicketDetails.MasterTicket.Quantity / 100 * (value ?? 0), 10);
								if (Quantity != c)
									Quantity = c;
							} catch (Exception exception) {
								InfrastructureFacade.Instance.HandleException (exception);
							}
						}
					}
					OnPropertyChanged ("QuantityPercentage");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Quantity Executed Qty Per Market.
		/// </summary>
		/// <value>The Quantity Executed Qty Per Market.</value>
		public decimal? ExecutedQtyPerMarket {
			get { return TicketDetails != null ? TicketDetails.ExecutedQtyPerMarket : 0; }
			set {
				if (TicketDetails != null) {
					TicketDetails.ExecutedQtyPerMarket = value ?? 0;
					OnPropertyChanged ("ExecutedQtyPerMarket");
				}
			}
		}

		/// <summary>
		/// Gets or sets the ticket Price.
		/// </summary>
		/// <value>The ticket Price.</value>
		public decimal? TicketPrice {
			get { return TicketDetails != null ? TicketDetails.Price : 0; }
			set {
				if (TicketDetails != null) {
					TicketDetails.Price = value ?? 0;
					OnPropertyChanged ("TicketPrice");
				}
			}
		}

		/// <summary>
		/// Gets or sets the ticket Quantity.
		/// </summary>
		/// <value>The ticket Quantity.</value>
		public long? TicketQuantity {
			get { return TicketDetails != null ? TicketDetails.Quantity : 0; }
			set {
				if (TicketDetails != null) {
					TicketDetails.Quantity = value ?? 0;

					if (_subTicketsGridViewModel != null) {
						_subTicketsGridViewModel.MasterTicketQuantity = value;
						foreach (SubTicketModification subTicket in _subTicketsGridViewModel.SubTicketsDetails) {
							subTicket.MasterTicketQuantity = value;
						}
					}

					OnPropertyChanged ("TicketQuantity");
					OnPropertyChanged ("CanEditSubTickets");
				}
			}
		}

		/// <summary>
		/// Gets or sets the expiry Date.
		/// </summary>
		/// <value>The expiry Date.</value>
		public DateTime ExpiryDate {
			get { return TicketDetails.ExpiryDate; }
			set {
				if (ScreenMode == ScreenMode.MODIFY) {
					TicketDetails.ExpiryDate = value;
				} else {
					TicketDetails.ExpiryDate = (value < DateTime.Now) ? DateTime.Now : value;
				}
				OnPropertyChanged ("ExpiryDate");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether[vWAP Time enabled].
		/// </summary>
		/// <value><c>true</c> if [vWAP Time enabled]; otherwise, <c>false</c>.</value>
		public bool VWAPTimeEnabled {
			get { return SelectedPriceType != null && (SelectedPriceType.ID == "1" && IsPriceTypeEnabled); }
		}

		/// <summary>
		/// Gets the grid row expiry date.
		/// </summary>
		/// <value>The grid row expiry date.</value>
		public int GridRowExpiryDate {
			get {
				if (MasterTicketVisibility == Visibility.Visible && View.ExpiryDateLabel != null) {
					View.ExpiryDateLabel.Margin = new Thickness (2);
					return 6;
				}
				if (View.ExpiryDateLabel != null) View.ExpiryDateLabel.Margin = new Thickness (5);
				return 5;
			}
		}

		/// <summary>
		/// Gets the grid column expiry date label.
		/// </summary>
		/// <value>The grid column expiry date label.</value>
		public int GridColumnExpiryDateLabel {
			get {
				if (MasterTicketVisibility == Visibility.Visible) {
					return 0;
				}
				return 2;
			}
		}

		/// <summary>
		/// Gets the grid column expiry date picker.
		/// </summary>
		/// <value>The grid column expiry date picker.</value>
		public int GridColumnExpiryDatePicker {
			get {
				if (MasterTicketVisibility == Visibility.Visible) {
					return 1;
				}
				return 3;
			}
		}
		#endregion
		#region Enable/Disable

		/// <summary>
		/// Gets or sets a value indicating whether this instance is gurantee enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is gurantee enabled; otherwise, <c>false</c>.</value>
		public bool IsGuranteeEnabled {
			get { return (ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is Ticket Side enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is Ticket Side enabled; otherwise, <c>false</c>.</value>
		public bool IsTicketSideEnabled {
			get { return !((ScreenMode == ScreenMode.CREATE) && (ScreenTicketType == ScreenTicketType.SubTicket) || ScreenMode == ScreenMode.ApproveReject || ScreenMode == ScreenMode.VIEW); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is Ticket Type enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is Ticket Type enabled; otherwise, <c>false</c>.</value>
		public bool IsTicketTypeEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is Price Type enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is Price Type enabled; otherwise, <c>false</c>.</value>
		public bool IsPriceTypeEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW && SelectedSymbol != null; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is Expiry Date selectable.
		/// </summary>
		/// <value><c>true</c> if this instance is expiry Date selectable; otherwise, <c>false</c>.</value>
		public bool IsExpiryDateEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is Symbol enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is Symbol enabled; otherwise, <c>false</c>.</value>
		public bool IsSymbolEnabled {
			get { return !((ScreenMode == ScreenMode.CREATE) && (ScreenTicketType == ScreenTicketType.SubTicket) || ScreenMode == ScreenMode.ApproveReject || ScreenMode == ScreenMode.VIEW); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is inst owner enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is inst owner enabled; otherwise, <c>false</c>.</value>
		public bool IsInstOwnerEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is Price enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is Price enabled; otherwise, <c>false</c>.</value>
		public bool IsPriceEnabled {
			get {
				return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW && TicketDetails.PriceType != null
					   && TicketDetails.PriceType.ID != "1" && SelectedSymbol != null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is Quantity enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is Quantity enabled; otherwise, <c>false</c>.</value>
		public bool IsQuantityEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is Client enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is Client enabled; otherwise, <c>false</c>.</value>
		public bool IsClientEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is Portfolio enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is Portfolio enabled; otherwise, <c>false</c>.</value>
		public bool IsPortfolioEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is sub Quantity enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is sub Quantity enabled; otherwise, <c>false</c>.</value>
		public bool CanEditSubTickets {
			get {
				return (TicketQuantity != null && TicketQuantity > 0) && (ScreenMode != ScreenMode.ApproveReject &&
				ScreenMode != ScreenMode.VIEW && SelectedOwner != null
				&& SelectedOwner.ID != null);
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance is special terms enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is special terms enabled; otherwise, <c>false</c>.</value>
		public bool IsSpecialTermsEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is client reference enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is client reference enabled; otherwise, <c>false</c>.</value>
		public bool IsClientRefEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is brokder enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is brokder enabled; otherwise, <c>false</c>.</value>
		public bool IsBrokerEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is Executed Qty Per Market visible.
		/// </summary>
		/// <value><c>true</c> if this instance is Executed Qty Per Market visible; otherwise, <c>false</c>.</value>
		public bool IsExecutedQtyPerMarketEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is client Quantity enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is client Quantity enabled; otherwise, <c>false</c>.</value>
		public bool IsQuantityPercentageEnabled {
			get { return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW; }
		}

		public bool IsSubQuantityEnabled {
			get {
				return ScreenMode != ScreenMode.ApproveReject && ScreenMode != ScreenMode.VIEW &&
				(TicketDetails.IsMasterTicket || !TicketDetails.MasterTicket.Quantity.Equals (0));
			}
		}

		/// <summary>
		/// Check if trader can reassign broker
		/// </summary>
		/// <value><c>true</c> if this instance is has action to reassing broker; otherwise, <c>false</c>.</value>
		public bool CanReassignBroker {
			get {
				if (ScreenMode == ScreenMode.MODIFY &&
									!_logInStateManagerService.HasAction (InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.REASSIGN_ACTION)) {
					return false;
				}
				return true;
			}
		}


		/// <summary>
		/// Gets or sets a value indicating whether this instance is sub Quantity visible.
		/// </summary>
		/// <value><c>true</c> if this instance is sub Quantity visible; otherwise, <c>false</c>.</value>
		public Visibility SubTicketVisibility {
			get {
				return (ScreenTicketType == ScreenTicketType.MasterTicket) ? Visibility.Collapsed : Visibility.Visible;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is client Quantity visible.
		/// </summary>
		/// <value><c>true</c> if this instance is client Quantity visible; otherwise, <c>false</c>.</value>
		public Visibility MasterTicketVisibility {
			get {
				return (ScreenTicketType == ScreenTicketType.MasterTicket) ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is prorated visible.
		/// </summary>
		/// <value><c>true</c> if this instance is prorated visible; otherwise, <c>false</c>.</value>
		public Visibility ProratedVisibility {
			get {
				return (ScreenTicketType != ScreenTicketType.MasterTicket ||
						 (SelectedOwner == null || (SelectedOwner.ID == null && (ScreenMode != ScreenMode.MODIFY))))
						 ? Visibility.Collapsed : Visibility.Visible;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the exceed ticket quantity area is visible.
		/// </summary>
		/// <value>The exceed ticket quantity visibility.</value>
		public Visibility ExceedTicketQuantityVisibility {
			get {
				return (ScreenTicketType != ScreenTicketType.MasterTicket ||
						(SelectedOwner == null || ((SelectedOwner.ID == null && (ScreenMode != ScreenMode.MODIFY))
						|| SubTicketsDetails == null || SubTicketsDetails.Count <= 0)))
						 ? Visibility.Collapsed : Visibility.Visible;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show create and modify].
		/// </summary>
		/// <value><c>true</c> if [show create and modify]; otherwise, <c>false</c>.</value>
		public Visibility CreateModifyVisibility {
			get { return (ScreenMode == ScreenMode.ApproveReject) ? Visibility.Collapsed : Visibility.Visible; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show approve and reject].
		/// </summary>
		/// <value><c>true</c> if [show approve and reject]; otherwise, <c>false</c>.</value>
		public Visibility ApproveRejectVisibility {
			get { return (ScreenMode == ScreenMode.ApproveReject) ? Visibility.Visible : Visibility.Collapsed; }
		}
		#endregion
		/// <summary>
		/// Gets or sets the view.
		/// </summary>
		/// <value>The view.</value>
		public TicketEntryView View {
			get { return _view; }
			set {
				_view = value;
				LoadDefaultValues ();
			}
		}

		/// <summary>
		/// Gets the tolerance low.
		/// </summary>
		/// <value>The tolerance low.</value>
		public decimal ToleranceLow {
			get {
				if ((SelectedSymbol != null) && (SelectedSymbol.PriceFeedModel != null) &&
					(SelectedSymbol.PriceFeedModel.TolerancePriceLow.HasValue)) {
					return SelectedSymbol.PriceFeedModel.TolerancePriceLow.Value;
				}
				return 0;
			}
		}

		/// <summary>
		/// Gets or sets the tolerance high.
		/// </summary>
		/// <value>The tolerance high.</value>
		public decimal ToleranceHigh {
			get {
				if ((SelectedSymbol != null) && (SelectedSymbol.PriceFeedModel != null) &&
					(SelectedSymbol.PriceFeedModel.TolerancePriceHigh.HasValue)) {
					return SelectedSymbol.PriceFeedModel.TolerancePriceHigh.Value;
				}
				return 0;
			}
		}
		/// <summary>
		/// Gets the proceed command.
		/// </summary>
		/// <value>The proceed command.</value>
		public ICommand ProceedCommand {
			get { return _proceedCommand; }
		}

		/// <summary>
		/// Determines whether this instance [can execute proceed command] the specified arg.
		/// </summary>
		/// <param name="arg">The arg.</param>
		/// <returns><c>true</c> if this instance [can execute proceed command] the specified arg; otherwise, <c>false</c>.</returns>
		private bool CanExecuteProceedCommand (Ticket arg) {
			const int totalPercentage = 100;
			if (ScreenMode == ScreenMode.VIEW) {
				return false;
			}
			if (_issInputsValid
				&& TicketDetails.Symbol != null
				&& ((TicketDetails.InstitutionalOwner != null && TicketDetails.InstitutionalOwner.ID != null) || (TicketDetails.Client != null && TicketDetails.ClientID != null))
				&& TicketDetails.DefaultOrderType != null &&
				TicketDetails.PriceType != null
				&& ((TicketDetails.IsMasterTicket && (!TicketDetails.ExecutedQtyPerMarket.Equals (0) || !TicketDetails.Quantity.Equals (0))) ||
					(!TicketDetails.IsMasterTicket && (!TicketDetails.Quantity.Equals (0) || !TicketDetails.QuantityPercentage.Equals (0))))
				 &&
				(SubTicketsDetails != null &&
				 (SubTicketsDetails.Count == 0 || (SubTicketsDetails.Count > 0 && ValidateSubTickets () && TotalSubTicketsPercentage == totalPercentage)) &&
					((ScreenMode == ScreenMode.CREATE) && _logInStateManagerService.HasAction (InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.CREATE_ACTION) ||
					(ScreenMode == ScreenMode.MODIFY) && _logInStateManagerService.HasAction (InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.MODIFY_ACTION)))) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Executes the proceed command.
		/// </summary>
		/// <param name="obj">The obj.</param>
		private void ExecuteProceedCommand (Ticket obj) {
			Proceed ();
			_proceedCommand.RaiseCanExecuteChanged ();
			_dispatcher.BeginInvoke (new Action (() => {
				View.btn_clr.Focus ();
			}));
		}

		/// <summary>
		/// Gets the clear command.
		/// </summary>
		/// <value>The clear command.</value>
		public ICommand ClearCommand {
			get { return _clearCommand; }
		}

		/// <summary>
		/// Determines whether this instance [can execute clear command] the specified arg.
		/// </summary>
		/// <param name="arg">The arg.</param>
		/// <returns>Always <c>true</c>.</returns>
		private bool CanExecuteClearCommand (Ticket arg) {
			return true;
		}

		/// <summary>
		/// Executes the clear command.
		/// </summary>
		/// <param name="obj">The obj.</param>
		private void ExecuteClearCommand (Ticket obj) {
			Clear ();
		}

		private bool CanExecuteAddSubTicket (object arg) {
			if (SelectedClient != null && Portfolio != null) {
				if (SubTicketQuantity.HasValue && ClientWithPortfolioExist (SelectedClient.ID, Portfolio.ID)) {
					if (SubTicketQuantity > 0 && SubTicketPercentage != null) {
						return (SubTicketPercentage > 0);
					}
				}
			}
			return false;
		}

		private bool ClientWithPortfolioExist (string clientId, string protfolioID) {
			if (SubTicketsDetails == null) return false;
			return
				 (ScreenMode == ScreenMode.MODIFY ? SubTicketsDetails.Where (tk => tk.IsTicketModifiable).ToList () : SubTicketsDetails.ToList ()).All (
					subTicket => ((subTicket.SelectedClient != null && subTicket.SelectedClient.ID != clientId) || (subTicket.Portfolio != null && subTicket.Portfolio.ID != protfolioID))
					);
		}

		private bool ValidateSubTickets () {
			const int totalPercentage = 100;
			if (SubTicketsDetails == null) return false;
			if (SubTicketsDetails.Count > 1) {
				var firstClient = SubTicketsDetails.FirstOrDefault ().SelectedClient;
				if (firstClient != null) {
					if (SubTicketsDetails.All (subTicketsDetail => subTicketsDetail.SelectedClient != null && subTicketsDetail.SelectedClient.ID.Equals (firstClient.ID))) {
						var firstPortfolio = SubTicketsDetails.FirstOrDefault ().Portfolio;
						if (firstPortfolio != null && SubTicketsDetails.All (
						subTicketsDetail => subTicketsDetail.Portfolio != null && subTicketsDetail.Portfolio.ID.Equals (firstPortfolio.ID))
					) {
							return false;
						}
					}
					return true;
				}
				return false;
			}

			// If on create screen => Ok to create plus we can create only one sub ticket.
			if (SubTicketsDetails.Count == 1 &&
				((ScreenMode == ScreenMode.CREATE) ||
				(ScreenMode == ScreenMode.MODIFY && TotalSubTicketsPercentage == totalPercentage))
				) {

				return true;
			}

			return false;
		}

		private void ExecuteAddSubTicket (object obj) {
			if (_subTicketModificationGridView != null && SelectedClient != null && Portfolio != null) {
				SubTicketsModificationGridViewModel gridModel = _subTicketModificationGridView.Model as SubTicketsModificationGridViewModel;
				if (gridModel != null) {
					gridModel.MasterTicketQuantity = TicketQuantity;
					SubTicketModification subTicket = new SubTicketModification {
						MasterTicketQuantity = TicketQuantity,
						SelectedClient = SelectedClient,
						Percentage = SubTicketPercentage,
						Portfolio = Portfolio,
						Quantity = SubTicketQuantity,
						EditControlsVisibility = Visibility.Visible
					};

					SubTicketsDetails.Add (subTicket);
					ClearEntryFields ();
				}
			}
		}

		private void ClearEntryFields () {
			SelectedClient = null;
			SubTicketPercentage = 0;
			Portfolio = null;
			SubTicketQuantity = 0;
		}
		#region ApproveTicket
		/// <summary>
		/// Gets the approve ticket command.
		/// </summary>
		/// <value>The approve ticket command.</value>
		public ICommand ApproveTicketCommand {
			get { return _approveTicketCommand; }
		}

		/// <summary>
		/// Determines whether this instance [can execute approve command] the specified argument.
		/// </summary>
		/// <param name="arg">The arg.</param>
		/// <returns><c>true</c> if this instance [can execute approve command] the specified argument; otherwise, <c>false</c>.</returns>
		private bool CanExecuteApproveCommand (Ticket arg) {
			if (TicketDetails != null && TicketDetails.Broker != null && TicketDetails.IsTicketApprovable) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Executes the approve command.
		/// </summary>
		/// <param name="obj">The obj.</param>
		private void ExecuteApproveCommand (Ticket obj) {
			ConfirmationDialog confirmation = new ConfirmationDialog {
				ConfirmationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "preapproveques") + "\n" + TicketDetails +
					InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "QuesMark")
			};
			confirmation.DialogResultCreated += HandelApproveDialogAction;
			FoxXPopup popup = new FoxXPopup (
				InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Confirmapproving", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Confirmapproving", new System.Globalization.CultureInfo ("en")), new Size (confirmation.Width, confirmation.Height), PlacementMode.Center) { FoxXPopupContent = confirmation, PlacementTarget = View };
			popup.ShowDialog ();
		}

		private void CloseTiketEntryView () {
			_windowsManagerService.RemoveViewFromWindow (View);
		}
		#endregion
		#region RejectTicket
		/// <summary>
		/// Gets the reject ticket command.
		/// </summary>
		/// <value>The reject ticket command.</value>
		public ICommand RejectTicketCommand {
			get { return _rejectTicketCommand; }
		}

		/// <summary>
		/// Determines whether this instance [can execute reject command] the specified arg.
		/// </summary>
		/// <param name="arg">The arg.</param>
		/// <returns><c>true</c> if this instance [can execute reject command] the specified arg; otherwise, <c>false</c>.</returns>
		private bool CanExecuteRejectCommand (Ticket arg) {
			if (TicketDetails != null && TicketDetails.Broker != null && TicketDetails.IsTicketRejectable) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Executes the reject command.
		/// </summary>
		/// <param name="obj">The obj.</param>
		private void ExecuteRejectCommand (Ticket obj) {
			ConfirmationDialog confirmation = new ConfirmationDialog {
				ConfirmationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "prerejectques") + "\n" + TicketDetails +
					InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "QuesMark")
			};
			confirmation.DialogResultCreated += HandelRejectDialogAction;
			FoxXPopup popup = new FoxXPopup (
				InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Confirmrejecting", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Confirmrejecting", new System.Globalization.CultureInfo ("en")), new Size (confirmation.Width, confirmation.Height), PlacementMode.Center) { FoxXPopupContent = confirmation, PlacementTarget = View };
			popup.ShowDialog ();
		}
		#endregion

		#region inner Methods
		/// <summary>
		/// Gets or sets a value indicating whether the ticket side is buy.
		/// </summary>
		/// <value><c>true</c> if the ticket side is buy; otherwise, <c>false</c>.</value>
		public bool IsBuy {
			get { return SelectedOrderSide.Side == OrderSide.Buy; }
			set {
				if (value)
					SelectedOrderSide = OrderSides.FirstOrDefault (x => x.Side == OrderSide.Buy);
				OnPropertyChanged ("DisplayName");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the ticket side is sell.
		/// </summary>
		/// <value><c>true</c> if the ticket side is sell; otherwise, <c>false</c>.</value>
		public bool IsSell {
			get { return SelectedOrderSide.Side == OrderSide.Sell; }
			set {
				if (value)
					SelectedOrderSide = OrderSides.FirstOrDefault (x => x.Side == OrderSide.Sell);
				OnPropertyChanged ("DisplayName");
			}
		}

		private void ApplyOrderTypeDefaultValue () {
			if (IsSell && FilteredOrderTypes.Contains (SettingsModel.DefaultSellOrderType)) {
				TicketDetails.DefaultOrderType = SettingsModel.DefaultSellOrderType;
			} else {
				if (FilteredOrderTypes.Contains (SettingsModel.DefaultBuyOrderType)) {
					TicketDetails.DefaultOrderType = SettingsModel.DefaultBuyOrderType;
				}
			}
		}

		private void ApplyInstOwnerDefaultValue () {
			if (ScreenMode != ScreenMode.MODIFY && SettingsModel != null) {
				SelectedOwner = SettingsModel.DefaultInstOwner;
			}
		}

		private void ApplyOrderSideDefaultValue () {
			if (SettingsModel != null) {
				BuyColor = (Color)SettingsModel.ColorBuyOrder;
				SellColor = (Color)SettingsModel.ColorSellOrder;
			}
			else {
				InitializeScreenColors ();
			}
		}

		private void InitializeScreenColors () {
			BuyColor = (Color)new ColorInfo ((Color)InfrastructureFacade.Instance.GetResource ("FoxX_BuyDefaultColor"));
			SellColor = (Color)new ColorInfo ((Color)InfrastructureFacade.Instance.GetResource ("FoxX_SellDefaultColor"));
		}

		/// <summary>
		/// Method will start the operation that creates a ticket or modifies a ticket.
		/// </summary>
		private void Proceed () {
			ConfirmationDialog confirmation = new ConfirmationDialog ();
			switch (ScreenMode) {
				case ScreenMode.CREATE:
					confirmation.ConfirmationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "precrtques") + "\n" + TicketDetails +
						InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "QuesMark");
					confirmation.DialogResultCreated += HandelCreateDialogAction;
					FoxXPopup createPopup = new FoxXPopup (
				InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Confirmcreation", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Confirmcreation", new System.Globalization.CultureInfo ("en")), new Size (confirmation.Width, confirmation.Height), PlacementMode.Center) { FoxXPopupContent = confirmation, PlacementTarget = View };
					createPopup.ShowDialog ();
					break;
				case ScreenMode.MODIFY:
					confirmation.ConfirmationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "premodifyques") + "\n" + TicketDetails +
						InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "QuesMark");
					confirmation.DialogResultCreated += HandelModifyDialogAction;
					FoxXPopup modifyPopup = new FoxXPopup (
				InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Confirmmodify", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Confirmmodify", new System.Globalization.CultureInfo ("en")), new Size (confirmation.Width, confirmation.Height), PlacementMode.Center) { FoxXPopupContent = confirmation, PlacementTarget = View };
					modifyPopup.ShowDialog ();
					break;
			}
		}

		/// <summary>
		/// Handles the create dialog action event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">empty args</param>
		private void HandelCreateDialogAction (object sender, EventArgs e) {
			if (sender is ConfirmationDialog) {
				if (((ConfirmationDialog)sender).Confirmed) {
					_createTicketBackgroundWorker.RunWorkerAsync ();
					View.StartBusyTask ();
				}
			}
		}
		/// <summary>
		/// Create the ticket by calling the trading component.
		/// </summary>
		private void CreateTicketAsync (object sender, DoWorkEventArgs e) {
			String replyCode = "";
			string replyMessage = "";
			Ticket createTicket = _institutionService.CreateTicket (TicketDetails, out replyMessage, out replyCode);
			// check respons code 0 means ok with no warnings 
			if (replyCode == "0") {
				// Clone the created ticket
				_dispatcher.Invoke (new Action (() => { TicketDetails = (Ticket)createTicket.Clone (); }));
				if (!ShowSuccessMessage) {
					ScreenMode = ScreenMode.VIEW;
					_proceedCommand.RaiseCanExecuteChanged ();
					return;
				} else {
					_dispatcher.BeginInvoke (new Action (() => {
						CustomMessageBox.ShowMessage (
						InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketcreation", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketcreation", new System.Globalization.CultureInfo ("en")),
						InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketcreated", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketcreated", new System.Globalization.CultureInfo ("en")), MessageBoxButton.OK, View, false);

					}));
					ScreenMode = ScreenMode.VIEW;
				}
			} else {
				_dispatcher.BeginInvoke (new Action (() => {
					CustomMessageBox.ShowMessage (
						InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketcreation", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketcreation", new System.Globalization.CultureInfo ("en")),
						replyMessage, replyMessage, MessageBoxButton.OK, View, false);

				}));
				ScreenMode = ScreenMode.CREATE;
			}
			_proceedCommand.RaiseCanExecuteChanged ();

		}

		/// <summary>
		/// Handles the modify dialog action event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">empty args</param>
		private void HandelModifyDialogAction (object sender, EventArgs e) {
			if (sender is ConfirmationDialog) {
				if (((ConfirmationDialog)sender).Confirmed) {
					_modifyTicketBackgroundWorker.RunWorkerAsync ();
					View.StartBusyTask ();
				}
			}
		}

		/// <summary>
		/// Modify the ticket by calling the trading component.
		/// </summary>
		private void ModifyTicketAsync (object sender, DoWorkEventArgs e) {

			InstitutionalWarningResponse response = _institutionService.ModifyTicket (TicketDetails, _warningConfirmationCode);
			_warningConfirmationMessage = response.ReplyMessage;
			_warningConfirmationCode = response.WarningConfirmationCode;
			if (string.IsNullOrEmpty (response.WarningConfirmationCode)) {
				Ticket modifiedTicket = _institutionService.GetTicket (TicketDetails.TicketNumber);
				_dispatcher.Invoke (new Action (() => { TicketDetails = modifiedTicket; }));
				if (response.ReplyCode == "0") {
					if (!ShowSuccessMessage) {
						ScreenMode = ScreenMode.VIEW;
						_proceedCommand.RaiseCanExecuteChanged ();
					} else {
						_dispatcher.BeginInvoke (new Action (() => {
							CustomMessageBox.ShowMessage (
						InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketmodification", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketmodification", new System.Globalization.CultureInfo ("en")),
						InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketmodified", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketmodified", new System.Globalization.CultureInfo ("en")), MessageBoxButton.OK, View, false);

						}));
						ScreenMode = ScreenMode.VIEW;
					}
				} else {
					_dispatcher.BeginInvoke (new Action (() => {
						CustomMessageBox.ShowMessage (
						InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketmodification", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketmodification", new System.Globalization.CultureInfo ("en")),
						response.ReplyMessage, response.ReplyMessage, MessageBoxButton.OK, View, false);

					}));
					ScreenMode = ScreenMode.MODIFY;
				}
			} else {
				// While were saving the modified ticket the warning confirmation window appeared then
				DispatcherExtensions.BeginInvoke (Dispatcher, new Action (ShowModifyWithWarning));
			}
		}
		/// <summary>
		/// Shows the warning returned by the modification and lets the user confirm or cancel it.
		/// </summary>
		private void ShowModifyWithWarning () {

			ConfirmationDialog confirmation = new ConfirmationDialog { ConfirmationMessage = _warningConfirmationMessage };
			FoxXPopup popup = new FoxXPopup (
		InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Warning", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Warning", new System.Globalization.CultureInfo ("en")), new Size (confirmation.Width, confirmation.Height), PlacementMode.Center) {
				FoxXPopupContent = confirmation,
				PlacementTarget = View
			};
			confirmation.DialogResultCreated += (sender, args) => {
				if (sender is ConfirmationDialog) {
					if (((ConfirmationDialog)sender).Confirmed) {
						_modifyTicketBackgroundWorker.RunWorkerAsync ();
						View.StartBusyTask ();
					} else {
						_warningConfirmationCode = "";
						_warningConfirmationMessage = "";
					}
				}
			};
			popup.ShowDialog ();
		}

		/// <summary>
		/// Handles the approve dialog action event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">empty args</param>
		private void HandelApproveDialogAction (object sender, EventArgs e) {
			if (sender is ConfirmationDialog) {
				if (((ConfirmationDialog)sender).Confirmed) {
					_approveTicketBackgroundWorker.RunWorkerAsync ();
					View.StartBusyTask ();
				}
			}
		}

		/// <summary>
		/// Logs a failed worker's error and shows it under the action's title.
		/// </summary>
		private void ShowWorkerError (string titleKey, Exception error) {
			InfrastructureFacade.Instance.HandleException (error);
			CustomMessageBox.ShowMessage (
				InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, titleKey, new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, titleKey, new System.Globalization.CultureInfo ("en")),
				error.Message, error.Message, MessageBoxButton.OK, View, false);
		}

		/// <summary>
		/// Approve the ticket by calling the trading component.
		/// </summary>
		private void ApproveTicketAsync (object sender, DoWorkEventArgs e) {
			e.Result = _institutionService.AcceptTicket (TicketDetails.Broker.ID, TicketDetails.TicketNumber);
		}

		/// <summary>
		/// Handles the result of the ticket approval.
		/// </summary>
		private void ApproveTicketBackgroundWorkerRunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e) {
			View.EndBusyTask ();
			if (e.Error != null) {
				ShowWorkerError ("ticketapproving", e.Error);
				return;
			}
			TradingReponse ret = e.Result as TradingReponse;
			if (ret == null) return;
			if (ret.ReplyCode == "0") {
				TicketDetails.TicketStatus = (TicketStatus)InfrastructureFacade.Instance.Container.Resolve<ILookupsService> ().GetLookupItem<TicketStatus> ("2");
				if (!ShowSuccessMessage) {
					CloseTiketEntryView ();
				} else {
					CustomMessageBox.ShowMessage (
					InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketapproving", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketapproving", new System.Globalization.CultureInfo ("en")),
					InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketapproved", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketapproved", new System.Globalization.CultureInfo ("en")), MessageBoxButton.OK, View, false); ;
					CloseTiketEntryView ();
				}
			} else {
				CustomMessageBox.ShowMessage (
					InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketapproving", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketapproving", new System.Globalization.CultureInfo ("en")),
					ret.ReplyMessage, ret.ReplyMessage, MessageBoxButton.OK, View, false);
				CloseTiketEntryView ();
			}
		}

		/// <summary>
		/// Handles the reject dialog action event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">empty args</param>
		private void HandelRejectDialogAction (object sender, EventArgs e) {
			if (sender is ConfirmationDialog) {
				if (((ConfirmationDialog)sender).Confirmed) {
					_rejectTicketBackgroundWorker.RunWorkerAsync ();
					View.StartBusyTask ();
				}
			}
		}

		/// <summary>
		/// Reject the ticket by calling the trading component.
		/// </summary>
		private void RejectTicketAsync (object sender, DoWorkEventArgs e) {
			e.Result = _institutionService.RejectTicket (TicketDetails.Broker.ID, TicketDetails.TicketNumber);
		}

		/// <summary>
		/// Handles the result of the ticket rejection.
		/// </summary>
		private void RejectTicketBackgroundWorkerRunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e) {
			View.EndBusyTask ();
			if (e.Error != null) {
				ShowWorkerError ("ticketrejecting", e.Error);
				return;
			}
			TradingReponse ret = e.Result as TradingReponse;
			if (ret == null) return;
			if (ret.ReplyCode == "0") {
				TicketDetails.TicketStatus = (TicketStatus)InfrastructureFacade.Instance.Container.Resolve<ILookupsService> ().GetLookupItem<TicketStatus> ("3");
				if (!ShowSuccessMessage) {
					CloseTiketEntryView ();
				} else {
					CustomMessageBox.ShowMessage (
					InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketrejecting", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketrejecting", new System.Globalization.CultureInfo ("en")),
					InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketrejected", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketrejected", new System.Globalization.CultureInfo ("en")), MessageBoxButton.OK, View, false);
					CloseTiketEntryView ();
				}
			} else {
				CustomMessageBox.ShowMessage (
					InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketrejecting", new System.Globalization.CultureInfo ("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "ticketrejecting", new System.Globalization.CultureInfo ("en")),
					ret.ReplyMessage, ret.ReplyMessage, MessageBoxButton.OK, View, false);
				CloseTiketEntryView ();
			}
		}

		/// <summary>
		/// Gets the client.
		/// </summary>
		private object PopulateTicketFieldsAsync (object sende) {
			try {
				if (!string.IsNullOrEmpty (TicketDetails.ClientID)) {
					_selectedClient = _tradingService.GetClientData (TicketDetails.ClientID);
					OnPropertyChanged ("SelectedClient");
					if (!string.IsNullOrEmpty (TicketDetails.PortfolioID)) {
						Portfolio = _tradingService.GetPortfolioByID (TicketDetails.ClientID, long.Parse (TicketDetails.PortfolioID), false);
					}
				}
				PopulateProratedTicketFields ();

			} catch (Exception exception) {
				InfrastructureFacade.Instance.HandleException (exception);
			}
			return null;
		}

		private void PopulateProratedTicketFields () {
			if (TicketDetails.TicketNumber != null && TicketDetails.IsProratedMasterTicket) {
				try {
					SelectedOwner = TicketDetails.InstitutionalOwner;
					BindingList<Ticket> subTicketDetails = _institutionService.GetSubTickets (TicketDetails.TicketNumber);
					TicketDetails.SubTicketDetails = new BindingList<SubTicketModification> ();
					if (subTicketDetails != null && subTicketDetails.Count > 0) {
						foreach (Ticket subTicketDetail in subTicketDetails) {
							SubTicketModification modificationTicket = new SubTicketModification ();
							modificationTicket.TicketNumber = subTicketDetail.TicketNumber;
							modificationTicket.EditControlsVisibility = Visibility.Collapsed;
							modificationTicket.MasterTicketQuantity = TicketDetails.Quantity;
							modificationTicket.HasOrders = subTicketDetail.HasOrders;
							modificationTicket.TicketStatus = subTicketDetail.TicketStatus;
							modificationTicket.Quantity = subTicketDetail.Quantity;
							modificationTicket.Percentage = subTicketDetail.QuantityPercentage;
							Client selectedClient = new Client {
								ID = subTicketDetail.ClientID,
								ArabicFullName = subTicketDetail.ArabicClientName,
								EnglishFullName = subTicketDetail.LatinClientName,
							};
							modificationTicket.SelectedClient = selectedClient;
							modificationTicket.ClientList = ClientList;
							modificationTicket.Portfolio = subTicketDetail.Portfolio;
							TicketDetails.SubTicketDetails.Add (modificationTicket);
						}
					}
					_subTicketsGridViewModel.MasterTicket = TicketDetails;
					_subTicketsGridViewModel.MasterTicketQuantity = TicketDetails.Quantity;
					SubTicketsDetails = _subTicketsGridViewModel.SubTicketsDetails = TicketDetails.SubTicketDetails;
					_subTicketsGridViewModel.CalculateTotals ();
					_subTicketsGridViewModel.SubTicketsDetails.ListChanged += SubTicketsDetailsListChanged;
				} catch (Exception exception) {
					InfrastructureFacade.Instance.HandleException (exception);
				}
			}
		}

		private void PopulateTicketFieldsAsyncCompleted (object result, Exception exception) {
			TicketDetails.Client = _selectedClient;
			View.EndBusyTask ();
			OnPropertyChanged ("");
			_proceedCommand.RaiseCanExecuteChanged ();
			_approveTicketCommand.RaiseCanExecuteChanged ();
			_rejectTicketCommand.RaiseCanExecuteChanged ();
		}

		/// <summary>
		/// Fills the order types that match the selected order side.
		/// </summary>
		private void FilterOrderTypes () {
			FilteredOrderTypes.Clear ();
			FilteredOrderTypes.AddRange (SelectedOrderSide.Side == OrderSide.Buy ?
			new List<OrderType> (Array.ConvertAll (_tradingLookupsService.GetLookup<OrderType> ("").ToArray (), Item => (OrderType)Item)).Where (
				o => o.IsBuy && (o.IsLimitOrder || o.IsBasicMarketOrder)) : new List<OrderType> (Array.ConvertAll (_tradingLookupsService.GetLookup<OrderType> ("").ToArray (), Item => (OrderType)Item)).Where (
				o => o.IsSell && (o.IsLimitOrder || o.IsBasicMarketOrder)
					));

			if (FilteredOrderTypes != null && FilteredOrderTypes.Count > 0) {
				if (ScreenMode != ScreenMode.MODIFY && SettingsModel != null) {
					ApplyOrderTypeDefaultValue ();
				} else {
					// If no Order Type set, set the first order type
					// If we are in modify mode then the value would be set to None which is wrong.
					if ((TicketDetails.DefaultOrderType == null)) {
						TicketDetails.DefaultOrderType = FilteredOrderTypes[0];
					}
				}
			}
		}

		internal void LoadDefaultValues () {
			if (ScreenTicketType == ScreenTicketType.MasterTicket) {
				TicketDetails = _container.Resolve<Ticket> ();
				SelectedClient = null;
				TicketDetails.ExpiryDate = DateTime.Now.Date;
				SelectedOrderSide = OrderSides.FirstOrDefault ();
				SelectedPriceType = PriceTypes.FirstOrDefault ();
				TicketDetails.InstitutionalOwner = BanksList.FirstOrDefault ();
				TicketDetails.Broker = Brokers.FirstOrDefault ();
				FilterOrderTypes ();
			}
			if (ScreenTicketType == ScreenTicketType.SubTicket && TicketDetails.MasterTicket != null) {
				if (TicketDetails.Broker == null) {
					TicketDetails.Broker = Brokers.FirstOrDefault ();
				}
			}
			if (ScreenMode == ScreenMode.ApproveReject) {
				_approveTicketCommand.RaiseCanExecuteChanged ();
				_rejectTicketCommand.RaiseCanExecuteChanged ();
			} else {
				_proceedCommand.RaiseCanExecuteChanged ();
			}
		}

		internal void Clear () {
			Ticket oldTicket = TicketDetails;
			if (ScreenMode == ScreenMode.VIEW) {
				ScreenMode = ScreenMode.CREATE;
			}
			if (ScreenMode == ScreenMode.MODIFY || ScreenMode == ScreenMode.CREATE) {
				SubTicketPercentage = null;
				SubTicketQuantity = null;
				TicketDetails = _container.Resolve<Ticket> ();
				SelectedClient = null;
				SelectedOrderSide = OrderSides.FirstOrDefault ();
				SelectedSymbol = null;
				TicketDetails.ExpiryDate = DateTime.Now.Date;
				TicketDetails.VWAPStartTime = DateTime.MinValue;
				TicketDetails.VWAPEndTime = DateTime.MinValue;
				SelectedPriceType = PriceTypes.FirstOrDefault ();
				ApplyInstOwnerDefaultValue ();
				SelectedBroker = null;
				FilterOrderTypes ();
				TicketQuantity = null;
				ExecutedQtyPerMarket = null;
				ClientRef = null;
				View.specstxtbx.Clear ();
				if (ScreenTicketType == ScreenTicketType.MasterTicket) {
					if (ScreenMode == ScreenMode.MODIFY) {
						TicketDetails.TicketNumber = oldTicket.TicketNumber;
						SelectedOrderSide = OrderSides.FirstOrDefault (x => x.Side == oldTicket.Side);
					}
				} else if (ScreenTicketType == ScreenTicketType.SubTicket && oldTicket != null && oldTicket.MasterTicket != null) {
					if (ScreenMode == ScreenMode.MODIFY) {
						TicketDetails.TicketNumber = oldTicket.TicketNumber;
					}
					TicketDetails.MasterTicketNumber = oldTicket.MasterTicketNumber;
					SelectedSymbol = oldTicket.Symbol;
					SelectedOrderSide = OrderSides.FirstOrDefault (x => x.Side == oldTicket.MasterTicket.Side);
					OnPropertyChanged ("");
				}
				if (SubTicketsDetails != null) {
					SubTicketsDetails.Clear ();
				}
			}
			if (ScreenMode == ScreenMode.ApproveReject) {
				_approveTicketCommand.RaiseCanExecuteChanged ();
				_rejectTicketCommand.RaiseCanExecuteChanged ();
			} else {
				_proceedCommand.RaiseCanExecuteChanged ();
			}
		}
		#endregion

		#region IWorkSpaceViewModel Members

		/// <summary>
		/// Gets the display name resource key.
		/// </summary>
		/// <value>The display name resource key.</value>
		public override string DisplayName {
			get {
				if (ScreenMode == ScreenMode.CREATE) {
					return InfrastructureFacade.Instance.Localization
						.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "createticket");
				}
				if (ScreenMode == ScreenMode.MODIFY) {
					return InfrastructureFacade.Instance.Localization
						.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "modifyticket");
				}
				if (ScreenMode == ScreenMode.ApproveReject) {
					return InfrastructureFacade.Instance.Localization
						.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "approverejectticket");
				}
				return null;
			}
		}
		#endregion

		#region IFoxViewModelBase Members

		/// <summary>
		/// Gets the unique id of the View
		/// </summary>
		public string GetViewId () {
			_viewMetaData = (ViewMetaData)View.GetValue (ViewsAttachedProperties.ViewMetaDataProperty);
			if (_viewMetaData == null) {
				return string.Empty;
			}
			return _viewMetaData.ID;
		}

		public override void ViewClosing () {
			base.ViewClosing ();
			if (SubTicketsDetails != null) {
				SubTicketsDetails.ListChanged -= SubTicketsDetailsListChanged;
			}
			if (_subTicketsGridViewModel != null && _subTicketsGridViewModel.SubTicketsDetails != null) {
				_subTicketsGridViewModel.SubTicketsDetails.ListChanged -= SubTicketsDetailsListChanged;
			}
		}
		#endregion

		#region ISavable Members

		/// <summary>
		/// Gets the state object.
		/// </summary>
		public override Dictionary<string, object> GetStatObject () {
			try {
				// Return a dictionary containing the settings model.
				return new Dictionary<string, object> {
											{"SettingsModel", SettingsModel}
										};
			} catch (Exception exception) {
				InfrastructureFacade.Instance.HandleException (exception);
				return null;
			}
		}

		public override void PopulateStateObject (Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode) {
			try {
				if (stateObjetct != null) {
					SettingsModel = (TicketEntrySettingsModel)stateObjetct["SettingsModel"];
					ShowSuccessMessage = SettingsModel.ShowMessageSuccess;
					FilterOrderTypes ();
					ApplyInstOwnerDefaultValue ();
					ApplyOrderSideDefaultValue ();
				}
			} catch (Exception exception) {
				InfrastructureFacade.Instance.HandleException (exception);
			}
		}

		public override bool IsSameState (Dictionary<string, object> stateObjetct) {
			try {
				var settingsModel = (TicketEntrySettingsModel)stateObjetct["SettingsModel"];
				return settingsModel.Equals (SettingsModel);
			} catch (Exception exception) {
				InfrastructureFacade.Instance.HandleException (exception);
				return true;
			}
		}

		public override void ApplicationThemeChangedEventHandler (object obj) {
			base.ApplicationThemeChangedEventHandler (obj);
			InitializeScreenColors ();
			OnPropertyChanged ("SettingsModel");
		}
		#endregion
		#region Overrides of LocalizableViewModel

		public override string ViewID {
			get {
				if (View != null) {
					var viewMetaData = View.GetValue (ViewsAttachedProperties.ViewMetaDataProperty);
					if (viewMetaData != null) {
						return (viewMetaData as ViewMetaData).ID;
					}
				}
				return null;
			}
		}

		protected override void LocalizationPropertyChanged (object sender, PropertyChangedEventArgs e) {
			base.LocalizationPropertyChanged (sender, e);

			Ticket tempTicket = TicketDetails;
			TicketDetails = new Ticket ();
			TicketDetails = tempTicket;
			int portfolioIndex = View.cmb_Portfolios.SelectedIndex;
			OnPropertyChanged ("SelectedClient");
			View.cmb_Portfolios.SelectedIndex = portfolioIndex;

			int brokerIndex = View.cmb_Brokers.SelectedIndex;
			View.cmb_Brokers.ItemsSource = null;
			View.cmb_Brokers.ItemsSource = Brokers;
			View.cmb_Brokers.SelectedIndex = brokerIndex;

			int instOwnerIndex = View.cmb_InstOwner.SelectedIndex;
			View.cmb_InstOwner.ItemsSource = null;
			View.cmb_InstOwner.ItemsSource = BanksList;
			View.cmb_InstOwner.SelectedIndex = instOwnerIndex;

			int priceTypeIndex = View.cmb_Ptypes.SelectedIndex;
			View.cmb_Ptypes.ItemsSource = null;
			View.cmb_Ptypes.ItemsSource = PriceTypes;
			View.cmb_Ptypes.SelectedIndex = priceTypeIndex;

			OnPropertyChanged ("QuantityFieldText");
			OnPropertyChanged ("CurrentModeName");
			OnPropertyChanged ("ScreenTicketTypeName");
			OnPropertyChanged ("DisplayName");
		}
		#endregion
		#region Ticker property Changed

		private void TicketDetails_PropertyChanged (object sender, PropertyChangedEventArgs e) {
			if (e.PropertyName == "Symbol") {
				OnPropertyChanged ("SelectedSymbol");
				OnPropertyChanged ("IsPriceTypeEnabled");
				OnPropertyChanged ("IsPriceEnabled");
			}
			if (e.PropertyName == "PriceType") {
				OnPropertyChanged ("SelectedPriceType");
				OnPropertyChanged ("IsPriceEnabled");
			}
			if (e.PropertyName == "Portfolio") {
				OnPropertyChanged ("Portfolio");
			}
			if (e.PropertyName == "ExpiryDate") {
				OnPropertyChanged ("ExpiryDate");
			}
			if (_subTicketsGridViewModel != null) {
				_subTicketsGridViewModel.MasterTicket = TicketDetails;
				_subTicketsGridViewModel.MasterTicketQuantity = TicketDetails.Quantity;
				_subTicketsGridViewModel.CalculateTotals ();
			}
			_proceedCommand.RaiseCanExecuteChanged ();
			_addSubTicketCommand.RaiseCanExecuteChanged ();
		}
		#endregion

		#region IDataErrorInfo Members

		/// <summary>
		/// Gets the <see cref="System.String"/> with the specified property name.
		/// </summary>
		public string this[string propertyName] {
			get {
				string result = null;
				if (propertyName == "ExecutedQtyPerMarket" && TicketDetails != null) {
					_issInputsValid = true;
					if (ExecutedQtyPerMarket != 0) {
						if (ExecutedQtyPerMarket > 100) {
							_issInputsValid = false;
							result = InfrastructureFacade.Instance.Localization.GetResourceValue<string> (InstitutionalTradingModuleResourceName, "Please_enter_a_valid_ExecutedQtyPerMarket");
						}
					}
				}
				_proceedCommand.RaiseCanExecuteChanged ();
				return result;
			}
		}

		/// <summary>
		/// Gets an error message indicating what is wrong with this object.
		/// </summary>
		public string Error {
			get { return this[null]; }
		}
		#endregion
	}
}

/*
 * Drives the saved-orders basket. It loads plain or conditional saved orders on a background
 * worker according to IsConditoinalMode, and splits conditional ones into status buckets that
 * FilterByState swaps into the bound list. Every action follows one path: a method fills a
 * confirmation list and opens a popup dialog, the dialog's handler stores the password and starts
 * a worker, and the worker calls the trading service with ids from ConstructOrderIDs. The
 * completion callback then ends the busy indicator, shows results, clears the shared operation
 * fields and refreshes the view. Grid, font and colour settings round-trip through GetStatObject
 * and PopulateStateObject, which also starts the first load.
 */
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrdersBasketModule.Views;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.PanicTradingModule.ViewModels;
using VeltaLor.FoxX.PanicTradingModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Settings;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.OrdersBasketModule.ViewModels
{
	/// <summary>
	/// Implements IDataErrorInfo with no errors, and IOrderRowColored through BuyColor and
	/// SellColor. View must be assigned before almost any member runs, because the workers,
	/// dialogs, popups and routed command all reach into it.
	/// </summary>
	public class OrdersBasketViewModel : SavableViewModel<Dictionary<string, object>>, IContextMenuViewer, IDataErrorInfo, IOrderRowColored
	{
		private const string OrdersBasketModuleResx = "VeltaLor.FoxX.OrdersBasketModule.Properties.Resources";

		private const string OrdersBasketKey = "OrdersBasket";

		private Dispatcher _dispatcher;

		private ILookupsService _tradingLookupsService;

		private readonly IUnityContainer _container;

		private readonly IEventAggregator _eventAggregator;

		private readonly ILogInStateManagerService _logInStateManagerService;

		private IWindowsManagerService _windowsManagerService;

		private readonly ITradingService _tradingService;

		private FoxXPopup _basketOrdetrSubmitResultWindow;

		private FoxXPopup _basketOrdetrDeleteResultWindow;

		private FoxXPopup _basketOrderResultWindow;

		private const string ResourceName = "VeltaLor.FoxX.OrdersBasketModule.Properties.Resources";

		/// <summary>
		/// Holds the password from the last confirmation dialog that raised DialogResultCreated,
		/// even an unconfirmed one. The worker bodies read it later, so it must be set before their
		/// worker starts.
		/// </summary>
		private SecureString _password;

		private string _groupHeader;

		private List<OrderType> _orderTypes;

		private List<LiquidationOrdersModel> _submitOrdersResult;

		private BindingList<LiquidationOrdersModel> _submitCoOrdersResult;

		private OrdersBasketDialog _ordersBasketSubmitDialog;

		private OrdersBasketDialog _ordersBasketDeleteDialog;

		private OrdersBasketDialog _ordersBasketActivateSuspendDialog;

		private OrderMonitor _clonedSearchModel;

		private OrderMonitor _savedOrderModel;

		private FoxBindingList<OrderDetails> _orders;

		private FoxBindingList<FOXConditionalBasketOrderMonitorModels> _conditionalSavedOrders;

		private bool _isAllSelected;

		private Visibility _isConditionalStatusesVisible;

		/// <summary>
		/// Conditional orders grouped by upper-cased status letter. CreateCoDectionaryByState
		/// rebuilds it only when a load returns at least one order, so it is null until the first
		/// non-empty conditional load, and an empty load sets it back to null.
		/// </summary>
		private Dictionary<string, FoxBindingList<FOXConditionalBasketOrderMonitorModels>> ConditionalOrdersByStatus;

		/// <summary>
		/// Load and delete use plain BackgroundWorkers guarded by IsBusy, so a second request while
		/// one is running is ignored. Submit and the conditional actions go through
		/// QueuedBackgroundWorker.RunAsync with a completion callback instead.
		/// </summary>
		private readonly BackgroundWorker _getSavedOrderWorker = new BackgroundWorker();

		private readonly BackgroundWorker _deleteSavedOrderWorker = new BackgroundWorker();

		private readonly QueuedBackgroundWorker _submitSavedOrderWorker = new QueuedBackgroundWorker();

		private readonly QueuedBackgroundWorker _ActiveSuspendSavedOrderWorker = new QueuedBackgroundWorker();

		private ObservableCollection<Symbol> _allSymbols;

		private IMarketStructure _marketStructureService;

		private OpenOrderEntryCommandArgs _openOrderEntryCommandArgs;

		private DelegateCommand<object> _enableBasketOrderOptionButtonCommand;

		private RoutedCommand _enableBasketOrderOptionButtonUICommand;

		private readonly BackgroundWorker _placeOrderBackgroundWorker = new BackgroundWorker
		{
			WorkerSupportsCancellation = true
		};

		/// <summary>
		/// These colour holders are changed in place by the BuyColor and SellColor setters; the
		/// references themselves never change.
		/// </summary>
		private readonly ColorInfo _buyColor = new ColorInfo();

		private readonly ColorInfo _sellColor = new ColorInfo();

		private FontFamily _selectedFont = new FontFamily("Segoe UI");

		private double _selectedFontSize = 12.0;

		/// <summary>
		/// Wires the load and delete workers once per instance. Orders and ConditionalSavedOrders
		/// get empty lists before InitializeScreenColors runs, because the BuyColor and SellColor
		/// setters enumerate Orders and would throw on null.
		/// </summary>
		public OrdersBasketViewModel(IEventAggregator eventAggregator, ILogInStateManagerService logInStateManagerService, IUnityContainer container, IWindowsManagerService windowsManagerService, ITradingService tradingService, ILookupsService tradingLookupsService, IMarketStructure marketStructureService)
		{
			_container = container;
			_eventAggregator = eventAggregator;
			_logInStateManagerService = logInStateManagerService;
			_windowsManagerService = windowsManagerService;
			_tradingService = tradingService;
			_tradingLookupsService = tradingLookupsService;
			_marketStructureService = marketStructureService;
			// Sets the region and preferred size of the hosting window, 1200 by 500; GroupHeader
			// starts with the localized Header.
			LogicalRegion = LogicalRegion.OrderManagement;
			PreferdWidth = 1200;
			PreferdHeight = 500;
			GroupHeader = Header;
			_getSavedOrderWorker.DoWork += GetSavedOrderWorkerDoWork;
			// After each load, replays a click on whichever status button has IsDefault set,
			// checked in this fixed order, so that button's click handler runs against the freshly
			// loaded list. These button names are also the keys FilterByState accepts. If no
			// button is default, only the busy indicator is ended. A conditional load error is
			// shown first.
			_getSavedOrderWorker.RunWorkerCompleted += (o, args) =>
			{
				View.EndBusyTask();
				if (!args.Cancelled && args.Result is string loadError)
				{
					OwnerView = View;
					string resourceValue = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", "error", null);
					base.ShowCustomMessageBox(MessageBoxButton.OK, loadError, resourceValue, resourceValue, "", "");
				}
				if (View.ActiveBtn.IsDefault)
				{
					View.ActiveBtn.Focus();
					View.ActiveBtn.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
					return;
				}
				if (View.SuspendedBtn.IsDefault)
				{
					View.SuspendedBtn.Focus();
					View.SuspendedBtn.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
					return;
				}
				if (View.ExpiredBtn.IsDefault)
				{
					View.ExpiredBtn.Focus();
					View.ExpiredBtn.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
					return;
				}
				if (View.SentBtnCo.IsDefault)
				{
					View.SentBtnCo.Focus();
					View.SentBtnCo.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
					return;
				}
				if (View.SendingFailedBtnCo.IsDefault)
				{
					View.SendingFailedBtnCo.Focus();
					View.SendingFailedBtnCo.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
					return;
				}
				if (View.IntiatedBtnCo.IsDefault)
				{
					View.IntiatedBtnCo.Focus();
					View.IntiatedBtnCo.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
				}
			};
			_deleteSavedOrderWorker.DoWork += DeleteSavedOrderWorkerDoWork;
			_deleteSavedOrderWorker.RunWorkerCompleted += _deleteSavedOrderWorker_RunWorkerCompleted;
			Orders = new FoxBindingList<OrderDetails>((string)null);
			ConditionalSavedOrders = new FoxBindingList<FOXConditionalBasketOrderMonitorModels>((string)null);
			SavedOrderModel = new OrderMonitor();
			InitializeScreenColors();
			IsConditionalStatusesVisible = Visibility.Collapsed;
			// The condition lookups are static, so all instances share the values last copied from
			// the lookups service. AppenedConditionDescription resolves expression types,
			// variables and operators against them.
			OpsDectionary = TradingLookupsService.OpsDectionary;
			VarsDectionary = TradingLookupsService.VarsDectionary;
			AllExpressionTypes = TradingLookupsService.AllExpressionTypes;
		}

		/// <summary>
		/// Reads from the maintain-order module's resources in the current culture.
		/// LocalizationPropertyChanged copies it into GroupHeader again after a language change.
		/// </summary>
		public string Header => InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MaintainOrderModule.Properties.Resources", "gridviewheader", null);

		public string GroupHeader
		{
			get
			{
				return _groupHeader;
			}
			set
			{
				_groupHeader = value;
				OnPropertyChanged("GroupHeader");
			}
		}

		public List<OrderType> OrderTypes
		{
			get
			{
				return _orderTypes;
			}
			set
			{
				_orderTypes = value;
				OnPropertyChanged("OrderTypes");
			}
		}

		/// <summary>
		/// Builds a new snapshot on every read, so a caller that keeps the result, as
		/// CheckedOrdersConfirmation does, holds a list that later ticking does not change. Never
		/// null: it is empty when Orders is null.
		/// </summary>
		public BindingList<OrderDetails> CheckedOrders
		{
			get
			{
				if (Orders != null)
				{
					IEnumerable<OrderDetails> source = Orders.Where((OrderDetails order) => order.IsChecked);
					return new BindingList<OrderDetails>(source.ToList());
				}
				return new BindingList<OrderDetails>();
			}
		}

		/// <summary>
		/// Same snapshot behaviour as CheckedOrders, but over ConditionalSavedOrders, which after
		/// FilterByState holds only the bucket of the shown status.
		/// </summary>
		public BindingList<FOXConditionalBasketOrderMonitorModels> CheckedConditionalOrders
		{
			get
			{
				if (ConditionalSavedOrders != null)
				{
					IEnumerable<FOXConditionalBasketOrderMonitorModels> source = ConditionalSavedOrders.Where((FOXConditionalBasketOrderMonitorModels order) => order.IsChecked);
					return new BindingList<FOXConditionalBasketOrderMonitorModels>(source.ToList());
				}
				return new BindingList<FOXConditionalBasketOrderMonitorModels>();
			}
		}

		/// <summary>
		/// The list the confirmation dialog shows. The submit, delete and conditional dialog
		/// methods fill it just before the popup opens.
		/// </summary>
		public BindingList<OrderDetails> CheckedOrdersConfirmation { get; set; }

		public BindingList<FOXConditionalBasketOrderMonitorModels> CheckedConditionalOrdersConfirmation { get; set; }

		public OrdersBasketView View { get; set; }

		/// <summary>
		/// Passed to the service calls; the conditional calls send it as the string from
		/// bool.ToString, "True" or "False". ClearBasketOrderSubmitResultWindow resets it to false.
		/// </summary>
		public bool OverrideWarnings { get; set; }

		/// <summary>
		/// ConstructOrderIDs appends to the current value of this string.
		/// ClearBasketOrderSubmitResultWindow resets it to empty after each completed operation.
		/// </summary>
		public string OrderIdsAsString { get; set; }

		public string ClientIdsAsString { get; set; }

		public OperationResult SubmitOperationResult { get; set; }

		public string SubmitResultMessage { get; set; }

		public string DeleteMessageResult { get; set; }

		public OperationResult DeleteOperationResult { get; set; }

		/// <summary>
		/// Shows the conditional-order tabs only when Constants.IsCO is set.
		/// </summary>
		public Visibility TabsVisibility
		{
			get
			{
				if (Constants.IsCO)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Results of the last plain submit. The worker sets it, and OpenSubmitResultGrid hands it
		/// to the result grid.
		/// </summary>
		public List<LiquidationOrdersModel> SubmitOrdersResult
		{
			get
			{
				return _submitOrdersResult;
			}
			set
			{
				_submitOrdersResult = value;
				OnPropertyChanged("SubmitOrdersResult");
			}
		}

		/// <summary>
		/// Results of the last conditional send, delete, activate, suspend or duplicate. Every
		/// conditional path writes here, and OpenSubmitResultGrid shows it.
		/// </summary>
		public BindingList<LiquidationOrdersModel> SubmitCoOrdersResult
		{
			get
			{
				return _submitCoOrdersResult;
			}
			set
			{
				_submitCoOrdersResult = value;
				OnPropertyChanged("SubmitCoOrdersResult");
			}
		}

		/// <summary>
		/// Each dialog is created lazily, and its DialogResultCreated handler is attached only at
		/// creation. The clear methods null the field, which makes the next open build a fresh
		/// dialog with the current title and password setting.
		/// </summary>
		public OrdersBasketDialog OrdersBasketSubmitDialog
		{
			get
			{
				return _ordersBasketSubmitDialog;
			}
			set
			{
				_ordersBasketSubmitDialog = value;
			}
		}

		public OrdersBasketDialog OrdersBasketDeleteDialog
		{
			get
			{
				return _ordersBasketDeleteDialog;
			}
			set
			{
				_ordersBasketDeleteDialog = value;
			}
		}

		public OrdersBasketDialog OrdersBasketActivateSuspendDialog
		{
			get
			{
				return _ordersBasketActivateSuspendDialog;
			}
			set
			{
				_ordersBasketActivateSuspendDialog = value;
			}
		}

		/// <summary>
		/// Search criteria passed to GetSavedOrders for plain orders; the constructor sets an empty
		/// OrderMonitor.
		/// </summary>
		public OrderMonitor SavedOrderModel
		{
			get
			{
				return _savedOrderModel;
			}
			set
			{
				_savedOrderModel = value;
			}
		}

		public FontFamily SelectedFont
		{
			get
			{
				return _selectedFont;
			}
			set
			{
				_selectedFont = value;
				OnPropertyChanged("SelectedFont");
			}
		}

		public double SelectedFontSize
		{
			get
			{
				return _selectedFontSize;
			}
			set
			{
				_selectedFontSize = value;
				OnPropertyChanged("SelectedFontSize");
			}
		}

		public OrderDetails CurrentSelectedItem { get; set; }

		public FOXConditionalBasketOrderMonitorModels CurrentSelectedCoItem { get; set; }

		public FoxBindingList<OrderDetails> Orders
		{
			get
			{
				return _orders;
			}
			set
			{
				// Also raises CheckedOrders, so bindings re-read the checked snapshot from the new
				// list.
				_orders = value;
				OnPropertyChanged("Orders");
				OnPropertyChanged("CheckedOrders");
			}
		}

		public FoxBindingList<FOXConditionalBasketOrderMonitorModels> ConditionalSavedOrders
		{
			get
			{
				return _conditionalSavedOrders;
			}
			set
			{
				_conditionalSavedOrders = value;
				OnPropertyChanged("ConditionalSavedOrders");
				OnPropertyChanged("CheckedConditionalOrders");
			}
		}

		public bool IsAllSelected
		{
			get
			{
				return _isAllSelected;
			}
			set
			{
				_isAllSelected = value;
				// Raising SelectionModeName here keeps the select-all button label in step with
				// the flag.
				OnPropertyChanged("IsAllSelected");
				OnPropertyChanged("SelectionModeName");
			}
		}

		public string SelectionModeName
		{
			get
			{
				// Returns the localized deSelectAll label while everything is selected, and
				// selectAll otherwise.
				if (IsAllSelected)
				{
					return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", "deSelectAll", null);
				}
				return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", "selectAll", null);
			}
		}

		/// <summary>
		/// Visible for submit and conditional dialogs, Collapsed for delete. It has no change
		/// notification of its own.
		/// </summary>
		public Visibility DeleteScreenMode { get; set; }

		/// <summary>
		/// Returns the selected row only while Orders has items. With an empty list it returns
		/// null, even if CurrentSelectedItem still refers to an order.
		/// </summary>
		public OrderDetails CurrentOrder
		{
			get
			{
				if (Orders != null && Orders.Count > 0)
				{
					return CurrentSelectedItem;
				}
				return null;
			}
		}

		/// <summary>
		/// Chooses the simulate flag sent by SubmitSavedOrders and the result grid's title. The
		/// clear methods reset it to false, so it must be read before they run.
		/// </summary>
		public bool IsSimulate { get; set; }

		public FoxObservableCollection<Client> ClientList => _tradingService.ClientsList;

		public Visibility IsConditionalStatusesVisible
		{
			get
			{
				return _isConditionalStatusesVisible;
			}
			set
			{
				_isConditionalStatusesVisible = value;
				OnPropertyChanged("IsConditionalStatusesVisible");
			}
		}

		/// <summary>
		/// Switches nearly every operation between plain and conditional orders. Only
		/// ControlConditionalStatusesVisibilty sets it, and that method then reloads.
		/// </summary>
		public bool IsConditoinalMode { get; set; }

		/// <summary>
		/// Conditional order built from the selected row and its server conditions by the duplicate
		/// and view-conditions popups. The DUP service call sends it, and
		/// AppenedConditionDescription overwrites its condition entries with the rebuilt ones.
		/// </summary>
		private COSaveConditionalOrderModel _saveConditionalDetails { get; set; }

		/// <summary>
		/// Builds a new model on every read and calls the service through GetOrderConditions each
		/// time. Conditions and isActive come from the server, and are empty when the call returns
		/// null; expiry and validity come from the selected row. It first writes the row's itemID
		/// into its BasketOrderNumber, and it returns null when ConditionalSavedOrders is empty.
		/// </summary>
		public COSaveConditionalOrderModel CurrentConditionalOrder
		{
			get
			{
				COSaveConditionalOrderModel coSaveConditionalOrderModel = new COSaveConditionalOrderModel();
				CurrentSelectedCoItem.BasketOrderNumber = CurrentSelectedCoItem.itemID;
				COSaveConditionalOrderModel orderConditions = GetOrderConditions() ?? new COSaveConditionalOrderModel();
				coSaveConditionalOrderModel.conditionsListModel = orderConditions.conditionsListModel;
				coSaveConditionalOrderModel.itemExpiryDate = CurrentSelectedCoItem.orderExpiryDate;
				coSaveConditionalOrderModel.validityPeriod = CurrentSelectedCoItem.validityPeriod;
				coSaveConditionalOrderModel.isActive = orderConditions.isActive;
				coSaveConditionalOrderModel.OrderDetails = CurrentSelectedCoItem;
				if (ConditionalSavedOrders != null && ConditionalSavedOrders.Count > 0)
				{
					return coSaveConditionalOrderModel;
				}
				return null;
			}
		}

		/// <summary>
		/// One of "D", "A", "S" or "DUP", compared upper-cased by
		/// CallBasketOrdersConditional_Service. The dialog methods set it before their worker
		/// starts.
		/// </summary>
		private string ConditionalOperationMode { get; set; }

		private string CurrentCoStatus { get; set; }

		public ILookupsService TradingLookupsService
		{
			get
			{
				return _tradingLookupsService;
			}
			set
			{
				_tradingLookupsService = value;
			}
		}

		public static Dictionary<string, ObservableCollection<COExpressionOperatorsModel>> OpsDectionary { get; set; }

		public static Dictionary<string, ObservableCollection<COExpressionVariablesModel>> VarsDectionary { get; set; }

		public static ObservableCollection<COExpressionTypeModel> AllExpressionTypes { get; set; }

		public ObservableCollection<COGlobalConditionModel> GlobalConditionsDectionary { get; set; }

		/// <summary>
		/// Copies TradingOnlineSymbols on first read. Later changes to the market structure's list
		/// do not reach this snapshot.
		/// </summary>
		public ObservableCollection<Symbol> AllSymbols
		{
			get
			{
				if (_allSymbols == null)
				{
					return _allSymbols = new FoxObservableCollection<Symbol>(Enumerable.ToList(_marketStructureService.TradingOnlineSymbols));
				}
				return _allSymbols;
			}
		}

		/// <summary>
		/// Fetches the selected conditional item's conditions by its itemID. The service's error
		/// message is discarded, so callers see only a model or null.
		/// </summary>
		public COSaveConditionalOrderModel GetOrderConditions()
		{
			string strErrorMessage;
			return _tradingService.GetOrderConditionalDetails(CurrentSelectedCoItem.itemID, out strErrorMessage);
		}

		/// <summary>
		/// Packs a freshly built OpenOrderEntryCommandArgs under the "OrderEntryArgument" key,
		/// together with the view's window, and runs the context-menu service's Duplicate action
		/// with them.
		/// </summary>
		public void ExecuteModifyCommand(string orderSide)
		{
			GlobalCommandEventArgs globalCommandEventArgs = new GlobalCommandEventArgs
			{
				Data = new Dictionary<string, object>
				{
					{
						"OrderEntryArgument",
						OpenOrderEntryCommandArgs
					}
				},
				Window = View.Window
			};
			base.ContextMenuService.Execute(globalCommandEventArgs, "FOXX20125", "Duplicate");
		}

		/// <summary>
		/// Rebuilt from the current selection on every read. Conditional mode passes a Clone of
		/// CurrentConditionalOrder, which calls the service again. The symbol is found by matching
		/// AllSymbols' ShortName to the order symbol's EnglishShortName, and the client by ID. With
		/// no selection the args come back empty.
		/// </summary>
		public OpenOrderEntryCommandArgs OpenOrderEntryCommandArgs
		{
			get
			{
				_openOrderEntryCommandArgs = new OpenOrderEntryCommandArgs();
				if (IsConditoinalMode)
				{
					if (CurrentConditionalOrder != null)
					{
						COSaveConditionalOrderModel CurrentConditionalOrder_Copy = (COSaveConditionalOrderModel)CurrentConditionalOrder.Clone();
						_openOrderEntryCommandArgs.CurrentConditionalOrder = CurrentConditionalOrder_Copy;
						// Sets the clone's OrderType from a fresh read of CurrentConditionalOrder
						// after cloning.
						_openOrderEntryCommandArgs.CurrentConditionalOrder.OrderDetails.OrderType = CurrentConditionalOrder.OrderDetails.OrderType;
						_openOrderEntryCommandArgs.Symbol = AllSymbols.FirstOrDefault((Symbol x) => x.ShortName == CurrentConditionalOrder_Copy.OrderDetails.Symbol.EnglishShortName);
						_openOrderEntryCommandArgs.SelectedRecord = ((CurrentConditionalOrder_Copy.OrderDetails == null) ? null : ClientList.FirstOrDefault((Client c) => c.ID == CurrentConditionalOrder_Copy.OrderDetails.ClientID));
						_openOrderEntryCommandArgs.PortfolioID = ((CurrentConditionalOrder_Copy.OrderDetails == null || CurrentConditionalOrder_Copy.OrderDetails.Portfolio == null) ? null : CurrentConditionalOrder_Copy.OrderDetails.Portfolio.ID);
					}
				}
				else if (CurrentOrder != null)
				{
					_openOrderEntryCommandArgs.CurrentOrder = (OrderDetails)CurrentOrder.Clone();
					_openOrderEntryCommandArgs.Symbol = CurrentOrder.Symbol;
					_openOrderEntryCommandArgs.SelectedRecord = ((CurrentOrder == null) ? null : ClientList.FirstOrDefault((Client c) => c.ID == CurrentOrder.ClientID));
					_openOrderEntryCommandArgs.PortfolioID = ((CurrentOrder == null || CurrentOrder.Portfolio == null) ? null : CurrentOrder.Portfolio.ID);
				}
				return _openOrderEntryCommandArgs;
			}
		}

		/// <summary>
		/// actionForOneOrAll true confirms only the selected row; false confirms the checked rows,
		/// raising the Checked property first so bindings re-read it. The password box shows when
		/// the first ChannelSetup lookup requires a password, so that lookup must hold at least one
		/// entry. The ids actually submitted come from ConstructOrderIDs, which reads this
		/// confirmation list.
		/// </summary>
		public void BasketOrdersSubmitAsyn(string title, bool actionForOneOrAll)
		{
			bool requirePassword = ((ChannelSetup)_tradingLookupsService.GetLookup<ChannelSetup>("").FirstOrDefault()).RequirePassword;
			if (actionForOneOrAll)
			{
				if (IsConditoinalMode)
				{
					CheckedConditionalOrdersConfirmation = new BindingList<FOXConditionalBasketOrderMonitorModels>();
					CheckedConditionalOrdersConfirmation.Add(CurrentSelectedCoItem);
				}
				else
				{
					CheckedOrdersConfirmation = new BindingList<OrderDetails>();
					CheckedOrdersConfirmation.Add(CurrentSelectedItem);
				}
			}
			else if (IsConditoinalMode)
			{
				OnPropertyChanged("CheckedConditionalOrders");
				CheckedConditionalOrdersConfirmation = CheckedConditionalOrders;
			}
			else
			{
				OnPropertyChanged("CheckedOrders");
				CheckedOrdersConfirmation = CheckedOrders;
			}
			DeleteScreenMode = Visibility.Visible;
			if (_basketOrdetrSubmitResultWindow != null)
			{
				OrdersBasketSubmitDialog = null;
				_basketOrdetrSubmitResultWindow = null;
			}
			// The dialog and its handler are built only while the field is null.
			// ClearBasketOrderSubmitResultWindow nulls it after every submit, and the lines above
			// drop one left by a cancelled submit, so the next call uses the current title.
			if (OrdersBasketSubmitDialog == null)
			{
				OrdersBasketSubmitDialog = new OrdersBasketDialog(this)
				{
					Title = title,
					ConfirmedButtonTitle = "",
					ShowPassword = requirePassword,
					MessageConfirmation = "SubmitMessage"
				};
				OrdersBasketSubmitDialog.DialogResultCreated += SubmitBasketOrdersHandel;
			}
			// Only the panel that matches IsConditoinalMode is visible, so the dialog lists the
			// right kind of order.
			OrdersBasketSubmitDialog.SaveConditionalOrdersDialog.Visibility = (IsConditoinalMode ? Visibility.Visible : Visibility.Collapsed);
			OrdersBasketSubmitDialog.SaveOrdersDialog.Visibility = (IsConditoinalMode ? Visibility.Collapsed : Visibility.Visible);
			if (_basketOrdetrSubmitResultWindow == null)
			{
				// The popup title comes from the title + "Confirm" resource, in Arabic and in
				// English, and the popup is sized to the dialog.
				FoxXPopup popup = new FoxXPopup((string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", title + "Confirm", new CultureInfo("ar"), null), (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", title + "Confirm", new CultureInfo("en"), null), new Size(OrdersBasketSubmitDialog.Width, OrdersBasketSubmitDialog.Height), PlacementMode.Center);
				popup.FoxXPopupContent = OrdersBasketSubmitDialog;
				popup.PlacementTarget = View;
				_basketOrdetrSubmitResultWindow = popup;
			}
			_basketOrdetrSubmitResultWindow.ShowDialog();
		}

		/// <summary>
		/// Resets everything a submit or conditional action set up. The dialogs and popup become
		/// null so the next open rebuilds them, and the routed UI command is dropped so its getter
		/// rebuilds it. The id string, override flag, screen mode and simulate flag return to their
		/// defaults. The completion callbacks call this after showing results, because it clears
		/// IsSimulate.
		/// </summary>
		public void ClearBasketOrderSubmitResultWindow()
		{
			OrdersBasketSubmitDialog = null;
			OrdersBasketActivateSuspendDialog = null;
			_basketOrdetrSubmitResultWindow = null;
			_enableBasketOrderOptionButtonUICommand = null;
			OrderIdsAsString = "";
			ClientIdsAsString = "";
			OverrideWarnings = false;
			DeleteScreenMode = Visibility.Collapsed;
			IsSimulate = false;
		}

		/// <summary>
		/// Makes the same one-or-checked choice as submit, but without a password, and collapses
		/// DeleteScreenMode for this dialog. ConstructOrderIDs, called later by the worker, decides
		/// which ids are deleted.
		/// </summary>
		public void BasketOrdersDeleteAsyn(string title, bool actionForOneOrAll)
		{
			if (actionForOneOrAll)
			{
				CheckedOrdersConfirmation = new BindingList<OrderDetails>();
				CheckedOrdersConfirmation.Add(CurrentSelectedItem);
			}
			else
			{
				OnPropertyChanged("CheckedOrders");
				CheckedOrdersConfirmation = CheckedOrders;
			}
			DeleteScreenMode = Visibility.Collapsed;
			if (_basketOrdetrDeleteResultWindow != null)
			{
				OrdersBasketDeleteDialog = null;
				_basketOrdetrDeleteResultWindow = null;
			}
			if (OrdersBasketDeleteDialog == null)
			{
				OrdersBasketDeleteDialog = new OrdersBasketDialog(this)
				{
					Title = title,
					ConfirmedButtonTitle = "",
					ShowPassword = false,
					MessageConfirmation = "DeleteMessage"
				};
				OrdersBasketDeleteDialog.DialogResultCreated += DeleteBasketOrdersHandel;
			}
			if (_basketOrdetrDeleteResultWindow == null)
			{
				FoxXPopup popup = new FoxXPopup((string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", title + "DeleteConfirm", new CultureInfo("ar"), null), (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", title + "Confirm", new CultureInfo("en"), null), new Size(OrdersBasketDeleteDialog.Width, OrdersBasketDeleteDialog.Height), PlacementMode.Center);
				popup.FoxXPopupContent = OrdersBasketDeleteDialog;
				popup.PlacementTarget = View;
				_basketOrdetrDeleteResultWindow = popup;
			}
			_basketOrdetrDeleteResultWindow.ShowDialog();
		}

		/// <summary>
		/// Resets the delete dialog and popup so the next delete rebuilds them, and drops the
		/// routed UI command.
		/// </summary>
		public void ClearBasketOrderDeleteResultWindow()
		{
			OrdersBasketDeleteDialog = null;
			_basketOrdetrDeleteResultWindow = null;
			_enableBasketOrderOptionButtonUICommand = null;
			DeleteScreenMode = Visibility.Collapsed;
			IsSimulate = false;
		}

		/// <summary>
		/// Stores the dialog's password whether or not the user confirmed; the submit starts only
		/// on confirmation.
		/// </summary>
		private void SubmitBasketOrdersHandel(object sender, EventArgs e)
		{
			OrdersBasketDialog ordersBasketDialog = sender as OrdersBasketDialog;
			if (ordersBasketDialog != null)
			{
				_password = ordersBasketDialog.Password;
				if (ordersBasketDialog.Confirmed)
				{
					SubmitSavedOrder();
				}
			}
		}

		private void DeleteBasketOrdersHandel(object sender, EventArgs e)
		{
			OrdersBasketDialog ordersBasketDialog = sender as OrdersBasketDialog;
			if (ordersBasketDialog != null && ordersBasketDialog.Confirmed)
			{
				DeleteSavedOrder();
			}
		}

		/// <summary>
		/// Ignored while a load is running. The worker's completion handler ends the busy indicator
		/// started here.
		/// </summary>
		public void GetSavedOrder()
		{
			if (!_getSavedOrderWorker.IsBusy)
			{
				View.StartBusyTask();
				_getSavedOrderWorker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Runs on the worker and replaces the bound Orders or ConditionalSavedOrders list with the
		/// loaded one, turning a null result into an empty list and clearing IsAllSelected. The
		/// inner catch writes conditional load errors to the console, passes them to the shared
		/// exception handler, where plain load errors also go, and hands their text to the
		/// completion handler to show.
		/// </summary>
		private void GetSavedOrderWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			string strErrorMessage = "";
			try
			{
				if (IsConditoinalMode)
				{
					try
					{
						BindingList<FOXConditionalBasketOrderMonitorModels> savedConditionalOrders = _tradingService.GetSavedConditionalOrders(null, out strErrorMessage);
						if (_getSavedOrderWorker.CancellationPending)
						{
							e.Cancel = true;
						}
						else
						{
							ConditionalSavedOrders = new FoxBindingList<FOXConditionalBasketOrderMonitorModels>((savedConditionalOrders == null) ? new List<FOXConditionalBasketOrderMonitorModels>() : savedConditionalOrders.ToList());
							IsAllSelected = false;
							if (ConditionalSavedOrders.Count > 0)
							{
								// Buckets are built only when something was loaded; an empty
								// result drops the earlier buckets in ConditionalOrdersByStatus.
								CreateCoDectionaryByState(ConditionalSavedOrders);
							}
							else
							{
								ConditionalOrdersByStatus = null;
							}
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.Message);
						InfrastructureFacade.Instance.HandleException(ex);
						e.Result = ex.Message;
					}
				}
				else
				{
					BindingList<OrderDetails> savedOrders = _tradingService.GetSavedOrders(SavedOrderModel, out strErrorMessage);
					if (_getSavedOrderWorker.CancellationPending)
					{
						e.Cancel = true;
					}
					else
					{
						Orders = new FoxBindingList<OrderDetails>((savedOrders == null) ? new List<OrderDetails>() : savedOrders.ToList());
						IsAllSelected = false;
					}
				}
			}
			catch (Exception exception)
			{
				InfrastructureFacade.Instance.HandleException(exception);
			}
		}

		public void DeleteSavedOrder()
		{
			if (!_deleteSavedOrderWorker.IsBusy)
			{
				View.StartBusyTask();
				_deleteSavedOrderWorker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// DeleteOperationResult takes the service's result when the call returns and Failed when
		/// it throws. The service's message is the text the completion handler shows.
		/// </summary>
		private void DeleteSavedOrderWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			string strErrorMessage = "";
			OperationResult operationResult = OperationResult.Failed;
			try
			{
				_tradingService.DeleteSavedOrders(ConstructOrderIDs(), out strErrorMessage, out operationResult);
				DeleteMessageResult = strErrorMessage;
				DeleteOperationResult = operationResult;
			}
			catch (Exception exception)
			{
				DeleteOperationResult = OperationResult.Failed;
				InfrastructureFacade.Instance.HandleException(exception);
			}
		}

		/// <summary>
		/// Shows the result, then raises a change with the empty name so bindings re-read every
		/// property. Finally it resets the submit-side state and refreshes the view.
		/// </summary>
		private void _deleteSavedOrderWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			View.EndBusyTask();
			ShowResultMessage((DeleteOperationResult != OperationResult.OK) ? CustomMessageType.Error : CustomMessageType.Information, DeleteMessageResult);
			OnPropertyChanged("");
			ClearBasketOrderSubmitResultWindow();
			View.Refresh_Click(null, null);
		}

		/// <summary>
		/// The popup title always follows DeleteOperationResult ("Done" or "error"), while the icon
		/// follows messageType. Only the delete completion uses this method.
		/// </summary>
		private void ShowResultMessage(CustomMessageType messageType, string message)
		{
			CustomMessageBox messageBox = new CustomMessageBox
			{
				Buttons = MessageBoxButton.OK,
				Message = message,
				MessageType = messageType
			};
			FoxXPopup popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", (OperationResult.OK == DeleteOperationResult) ? "Done" : "error", new CultureInfo("ar"), null), InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", (OperationResult.OK == DeleteOperationResult) ? "Done" : "error", new CultureInfo("en"), null), new Size(messageBox.Width, messageBox.Height), PlacementMode.Center);
			popup.FoxXPopupContent = messageBox;
			popup.PlacementTarget = View;
			popup.DisablePlacementTargetOnPopup = false;
			popup.ShowDialog();
		}

		/// <summary>
		/// Starts the busy indicator before queuing the work; SubmitOrdersWorkerCompleted ends it.
		/// </summary>
		public void SubmitSavedOrder()
		{
			View.StartBusyTask();
			try
			{
				_submitSavedOrderWorker.RunAsync<object, object>(SubmitProcessCall, null, SubmitOrdersWorkerCompleted);
			}
			catch (Exception exception)
			{
				InfrastructureFacade.Instance.HandleException(exception);
			}
		}

		/// <summary>
		/// Worker body. Conditional mode sends the selected conditional items now, with no simulate
		/// flag; plain mode submits the saved orders with IsSimulate. Both use ConstructOrderIDs,
		/// OverrideWarnings and the stored password. The returned error message becomes the
		/// callback's result, and an exception marks the operation Failed.
		/// </summary>
		private object SubmitProcessCall(object arg)
		{
			string strErrorMessage = string.Empty;
			try
			{
				if (IsConditoinalMode)
				{
					SubmitCoOrdersResult = _tradingService.SendNowConditionalOrders(ConstructOrderIDs(), OverrideWarnings, _password, out strErrorMessage, out var opResult);
					SubmitOperationResult = opResult;
				}
				else
				{
					SubmitOrdersResult = _tradingService.SubmitSavedOrders(ConstructOrderIDs(), OverrideWarnings, IsSimulate, _password, out strErrorMessage, out var opResult);
					SubmitOperationResult = opResult;
				}
			}
			catch (Exception exception)
			{
				SubmitOperationResult = OperationResult.Failed;
				InfrastructureFacade.Instance.HandleException(exception);
				return strErrorMessage;
			}
			return strErrorMessage;
		}

		/// <summary>
		/// Conditional mode opens the result grid whatever SubmitOperationResult says; plain mode
		/// opens it only on OK and otherwise shows the error text. The grid opens before
		/// ClearBasketOrderSubmitResultWindow because its title depends on IsSimulate, which the
		/// clear resets.
		/// </summary>
		private void SubmitOrdersWorkerCompleted(object result, Exception error)
		{
			View.EndBusyTask();
			if (SubmitOperationResult == OperationResult.OK || IsConditoinalMode)
			{
				OpenSubmitResultGrid();
			}
			else if (result != null)
			{
				OwnerView = View;
				string resourceValue = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", "error", null);
				base.ShowCustomMessageBox(MessageBoxButton.OK, result?.ToString() ?? "", resourceValue, resourceValue, "", "");
			}
			ClearBasketOrderSubmitResultWindow();
			View.Refresh_Click(null, null);
		}

		/// <summary>
		/// Resolves a new result view from the container each time and adds it to the basket's
		/// window. Conditional results go to ConditionalOrders with the CO columns shown; plain
		/// results go to LiquidationOrders with the basket columns shown. Title is the resource key
		/// for simulation or confirmation. Does nothing when the view has no window.
		/// </summary>
		private void OpenSubmitResultGrid()
		{
			if (View.Window == null)
			{
				return;
			}
			try
			{
				if (IsConditoinalMode)
				{
					LiquidationResultGridView conditionalResultView = InfrastructureFacade.Instance.Container.Resolve<LiquidationResultGridView>();
					((LiquidationResultGridViewModel)conditionalResultView.Model).ConditionalOrders = SubmitCoOrdersResult;
					if (!IsSimulate)
					{
						((LiquidationResultGridViewModel)conditionalResultView.Model).Title = "orderConfirmation";
					}
					else
					{
						((LiquidationResultGridViewModel)conditionalResultView.Model).Title = "OrderSimulation";
					}
					((LiquidationResultGridViewModel)conditionalResultView.Model).BasketOrderCOVisibility = true;
					((LiquidationResultGridViewModel)conditionalResultView.Model).BasketOrderVisibility = false;
					_windowsManagerService.AddViewToWindow(View.Window, conditionalResultView, false, false, false);
					return;
				}
				LiquidationResultGridView resultView = InfrastructureFacade.Instance.Container.Resolve<LiquidationResultGridView>();
				((LiquidationResultGridViewModel)resultView.Model).LiquidationOrders = SubmitOrdersResult;
				if (!IsSimulate)
				{
					((LiquidationResultGridViewModel)resultView.Model).Title = "orderConfirmation";
				}
				else
				{
					((LiquidationResultGridViewModel)resultView.Model).Title = "OrderSimulation";
				}
				((LiquidationResultGridViewModel)resultView.Model).BasketOrderVisibility = true;
				((LiquidationResultGridViewModel)resultView.Model).BasketOrderCOVisibility = false;
				_windowsManagerService.AddViewToWindow(View.Window, resultView, false, false, false);
			}
			catch (Exception exception)
			{
				InfrastructureFacade.Instance.HandleException(exception);
			}
		}

		/// <summary>
		/// Builds a comma list from the last confirmed rows, in conditional mode only the checked
		/// ones, falling back to the selected row when that list is empty, and appends it to
		/// whatever OrderIdsAsString holds. Plain ids are basket order
		/// numbers with the last ", " removed: checked 7 and 9 give "7, 9". Conditional ids are
		/// itemIDs and keep the separator, giving "7, 9, ", while a single selected item gives
		/// "7,".
		/// </summary>
		public string ConstructOrderIDs()
		{
			if (!IsConditoinalMode)
			{
				List<string> basketOrderNumbers = Enumerable.ToList(Enumerable.Select(CheckedOrdersConfirmation ?? CheckedOrders, (OrderDetails order) => order.BasketOrderNumber));
				if (basketOrderNumbers.Count > 0)
				{
					foreach (string basketOrderNumber in basketOrderNumbers)
					{
						OrderIdsAsString = OrderIdsAsString + basketOrderNumber + ", ";
					}
					OrderIdsAsString = OrderIdsAsString.Remove(OrderIdsAsString.Length - 2, 2);
				}
				else
				{
					OrderIdsAsString = CurrentSelectedItem.BasketOrderNumber;
				}
			}
			else
			{
				List<string> itemIds = Enumerable.ToList(Enumerable.Select(Enumerable.Where(CheckedConditionalOrdersConfirmation ?? ConditionalSavedOrders, (FOXConditionalBasketOrderMonitorModels order) => order.IsChecked), (FOXConditionalBasketOrderMonitorModels order) => order.itemID));
				if (itemIds.Count > 0)
				{
					foreach (string itemId in itemIds)
					{
						OrderIdsAsString = OrderIdsAsString + itemId + ", ";
					}
				}
				else
				{
					OrderIdsAsString = CurrentSelectedCoItem.itemID + ",";
				}
			}
			return OrderIdsAsString;
		}

		/// <summary>
		/// Its CanExecute decides whether the basket action buttons are enabled.
		/// </summary>
		public ICommand EnableBasketOrderOptionButtonCommand
		{
			get
			{
				if (_enableBasketOrderOptionButtonCommand == null)
				{
					_enableBasketOrderOptionButtonCommand = new DelegateCommand<object>(EnableBasketOrderOptionButtonCommandExecuted, CanExecuteEnableBasketOrderOptionButtonCommand);
				}
				return _enableBasketOrderOptionButtonCommand;
			}
		}

		private void EnableBasketOrderOptionButtonCommandExecuted(object obj)
		{
		}

		/// <summary>
		/// Returns true when at least one row in the current mode is checked. As a side effect, it
		/// sets IsAllSelected when every row is checked and the list is not empty; it never sets
		/// the flag back to false. Example: three orders, all checked, set the flag and return
		/// true; an empty list leaves the flag alone and returns false.
		/// </summary>
		private bool CanExecuteEnableBasketOrderOptionButtonCommand(object arg)
		{
			if (!IsConditoinalMode)
			{
				if (CheckedOrders.Count == Orders.Count && CheckedOrders.Count != 0)
				{
					IsAllSelected = true;
				}
				if (CheckedOrders != null)
				{
					return CheckedOrders.Count > 0;
				}
				return false;
			}
			if (CheckedConditionalOrders.Count == ConditionalSavedOrders.Count && CheckedConditionalOrders.Count != 0)
			{
				IsAllSelected = true;
			}
			if (CheckedConditionalOrders != null)
			{
				return CheckedConditionalOrders.Count > 0;
			}
			return false;
		}

		/// <summary>
		/// Creates a RoutedCommand lazily and adds its binding to the view, so WPF routes
		/// CanExecute to the delegate command. The clear methods null the field, so the next read
		/// creates a new command and adds another binding.
		/// </summary>
		public RoutedCommand EnableBasketOrderOptionButtonUICommand
		{
			get
			{
				if (_enableBasketOrderOptionButtonUICommand == null)
				{
					RoutedCommand command = new RoutedCommand("EnableBasketOrderOptionButtonUICommand", typeof(OrdersBasketViewModel));
					CommandBinding commandBinding = new CommandBinding(command);
					commandBinding.CanExecute += CanExecuteEnableBasketOrderOptionButtonUICommand;
					commandBinding.Executed += EnableBasketOrderOptionButtonUICommandExecuted;
					View.CommandBindings.Add(commandBinding);
					_enableBasketOrderOptionButtonUICommand = command;
				}
				return _enableBasketOrderOptionButtonUICommand;
			}
		}

		private void EnableBasketOrderOptionButtonUICommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			EnableBasketOrderOptionButtonCommand.Execute(null);
			e.Handled = true;
		}

		/// <summary>
		/// Forwards WPF's CanExecute query to the delegate command, so each requery also runs the
		/// IsAllSelected side effect.
		/// </summary>
		private void CanExecuteEnableBasketOrderOptionButtonUICommand(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = EnableBasketOrderOptionButtonCommand.CanExecute(null);
			e.Handled = true;
		}

		public override FoxViewBase OwnerView
		{
			get
			{
				return base.OwnerView;
			}
			set
			{
				base.OwnerView = value;
			}
		}

		/// <summary>
		/// After a language change, re-raises the culture-dependent properties and reloads
		/// GroupHeader from Header, which reads the new culture.
		/// </summary>
		protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.LocalizationPropertyChanged(sender, e);
			OnPropertyChanged("SelectedFont");
			OnPropertyChanged("SelectedFontSize");
			OnPropertyChanged("SelectionModeName");
			OnPropertyChanged("DisplayName");
			OnPropertyChanged("IsAllSelected");
			GroupHeader = Header;
		}

		/// <summary>
		/// Picks the Arabic or English OrdersBasket resource explicitly, from the IsEnglish flag
		/// rather than the thread culture.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				if (!InfrastructureFacade.Instance.Localization.IsEnglish)
				{
					return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", "OrdersBasket", new CultureInfo("ar"), null);
				}
				return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", "OrdersBasket", new CultureInfo("en"), null);
			}
		}

		/// <summary>
		/// Saves the grid layout, the font's Source string (empty when there is no font), the size,
		/// and fresh ColorInfo copies of both colours. PopulateStateObject and IsSameState read
		/// them back under these keys.
		/// </summary>
		public override Dictionary<string, object> GetStatObject()
		{
			return new Dictionary<string, object>
			{
				{
					"gridState",
					XceedGridHelper.SaveXceedGridSettings(View.SaveOrdersGrid)
				},
				{
					"SelectedFont",
					SelectedFont?.ToString() ?? ""
				},
				{
					"SelectedFontSize",
					SelectedFontSize
				},
				{
					"buyColor",
					new ColorInfo(BuyColor)
				},
				{
					"sellColor",
					new ColorInfo(SellColor)
				}
			};
		}

		/// <summary>
		/// Restores the settings in a fixed order and then starts the first data load. A missing
		/// key or a value of the wrong type throws into the outer handler, which skips the rest,
		/// load included. A font name with no installed match sets SelectedFont to null.
		/// </summary>
		public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
		{
			try
			{
				if (stateObjetct == null)
				{
					return;
				}
				object state = stateObjetct["gridState"];
				XceedGridHelper.LoadXceedGridSettings(View.SaveOrdersGrid, state);
				// An empty font string keeps the current font instead of looking one up.
				if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
				{
					SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault((FontFamily f) => f.Source == (string)stateObjetct["SelectedFont"]);
				}
				SelectedFontSize = (double)stateObjetct["SelectedFontSize"];
				OnPropertyChanged("SelectedFont");
				OnPropertyChanged("SelectedFontSize");
				ColorInfo buyColorInfo = (ColorInfo)stateObjetct["buyColor"];
				ColorInfo sellColorInfo = (ColorInfo)stateObjetct["sellColor"];
				// Only the conversions to Color are covered here and fall back to the theme
				// defaults. The ColorInfo casts above sit outside this try and go to the outer
				// handler.
				try
				{
					BuyColor = (Color)buyColorInfo;
					SellColor = (Color)sellColorInfo;
				}
				catch
				{
					InitializeScreenColors();
				}
				// Loading starts here, so restoring state is what fetches data for a restored
				// view.
				GetSavedOrder();
			}
			catch (Exception exception)
			{
				InfrastructureFacade.Instance.HandleException(exception);
			}
		}

		/// <summary>
		/// Reads the theme's default buy and sell colours from the application resources. Each
		/// setter also refreshes every order row.
		/// </summary>
		public void InitializeScreenColors()
		{
			BuyColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_BuyDefaultColor"));
			SellColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_SellDefaultColor"));
		}

		/// <summary>
		/// Compares the live grid, font, size and colours with a saved state; the first difference
		/// returns false.
		/// </summary>
		public override bool IsSameState(Dictionary<string, object> stateObjetct)
		{
			try
			{
				object state = stateObjetct["gridState"];
				if (!XceedGridHelper.XceedGridSettingsEquals(XceedGridHelper.SaveXceedGridSettings(View.SaveOrdersGrid), state))
				{
					return false;
				}
				// Only installed fonts are compared. If the saved name matches none, fontFamily is
				// null and the font check passes.
				FontFamily fontFamily = Fonts.SystemFontFamilies.SingleOrDefault((FontFamily f) => f.Source == (string)stateObjetct["SelectedFont"]);
				if (fontFamily != null && !fontFamily.Equals(SelectedFont))
				{
					return false;
				}
				if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
				{
					return false;
				}
				ColorInfo buyColorInfo = (ColorInfo)stateObjetct["buyColor"];
				if (!buyColorInfo.Equals(new ColorInfo(BuyColor)))
				{
					return false;
				}
				ColorInfo sellColorInfo = (ColorInfo)stateObjetct["sellColor"];
				if (!sellColorInfo.Equals(new ColorInfo(SellColor)))
				{
					return false;
				}
				return true;
			}
			catch (Exception exception)
			{
				InfrastructureFacade.Instance.HandleException(exception);
				// Any error while comparing counts as an unchanged state.
				return true;
			}
		}

		/// <summary>
		/// The IDataErrorInfo members always report no error, so bound fields never show validation
		/// errors.
		/// </summary>
		public string this[string columnName] => null;

		public string Error => null;

		public Color BuyColor
		{
			get
			{
				return (Color)_buyColor;
			}
			set
			{
				// Updates the shared ColorInfo in place, then raises a change with the empty name
				// on every plain order so its row recolours. Conditional rows are not touched, and
				// Orders must not be null.
				_buyColor.FromColor(value);
				foreach (OrderDetails order in Orders)
				{
					order.RaisePropertyChange("");
				}
				OnPropertyChanged("BuyColor");
			}
		}

		public Color SellColor
		{
			get
			{
				return (Color)_sellColor;
			}
			set
			{
				_sellColor.FromColor(value);
				foreach (OrderDetails order in Orders)
				{
					order.RaisePropertyChange("");
				}
				OnPropertyChanged("SellColor");
			}
		}

		/// <summary>
		/// A theme change resets both colours to the new theme's defaults, replacing any colours
		/// the user picked.
		/// </summary>
		public override void ApplicationThemeChangedEventHandler(object obj)
		{
			base.ApplicationThemeChangedEventHandler(obj);
			InitializeScreenColors();
		}

		/// <summary>
		/// Compares the tab name with the English NonConditionsTabTitle resource, whatever the UI
		/// language. That title gives Collapsed and plain mode; any other name gives Visible and
		/// conditional mode. It always reloads, so switching tabs fetches data for the new mode.
		/// </summary>
		public void ControlConditionalStatusesVisibilty(string tabName)
		{
			string resourceValue = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", "NonConditionsTabTitle", new CultureInfo("en"), null);
			IsConditionalStatusesVisible = ((!(tabName == resourceValue)) ? Visibility.Visible : Visibility.Collapsed);
			IsConditoinalMode = IsConditionalStatusesVisible == Visibility.Visible;
			GetSavedOrder();
		}

		/// <summary>
		/// Rebuilds six empty buckets and adds each order under its upper-cased itemStatus, so "a"
		/// lands in A. A status outside these six letters throws KeyNotFoundException from the
		/// indexer. GetSavedOrderWorkerDoWork's inner catch reports that, and the
		/// remaining orders are left out of the buckets.
		/// </summary>
		public void CreateCoDectionaryByState(FoxBindingList<FOXConditionalBasketOrderMonitorModels> allConditionalOrders)
		{
			ConditionalOrdersByStatus = new Dictionary<string, FoxBindingList<FOXConditionalBasketOrderMonitorModels>>();
			ConditionalOrdersByStatus["A"] = new FoxBindingList<FOXConditionalBasketOrderMonitorModels>((string)null);
			ConditionalOrdersByStatus["S"] = new FoxBindingList<FOXConditionalBasketOrderMonitorModels>((string)null);
			ConditionalOrdersByStatus["P"] = new FoxBindingList<FOXConditionalBasketOrderMonitorModels>((string)null);
			ConditionalOrdersByStatus["E"] = new FoxBindingList<FOXConditionalBasketOrderMonitorModels>((string)null);
			ConditionalOrdersByStatus["F"] = new FoxBindingList<FOXConditionalBasketOrderMonitorModels>((string)null);
			ConditionalOrdersByStatus["I"] = new FoxBindingList<FOXConditionalBasketOrderMonitorModels>((string)null);
			foreach (FOXConditionalBasketOrderMonitorModels allConditionalOrder in allConditionalOrders)
			{
				if (ConditionalOrdersByStatus[allConditionalOrder.itemStatus.ToUpper()] != null)
				{
					ConditionalOrdersByStatus[allConditionalOrder.itemStatus.ToUpper()].Add(allConditionalOrder);
				}
			}
		}

		/// <summary>
		/// Accepts a status button name or its letter and replaces ConditionalSavedOrders with that
		/// bucket, so the bound list and CheckedConditionalOrders then cover only that status.
		/// Nothing changes while the last conditional load returned no orders, and an unknown name shows a
		/// message box. CurrentCoStatus is stored even when nothing is filtered.
		/// </summary>
		public void FilterByState(string stateName)
		{
			CurrentCoStatus = stateName;
			if (ConditionalOrdersByStatus == null || ConditionalOrdersByStatus.Count <= 0)
			{
				return;
			}
			switch (stateName)
			{
			case "ActiveBtn":
			case "A":
				if (ConditionalOrdersByStatus["A"] != null)
				{
					ConditionalSavedOrders = ConditionalOrdersByStatus["A"];
					return;
				}
				break;
			case "SuspendedBtn":
			case "S":
				if (ConditionalOrdersByStatus["S"] != null)
				{
					ConditionalSavedOrders = ConditionalOrdersByStatus["S"];
					return;
				}
				break;
			case "ExpiredBtn":
			case "E":
				if (ConditionalOrdersByStatus["E"] != null)
				{
					ConditionalSavedOrders = ConditionalOrdersByStatus["E"];
					return;
				}
				break;
			case "SentBtnCo":
			case "P":
				if (ConditionalOrdersByStatus["P"] != null)
				{
					ConditionalSavedOrders = ConditionalOrdersByStatus["P"];
					return;
				}
				break;
			case "SendingFailedBtnCo":
			case "F":
				if (ConditionalOrdersByStatus["F"] != null)
				{
					ConditionalSavedOrders = ConditionalOrdersByStatus["F"];
					return;
				}
				break;
			case "IntiatedBtnCo":
			case "I":
				if (ConditionalOrdersByStatus["I"] != null)
				{
					ConditionalSavedOrders = ConditionalOrdersByStatus["I"];
					return;
				}
				break;
			default:
				MessageBox.Show("The Filter Button Name Have been changed Inside view");
				break;
			}
		}

		/// <summary>
		/// Worker body for the conditional actions, chosen by ConditionalOperationMode. D deletes
		/// the ids from ConstructOrderIDs; A and S send the same ids, less the trailing separator
		/// that the connector adds, with the mode letter; DUP places _saveConditionalDetails as a
		/// new order. Any other mode calls nothing and returns an empty message.
		/// </summary>
		public object CallBasketOrdersConditional_Service(object args)
		{
			string strErrorMessage = "";
			try
			{
				OperationResult opResult;
				// Upper-casing makes the mode match regardless of case; a null mode throws and
				// goes to the handler below.
				switch (ConditionalOperationMode.ToUpper())
				{
				case "D":
					SubmitCoOrdersResult = _tradingService.DeleteConditionalOrders_mapper(ConstructOrderIDs(), out strErrorMessage, out opResult);
					SubmitOperationResult = opResult;
					break;
				case "A":
				case "S":
					SubmitCoOrdersResult = _tradingService.ActivateSuspendCo(ConditionalOperationMode.ToUpper(), ConstructOrderIDs().TrimEnd(',', ' '), _password, OverrideWarnings.ToString(), out strErrorMessage);
					break;
				case "DUP":
					// Both out arguments name the same variable, so strErrorMessage ends up with
					// whichever value the service writes last.
					SubmitCoOrdersResult = _tradingService.PlaceNewConditionalOrder(_saveConditionalDetails, _password, OverrideWarnings.ToString(), null, false, out strErrorMessage, out strErrorMessage);
					break;
				}
			}
			catch (Exception exception)
			{
				InfrastructureFacade.Instance.HandleException(exception);
				return strErrorMessage;
			}
			return strErrorMessage;
		}

		/// <summary>
		/// Stores the password even when the user cancels. On confirmation it starts the busy
		/// indicator and queues the conditional action with workerCompletedHandler.
		/// </summary>
		private void StartBusyCoTaskHandle(object sender, EventArgs e)
		{
			OrdersBasketDialog ordersBasketDialog = sender as OrdersBasketDialog;
			if (ordersBasketDialog != null)
			{
				_password = ordersBasketDialog.Password;
				if (ordersBasketDialog.Confirmed)
				{
					View.StartBusyTask();
					try
					{
						_ActiveSuspendSavedOrderWorker.RunAsync<object, object>(CallBasketOrdersConditional_Service, null, workerCompletedHandler);
					}
					catch (Exception exception)
					{
						InfrastructureFacade.Instance.HandleException(exception);
					}
				}
			}
		}

		/// <summary>
		/// Opens the result grid after every conditional action, whatever its outcome, before the
		/// clear resets IsSimulate and the operation fields.
		/// </summary>
		private void workerCompletedHandler(object result, Exception error)
		{
			View.EndBusyTask();
			OpenSubmitResultGrid();
			ClearBasketOrderSubmitResultWindow();
			View.Refresh_Click(null, null);
		}

		/// <summary>
		/// Stores the mode first, so the worker reads the right action. The confirmation list is
		/// the checked items or, if none is checked, the selected item. The password requirement
		/// comes from the first ChannelSetup lookup, and submitMessage selects the dialog text.
		/// </summary>
		public void ShowConditionalConfirmationDialog(string title, string Mode, string submitMessage)
		{
			ConditionalOperationMode = Mode;
			bool requirePassword = ((ChannelSetup)_tradingLookupsService.GetLookup<ChannelSetup>("").FirstOrDefault()).RequirePassword;
			DeleteScreenMode = Visibility.Visible;
			if (CheckedConditionalOrders != null && CheckedConditionalOrders.Count > 0)
			{
				CheckedConditionalOrdersConfirmation = CheckedConditionalOrders;
			}
			else
			{
				CheckedConditionalOrdersConfirmation = new BindingList<FOXConditionalBasketOrderMonitorModels>();
				CheckedConditionalOrdersConfirmation.Add(CurrentSelectedCoItem);
			}
			if (_basketOrderResultWindow != null)
			{
				OrdersBasketActivateSuspendDialog = null;
				_basketOrderResultWindow = null;
			}
			if (OrdersBasketActivateSuspendDialog == null)
			{
				OrdersBasketActivateSuspendDialog = new OrdersBasketDialog(this)
				{
					Title = title,
					ConfirmedButtonTitle = "",
					FollowOrderVisibilty = false,
					ShowPassword = requirePassword,
					MessageConfirmation = submitMessage
				};
				OrdersBasketActivateSuspendDialog.DialogResultCreated += StartBusyCoTaskHandle;
			}
			// Shows only the panel that matches the current mode, as the submit dialog does.
			OrdersBasketActivateSuspendDialog.SaveConditionalOrdersDialog.Visibility = (IsConditoinalMode ? Visibility.Visible : Visibility.Collapsed);
			OrdersBasketActivateSuspendDialog.SaveOrdersDialog.Visibility = (IsConditoinalMode ? Visibility.Collapsed : Visibility.Visible);
			if (_basketOrderResultWindow == null)
			{
				FoxXPopup popup = new FoxXPopup((string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", title + "Confirm", new CultureInfo("ar"), null), (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", title + "Confirm", new CultureInfo("en"), null), new Size(OrdersBasketActivateSuspendDialog.Width, OrdersBasketActivateSuspendDialog.Height), PlacementMode.Center);
				popup.FoxXPopupContent = OrdersBasketActivateSuspendDialog;
				popup.PlacementTarget = View;
				_basketOrderResultWindow = popup;
			}
			_basketOrderResultWindow.ShowDialog();
		}

		/// <summary>
		/// Sets the mode to DUP, then builds _saveConditionalDetails from the selected row and its
		/// server conditions. isActive is "true" only when itemStatus is exactly "A", with no
		/// upper-casing. Nothing opens if the service returns no conditions. The popup walks a
		/// Clone of the condition list, while the rebuilt conditions are written back into
		/// _saveConditionalDetails, which the DUP call then sends.
		/// </summary>
		public void ShowPlaceConditionalOrderConfirmationDialog()
		{
			ConditionalOperationMode = "DUP";
			COSaveConditionalOrderModel orderConditions = GetOrderConditions();
			if (orderConditions != null)
			{
				_saveConditionalDetails = new COSaveConditionalOrderModel
				{
					OrderDetails = CurrentSelectedCoItem,
					conditionsListModel = orderConditions.conditionsListModel,
					isActive = ((!(CurrentSelectedCoItem.itemStatus == "A")) ? "false" : "true"),
					itemExpiryDate = CurrentSelectedCoItem.orderExpiryDate,
					validityPeriod = orderConditions.validityPeriod
				};
				bool requirePassword = ((ChannelSetup)_tradingLookupsService.GetLookup<ChannelSetup>("").FirstOrDefault()).RequirePassword;
				// The row's ToString text is shown above the conditions.
				string messagebody = CurrentSelectedCoItem?.ToString() ?? "";
				// Reset so the conditions that AppenedConditionDescription appends line up with
				// conditionIndex from zero.
				GlobalConditionsDectionary = new ObservableCollection<COGlobalConditionModel>();
				IList<COGlobalConditionModel> list = HelperMethods.Clone<COGlobalConditionModel>(_saveConditionalDetails.conditionsListModel);
				PrepareConditionsConfirmationPopup(list, requirePassword, messagebody, "DuplicateOrderTitle", "DuplicteOrder", "", "cancel", false);
			}
		}

		/// <summary>
		/// Builds the condition text by plain string concatenation, with the TextBlocks holding
		/// only pieces, and shows it in a COConfirmationDialog popup. Conditions are joined by "
		/// Or" and a new line. Inside a condition, each expression adds its normal text, its bold
		/// current value and " )". Example: one Symbol expression with value 10, currently 9,
		/// yields " ( Symbol &lt;id&gt; &lt;variable&gt; &lt;op&gt; 10 ( currently = 9 ) )".
		/// </summary>
		private void PrepareConditionsConfirmationPopup(IList<COGlobalConditionModel> allConditions, bool passwordRequired, string messagebody, string PopupTitle, string yesTitle, string BtnYesVisibility, string NoTitle, bool ConditionalHintVisibility)
		{
			int conditionIndex = 0;
			bool isFirstExpression = true;
			bool isFirstCondition = true;
			TextBlock conditionsText = new TextBlock();
			conditionsText.Text = "";
			foreach (COGlobalConditionModel condition in allConditions)
			{
				// Must run before the inner loop: it appends this condition's described
				// expressions at conditionIndex, and the loop reads them by position.
				AppenedConditionDescription(condition, conditionIndex, CurrentSelectedCoItem);
				isFirstExpression = true;
				if (!isFirstCondition)
				{
					TextBlock orText = new TextBlock();
					orText.Text = " Or";
					conditionsText.Text = conditionsText.Text + orText.Text + Environment.NewLine;
				}
				isFirstCondition = false;
				string normalText = "";
				int expressionIndex = 0;
				foreach (COExpressionModel expressionInCondition in condition.ExpressionsInCondition)
				{
					// Reads the described expressions in order; skipped expressions leave fewer of
					// them, so the loop stops when they run out, and the rebuilt condition, which
					// lacks them, is not offered for confirming.
					if (expressionIndex >= GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Count)
					{
						BtnYesVisibility = "false";
						break;
					}
					COExpressionModel describedExpression = GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition[expressionIndex];
					TextBlock normalBlock = new TextBlock();
					TextBlock boldBlock = new TextBlock();
					boldBlock.FontWeight = FontWeights.Bold;
					TextBlock closingBlock = new TextBlock();
					closingBlock.Text = " )";
					if (isFirstExpression)
					{
						// Substring(2) drops the leading " &" from the first expression of each
						// condition, so " & ( Index ..." becomes " ( Index ..."; later expressions
						// keep the "&" that joins them.
						normalText = describedExpression.ConditionDescriptionNormal.Substring(2);
						isFirstExpression = false;
					}
					else
					{
						normalText = describedExpression.ConditionDescriptionNormal;
					}
					if (describedExpression.ConditionDescriptionNormal != "")
					{
						normalBlock.Text = normalText;
					}
					if (describedExpression.ConditionDescriptionBold != "")
					{
						boldBlock.Text = describedExpression.ConditionDescriptionBold;
					}
					conditionsText.Text += normalBlock.Text;
					conditionsText.Text += boldBlock.Text;
					conditionsText.Text += closingBlock.Text;
					expressionIndex++;
				}
				conditionIndex++;
			}
			TextBlock validityText = new TextBlock();
			validityText.Foreground = Brushes.White;
			validityText.FontWeight = FontWeights.Bold;
			validityText.HorizontalAlignment = HorizontalAlignment.Left;
			validityText.Text = "";
			validityText.Text += Environment.NewLine;
			validityText.Text += Environment.NewLine;
			validityText.FontSize = 14.0;
			// An expiry date takes precedence over a validity period. Either one follows two blank
			// lines; with neither, no validity line is added.
			if (_saveConditionalDetails.itemExpiryDate != null)
			{
				validityText.Text = validityText.Text + "Expiration Date = " + _saveConditionalDetails.itemExpiryDate;
				conditionsText.Text += validityText.Text;
			}
			else if (_saveConditionalDetails.validityPeriod != null)
			{
				validityText.Text = validityText.Text + "Validty Period = " + _saveConditionalDetails.validityPeriod;
				conditionsText.Text += validityText.Text;
			}
			COConfirmationDialog confirmationDialog = new COConfirmationDialog(passwordRequired);
			confirmationDialog.ConfirmationMessage = messagebody;
			confirmationDialog.ConditionsContainer = conditionsText;
			confirmationDialog.Width = 700.0;
			confirmationDialog.OptionButtonVisibility = false;
			confirmationDialog.FollowOrderVisibilty = false;
			// BtnYesVisibility is passed as a string: the view-only popup sends "false" and the
			// duplicate popup an empty string, set to "false" above when an expression was left out.
			confirmationDialog.YesButtonVisibility = BtnYesVisibility;
			confirmationDialog.ConditionalHintVisibility = ConditionalHintVisibility;
			confirmationDialog.BtnYesTitle = yesTitle;
			confirmationDialog.BtnNoTitle = NoTitle;
			// Confirming runs StartBusyDuplicateCoTaskHandle, which queues the mode currently in
			// ConditionalOperationMode.
			confirmationDialog.DialogResultCreated += StartBusyDuplicateCoTaskHandle;
			new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", PopupTitle, new CultureInfo("ar"), null), InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrdersBasketModule.Properties.Resources", PopupTitle, new CultureInfo("en"), null), new Size(confirmationDialog.Width, confirmationDialog.Height), PlacementMode.Center)
			{
				FoxXPopupContent = confirmationDialog,
				PlacementTarget = View
			}.ShowDialog();
		}

		/// <summary>
		/// Stores the password even on cancel. On confirmation it queues
		/// CallBasketOrdersConditional_Service, which for DUP sends _saveConditionalDetails.
		/// </summary>
		private void StartBusyDuplicateCoTaskHandle(object sender, EventArgs e)
		{
			COConfirmationDialog cOConfirmationDialog = sender as COConfirmationDialog;
			if (cOConfirmationDialog != null)
			{
				_password = cOConfirmationDialog.Password;
				if (cOConfirmationDialog.Confirmed)
				{
					View.StartBusyTask();
					try
					{
						_ActiveSuspendSavedOrderWorker.RunAsync<object, object>(CallBasketOrdersConditional_Service, null, workerCompletedHandler);
					}
					catch (Exception exception)
					{
						InfrastructureFacade.Instance.HandleException(exception);
					}
				}
			}
		}

		/// <summary>
		/// Adds an empty condition at the end of GlobalConditionsDectionary, so conditionIndex must
		/// equal its count before the call. It then adds one described expression for each source
		/// expression whose lookups, value and current reading all resolve. The branch for A
		/// (attach to order), D (date and time), M (index) or P (symbol) builds the description and
		/// a new model; expressions that fail a check are left out.
		/// </summary>
		private void AppenedConditionDescription(COGlobalConditionModel condition, int conditionIndex, OrderDetails orderDetails)
		{
			GlobalConditionsDectionary.Add(new COGlobalConditionModel
			{
				ExpressionsInCondition = new ObservableCollection<COExpressionModel>()
			});
			using IEnumerator<COExpressionModel> enumerator = condition.ExpressionsInCondition.GetEnumerator();
			while (enumerator.MoveNext())
			{
				COExpressionModel expression = enumerator.Current;
				string description = "";
				string currentValue = "";
				// Replaces the expression's type with the shared lookup entry that has the same
				// ValueField.
				expression.CO_EXPRESSIONTYPE = AllExpressionTypes.FirstOrDefault((COExpressionTypeModel x) => x.ValueField == expression.CO_EXPRESSIONTYPE.ValueField);
				string valueField = expression.CO_EXPRESSIONTYPE.ValueField;
				if (!(valueField == "A"))
				{
					if (valueField != "D")
					{
						if (valueField != "M")
						{
							if (valueField == "P")
							{
								// The symbol branch clears SelectedIndex on the source expression
								// and matches the symbol by ShortName against its
								// EnglishShortName.
								expression.SelectedIndex = null;
								Symbol symbol = AllSymbols.FirstOrDefault((Symbol x) => x.ShortName == expression.SelectedSymbol.EnglishShortName);
								COExpressionVariablesModel symbolVariable = VarsDectionary["P"].FirstOrDefault((COExpressionVariablesModel x) => x.variableIDField == expression.CO_EXPRESSIONVARIABLES.variableIDField);
								COExpressionOperatorsModel symbolOperator = OpsDectionary["P"].FirstOrDefault((COExpressionOperatorsModel x) => x.operatorIdField == expression.CO_EXPRESSIONOPERATORS.operatorIdField);
								string symbolValue = expression.SymbolValue;
								// The current value comes from the live feed. A null reading, like
								// any missing lookup, leaves the expression out of the
								// description.
								string symbolCurrentValue = OrderEntryViewModel.GetFeedCurrentVal(symbolVariable, "P", symbol, null);
								if (!(symbol == null) && !(symbolVariable == null) && !(symbolOperator == null) && symbolValue != null && symbolCurrentValue != null)
								{
									description = description + " & ( Symbol " + symbol.ACS_ID + " ";
									description = description + symbolVariable.englishNameField + " ";
									description = description + symbolOperator.getShortDesc(symbolOperator.operatorEnglishDescField) + " ";
									description = description + symbolValue + " ";
									currentValue = "( currently = " + symbolCurrentValue + " )";
									GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel
									{
										CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel
										{
											expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
											operatorArabicDescField = symbolOperator.operatorArabicDescField,
											operatorEnglishDescField = symbolOperator.operatorEnglishDescField,
											operatorIdField = symbolOperator.operatorIdField
										},
										CO_EXPRESSIONTYPE = new COExpressionTypeModel
										{
											ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
											LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
											ValueField = expression.CO_EXPRESSIONTYPE.ValueField
										},
										CO_EXPRESSIONVARIABLES = new COExpressionVariablesModel
										{
											arabicNameField = symbolVariable.arabicNameField,
											dataTypeField = symbolVariable.dataTypeField,
											englishNameField = symbolVariable.englishNameField,
											expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
											variableIDField = symbolVariable.variableIDField
										},
										SelectedSymbol = symbol,
										SymbolValue = symbolValue,
										SymbolCurrentValue = symbolCurrentValue,
										ConditionDescriptionNormal = description,
										ConditionDescriptionBold = currentValue
									});
								}
							}
						}
						else
						{
							// The index branch clears SelectedSymbol instead and looks up its
							// variable and operator in the M lists.
							expression.SelectedSymbol = null;
							Index selectedIndex = expression.SelectedIndex;
							COExpressionVariablesModel indexVariable = VarsDectionary["M"].FirstOrDefault((COExpressionVariablesModel x) => x.variableIDField == expression.CO_EXPRESSIONVARIABLES.variableIDField);
							COExpressionOperatorsModel indexOperator = OpsDectionary["M"].FirstOrDefault((COExpressionOperatorsModel x) => x.operatorIdField == expression.CO_EXPRESSIONOPERATORS.operatorIdField);
							string indexValue = expression.IndexValue;
							string indexCurrentValue = OrderEntryViewModel.GetFeedCurrentVal(indexVariable, "M", null, selectedIndex);
							if (!(selectedIndex == null) && !(indexVariable == null) && !(indexOperator == null) && indexValue != null && indexCurrentValue != null)
							{
								description = description + " & ( Index " + selectedIndex.IndexName + " ";
								description = description + indexVariable.englishNameField + " ";
								description = description + indexOperator.getShortDesc(indexOperator.operatorEnglishDescField) + " ";
								description = description + indexValue + " ";
								currentValue = "(currently = " + indexCurrentValue + " )";
								GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel
								{
									CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel
									{
										expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
										operatorArabicDescField = indexOperator.operatorArabicDescField,
										operatorEnglishDescField = indexOperator.operatorEnglishDescField,
										operatorIdField = indexOperator.operatorIdField
									},
									CO_EXPRESSIONTYPE = new COExpressionTypeModel
									{
										ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
										LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
										ValueField = expression.CO_EXPRESSIONTYPE.ValueField
									},
									CO_EXPRESSIONVARIABLES = new COExpressionVariablesModel
									{
										arabicNameField = indexVariable.arabicNameField,
										dataTypeField = indexVariable.dataTypeField,
										englishNameField = indexVariable.englishNameField,
										expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
										variableIDField = indexVariable.variableIDField
									},
									SelectedIndex = selectedIndex,
									IndexMarketId = expression.IndexMarketId,
									IndexValue = indexValue,
									IndexCurrentValue = indexCurrentValue,
									ConditionDescriptionNormal = description,
									ConditionDescriptionBold = currentValue
								});
							}
						}
					}
					else
					{
						COExpressionOperatorsModel dateOperator = OpsDectionary["D"].FirstOrDefault((COExpressionOperatorsModel x) => x.operatorIdField == expression.CO_EXPRESSIONOPERATORS.operatorIdField);
						// The date branch needs only the operator. Its description ends with the
						// expression's CurrentDateTime formatted in the current culture, and it
						// has no bold part.
						DateTime currentDateTime = expression.CurrentDateTime;
						if (!(dateOperator == null))
						{
							description += " & ( Date And Time Operator ";
							description = description + dateOperator.operatorEnglishDescField + " ";
							description += currentDateTime.ToString();
							GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel
							{
								CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel
								{
									expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
									operatorArabicDescField = dateOperator.operatorArabicDescField,
									operatorEnglishDescField = dateOperator.operatorEnglishDescField,
									operatorIdField = dateOperator.operatorIdField
								},
								CO_EXPRESSIONTYPE = new COExpressionTypeModel
								{
									ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
									LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
									ValueField = expression.CO_EXPRESSIONTYPE.ValueField
								},
								CurrentDateTime = currentDateTime,
								ConditionDescriptionNormal = description,
								ConditionDescriptionBold = ""
							});
						}
					}
				}
				else
				{
					// An attach-to-order expression is described only when OrderValue is not null.
					// It takes the first operator of the lookups service's A list instead of
					// matching its own operator.
					string orderValue = expression.OrderValue;
					if (orderValue != null)
					{
						description += " & ( Attach To Order = ";
						description = description + orderValue + " ";
						GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel
						{
							CO_EXPRESSIONTYPE = new COExpressionTypeModel
							{
								ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
								LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
								ValueField = expression.CO_EXPRESSIONTYPE.ValueField
							},
							CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel
							{
								expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
								operatorArabicDescField = TradingLookupsService.OpsDectionary["A"][0].operatorArabicDescField,
								operatorEnglishDescField = TradingLookupsService.OpsDectionary["A"][0].operatorEnglishDescField,
								operatorIdField = TradingLookupsService.OpsDectionary["A"][0].operatorIdField
							},
							OrderValue = orderValue,
							OrderNo = orderValue,
							ConditionDescriptionNormal = description,
							ConditionDescriptionBold = ""
						});
					}
				}
				// After each expression, writes the rebuilt condition back into
				// _saveConditionalDetails at the same index, so the duplicate request carries the
				// re-resolved lookups. The server list needs at least conditionIndex + 1 entries.
				if (_saveConditionalDetails != null)
				{
					_saveConditionalDetails.conditionsListModel[conditionIndex] = GlobalConditionsDectionary[conditionIndex];
				}
			}
		}

		/// <summary>
		/// Read-only viewer. It parses the row's orderExpiryDate, a dd/MM/yyyy date as the order
		/// entry reads it, into ExpiryDate; with no date it sets itemExpiryDate to a placeholder
		/// text. It then builds _saveConditionalDetails and shows the conditions with the yes button
		/// hidden and a close button.
		/// </summary>
		public void ShowOrderConditionsPopup()
		{
			if (CurrentSelectedCoItem.orderExpiryDate != null)
			{
				CurrentSelectedCoItem.ExpiryDate = DateTime.ParseExact(CurrentSelectedCoItem.orderExpiryDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
				CurrentSelectedCoItem.itemExpiryDate = CurrentSelectedCoItem.orderExpiryDate;
			}
			else
			{
				CurrentSelectedCoItem.itemExpiryDate = "Order Expiry Date Can't be retrieved";
			}
			string messagebody = CurrentSelectedCoItem?.ToString() ?? "";
			GlobalConditionsDectionary = new ObservableCollection<COGlobalConditionModel>();
			COSaveConditionalOrderModel orderConditions = GetOrderConditions();
			if (orderConditions != null)
			{
				_saveConditionalDetails = new COSaveConditionalOrderModel
				{
					OrderDetails = CurrentSelectedCoItem,
					conditionsListModel = orderConditions.conditionsListModel,
					isActive = ((!(CurrentSelectedCoItem.itemStatus == "A")) ? "false" : "true"),
					itemExpiryDate = CurrentSelectedCoItem.orderExpiryDate,
					validityPeriod = orderConditions.validityPeriod
				};
				if (orderConditions != null)
				{
					IList<COGlobalConditionModel> list = HelperMethods.Clone<COGlobalConditionModel>(orderConditions.conditionsListModel);
					PrepareConditionsConfirmationPopup(list, passwordRequired: false, messagebody, "OrderDetailsViewer", "", "false", "close", ConditionalHintVisibility: false);
				}
			}
		}
	}
}

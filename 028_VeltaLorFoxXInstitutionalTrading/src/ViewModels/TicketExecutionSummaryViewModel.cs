/*
 * Shows and acts on the orders of one linked ticket, listed in one of three modes: the ticket's
 * own orders, its accepted orders, or unattached orders that match it. Setting Ticket (usually
 * through LinkingObject) starts a VWAP price calculation and, for prorated master tickets, a
 * sub-ticket fetch. Fillgrid then loads the orders for the selected mode into Orders and rebuilds
 * OrdersDataSource. Live OrderMonitorEvent messages add, update or remove rows, and feed ticket
 * updates push the remaining quantity into the order generation view. Attach, detach, place,
 * cancel and activate/suspend run on background workers and marshal results to the UI dispatcher,
 * carrying server warning codes between the first request and a confirmed retry.
 */
using InstititionalTradingInfrastructure.Constans;
using InstititionalTradingInfrastructure.Events;
using InstititionalTradingInfrastructure.Model;
using Infragistics.Controls.Editors;
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using VeltaLor.FoxX.ClientSearchModule.Views;
using VeltaLor.FoxX.FeedInfrastructure.Events;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Events;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Settings;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using Xceed.Wpf.DataGrid;
using System.Globalization;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using System;
using Microsoft.Practices.Unity;
using System.Windows.Input;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Infralution.Localization.Wpf;
using System.Windows.Controls.Primitives;
using VeltaLor.Infrastructure.Persistence.Helpers;
using System.Collections;

namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModels
{
    /// <summary>
    /// Persists its layout as a string-keyed dictionary through GetStatObject, PopulateStateObject
    /// and IsSameState. Context menu commands are built in ConstructCustomContextMenuItems and get
    /// their arguments from FillParameters. Linking is served by GetLinkIdentifiers, LinkingObject
    /// and GetLinkingObjectByType.
    /// </summary>
    public class TicketExecutionSummaryViewModel : SavableViewModel<Dictionary<string, object>>, IContextMenuViewer, IOrderRowColored, ILinkable
    {
        #region Private Memebers

        private readonly IUnityContainer _container;
        private readonly ColorInfo _buyColor = new ColorInfo();
        private readonly ColorInfo _sellColor = new ColorInfo();
        /// <summary>
        /// LocalizationPropertyChanged reads this flag to remove an open cancel dialog and show it
        /// again in the new language. The dialog handlers reset it to false once the user answers.
        /// </summary>
        private bool _isDisplayingCancelationDialog;
        private readonly ILookupsService _tradingLookupsService;
        private readonly IInstitutionService _institutionService;
        private readonly ITradingService _tradingService;
        private readonly ILinkingManager _linkingManager;
        /// <summary>
        /// Resource base name used for every localized string lookup in this class.
        /// </summary>
        private const string ResourceName = "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources";

        private BindingList<OrderDetails> _orders = new BindingList<OrderDetails>();
        private readonly Dispatcher _uiDispatcher;
        /// <summary>
        /// Password the user typed in the cancel confirmation dialog. It is stored on the UI thread
        /// and read on the cancel worker thread when CancelOrder is called.
        /// </summary>
        private SecureString _password;
        /// <summary>
        /// Cancellation support lets ViewClosing call CancelAsync. CancelCurrentOrder checks
        /// CancellationPending after the service call returns and drops the response, so nothing is
        /// shown for a closing view.
        /// </summary>
        private readonly BackgroundWorker _cancelOrderBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly BackgroundWorker _institutionActionBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        /// <summary>
        /// Shared by the cancel and activate/suspend flows. It is null on a first attempt. After a
        /// warning reply it holds the value sent on the retry: the numeric reply code, "1" for a
        /// "WP" reply, "2" for an "INSIDER" reply, or "0" when the user declined.
        /// </summary>
        private string _statusWarnningConfirmation;
        private readonly QueuedBackgroundWorker _activateOrderWorker;
        private readonly QueuedBackgroundWorker _getSubTicketsworker = new QueuedBackgroundWorker();
        /// <summary>
        /// Only one VWAP calculation runs at a time. A request made while it is busy sets
        /// _isVWAPRecalculationPending instead of starting a second run.
        /// </summary>
        private readonly BackgroundWorker _calculateVWAPPriceBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private bool _isVWAPRecalculationPending;
        private readonly QueuedBackgroundWorker _worker;
        private readonly Dispatcher _dispatcher;
        private TicketOrderGenerationView _orderGenerationView;
        private TicketOrderGenerationView _masterGenerationView;
        private TicketSummaryView _ticketSummaryView;
        private TicketSummaryView _subTicketSummaryView;
        private Ticket _ticket;
        /// <summary>
        /// Token of the OrderMonitorEvent subscription; ViewClosing passes it to Unsubscribe.
        /// </summary>
        private readonly SubscriptionToken _ticketOrdersUpdateEventToken;
        /// <summary>
        /// Token of the FeedModelReceivedEvent subscription. ViewClosing uses it to drop the strong
        /// subscriber reference.
        /// </summary>
        private readonly SubscriptionToken _ticketsUpdateEventToken;
        /// <summary>
        /// Server warning code from the last attach/detach/place reply. It is sent back on the next
        /// AttachDetachOrder call and cleared when the action fails or the user declines the
        /// warning.
        /// </summary>
        private string _warningConfirmationCode;
        private string _warningConfirmationMessage;
        private const string InstitutionalTradingModuleResx = "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources";

        #endregion

        #region Constructors

        /// <summary>
        /// Orders is created before InitialzeScreenColors because the BuyColor and SellColor
        /// setters loop over Orders. The worker completion handlers call View.EndBusyTask, so View
        /// must be assigned before any worker or the Ticket setter runs.
        /// </summary>
        public TicketExecutionSummaryViewModel(ILinkingManager linkingManager, IUnityContainer container, ITradingService tradingService, IMarketStructure marketStructure, ILookupsService lookupsService, IInstitutionService institutionService)
        {
            // Captures the dispatcher of the constructing thread. Worker results are posted
            // through it with BeginInvoke so that dialogs and grid reloads run on that thread.
            _dispatcher = Dispatcher.CurrentDispatcher;
            LogicalRegion = LogicalRegion.DockView;
            PreferdWidth = 980;
            _isDisplayingCancelationDialog = false;
            _orders = new BindingList<OrderDetails>();
            // The collection view wraps the list that exists now. Assigning Orders later does not
            // rebuild it; Fillgrid replaces it after each load.
            OrdersDataSource = new DataGridCollectionView(Orders);
            InitialzeScreenColors();
            _container = container;
            _tradingLookupsService = lookupsService;
            _institutionService = institutionService;
            _tradingService = tradingService;
            _linkingManager = linkingManager;
            _uiDispatcher = Dispatcher;
            _activateOrderWorker = new QueuedBackgroundWorker();
            _getSubTicketsworker = new QueuedBackgroundWorker();
            _worker = new QueuedBackgroundWorker();
            // Both commands are DelegateCommands over OrderDetails. CanExcudeCancel looks at
            // CurrentSelectedItem and CanExcudeActivate looks at the grid's current item, not at
            // the passed argument.
            CancelCommand = new DelegateCommand<OrderDetails>(ExcudeCancel, CanExcudeCancel);
            ActivateCommand = new DelegateCommand<OrderDetails>(ExcudeActivate, CanExcudeActivate);
            GroupHeader = Header;
            _cancelOrderBackgroundWorker.DoWork += CancelOrderAsync;
            // Ends the busy indicator started with each cancel run. An exception from
            // CancelOrderAsync is logged and shown under the localized "CancelOrder" title.
            _cancelOrderBackgroundWorker.RunWorkerCompleted += (o, args) =>
                    {
                        View.EndBusyTask();
                        if (args.Error != null)
                        {
                            InfrastructureFacade.Instance.HandleException(args.Error);
                            CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "CancelOrder"), args.Error.Message, MessageBoxButton.OK, View, true);
                        }
                    };

            _calculateVWAPPriceBackgroundWorker.DoWork += CalculateVWAPPriceAsync;
            // Coalesces VWAP requests. If Ticket is set twice quickly, the first set starts the
            // worker and the second only sets the pending flag. When the first run completes, the
            // flag is cleared and CalculateVWAPPrice runs once more, now with the latest ticket.
            // StartBusyTask and EndBusyTask stay paired because the pending path starts no busy
            // task.
            _calculateVWAPPriceBackgroundWorker.RunWorkerCompleted += (o, args) =>
            {
                View.EndBusyTask();
                if (args.Error != null)
                {
                    InfrastructureFacade.Instance.HandleException(args.Error);
                    CustomMessageBox.ShowMessage(DisplayName, args.Error.Message, MessageBoxButton.OK, View, true);
                }
                if (_isVWAPRecalculationPending)
                {
                    _isVWAPRecalculationPending = false;
                    CalculateVWAPPrice();
                }
            };

            _institutionActionBackgroundWorker.DoWork += DoInstitutionActionAsync;
            // On failure the warning code and message are cleared, so the next action is sent as a
            // fresh request rather than as a confirmation of an earlier warning.
            _institutionActionBackgroundWorker.RunWorkerCompleted += (o, args) =>
                    {
                        View.EndBusyTask();
                        if (args.Error != null)
                        {
                            _warningConfirmationCode = "";
                            _warningConfirmationMessage = "";
                            InfrastructureFacade.Instance.HandleException(args.Error);
                            CustomMessageBox.ShowMessage(ActionButtonText, args.Error.Message, MessageBoxButton.OK, View, true);
                        }
                    };

            // Subscribed with the default thread option. TicketOrderMonitorEventHandler therefore
            // does its own dispatcher marshalling before it touches Orders.
            _ticketOrdersUpdateEventToken =
                InfrastructureFacade.Instance.EventAggregatorService.GetEvent<OrderMonitorEvent>().Subscribe(TicketOrderMonitorEventHandler);


            // The filter accepts only Ticket objects whose TicketNumber equals the current
            // ticket's, and it passes nothing while no ticket is linked. The callback runs on the
            // publisher thread. keepSubscriberReferenceAlive holds this view model until
            // ViewClosing unsubscribes with the token.
            _ticketsUpdateEventToken = InfrastructureFacade.Instance.Container.Resolve<IEventAggregator>().GetEvent<FeedModelReceivedEvent>().Subscribe(feedObject =>
            {
                OnTicketUpdated((Ticket)feedObject);      
            }, ThreadOption.PublisherThread, keepSubscriberReferenceAlive: true, filter: obj => obj is Ticket && this.Ticket != null && ((Ticket)obj).TicketNumber == this.Ticket.TicketNumber);
        }
        /// <summary>
        /// Pushes the updated ticket's NotWorkingQuantity into the order generation model: the
        /// master generation view for a prorated master ticket, otherwise the regular one. Invoke
        /// is synchronous, so the feed publisher thread waits for the UI thread. Reading
        /// OrderGenerationView or MasterOrderGenerationView here can resolve and create the view if
        /// it did not exist yet.
        /// </summary>
        private void OnTicketUpdated(Ticket feedObject)
        {
            _uiDispatcher.Invoke(() =>
            {
                // Dispatcher.Invoke to run in UI Thread.
                if (this.Ticket != null && Ticket.IsProratedMasterTicket)
                {
                    if(this.MasterOrderGenerationView != null && this.MasterOrderGenerationView.Model is TicketOrderGenerationViewModel)
                    {
                         ((TicketOrderGenerationViewModel)this.MasterOrderGenerationView.Model).Quantity = feedObject.NotWorkingQuantity;
                    }
                }
                else
                { 
                    if (this.OrderGenerationView != null && this.OrderGenerationView.Model is TicketOrderGenerationViewModel)
                    {
                        ((TicketOrderGenerationViewModel)this.OrderGenerationView.Model).Quantity = feedObject.NotWorkingQuantity;
                    }
                }
            });
        }

        /// <summary>
        /// Keeps Orders in step with live order messages according to the selected mode. In
        /// TicketOrders mode, a message whose TicketNumber is this ticket's (or one of its sub
        /// tickets') updates the existing row in place or inserts it at the top. A message with an
        /// empty TicketNumber removes the row, since the order no longer belongs to a ticket. Every
        /// change to the bound list goes through the UI dispatcher, and exceptions are logged here
        /// so one bad message does not escape the event handler.
        /// </summary>
        private void TicketOrderMonitorEventHandler(OrderDetails obj)
        {
            try
            {
                TickertOrderTypesEnum orderType;
                // If the selected ID does not parse, orderType keeps the enum's default value and
                // the switch handles whichever case that value matches, if any.
                Enum.TryParse(SelectedTicketOrderType.ID, out orderType);
                // Existing rows are matched by OrderNumber, so a repeated message for the same
                // order updates one row instead of adding a duplicate.
                var existingOrderModel = Orders.FirstOrDefault(tempOrderModel => tempOrderModel.OrderNumber == obj.OrderNumber);
                switch (orderType)
                {
                    case TickertOrderTypesEnum.TicketOrders:
                        if (!String.IsNullOrEmpty(obj.TicketNumber))
                        {
                            if (obj.TicketNumber.Equals(Ticket.TicketNumber) || IsSubProratedTicket(obj.TicketNumber))
                            {
                                if (existingOrderModel != null)
                                {
                                    _uiDispatcher.Invoke(() => OrderDetails.CopyOrderDetails(obj, existingOrderModel));
                                }
                                else
                                {
                                    _uiDispatcher.Invoke(() => Orders.Insert(0, obj));
                                }
                            }
                        }
                        else
                        {
                            if (existingOrderModel != null)
                            {
                                _uiDispatcher.Invoke(() => Orders.Remove(existingOrderModel));
                            }
                        }

                        break;
                    case TickertOrderTypesEnum.TicketAcceptedOrdersType:
                        //Accepted
                        if (!String.IsNullOrEmpty(obj.TicketNumber) && obj.OrderStatus.ID == "20")
                        {
                            if (obj.TicketNumber.Equals(Ticket.TicketNumber) || IsSubProratedTicket(obj.TicketNumber))
                            {
                                if (existingOrderModel != null)
                                {
                                    _uiDispatcher.Invoke(() => OrderDetails.CopyOrderDetails(obj, existingOrderModel));
                                }
                                else
                                {
                                    _uiDispatcher.Invoke(() => Orders.Insert(0, obj));
                                }
                            }
                        }
                        else if(obj.OrderStatus.ID != "20" && existingOrderModel != null)
                        {
                            _uiDispatcher.Invoke(() => Orders.Remove(existingOrderModel));
                        }
                        break;
                    case TickertOrderTypesEnum.TicketMatchingOrdersType:
                        //matching
                        if (String.IsNullOrEmpty(obj.TicketNumber) && IsMatchingOder(obj))
                        {
                            if (existingOrderModel != null)
                            {
                                _uiDispatcher.Invoke(() => OrderDetails.CopyOrderDetails(obj, existingOrderModel));
                            }
                            else
                            {
                                _uiDispatcher.Invoke(() => Orders.Insert(0, obj));
                            }
                        }
                        else if (!String.IsNullOrEmpty(obj.TicketNumber) || !IsMatchingOder(obj))
                        {
                            if (existingOrderModel != null)
                            {
                                _uiDispatcher.Invoke(() => Orders.Remove(existingOrderModel));
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
        }

        /// <summary>
        /// True only when the current ticket is prorated and SubTickets, filled by
        /// GetSubTicketsAsync, contains the given number. Before sub tickets are loaded it returns
        /// false, so sub-ticket orders are not merged yet.
        /// </summary>
        private bool IsSubProratedTicket(string ticketNumber)
        {
            return this.Ticket != null && Ticket.IsProrated && SubTickets != null && SubTickets.Count > 0 && SubTickets.FirstOrDefault(tk => tk.TicketNumber == ticketNumber) != null;
        }
        /// <summary>
        /// Takes the default colors from application resources. Going through the setters also
        /// refreshes every existing row so row colors are re-evaluated.
        /// </summary>
        private void InitialzeScreenColors()
        {
            BuyColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_BuyDefaultColor")); //set Default color
            SellColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_SellDefaultColor")); //set Default color
        }
        #endregion

        #region Public Properties

        // bool flags to indicate whether "Select All" or "Deselect All" processes are performed.
        private bool _isAllSelected;
        /// <summary>
        /// Raises SelectionModeName together with IsAllSelected so that the select/deselect caption
        /// follows the flag.
        /// </summary>
        public bool IsAllSelected
        {
            get { return _isAllSelected; }
            set
            {
                _isAllSelected = value;
                OnPropertyChanged("IsAllSelected");
                OnPropertyChanged("SelectionModeName");
            }
        }
        public string SelectionModeName
        {
            get
            {
                if (IsAllSelected)
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "deSelectAll");
                else
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "selectAll");
            }
        }

        /// <summary>
        /// Created lazily from the container, only for tickets that are not prorated masters; a
        /// master ticket uses MasterOrderGenerationView instead. The created model gets the ticket
        /// and this View as host, so View must be set before the first read. LinkingObject clears
        /// the cached instance so that a new ticket gets a fresh view.
        /// </summary>
        public TicketOrderGenerationView OrderGenerationView
        {
            get
            {
                if ((_orderGenerationView == null) && (Ticket != null) && (!Ticket.IsProratedMasterTicket))
                {
                    _orderGenerationView = _container.Resolve<TicketOrderGenerationView>();
                    ((TicketOrderGenerationViewModel)_orderGenerationView.Model).Ticket = Ticket;
                    ((TicketOrderGenerationViewModel)_orderGenerationView.Model).HostView = View;
                }
                return _orderGenerationView;
            }
        }

        /// <summary>
        /// Same lazy creation as OrderGenerationView, but only for prorated master tickets.
        /// GetSubTicketsWorkerCompleted and OnTicketUpdated rely on this view to show sub-ticket
        /// quantities.
        /// </summary>
        public TicketOrderGenerationView MasterOrderGenerationView
        {
            get
            {
                if ((_masterGenerationView == null) && (Ticket != null) && (Ticket.IsProratedMasterTicket))
                {
                    _masterGenerationView = _container.Resolve<TicketOrderGenerationView>();
                    ((TicketOrderGenerationViewModel)_masterGenerationView.Model).Ticket = Ticket;
                    ((TicketOrderGenerationViewModel)_masterGenerationView.Model).HostView = View;
                }
                return _masterGenerationView;
            }
        }

        /// <summary>
        /// Created once and reused. SelectedSubTicket writes to the backing field directly, so this
        /// getter has to run before a sub ticket is selected.
        /// </summary>
        public TicketSummaryView SubTicketSummaryView
        {
            get
            {
                if (_subTicketSummaryView == null)
                {
                    _subTicketSummaryView = _container.Resolve<TicketSummaryView>();
                }
                return _subTicketSummaryView;
            }
        }

        /// <summary>
        /// The ticket is handed to the summary model only when the view is created. LinkingObject
        /// later pushes new tickets through the backing field, which requires this getter to have
        /// run first.
        /// </summary>
        public TicketSummaryView TicketSummaryView
        {
            get
            {
                if (_ticketSummaryView == null)
                {
                    _ticketSummaryView = _container.Resolve<TicketSummaryView>();
                    ((TicketSummaryViewModel)_ticketSummaryView.Model).TicketSummary = Ticket;
                }
                return _ticketSummaryView;
            }
        }
        private FontFamily _selectedFont = new FontFamily("Segoe UI");
        public FontFamily SelectedFont
        {
            get { return _selectedFont; }
            set
            {
                _selectedFont = value;
                OnPropertyChanged("SelectedFont");
            }
        }

        private double _selectedFontSize = 12;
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
        /// Decides whether an unattached order can be attached to the ticket. The order must not
        /// have status ID "120" or "100", and its client, portfolio and symbol must equal the
        /// ticket's wherever the ticket has a value. Its order type must also be on the ticket's
        /// side. Example: a Buy ticket for client C, portfolio P and symbol S matches an order with
        /// those three values and a buy order type. The same order with a sell order type fails the
        /// side check.
        /// </summary>
        private bool IsMatchingOder(OrderDetails orderModel)
        {
            if (orderModel.OrderStatus != null)
            {
                if ("120".Equals(orderModel.OrderStatus.ID) || "100".Equals(orderModel.OrderStatus.ID))
                {
                    return false;
                }
            }
            if (Ticket.ClientID != null && !orderModel.ClientID.Equals(Ticket.ClientID))
            {
                return false;
            }
            if (Ticket.PortfolioID != null && !orderModel.Portfolio.ID.Equals(Ticket.PortfolioID))
            {
                return false;
            }
            if (Ticket.Symbol.ID != null && !orderModel.Symbol.ID.Equals(Ticket.Symbol.ID))
            {
                return false;
            }
            if ((Ticket.Side == OrderSide.Buy && !orderModel.OrderType.IsBuy) || (Ticket.Side == OrderSide.Sell && !orderModel.OrderType.IsSell))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Built once. The F12 routed command forwards to it, so the button and the shortcut share
        /// the same CanExecute rules.
        /// </summary>
        private ICommand _actionButtonCommand;
        public ICommand ActionButtonCommand
        {
            get { return _actionButtonCommand ?? (_actionButtonCommand = new DelegateCommand<object>(ExecuteActionButtonCommand, CanExecuteActionButtonCommandCommand)); }
        }

        private void ExecuteActionButtonCommand(object ob)
        {
            ShowActionConfirmationDialog();
        }

        /// <summary>
        /// Lists the checked order IDs, three per line, in the confirmation popup. Each ID is
        /// followed by ", ", and every third by ",\n"; the last two characters are then removed.
        /// Example: A, B, C, D gives "A, B, C,\nD, ", which becomes "A, B, C,\nD". Only A, B, C
        /// gives "A, B, C,\n", which becomes "A, B, C".
        /// </summary>
        public void ShowActionConfirmationDialog()
        {
            var orderIds = Orders.Where(order => order.IsChecked).Select(order => order.ID).ToList();

            string orderIdsText = "";
            int count = 0;
            foreach (string orderId in orderIds)
            {
                orderIdsText = orderIdsText + orderId;
                if ((++count) % 3 == 0)
                {
                    orderIdsText = orderIdsText + ",\n";
                }
                else
                {
                    orderIdsText = orderIdsText + ", ";
                }
            }
            orderIdsText = orderIdsText.Remove(orderIdsText.Length - 2, 2);

            var dialog = new ConfirmationDialog()
            {
                ConfirmationMessage = orderIdsText ?? ""
            };

            dialog.DialogResultCreated += HandelActionDialogConfirmation;
            // The popup takes an Arabic and an English title. Each is built from that language's
            // resources, with word order per language: confirmation then action in Arabic, action
            // then confirmation in English.
            var confirmationAr = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "confirmation", new CultureInfo("ar"));
            var confirmationEn = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "confirmation", new CultureInfo("en"));
            new FoxXPopup(confirmationAr + " " + ActionButtonText_ar, ActionButtonText_en + " " + confirmationEn, new Size(dialog.Width, dialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = View,
            }.ShowDialog();
        }

        /// <summary>
        /// When the user confirms, the institution action worker starts with whatever warning code
        /// is stored from an earlier reply. The busy indicator is ended by the worker's completion
        /// handler.
        /// </summary>
        private void HandelActionDialogConfirmation(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog)
            {
                if (((ConfirmationDialog)sender).Confirmed)
                {
                    _institutionActionBackgroundWorker.RunWorkerAsync();
                    View.StartBusyTask();
                }
            }
            _isDisplayingCancelationDialog = false;
        }

        /// <summary>
        /// Runs on the worker thread and reads the checked rows there. TicketOrders mode detaches
        /// them, matching mode attaches them, and accepted mode places them; place sends no warning
        /// code. A reply with an empty warning code shows the result. A reply with a code stores it
        /// and opens a warning dialog. Example: the first attach sends an empty code and gets code
        /// K back. The user confirms, the worker runs again and sends K, and the next reply without
        /// a code shows the result.
        /// </summary>
        private void DoInstitutionActionAsync(object sender, DoWorkEventArgs e)
        {

            TickertOrderTypesEnum orderType;
            if (Enum.TryParse(SelectedTicketOrderType.ID, out orderType))
            {
                var orderIds = Orders.Where(order => order.IsChecked).Select(order => order.ID).ToList();
                InstitutionalWarningResponse response = null;
                switch (orderType)
                {
                    case TickertOrderTypesEnum.TicketOrders:
                        //detach
                        response = _institutionService.AttachDetachOrder(AttachType.Detach, orderIds, Ticket.TicketNumber, _warningConfirmationCode);
                        break;
                    case TickertOrderTypesEnum.TicketMatchingOrdersType:
                        //attach
                        response = _institutionService.AttachDetachOrder(AttachType.Attach, orderIds, Ticket.TicketNumber, _warningConfirmationCode);
                        break;
                    case TickertOrderTypesEnum.TicketAcceptedOrdersType:
                        //place
                        response = _institutionService.PlaceTicketOrdes(Ticket.TicketNumber, orderIds);
                        break;
                }
                if (response != null)
                {
                    _warningConfirmationMessage = response.ReplyMessage;
                    _warningConfirmationCode = response.WarningConfirmationCode;
                }
                if (String.IsNullOrEmpty(_warningConfirmationCode))
                {
                    _dispatcher.BeginInvoke(() => HandelActionOrderResponse(response));
                }
                else
                {
                    // Runs on the UI dispatcher because the warning dialog is a UI element and the
                    // worker thread cannot create it.
                    Dispatcher.BeginInvoke(ShowActionDialogWithWarning);
                }
            }
        }

        /// <summary>
        /// Confirming reruns the institution action, which now sends the stored warning code.
        /// Declining clears the code and message so the next action starts from scratch.
        /// </summary>
        private void ShowActionDialogWithWarning()
        {
            var dialog = new ConfirmationDialog
            {
                ConfirmationMessage = _warningConfirmationMessage
            };
            FoxXPopup popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "Warning", new CultureInfo("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "Warning", new CultureInfo("en")), new Size(dialog.Width, dialog.Height), PlacementMode.Center);
            popup.FoxXPopupContent = dialog;
            popup.PlacementTarget = View;
            dialog.DialogResultCreated += (sender, e) =>
                                              {
                                                  if (sender is ConfirmationDialog)
                                                  {
                                                      if (((ConfirmationDialog)sender).Confirmed)
                                                      {

                                                          _institutionActionBackgroundWorker.RunWorkerAsync();
                                                          View.StartBusyTask();
                                                      }
                                                      else
                                                      {
                                                          _warningConfirmationCode = "";
                                                          _warningConfirmationMessage = "";
                                                      }
                                                  }
                                              };
            popup.ShowDialog();
        }

        /// <summary>
        /// A null response, for example from an unknown mode, shows nothing. ReplyCode "0" shows
        /// the localized success text followed by any warnings, each ending with a newline:
        /// ["w1","w2"] gives "w1\nw2\n". Any other non-empty code shows the server's reply message.
        /// An empty code shows nothing.
        /// </summary>
        private void HandelActionOrderResponse(InstitutionalWarningResponse response)
        {
            if (response == null)
            {
                return;
            }
            string warnings = response.Warnings.Aggregate("", (current, warning) => current + warning + "\n");
            if ("0".Equals(response.ReplyCode))
            {
                CustomMessageBox.ShowMessage(ActionButtonText, InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "success", new CultureInfo(InfrastructureFacade.Instance.Localization.IsArabic ? "ar" : "en")) + (String.IsNullOrEmpty(warnings) ? "" : "\n" + warnings), MessageBoxButton.OK, View, true);
            }
            else if (!String.IsNullOrEmpty(response.ReplyCode))
            { 
                CustomMessageBox.ShowMessage(ActionButtonText, response.ReplyMessage, MessageBoxButton.OK, View, true);
            }
        }

        private RoutedCommand _actionButtonUICommand;
        /// <summary>
        /// The shortcut is Alt+F12 when running as XBAP and F12 otherwise. On the first read the
        /// command is created and its binding is added to View.CommandBindings, so View must
        /// already exist. Later reads return the cached command; the gesture collection built on
        /// those reads is not used.
        /// </summary>
        public RoutedCommand ActionButtonUICommand
        {
            get
            {
                var inputGestureCollection = new InputGestureCollection { InfrastructureFacade.IsXbap ? new KeyGesture(Key.F12, ModifierKeys.Alt) : new KeyGesture(Key.F12) };
                if (_actionButtonUICommand == null)
                {
                    var routedCommand = new RoutedCommand("ActionButtonCommand", typeof(TicketExecutionSummaryViewModel), inputGestureCollection);
                    var commandBinding = new CommandBinding(routedCommand);
                    commandBinding.CanExecute += CanExecuteActionButtonUOCommand;
                    commandBinding.Executed += ActionButtonUOCommandExecuted;
                    View.CommandBindings.Add(commandBinding);
                    return _actionButtonUICommand = routedCommand;
                }
                return _actionButtonUICommand;
            }
        }

        /// <summary>
        /// Forwards to ActionButtonCommand and marks the routed event handled so it stops bubbling
        /// further.
        /// </summary>
        private void ActionButtonUOCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ActionButtonCommand.Execute(null);
            e.Handled = true;
        }

        /// <summary>
        /// Takes enablement from ActionButtonCommand's CanExecute, so the shortcut is available
        /// exactly when the button is.
        /// </summary>
        private void CanExecuteActionButtonUOCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ActionButtonCommand.CanExecute(null);
            e.Handled = true;
        }

        /// <summary>
        /// Detach needs the DETACH_ACTION right and attach needs the ATTACH_ACTION right for the
        /// institutional function code; place has no right check here. In every mode at least one
        /// row must be checked.
        /// </summary>
        private bool CanExecuteActionButtonCommandCommand(object orderDetailsModel)
        {
            TickertOrderTypesEnum orderType;
            Enum.TryParse(SelectedTicketOrderType.ID, out orderType);
            switch (orderType)
            {
                case TickertOrderTypesEnum.TicketOrders:  //detach
                    if (!InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.DETACH_ACTION))
                        return false;
                    break;
                case TickertOrderTypesEnum.TicketMatchingOrdersType: //attach
                    if (!InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.ATTACH_ACTION))
                        return false;
                    break;
            }
            if (Orders != null)
            {
                //Do not restrict selection on order status, status based checks will be performed by server side.
                return Orders.Where(order => order.IsChecked).Count() > 0;
            }
            return false;
        }

        /// <summary>
        /// Setting a ticket starts the VWAP calculation and, for a prorated master, the sub-ticket
        /// fetch. Both call View.StartBusyTask, so View must be set first. DisplayName and
        /// TicketExpanderHeader depend on the ticket and are raised with it.
        /// </summary>
        public Ticket Ticket
        {
            get
            {
                return _ticket;
            }
            set
            {
                _ticket = value;
                CalculateVWAPPrice();
                GetProratedSubTickets();
                OnPropertyChanged("Ticket");
                OnPropertyChanged("DisplayName");
                OnPropertyChanged("TicketExpanderHeader");
            }
        }

        /// <summary>
        /// Only prorated master tickets have sub tickets to fetch. The queued worker runs
        /// GetSubTicketsAsync with the ticket number and ends the busy task in
        /// GetSubTicketsWorkerCompleted.
        /// </summary>
        private void GetProratedSubTickets()
        {
            if (_ticket.IsProratedMasterTicket)
            {
                View.StartBusyTask();
                _getSubTicketsworker.RunAsync<string, object>(GetSubTicketsAsync, _ticket.TicketNumber, GetSubTicketsWorkerCompleted);
            }
        }

        /// <summary>
        /// Raises SubTickets because the worker wrote the backing field without notification. It
        /// then refreshes the master generation grid through _masterGenerationView, which
        /// MasterOrderGenerationView must have created before the fetch completes.
        /// </summary>
        private void GetSubTicketsWorkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            OnPropertyChanged("SubTickets");
            if (this._masterGenerationView.Model is TicketOrderGenerationViewModel)
            {
                ((TicketOrderGenerationViewModel)_masterGenerationView.Model).UpdateSubTicketModificationGrid(this.Ticket);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It replaces Ticket.SubTicketDetails with a new list holding
        /// one SubTicketModification per sub ticket. Each entry copies the sub ticket's client,
        /// portfolio, quantity, percentage and status, records the master's NotWorkingQuantity, and
        /// starts with edit controls collapsed. An empty or null result leaves the list empty.
        /// Exceptions are logged, and the completion runs either way.
        /// </summary>
        private object GetSubTicketsAsync(string arg)
        {
            try
            {
                _subTickets = _institutionService.GetSubTickets(arg);
                Ticket.SubTicketDetails = new BindingList<SubTicketModification>();
                if (_subTickets != null && _subTickets.Count > 0)
                {
                    foreach (Ticket subTicket in _subTickets)
                    {
                        Ticket.SubTicketDetails.Add(new SubTicketModification
                        {
                            IsQuantityUpdatePercentage = false,
                            TicketNumber = subTicket.TicketNumber,
                            MasterTicketQuantity = Ticket.NotWorkingQuantity,
                            SelectedClient = new Client
                            {
                                ID = subTicket.ClientID,
                                ArabicFullName = subTicket.ArabicClientName,
                                EnglishFullName = subTicket.LatinClientName
                            },
                            Portfolio = subTicket.Portfolio,
                            Quantity = subTicket.NotWorkingQuantity,
                            Percentage = subTicket.QuantityPercentage,
                            EditControlsVisibility = Visibility.Collapsed,
                            TicketStatus = subTicket.TicketStatus
                        });
                    }
                }
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                return null;
            }
            return null;
        }

        private BindingList<Ticket> _subTickets;
        public BindingList<Ticket> SubTickets
        {
            get
            {
                return _subTickets;
            }
            set
            {
                _subTickets = value;
                OnPropertyChanged("SubTickets");
            }
        }

        /// <summary>
        /// Passes the chosen sub ticket to the sub-ticket summary model through the backing view
        /// field.
        /// </summary>
        private Ticket _selectedSubTicket;
        public Ticket SelectedSubTicket
        {
            get
            {
                return _selectedSubTicket;
            }
            set
            {
                _selectedSubTicket = value;
                if (this._subTicketSummaryView.Model is TicketSummaryViewModel)
                {
                    ((TicketSummaryViewModel)this._subTicketSummaryView.Model).TicketSummary = value;
                }
                OnPropertyChanged("SelectedSubTicket");
            }
        }

        /// <summary>
        /// Prorated masters are always expandable. Other tickets need both CanViewOrders and
        /// CanGenerateOrders: a ticket that can view but not generate orders is not expandable.
        /// </summary>
        public bool IsTicketExpandable => Ticket != null && (Ticket.IsProratedMasterTicket || (Ticket.CanViewOrders && Ticket.CanGenerateOrders));

        public string TicketExpanderHeader => Ticket == null || !Ticket.IsProratedMasterTicket
                        ? InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ordergeneration")
                        : InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ProratedOrders");

        private  bool _iSOrderGenerationViewExpandable;
        /// <summary>
        /// When the ticket is not expandable, the getter forces the stored value to false, so an
        /// earlier true is lost. LinkingObject raises this property after a new ticket so the
        /// binding rereads it.
        /// </summary>
        public bool ISOrderGenerationViewExpandable
        {
            get
            {
                if (!IsTicketExpandable)
                {
                    _iSOrderGenerationViewExpandable = false;
                }
                return _iSOrderGenerationViewExpandable;
            }
            set
            {
                _iSOrderGenerationViewExpandable = value;
                OnPropertyChanged("ISOrderGenerationViewExpandable");
            }
        }


        
        /// <summary>
        /// Selected row as set from outside. CanExcudeCancel reads it, while CurrentOrder reads the
        /// grid's current item instead.
        /// </summary>
        public OrderDetails CurrentSelectedItem { get; set; }


        /// <summary>
        /// On a language change, refreshes fonts and the group header, rebuilds an open cancel
        /// dialog in the new language, and autofits the grid rows. It finally raises a change with
        /// an empty property name so every binding rereads. GroupHeader is assigned again after the
        /// try block so it is updated even if the view work throws.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("SelectedFont");
            OnPropertyChanged("SelectedFontSize");
            try
            {
                GroupHeader = Header;
                if (_isDisplayingCancelationDialog)
                {
                    for (var i = 0; i < View.dialogContainer.Children.Count; i++)
                    {
                        if (View.dialogContainer.Children[i] is ConfirmationDialog)
                        {
                            View.dialogContainer.Children.Remove(View.dialogContainer.Children[i]);
                        }
                    }
                    ShowCancelationDialog();
                }
                if (View != null)
                {
                    //Render Grid to force update both Header textblock and grouping 
                    View.MaintainOrderGrid.RowAutoFit();
                }
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
            }
            GroupHeader = Header;
            OnPropertyChanged(string.Empty);
        }

        private string _groupHeader;
        public string GroupHeader
        {
            get { return _groupHeader; }
            set
            {
                _groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }
        }

        public string Header
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "gridviewheader"); }
        }

        /// <summary>
        /// Null when there are no rows. Otherwise it is the grid's current item, which is also null
        /// when that item is not an OrderDetails.
        /// </summary>
        public OrderDetails CurrentOrder
        {
            get
            {
                if (Orders == null || Orders.Count <= 0)
                    return null;
                return View.MaintainOrderGrid.CurrentItem as OrderDetails;
            }
        }

        public BindingList<OrderDetails> UpdatedOrders { get; set; }

        /// <summary>
        /// Assigning a new list does not rebuild OrdersDataSource; Fillgrid creates a new
        /// collection view over it after the worker finishes. _worker_DoWork assigns this from the
        /// worker thread.
        /// </summary>
        public BindingList<OrderDetails> Orders
        {
            get { return _orders; }
            set
            {
                _orders = value;
                OnPropertyChanged("Orders");
            }
        }

        private DataGridCollectionView _collectionView;
        /// <summary>
        /// Created lazily over Orders if the constructor's assignment was cleared. Fillgrid
        /// replaces it after each reload.
        /// </summary>
        public DataGridCollectionView OrdersDataSource
        {
            get
            {
                if (_collectionView == null)
                {
                    _collectionView = new DataGridCollectionView(Orders);
                }

                return _collectionView;
            }
            set
            {
                _collectionView = value;
                OnPropertyChanged("OrdersDataSource");
            }
        }

        /// <summary>
        /// The color is kept in a ColorInfo. Every row raises a change with an empty property name
        /// so its buy/sell coloring is re-evaluated. Orders must be non-null before the first
        /// assignment, which is why the constructor creates it first.
        /// </summary>
        public Color BuyColor
        {
            get { return (Color)_buyColor; }
            set
            {
                _buyColor.FromColor(value);
                foreach (var orderModel in Orders)
                {
                    orderModel.RaisePropertyChange("");
                }
                OnPropertyChanged("BuyColor");
            }
        }

        public Color SellColor
        {
            get { return (Color)_sellColor; }
            set
            {
                _sellColor.FromColor(value);
                foreach (var orderModel in Orders)
                {
                    orderModel.RaisePropertyChange("");
                }
                OnPropertyChanged("SellColor");
            }
        }

        public TicketExecutionSummaryView View { get; set; }

        private bool _isTicketOrdersChecked;
        public bool IsTicketOrdersChecked
        {
            get { return _isTicketOrdersChecked; }
            set
            {
                _isTicketOrdersChecked = value;
                OnPropertyChanged("IsTicketOrdersChecked");
            }
        }

        private bool _isTicketSummaryExpanded = true;
        public bool IsTicketSummaryExpanded
        {
            get { return _isTicketSummaryExpanded; }
            set
            {
                _isTicketSummaryExpanded = value;
                OnPropertyChanged("IsTicketSummaryExpanded");
            }
        }

        /// <summary>
        /// A new instance is built on each read. Its ID is the enum member name, which is what the
        /// Enum.TryParse calls on SelectedTicketOrderType.ID parse back into the mode.
        /// </summary>
        public BaseBusiness TicketOrdersType
        {
            get
            {
                var baseModel = new BaseBusiness();
                baseModel.ID = TickertOrderTypesEnum.TicketOrders.ToString();
                baseModel.ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Ticketorders", new CultureInfo("ar"));
                baseModel.EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Ticketorders", new CultureInfo("en"));

                return baseModel;
            }
        }

        public bool IsfromUiCommand { get; set; }

        public BaseBusiness TicketAcceptedOrdersType
        {
            get
            {
                var baseModel = new BaseBusiness();
                baseModel.ID = TickertOrderTypesEnum.TicketAcceptedOrdersType.ToString();
                baseModel.EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "TicketAcceptedOrdersType", new CultureInfo("en"));
                baseModel.ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "TicketAcceptedOrdersType", new CultureInfo("ar"));
                return baseModel;
            }
        }

        public BaseBusiness TicketMatchingOrdersType
        {
            get
            {
                var baseModel = new BaseBusiness();
                baseModel.ID = TickertOrderTypesEnum.TicketMatchingOrdersType.ToString();
                baseModel.ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "TicketMatchingOrdersType", new CultureInfo("ar"));
                baseModel.EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "TicketMatchingOrdersType", new CultureInfo("en"));
                return baseModel;
            }
        }

        private BaseBusiness _selectedticketOrderType;
        /// <summary>
        /// Reading while nothing is selected sets IsTicketOrdersChecked to true. Selecting a mode
        /// refreshes the button text and title and reloads the grid through Fillgrid.
        /// </summary>
        public BaseBusiness SelectedTicketOrderType
        {
            get
            {
                if (_selectedticketOrderType == null)
                {
                    IsTicketOrdersChecked = true;
                }
                return _selectedticketOrderType;
            }
            set
            {
                _selectedticketOrderType = value;
                OnPropertyChanged("SelectedTicketOrderType");
                OnPropertyChanged("ActionButtonText");
                OnPropertyChanged("DisplayName");
                Fillgrid();
            }
        }

        /// <summary>
        /// Maps the mode to a resource key: TicketOrders to "deattachOrders", accepted to
        /// "placeOrders", matching to "attachOrders". The key is looked up in Arabic. "error" is
        /// returned when the parsed value matches no case.
        /// </summary>
        public string ActionButtonText_ar
        {
            get
            {

                TickertOrderTypesEnum orderType;
                Enum.TryParse(SelectedTicketOrderType.ID, out orderType);
                string value;
                switch (orderType)
                {
                    case TickertOrderTypesEnum.TicketOrders:  //detach
                        value = "deattachOrders";
                        break;
                    case TickertOrderTypesEnum.TicketAcceptedOrdersType: //place
                        value = "placeOrders";
                        break;
                    case TickertOrderTypesEnum.TicketMatchingOrdersType: //attach
                        value = "attachOrders";
                        break;
                    default:
                        return "error";
                }
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, value, new CultureInfo("ar"));
            }
        }

        /// <summary>
        /// Same mapping as ActionButtonText_ar, looked up in the English culture.
        /// </summary>
        public string ActionButtonText_en
        {
            get
            {
                TickertOrderTypesEnum orderType;
                Enum.TryParse(SelectedTicketOrderType.ID, out orderType);
                string value;
                switch (orderType)
                {
                    case TickertOrderTypesEnum.TicketOrders:  //detach
                        value = "deattachOrders";
                        break;
                    case TickertOrderTypesEnum.TicketAcceptedOrdersType: //place
                        value = "placeOrders";
                        break;
                    case TickertOrderTypesEnum.TicketMatchingOrdersType: //attach
                        value = "attachOrders";
                        break;
                    default:
                        return "error";
                }
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, value, new CultureInfo("en"));
            }
        }
        /// <summary>
        /// Chooses the Arabic or English text from the current localization setting. Dialog titles
        /// use ActionButtonText_ar and ActionButtonText_en directly so that they can show both
        /// languages.
        /// </summary>
        public string ActionButtonText
        {
            get
            {
                if (InfrastructureFacade.Instance.Localization.IsArabic)
                {
                    return ActionButtonText_ar;
                }
                else
                {
                    return ActionButtonText_en;
                }
            }
        }

        /// <summary>
        /// Runs on the grid worker. It fetches the ticket's orders for the selected mode and copies
        /// IsChecked from current rows with the same ID, so check marks survive a reload. Example:
        /// if row ID 7 was checked, the fresh row ID 7 comes back checked. With no ticket or an
        /// unparsable mode it returns an empty list.
        /// </summary>
        private IEnumerable<OrderDetails> GetTicketOrders()
        {
            TickertOrderTypesEnum orderType;
            if (Ticket != null && Enum.TryParse(SelectedTicketOrderType.ID, out orderType))
            {
                var orderList = new BindingList<OrderDetails>(_institutionService.GetTicketOrders(Ticket.TicketNumber, orderType));
                foreach (OrderDetails order in orderList)
                {
                    var orderFromOrders = Orders.FirstOrDefault(tempOrder => tempOrder.ID.Equals(order.ID));
                    if (orderFromOrders != null)
                    {
                        order.IsChecked = orderFromOrders.IsChecked;
                    }
                }
                return orderList;
            }
            return new BindingList<OrderDetails>();
        }

        /// <summary>
        /// Runs on the cancel worker and cancels the grid's current order. A non-empty portfolio ID
        /// is converted to a long; an empty one is sent as null. The stored warning confirmation
        /// and password are passed along. When the current item is not an order, a
        /// "CantCancelOrder" message is posted to the UI and null is returned.
        /// </summary>
        private TradingReponse CancelCurrentOrder(string statusWarningConfirmation)
        {
            TradingReponse response = null;
            if (View.MaintainOrderGrid.CurrentItem is OrderDetails)
            {
                var currentOrder = View.MaintainOrderGrid.CurrentItem as OrderDetails;
                long? portfolio = null;
                if (!string.IsNullOrEmpty(currentOrder.Portfolio.ID))
                {
                    portfolio = Convert.ToInt64(currentOrder.Portfolio.ID);
                }
                response = _tradingService.CancelOrder(currentOrder.OrderNumber, currentOrder.ClientID, portfolio, statusWarningConfirmation, _password);
                if (_cancelOrderBackgroundWorker.CancellationPending)
                {
                    return null;
                }
            }
            else
            {
                _dispatcher.BeginInvoke(() =>
                    CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "CancelOrder"), InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "CantCancelOrder"), MessageBoxButton.OK, View, true));
            }
            return response;
        }

        /// <summary>
        /// Shows the server message unless ReplyCode is "WP", "INSIDER", "0" or a positive integer;
        /// those codes are handled by CancelOrderAsync's warning dialog or count as success.
        /// Example: "-3" parses to -3 and "ABC" leaves status at 0, so both show the message. A
        /// Valid operation result reloads the grid.
        /// </summary>
        private void HandelCancelOrderResponse(TradingReponse response)
        {
            if (response == null)
            {
                return;
            }
            int status;
            int.TryParse(response.ReplyCode, out status);
            if (!"WP".Equals(response.ReplyCode) && !"INSIDER".Equals(response.ReplyCode) && !"0".Equals(response.ReplyCode) && (status <= 0))
            {
                CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "CancelOrder"), response.ReplyMessage, MessageBoxButton.OK, View, true);
            }
            if (response.OperationResult == OperationResult.Valid)
            {
                Fillgrid();
            }
        }

        /// <summary>
        /// Does nothing without a ticket. When the worker is busy, the request is recorded as
        /// pending and replayed by the worker's completion handler.
        /// </summary>
        public void CalculateVWAPPrice()
        {
            if (Ticket != null)
            {
                if (_calculateVWAPPriceBackgroundWorker.IsBusy)
                {
                    _isVWAPRecalculationPending = true;
                    return;
                }
                View.StartBusyTask();
                _calculateVWAPPriceBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread and updates the ticket model directly. The VWAP is always
        /// stored for the summary. The ticket price and achieved-per-volume are also updated when
        /// the price type ID is "1".
        /// </summary>
        private void CalculateVWAPPriceAsync(object sender, DoWorkEventArgs e)
        {
            decimal vwapPrice = _institutionService.GetWapPrice(Ticket);

            Ticket.VwapPriceTicketSummury = vwapPrice;
            if(Ticket.PriceType.ID == "1")
            {
                //  This is necessary in case VWAP is lower than min price. Ticket model will override value to be minimum price.
                Ticket.Price = vwapPrice;

                // Need to update AchievedPerVolume as soon as price is changed in case when value type is LOB.
                Ticket.RefreshAchievedPerVolume();
            }
        }

        /// <summary>
        /// Runs on the queued grid worker. Orders are reloaded only for prorated tickets or tickets
        /// without sub tickets; otherwise the current list stays. A null result becomes an empty
        /// list. Exceptions are logged and the completion still runs.
        /// </summary>
        private object _worker_DoWork(object args)
        {
            try
            {
                if (Ticket != null)
                {
                    if (Ticket.IsProrated || !Ticket.HasSubTickets) //Update orders normally for completed tickets.
                    {
                        IEnumerable<OrderDetails> orders = GetTicketOrders();
                        Orders = new BindingList<OrderDetails>(orders != null ? orders.ToList() : new List<OrderDetails>());
                    }
                }
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            return null;
        }

        /// <summary>
        /// The completion ends the busy task, then on the view's dispatcher builds a new collection
        /// view over the reloaded Orders. The grid takes focus only when the view is not linked and
        /// the reload did not come from a UI command. IsfromUiCommand is a one-shot flag that is
        /// reset here.
        /// </summary>
        public void Fillgrid()
        {
            View.StartBusyTask();
            _worker.RunAsync<object, object>(_worker_DoWork, null,
                    (c, e) =>
                    {
                        View.EndBusyTask();

                        View.Dispatcher.Invoke(() =>
                        {
                            if (SelectedLinkContext == null)
                            {
                                if (!IsfromUiCommand)
                                {
                                    View.MaintainOrderGrid.Focus();
                                }
                                else
                                {
                                    IsfromUiCommand = false;
                                }
                            }
                            OrdersDataSource = new DataGridCollectionView(Orders);
                        });
                    });
        }

        #endregion

        #region IScreenInfo
        /// <summary>
        /// Without a ticket this is the default monitoring title. With one it is built like
        /// "ticket: 123, sell, SYM name, client name.", where symbol and client appear only when
        /// present and a final period is always added.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                var defaultTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ticketOrdersMonitoring");
                var ticketSelected = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ticketNumber");
                var title = Ticket == null ? defaultTitle : ticketSelected + ": " + Ticket.TicketNumber + ", " + InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, Ticket.Side == OrderSide.Sell ? "sell" : "buy");
                if ((Ticket != null) && (Ticket.Symbol != null))
                {
                    title = title + ", " + Ticket.Symbol.FullName;
                }
                if ((Ticket != null) && (Ticket.Client != null))
                {
                    title = title + ", " + Ticket.Client.FullName;
                }
                title += ".";

                return title;
            }
        }

        /// <summary>
        /// Cancels a running cancel request, releases handlers and removes the event subscriptions
        /// so the aggregator no longer holds this view model. The generation view models are closed
        /// only for the kind of ticket that uses them.
        /// </summary>
        public override void ViewClosing()
        {
            _cancelOrderBackgroundWorker.CancelAsync();
            ReleaseHandlers();
            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<TicketsRetrievedEvent>().Unsubscribe(_ticketOrdersUpdateEventToken);
            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<OrderMonitorEvent>().Unsubscribe(TicketOrderMonitorEventHandler);
            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<FeedModelReceivedEvent>().Unsubscribe(_ticketsUpdateEventToken);
            if (OrderGenerationView != null)
            {
                OrderGenerationView.Model.ViewClosing();
            }
            if (MasterOrderGenerationView != null)
            {
                if ((MasterOrderGenerationView != null) && (Ticket.IsProratedMasterTicket))
                {
                    MasterOrderGenerationView.Model.ViewClosing();
                }
            }
            base.ViewClosing();
        }
        #endregion

        #region ISaveLoadState
        /// <summary>
        /// Returns an empty string when the view has no metadata; ViewID returns null in the same
        /// case.
        /// </summary>
        public override string GetViewId()
        {
            var viewMetaData = (ViewMetaData)View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
            return viewMetaData == null ? String.Empty : viewMetaData.ID;
        }

        /// <summary>
        /// The expander entries are keyed by the controls' Name, so PopulateStateObject and
        /// IsSameState must read the same names. Colors are stored as ColorInfo and the font as its
        /// string form. Any exception is logged and yields null instead of a partial dictionary.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                return new Dictionary<string, object>
                {
                    {View.expander1.Name, View.expander1.IsExpanded},
                    {View.settingexpander.Name, View.settingexpander.IsExpanded},
                    {"buyColor", new ColorInfo(BuyColor)},
                    {"sellColor", new ColorInfo(SellColor)},
                    {"gridState", View.MaintainOrderGrid.SaveXceedGridSettings()},
                    {"GroupHeaderVisibility", View.MaintainOrderGrid.GroupByHeaderExpanded},
                    {"SelectedFont", SelectedFont != null ? SelectedFont.ToString() : ""},
                    {"SelectedFontSize",SelectedFontSize },
                    { "SelectedLinkContext", base.SelectedLinkContext }
                };
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// Restores grid settings first. The group-by header is toggled only when its state
        /// differs, since the call flips it. expander1 is first set from the grid state and later
        /// overwritten with its saved value. The font is matched by family name among system fonts;
        /// if none matches, SelectedFont becomes null. A missing key or a wrong type throws, and
        /// the rest of the restore is skipped after logging.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    object gridState = stateObjetct["gridState"];
                    View.MaintainOrderGrid.LoadXceedGridSettings(gridState);
                    var gridGroupByHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                    if (View.MaintainOrderGrid.GroupByHeaderExpanded != gridGroupByHeaderVisibility)
                    {
                        View.MaintainOrderGrid.ToggleGroupByHeader();
                    }
                    View.expander1.IsExpanded = View.MaintainOrderGrid.GroupByHeaderExpanded;
                    View.settingexpander.IsExpanded = (bool)stateObjetct[View.settingexpander.Name];
                    if (!string.IsNullOrEmpty((String)stateObjetct["SelectedFont"]))
                    {
                        SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (String)stateObjetct["SelectedFont"]);
                    }
                    SelectedFontSize = (double)stateObjetct["SelectedFontSize"];
                    OnPropertyChanged("SelectedFont");
                    OnPropertyChanged("SelectedFontSize");
                    var buyColor = (ColorInfo)stateObjetct["buyColor"];
                    var sellColor = (ColorInfo)stateObjetct["sellColor"];
                    try
                    {
                        BuyColor = (Color)buyColor;
                        SellColor = (Color)sellColor;
                    }
                    catch
                    {
                        // Fixed fallback colors, used when the saved ColorInfo values cannot be
                        // converted to Color.
                        BuyColor = new Color { A = 100, R = 90, G = 112, B = 46 };
                        SellColor = new Color { A = 100, R = 114, G = 42, B = 04 };
                    }

                    View.settingexpander.IsExpanded = (bool)stateObjetct[View.settingexpander.Name];
                    View.expander1.IsExpanded = (bool)stateObjetct[View.expander1.Name];

                    // The link context is restored only while a workspace loads. The linking
                    // manager is then told so that linked views can push their current object
                    // here.
                    if (populateStateMode == PopulateStateMode.WorkSpaceLoading)
                    {
                        SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                        _linkingManager.NotifyLinkContextChange(this);
                    }
                }
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
            }
        }

        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    var viewMetaData = View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData != null)
                    {
                        return (viewMetaData as ViewMetaData).ID;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Compares the current layout with a saved dictionary and returns false at the first
        /// difference. The font is compared only when the saved family is still installed. If
        /// reading the saved state throws, the states are reported as the same.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                object gridState = stateObjetct["gridState"];
                if (!XceedGridHelper.XceedGridSettingsEquals(View.MaintainOrderGrid.SaveXceedGridSettings(), gridState))
                    return false;

                var gridGroupByHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                var currentGridGroupByState = View.MaintainOrderGrid.GroupByHeaderExpanded;
                if (gridGroupByHeaderVisibility != currentGridGroupByState)
                    return false;

                var selectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (String)stateObjetct["SelectedFont"]);
                if (selectedFont != null && !selectedFont.Equals(SelectedFont))
                {
                    return false;
                }

                if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
                    return false;

                var buyColor = (ColorInfo)stateObjetct["buyColor"];
                var currentBuyColor = new ColorInfo(BuyColor);
                if (!buyColor.Equals(currentBuyColor))
                    return false;

                var sellColor = (ColorInfo)stateObjetct["sellColor"];
                var currentSellColor = new ColorInfo(SellColor);

                if (!sellColor.Equals(currentSellColor))
                    return false;

                if (stateObjetct["SelectedLinkContext"] as LinkContext != SelectedLinkContext)
                    return false;

                var defaultExpander = (bool)stateObjetct[View.settingexpander.Name];
                var currentExpanderPosition = View.settingexpander.IsExpanded;
                if (defaultExpander != currentExpanderPosition)
                    return false;
            }
            catch (Exception exception)
            {
                InfrastructureFacade.Instance.HandleException(exception);
                return true;
            }
            return true;
        }
        #endregion

        #region Cancel Order

        /// <summary>
        /// Does nothing without a current order. The first ChannelSetup lookup decides whether the
        /// dialog asks for a password, and the dialog shows the order's text.
        /// </summary>
        public void ShowCancelationDialog()
        {
            if (CurrentOrder != null)
            {
                var channelSetup = (ChannelSetup)_tradingLookupsService.GetLookup<ChannelSetup>("").FirstOrDefault();
                var dialog = new ConfirmationDialog(channelSetup.RequirePassword)
                {
                    ConfirmationMessage = CurrentOrder?.ToString() ?? ""
                };
                dialog.DialogResultCreated += HandelCancelDialogAction;
                var popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ConfirmCancel", new CultureInfo("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ConfirmCancel", new CultureInfo("en")), new Size(dialog.Width, dialog.Height), PlacementMode.Center)
                {
                    FoxXPopupContent = dialog,
                    PlacementTarget = View,
                };
                popup.ShowDialog();
            }
        }

        /// <summary>
        /// The typed password is kept even when the user declines. When confirmed, the warning
        /// confirmation is reset to null so the first cancel attempt carries none.
        /// </summary>
        private void HandelCancelDialogAction(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog)
            {
                var dialog = (ConfirmationDialog)sender;
                _password = dialog.Password;
                if (((ConfirmationDialog)sender).Confirmed)
                {
                    _statusWarnningConfirmation = null;
                    _cancelOrderBackgroundWorker.RunWorkerAsync();
                    View.StartBusyTask();
                }
            }
            _isDisplayingCancelationDialog = false;
        }

        /// <summary>
        /// Shows the server's warning with the order's text. The answer is handled by
        /// HandelOrderStatusWarningConfirmation.
        /// </summary>
        private void ShowStatusWarnningConfirmation(string message)
        {
            var dialog = new ConfirmationDialog
            {
                ConfirmationMessage = message + "\n" + CurrentOrder
            };
            dialog.DialogResultCreated += HandelOrderStatusWarningConfirmation;
            var popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ConfirmCancel", new CultureInfo("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ConfirmCancel", new CultureInfo("en")), new Size(dialog.Width, dialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = View,
            };
            popup.ShowDialog();
        }

        /// <summary>
        /// Confirming retries the cancel with the stored warning code. On decline, a stored code
        /// that parses to a positive number ends the flow; this covers "1" and "2" as set for "WP"
        /// and "INSIDER" replies. Any other stored value is replaced by "0" and the cancel is
        /// retried with it.
        /// </summary>
        private void HandelOrderStatusWarningConfirmation(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog)
            {
                if (!((ConfirmationDialog)sender).Confirmed)
                {
                    int status;
                    int.TryParse(_statusWarnningConfirmation, out status);
                    if (status > 0)
                    {
                        return;
                    }
                    _statusWarnningConfirmation = "0";
                }
                _cancelOrderBackgroundWorker.RunWorkerAsync();
                View.StartBusyTask();

            }
        }

        /// <summary>
        /// Requires both the ticket's CanGenerateOrders flag and the ORDERGEN_ACTION right, and
        /// reads Ticket without a null check.
        /// </summary>
        public bool ISGenerateOrdersEnabled
        {
            get
            {
                return Ticket.CanGenerateOrders && InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, InstitutionalConstants.ORDERGEN_ACTION);
            }
        }

        /// <summary>
        /// Adds the commands of two other function codes, the second in "Modify" mode, then the
        /// local Cancel and Activate/Suspend items with IDs 3 and 4. FillParameters supplies the
        /// arguments for the injected commands.
        /// </summary>
        protected override void ConstructCustomContextMenuItems()
        {
            ContextMenuService.InjectCommands(this, "FOXX060206");
            ContextMenuService.InjectCommands(this, "FOXX20125", "Modify");
            CommandMenuItems.Add(new DataItem { ID = 3, Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "CancelOrder"), Command = CancelCommand });
            CommandMenuItems.Add(new DataItem { ID = 4, Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Activate_Suspend"), Command = ActivateCommand });
        }

        /// <summary>
        /// Returns the current order number for "FOXX060206" and order entry arguments for
        /// "FOXX20125". Any other function code gets an empty dictionary.
        /// </summary>
        public Dictionary<string, object> FillParameters(string functionCode, string commandMode)
        {
            var fillParametersResult = new Dictionary<string, object>();
            if (functionCode == "FOXX060206")
            {
                fillParametersResult.Add("OrderNumber", OrderNumberArg);
            }
            else if (functionCode == "FOXX20125")
            {
                fillParametersResult.Add("OrderEntryArgument", OpenOrderEntryCommandArgs);
            }

            return fillParametersResult;
        }

        private OpenOrderEntryCommandArgs _openOrderEntryCommandArgs;
        /// <summary>
        /// A new argument object is built on every read. It carries the current order and its
        /// symbol when a row is current, and stays empty otherwise.
        /// </summary>
        public OpenOrderEntryCommandArgs OpenOrderEntryCommandArgs
        {
            get
            {
                _openOrderEntryCommandArgs = new OpenOrderEntryCommandArgs();
                if (CurrentOrder != null)
                {
                    _openOrderEntryCommandArgs.CurrentOrder = CurrentOrder;
                    _openOrderEntryCommandArgs.Symbol = CurrentOrder.Symbol;
                }
                return _openOrderEntryCommandArgs;
            }
        }

        public DelegateCommand<OrderDetails> CancelCommand { get; set; }
        private void ExcudeCancel(OrderDetails order)
        {
            ShowCancelationDialog();
        }

        /// <summary>
        /// A selected order with a status can be canceled when it has no portfolio. With a
        /// portfolio, the portfolio must be active, the status editable and the symbol not deleted.
        /// Example: an order on an inactive portfolio returns false even if its status is editable.
        /// </summary>
        internal bool CanExcudeCancel(OrderDetails order)
        {
            if (CurrentSelectedItem != null && CurrentSelectedItem.OrderStatus != null)
            {
                if (CurrentSelectedItem.Portfolio == null ||(CurrentSelectedItem.Portfolio != null && CurrentSelectedItem.Portfolio.IsActive &&
                        CurrentSelectedItem.OrderStatus.IsEditable && !CurrentSelectedItem.Symbol.IsDeleted))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on the cancel worker. The response is first posted to HandelCancelOrderResponse. A
        /// "WP", "INSIDER" or positive numeric reply also stores the code for the retry and queues
        /// the warning dialog after that handler. Example: "WP" stores "1", "INSIDER" stores "2",
        /// and "5" stores "5". A null response from a canceled run or a non-order row stops here.
        /// </summary>
        private void CancelOrderAsync(object sender, DoWorkEventArgs e)
        {
            TradingReponse response = CancelCurrentOrder(_statusWarnningConfirmation);
            if (response == null)
            {
                return;
            }
            _dispatcher.BeginInvoke(() =>
                                    HandelCancelOrderResponse(response));
            int status;
            int.TryParse(response.ReplyCode, out status);
            if ("WP".Equals(response.ReplyCode) || "INSIDER".Equals(response.ReplyCode) || (status > 0))
            {
                if (status > 0)
                {
                    _statusWarnningConfirmation = response.ReplyCode;
                }
                else
                {
                    _statusWarnningConfirmation = "WP".Equals(response.ReplyCode) ? "1" : "2";
                }
                _dispatcher.BeginInvoke(() =>
                                        ShowStatusWarnningConfirmation(response.ReplyMessage));
            }
        }

        /// <summary>
        /// Null when the grid has no current order; used for the "FOXX060206" command.
        /// </summary>
        public string OrderNumberArg
        {
            get
            {
                if (View.MaintainOrderGrid != null && View.MaintainOrderGrid.CurrentItem is OrderDetails)
                {
                    var currentOrder = View.MaintainOrderGrid.CurrentItem as OrderDetails;
                    return currentOrder.OrderNumber;
                }
                return null;
            }
        }
        #endregion

        #region Activate/Suspend Order

        /// <summary>
        /// A plain routed command with no gesture or binding set up here.
        /// </summary>
        private RoutedCommand _activateSuspendUICommand;
        public RoutedCommand ActivateSuspendUICommand
        {
            get { return _activateSuspendUICommand ?? (_activateSuspendUICommand = new RoutedCommand()); }
        }

        public DelegateCommand<OrderDetails> ActivateCommand { get; set; }

        private void ExcudeActivate(OrderDetails order)
        {
            if (CurrentOrder != null)
                ActivateOrder();
        }

        /// <summary>
        /// Enabled only for a current order whose status allows activation or suspension and whose
        /// symbol is not deleted.
        /// </summary>
        private bool CanExcudeActivate(OrderDetails order)
        {
            return CurrentOrder != null && CurrentOrder.OrderStatus != null &&
                CurrentOrder.OrderStatus.ActivationSuspensionEnablement && !CurrentOrder.Symbol.IsDeleted;
        }

        /// <summary>
        /// Asks Yes/No with an activate or suspend prompt chosen by the order's ActivationState. On
        /// Yes it sends action "A" for activate and "S" otherwise. The arguments travel as an
        /// anonymous object through the queued worker.
        /// </summary>
        public void ActivateOrder()
        {
            if (CurrentOrder != null && CurrentOrder.OrderStatus != null)
            {
                string dialogMsg = CurrentOrder.OrderStatus.ActivationState.Equals(ActivationAction.Activate) ?
                                        InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ActivateConfirmation")
                                        : InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "SuspendConfirmation");

                string dialogDetail = CurrentOrder.ToString() ?? string.Empty;

                if (CustomMessageBox.ShowMessage(dialogMsg, dialogDetail, MessageBoxButton.YesNo, View, true) == MessageBoxResult.Yes)
                {
                    var action = CurrentOrder.OrderStatus.ActivationState.Equals(ActivationAction.Activate) ? "A" : "S";
                    var args = new
                    {
                        OrderNumber = CurrentOrder.OrderNumber,
                        ClientId = CurrentOrder.ClientID,
                        Password = "No Password needed to be removed",
                        action = action
                    };
                    ActivateOrderAsync(args);
                }
            }
        }

        /// <summary>
        /// Starts the busy indicator; ActivateOrderWorkerCompleted ends it.
        /// </summary>
        public void ActivateOrderAsync(object args)
        {
            View.StartBusyTask();
            _activateOrderWorker.RunAsync<object, object>(ActivateSuspendOrder, args, ActivateOrderWorkerCompleted);
        }

        /// <summary>
        /// The template has the same property names, types and order as the object built in
        /// ActivateOrder, so within one assembly both are the same anonymous type, and the worker
        /// argument can be read back typed. On an exception it ends the busy task through the
        /// application dispatcher and returns null.
        /// </summary>
        private object ActivateSuspendOrder(object args)
        {
            try
            {
                var input = new { OrderNumber = "", ClientId = "", Password = "", action = "" };
                input = Cast(input, args);
                return _tradingService.ActivateSuspendOrder(input.OrderNumber, input.ClientId, input.Password, input.action, _statusWarnningConfirmation);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                Application.Current.Dispatcher.BeginInvoke(View.EndBusyTask);
                return null;
            }
        }

        /// <summary>
        /// A stored "0" means the user declined an insider warning, so the result is dropped and
        /// the flag cleared. Otherwise the flag is cleared before reading the reply. An "INSIDER"
        /// reply sets "2" and asks again. Any other reply shows its message.
        /// </summary>
        private void ActivateOrderWorkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            if (_statusWarnningConfirmation == "0")
            {
                _statusWarnningConfirmation = null;
                return;
            }
            _statusWarnningConfirmation = null;
            var response = (ResponseBase)result;
            if (response == null)
            {
                return;
            }
            if ("INSIDER".Equals(response.ReplayCode))
            {
                _statusWarnningConfirmation = "2";
                ShowInsiderWarnningConfirmation(response.ReplayMessage);
                return;
            }
            CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmationMessage"), response.ReplayMessage, MessageBoxButton.OK, View, true);
        }

        /// <summary>
        /// The same activate or suspend title is passed for both languages. The answer resends the
        /// request through HandelInsiderWarningConfirmation.
        /// </summary>
        private void ShowInsiderWarnningConfirmation(string message)
        {
            var dialog = new ConfirmationDialog
            {
                ConfirmationMessage = message + "\n" + CurrentOrder
            };
            string dialogHeader = CurrentOrder.OrderStatus.ActivationState.Equals(ActivationAction.Activate) ?
                                                    InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "ActivateConfirmation")
                                                    : InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ResourceName, "SuspendConfirmation");


            dialog.DialogResultCreated += HandelInsiderWarningConfirmation;
            var popup = new FoxXPopup(dialogHeader, dialogHeader, new Size(dialog.Width, dialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = View,
            };
            popup.ShowDialog();
        }

        /// <summary>
        /// Both answers resend the activate/suspend request. Declining sends "0", whose result
        /// ActivateOrderWorkerCompleted drops silently. Confirming resends with the stored "2".
        /// </summary>
        private void HandelInsiderWarningConfirmation(object sender, EventArgs e)
        {
            if (sender is ConfirmationDialog)
            {
                if (!((ConfirmationDialog)sender).Confirmed)
                {
                    _statusWarnningConfirmation = "0";
                }
                var action = CurrentOrder.OrderStatus.ActivationState.Equals(ActivationAction.Activate) ? "A" : "S";
                var args = new
                {
                    OrderNumber = CurrentOrder.OrderNumber,
                    ClientId = CurrentOrder.ClientID,
                    Password = "No Password needed to be removed",
                    action = action
                };

                ActivateOrderAsync(args);
            }
        }
        #endregion

        /// <summary>
        /// Opens order entry in Modify mode for the current order through the context menu service,
        /// with the same arguments FillParameters gives for "FOXX20125".
        /// </summary>
        public void OpenOrderEntryToModifyOrder()
        {
            var context = new GlobalCommandEventArgs { Data = new Dictionary<string, object>(), Window = View.Window };
            context.Data.Add("OrderEntryArgument", OpenOrderEntryCommandArgs);
            ContextMenuService.Execute(context, "FOXX20125", "Modify");
        }

        #region ILinkable Members

        /// <summary>
        /// Only tickets are exchanged through linking.
        /// </summary>
        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return new BindingList<LinkIdentifiers>() { LinkIdentifiers.Ticket };
        }

        /// <summary>
        /// Ignores anything that is not a Ticket. The ticket summary is updated through its backing
        /// view field, so TicketSummaryView must have been created first. Both generation views are
        /// dropped so their getters rebuild them for the new ticket's kind, and then the orders
        /// grid is reloaded.
        /// </summary>
        public BaseModel LinkingObject
        {
            set
            {
                if (value is Ticket)
                {
                    Ticket = value as Ticket;
                    ((TicketSummaryViewModel)_ticketSummaryView.Model).TicketSummary = Ticket;
                    _orderGenerationView = null;
                    _masterGenerationView = null;
                    OnPropertyChanged("OrderGenerationView");
                    OnPropertyChanged("MasterOrderGenerationView");
                    OnPropertyChanged("IsTicketExpandable");
                    OnPropertyChanged("ISOrderGenerationViewExpandable");
                    Fillgrid();
                }
            }
        }

        /// <summary>
        /// Returns the current ticket for any requested type, since Ticket is the only identifier
        /// offered.
        /// </summary>
        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            return Ticket;
        }

        /// <summary>
        /// Explicit implementation that forwards to the base view model's link context.
        /// </summary>
        LinkContext ILinkable.SelectedLinkContext
        {
            get
            {
                return base.SelectedLinkContext;
            }
            set
            {
                base.SelectedLinkContext = value;
            }
        }

        #endregion
    }

}

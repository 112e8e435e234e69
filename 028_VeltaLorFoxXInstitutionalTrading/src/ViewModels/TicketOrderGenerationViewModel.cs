using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using InstititionalTradingInfrastructure.Model;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels.SubTicketsModificationGrid;
using VeltaLor.FoxX.InstitutionalTradingModule.Views;
using VeltaLor.FoxX.InstitutionalTradingModule.Views.SubTicketsModificationGrid;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;

namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModels
{
    /// <summary>
    /// Generates orders for a ticket (or, for a prorated master ticket, for its sub tickets)
    /// through IInstitutionService.GenerateOrder; a warning reply is confirmed and sent again
    /// with its warning code.
    /// </summary>
    public class TicketOrderGenerationViewModel : ViewModelBase
    {
        private const string ResourceName = "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources";

        private readonly IUnityContainer _container;
        private readonly IInstitutionService _institutionService;
        private readonly ITradingService _tradingService;
        private readonly ILookupsService _lookupsService;
        private readonly QueuedBackgroundWorker _worker = new QueuedBackgroundWorker();
        private readonly DelegateCommand<object> _generateOrdersCommand;

        private Ticket _ticket;
        private Client _selectedClient;
        private Portfolio _portfolio;
        private OrderType _selectedOrderType;
        private long _quantity;
        private long _ordersNumber = 1;
        private decimal _orderPrice;
        private SubTicketModificationGridView _subTicketModificationGridView;
        private string _warningConfirmationCode;

        public TicketOrderGenerationViewModel(IUnityContainer container, IInstitutionService institutionService, ITradingService tradingService, ILookupsService lookupsService)
        {
            _container = container;
            _institutionService = institutionService;
            _tradingService = tradingService;
            _lookupsService = lookupsService;
            _generateOrdersCommand = new DelegateCommand<object>(ExecuteGenerateOrders, CanGenerateOrders);
        }

        public TicketOrderGenerationView View { get; set; }

        /// <summary>
        /// The view that hosts this one (the ticket execution summary).
        /// </summary>
        public FoxViewBase HostView { get; set; }

        public Ticket Ticket
        {
            get { return _ticket; }
            set
            {
                _ticket = value;
                if (_ticket != null)
                {
                    SelectedClient = _ticket.Client;
                    Portfolio = _ticket.Portfolio;
                    SelectedOrderType = _ticket.DefaultOrderType;
                    OrderPrice = _ticket.Price;
                    Quantity = _ticket.NotWorkingQuantity;
                }
                OnPropertyChanged("Ticket");
                OnPropertyChanged("IsProratedMasterTicket");
                OnPropertyChanged("IsClientEnabled");
                OnPropertyChanged("OrderTypes");
            }
        }

        public bool IsProratedMasterTicket
        {
            get { return Ticket != null && Ticket.IsProratedMasterTicket; }
        }

        /// <summary>
        /// A ticket with no client of its own takes the client of its orders here.
        /// </summary>
        public bool IsClientEnabled
        {
            get { return Ticket != null && !Ticket.IsProratedMasterTicket && string.IsNullOrEmpty(Ticket.ClientID); }
        }

        public Client SelectedClient
        {
            get { return _selectedClient; }
            set
            {
                _selectedClient = value;
                OnPropertyChanged("SelectedClient");
                if (_selectedClient != null && (_portfolio == null || _selectedClient.ActivePortfolios == null || !_selectedClient.ActivePortfolios.Contains(_portfolio)))
                    Portfolio = _selectedClient.ActivePortfolios == null ? null : _selectedClient.ActivePortfolios.FirstOrDefault();
            }
        }

        public Portfolio Portfolio
        {
            get { return _portfolio; }
            set
            {
                _portfolio = value;
                OnPropertyChanged("Portfolio");
                _generateOrdersCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The limit and market order types of the ticket's side.
        /// </summary>
        public BindingList<OrderType> OrderTypes
        {
            get
            {
                bool isBuy = Ticket == null || Ticket.Side == OrderSide.Buy;
                return new BindingList<OrderType>(_lookupsService.GetLookup<OrderType>("").Cast<OrderType>()
                    .Where(o => (isBuy ? o.IsBuy : o.IsSell) && (o.IsLimitOrder || o.IsBasicMarketOrder)).ToList());
            }
        }

        public OrderType SelectedOrderType
        {
            get { return _selectedOrderType; }
            set
            {
                _selectedOrderType = value;
                OnPropertyChanged("SelectedOrderType");
            }
        }

        public long Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
                if (IsProratedMasterTicket && SubTicketsGridViewModel != null)
                {
                    SubTicketsGridViewModel.MasterTicketQuantity = value;
                    SubTicketsGridViewModel.DistributeMasterOrderQuantity(value);
                }
                _generateOrdersCommand.RaiseCanExecuteChanged();
            }
        }

        public long OrdersNumber
        {
            get { return _ordersNumber; }
            set
            {
                _ordersNumber = value;
                OnPropertyChanged("OrdersNumber");
                _generateOrdersCommand.RaiseCanExecuteChanged();
            }
        }

        public decimal OrderPrice
        {
            get { return _orderPrice; }
            set
            {
                _orderPrice = value;
                OnPropertyChanged("OrderPrice");
            }
        }

        public bool AutoSubmit { get; set; }

        /// <summary>
        /// The sub tickets of a prorated master ticket, among which the quantity is shared.
        /// </summary>
        public SubTicketModificationGridView SubTicketModificationGridView
        {
            get
            {
                if (_subTicketModificationGridView == null && IsProratedMasterTicket)
                    _subTicketModificationGridView = _container.Resolve<SubTicketModificationGridView>();
                return _subTicketModificationGridView;
            }
        }

        private SubTicketsModificationGridViewModel SubTicketsGridViewModel
        {
            get { return SubTicketModificationGridView == null ? null : SubTicketModificationGridView.Model as SubTicketsModificationGridViewModel; }
        }

        public ICommand GenerateOrdersCommand
        {
            get { return _generateOrdersCommand; }
        }

        /// <summary>
        /// Shows the master ticket's sub tickets in the grid once they are loaded.
        /// </summary>
        public void UpdateSubTicketModificationGrid(Ticket ticket)
        {
            Ticket = ticket;
            var gridModel = SubTicketsGridViewModel;
            if (gridModel == null)
                return;
            gridModel.MasterTicket = ticket;
            gridModel.SubTicketsDetails = ticket.SubTicketDetails ?? new BindingList<SubTicketModification>();
            gridModel.MasterTicketQuantity = Quantity;
            gridModel.DistributeMasterOrderQuantity(Quantity);
            gridModel.CalculateTotals();
            OnPropertyChanged("SubTicketModificationGridView");
        }

        public void GetClientIdAsync(string clientId)
        {
            _worker.RunAsync<string, Client>(id => _tradingService.GetClientData(id), clientId, (client, error) =>
            {
                if (error != null)
                {
                    InfrastructureFacade.Instance.HandleException(error);
                    return;
                }
                if (View != null)
                    View.Dispatcher.BeginInvoke(new Action(() => SelectedClient = client));
                else
                    SelectedClient = client;
            });
        }

        private bool CanGenerateOrders(object arg)
        {
            return Ticket != null && Ticket.CanGenerateOrders && OrdersNumber > 0 && Quantity > 0 && (IsProratedMasterTicket || Portfolio != null);
        }

        private void ExecuteGenerateOrders(object arg)
        {
            var order = CreateTicketOrder();
            var dialog = new ConfirmationDialog
            {
                ConfirmationMessage = order + "\n" + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "QuesMark")
            };
            dialog.DialogResultCreated += (sender, e) =>
            {
                if (((ConfirmationDialog)sender).Confirmed)
                    GenerateOrderAsync(order);
            };
            ShowPopup("GenerateTicketOrders", dialog, dialog.Width, dialog.Height);
        }

        private TicketOrder CreateTicketOrder()
        {
            return new TicketOrder
            {
                TicketNumber = Ticket.TicketNumber,
                ClientId = SelectedClient != null ? SelectedClient.ID : Ticket.ClientID,
                AccountNumber = Portfolio != null ? Portfolio.ID : Ticket.PortfolioID,
                Portfolio = Portfolio,
                Symbol = Ticket.Symbol,
                OrdersNumber = OrdersNumber,
                OrderQty = Quantity,
                OrderPrice = OrderPrice,
                DefaultOrderType = SelectedOrderType,
                OrderType = SelectedOrderType != null ? SelectedOrderType.ID : null,
                AutoSubmit = AutoSubmit,
                SubTicketDetails = IsProratedMasterTicket && SubTicketsGridViewModel != null ? SubTicketsGridViewModel.SubTicketsDetails : null
            };
        }

        private void GenerateOrderAsync(TicketOrder order)
        {
            order.WaringConfirmationCode = _warningConfirmationCode;
            if (View != null)
                View.StartBusyTask();
            _worker.RunAsync<TicketOrder, InstitutionalWarningResponse>(o => _institutionService.GenerateOrder(o), order, (response, error) =>
                View.Dispatcher.BeginInvoke(new Action(() => GenerateOrderCompleted(order, response, error))));
        }

        private void GenerateOrderCompleted(TicketOrder order, InstitutionalWarningResponse response, Exception error)
        {
            View.EndBusyTask();
            _warningConfirmationCode = null;
            if (error != null)
            {
                InfrastructureFacade.Instance.HandleException(error);
                return;
            }
            if (response == null)
                return;

            string title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ordergeneration");
            if (!string.IsNullOrEmpty(response.WarningConfirmationCode))
            {
                // The server warns: once confirmed, the same orders go again with the warning code.
                var dialog = new ConfirmationDialog { ConfirmationMessage = response.ReplyMessage };
                dialog.DialogResultCreated += (sender, e) =>
                {
                    if (((ConfirmationDialog)sender).Confirmed)
                    {
                        _warningConfirmationCode = response.WarningConfirmationCode;
                        GenerateOrderAsync(order);
                    }
                };
                ShowPopup("Warning", dialog, dialog.Width, dialog.Height);
            }
            else if ("0".Equals(response.ReplyCode))
            {
                string warnings = response.Warnings == null ? "" : response.Warnings.Aggregate("", (current, warning) => current + warning + "\n");
                CustomMessageBox.ShowMessage(title, InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "success") + (string.IsNullOrEmpty(warnings) ? "" : "\n" + warnings), MessageBoxButton.OK, HostView ?? View, true);
            }
            else if (!string.IsNullOrEmpty(response.ReplyCode))
            {
                CustomMessageBox.ShowMessage(title, response.ReplyMessage, MessageBoxButton.OK, HostView ?? View, true);
            }
        }

        private void ShowPopup(string titleKey, object content, double width, double height)
        {
            var popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, titleKey, new CultureInfo("ar")),
                                      InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, titleKey, new CultureInfo("en")),
                                      new Size(width, height), PlacementMode.Center)
            {
                FoxXPopupContent = content,
                PlacementTarget = HostView ?? View
            };
            popup.ShowDialog();
        }
    }
}

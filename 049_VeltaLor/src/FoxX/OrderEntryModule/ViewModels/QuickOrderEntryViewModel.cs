using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.constants;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    /// <summary>
    /// View model of the quick order entry screen; the view hands itself over as OwnerView. A client,
    /// portfolio, product, order type, quantity and price are placed as a buy or a sell once the trading
    /// password is confirmed, the rest taking the order entry's defaults (the market's first order period
    /// and fill term, the default custodian, the cash account in the product's currency). More details
    /// opens the order entry screen with these values.
    /// </summary>
    public class QuickOrderEntryViewModel : ViewModelBase
    {
        private const string OrderEntryModuleResourceName = "VeltaLor.FoxX.OrderEntryModule.Properties.Resources";

        /// <summary>The status warnings the server asks to confirm and the code that answers each, as in the order entry.</summary>
        private static readonly Dictionary<string, string> StatusWarnings = new Dictionary<string, string> { { "WP", TradingConstants.WARNING_POPUP_CONFIRMED }, { "INSIDER", TradingConstants.INSIDER_WARNING_POPUP_CONFIRMED }, { "TICKET", TradingConstants.WarningTicketConfirmed }, { "TR", TradingConstants.PB_CHANNEL_ORDER_CONFIRMED } };

        private readonly IUnityContainer _container;
        private readonly ITradingService _tradingService;
        private readonly ILookupsService _lookupsService;
        private readonly IMarketStructure _marketStructureService;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly DelegateCommand _placeBuyOrderCommand;
        private readonly DelegateCommand _placeSellOrderCommand;
        private OrderDetails _orderDetails;
        private Client _selectedClient;
        private List<OrderType> _orderTypes = new List<OrderType>();
        private ObservableCollection<Symbol> _allSymbols;

        public QuickOrderEntryViewModel(IUnityContainer container, ITradingService tradingService, ILookupsService lookupsService,
            IMarketStructure marketStructureService, IWindowsManagerService windowsManagerService)
        {
            _container = container;
            _tradingService = tradingService;
            _lookupsService = lookupsService;
            _marketStructureService = marketStructureService;
            _windowsManagerService = windowsManagerService;
            _orderDetails = container.Resolve<OrderDetails>();
            _placeBuyOrderCommand = new DelegateCommand(() => PlaceOrder(true), () => CanPlaceOrder(true));
            _placeSellOrderCommand = new DelegateCommand(() => PlaceOrder(false), () => CanPlaceOrder(false));
            ClearCommand = new DelegateCommand(Clear);
            MoreDetailsCommand = new DelegateCommand(OpenOrderEntry);
        }

        public ICommand PlaceBuyOrderCommand
        {
            get { return _placeBuyOrderCommand; }
        }

        public ICommand PlaceSellOrderCommand
        {
            get { return _placeSellOrderCommand; }
        }

        public ICommand ClearCommand { get; private set; }

        public ICommand MoreDetailsCommand { get; private set; }

        public FoxObservableCollection<Client> ClientList
        {
            get { return _tradingService.ClientsList; }
        }

        public ObservableCollection<Symbol> AllSymbols
        {
            get { return _allSymbols ?? (_allSymbols = new ObservableCollection<Symbol>(_marketStructureService.TradingOnlineSymbols)); }
        }

        public List<OrderType> OrderTypes
        {
            get { return _orderTypes; }
        }

        public Client SelectedClient
        {
            get { return _selectedClient; }
            set
            {
                _selectedClient = value == null ? null : _tradingService.UpdateClientData(value);
                _orderDetails.ClientID = value == null ? null : value.ID;
                OnPropertyChanged("SelectedClient");
                Portfolio = _selectedClient == null ? null : _selectedClient.ActiveOnlinePortfolios.FirstOrDefault();
            }
        }

        public Portfolio Portfolio
        {
            get { return _orderDetails.Portfolio; }
            set
            {
                _orderDetails.Portfolio = value;
                ApplyAccounts();
                OnPropertyChanged("Portfolio");
            }
        }

        public Symbol Symbol
        {
            get { return _orderDetails.Symbol; }
            set
            {
                _orderDetails.Symbol = value;
                _orderDetails.Market = value == null ? null : value.Market;
                _orderTypes = value == null ? new List<OrderType>()
                    : _lookupsService.GetLookup<OrderType>(value.Market.ID).Where(OrderType.FilterRealOrders).Cast<OrderType>().ToList();
                OrderType = _orderTypes.FirstOrDefault();
                _orderDetails.TimeToInforce = value == null ? null : _lookupsService.GetLookup<OrderPeriod>(value.Market.ID).Cast<OrderPeriod>().OrderBy(period => period.ID).FirstOrDefault();
                _orderDetails.FillTerm = value == null ? null : _lookupsService.GetLookup<OrderFillTerm>(value.Market.ID).Cast<OrderFillTerm>().FirstOrDefault();
                ApplyAccounts();
                OnPropertyChanged("Symbol");
                OnPropertyChanged("OrderTypes");
            }
        }

        public OrderType OrderType
        {
            get { return _orderDetails.OrderType; }
            set
            {
                _orderDetails.OrderType = value;
                OnPropertyChanged("OrderType");
                RaisePlaceCanExecuteChanged();
            }
        }

        public long Quantity
        {
            get { return _orderDetails.Quantity; }
            set
            {
                _orderDetails.Quantity = value;
                OnPropertyChanged("Quantity");
                OnPropertyChanged("TradingAmount");
                RaisePlaceCanExecuteChanged();
            }
        }

        public decimal? Price
        {
            get { return _orderDetails.Price; }
            set
            {
                _orderDetails.Price = value;
                OnPropertyChanged("Price");
                OnPropertyChanged("TradingAmount");
                RaisePlaceCanExecuteChanged();
            }
        }

        public decimal TradingAmount
        {
            get { return Quantity * Price.GetValueOrDefault(); }
        }

        /// <summary>
        /// The portfolio's default custodian for the product's market and its cash account in the product's currency.
        /// </summary>
        private void ApplyAccounts()
        {
            var portfolio = _orderDetails.Portfolio;
            var symbol = _orderDetails.Symbol;
            var marketAccount = portfolio == null || symbol == null || portfolio.MarketAccounts == null ? null
                : portfolio.MarketAccounts.FirstOrDefault(account => account.Market != null && account.Market.ID == symbol.Market.ID);
            _orderDetails.Custodian = marketAccount == null || marketAccount.Custodians == null ? null
                : marketAccount.Custodians.FirstOrDefault(custodian => custodian.DefaultCustodian) ?? marketAccount.Custodians.FirstOrDefault();
            _orderDetails.CashAccount = portfolio == null || portfolio.CashAccounts == null ? null
                : portfolio.CashAccounts.FirstOrDefault(account => symbol != null && account.Currency != null && symbol.Currency != null && account.Currency.ShortName == symbol.Currency.ShortName)
                  ?? portfolio.CashAccounts.FirstOrDefault();
            RaisePlaceCanExecuteChanged();
        }

        private bool CanPlaceOrder(bool isBuy)
        {
            return Portfolio != null && Symbol != null && OrderType != null && (isBuy ? OrderType.IsBuy : OrderType.IsSell)
                   && Quantity > 0 && (OrderType.IsMarketOrder || Price > 0);
        }

        private void RaisePlaceCanExecuteChanged()
        {
            _placeBuyOrderCommand.RaiseCanExecuteChanged();
            _placeSellOrderCommand.RaiseCanExecuteChanged();
        }

        private void PlaceOrder(bool isBuy)
        {
            var message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "placementmsg");
            Confirm(message, dialog =>
            {
                if (dialog.Confirmed)
                {
                    Place(dialog.Password, null);
                }
            });
        }

        /// <summary>
        /// Places the order; a status warning is asked again and the order placed again with the answer.
        /// </summary>
        private void Place(SecureString password, string statusWarning)
        {
            string message, replyCode, warningConfirmation;
            _tradingService.PlaceNewOrder(_orderDetails, password, statusWarning, null, false, out message, out replyCode);
            if (replyCode != null && StatusWarnings.TryGetValue(replyCode, out warningConfirmation))
            {
                Confirm(message, dialog => Place(password, dialog.Confirmed ? warningConfirmation : TradingConstants.WARNING_POPUP_CANCELED));
                return;
            }
            var title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, _orderDetails.OperationResult == OperationResult.Success ? "Done" : "error");
            ShowCustomMessageBox(MessageBoxButton.OK, message + " " + _orderDetails.OrderNumber, title, title);
        }

        private void Confirm(string message, Action<IConfirmationDialog> answered)
        {
            var dialog = new ConfirmationDialog { ConfirmationMessage = message, Width = 400 };
            dialog.DialogResultCreated += (sender, e) => answered(dialog);
            new FoxXPopup(message, message, new Size(dialog.Width, dialog.Height), PlacementMode.Center) { FoxXPopupContent = dialog, PlacementTarget = OwnerView }.ShowDialog();
        }

        private void Clear()
        {
            _orderDetails = _container.Resolve<OrderDetails>();
            SelectedClient = null;
            Symbol = null;
            Quantity = 0;
            Price = null;
        }

        private void OpenOrderEntry()
        {
            var orderEntryView = _container.Resolve<OrderEntryView>();
            var orderEntry = (OrderEntryViewModel)orderEntryView.DataContext;
            orderEntry.OrderSide = OrderType == null || OrderType.IsBuy ? OrderSide.Buy : OrderSide.Sell;
            orderEntry.SelectedClient = SelectedClient;
            orderEntry.Portfolio = Portfolio;
            orderEntry.Symbol = Symbol;
            orderEntry.OrderType = OrderType;
            orderEntry.Quantity = Quantity;
            orderEntry.Price = Price;
            _windowsManagerService.AddViewToWindow(OwnerView.Window, orderEntryView);
        }
    }
}

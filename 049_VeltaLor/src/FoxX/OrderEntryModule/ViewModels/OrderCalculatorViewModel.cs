/*
 * Drives the order calculator window, where the user picks a client, portfolio, symbol and
 * calculator type, then asks the trading service to work out the order. Choosing a client starts a
 * background refresh of that client's data, and the change is announced only when the refresh
 * completes. RefreshPurchasePower loads the position on another worker, and its result is copied
 * into the model's order amount. The calculate command sends a model to the service on a third
 * worker and replaces OrderCalculatorDetails with the reply, showing a popup for any server error.
 * View must be set before the commands or any worker completion run, because setting it wires the
 * commands and the completion handlers call into it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    /// <summary>
    /// View model for Order Calculator.
    /// </summary>
    public class OrderCalculatorViewModel : ViewModelBase
    {
        /// <summary>
        /// Resource base name and keys read through the localization service; the error key
        /// supplies the popup title in both languages.
        /// </summary>
        private const string OrderEntryResx = "VeltaLor.FoxX.OrderEntryModule.Properties.Resources";
        private const string OrderCalculatorKey = "OrderCalculator";
        private const string ErrorKey = "error";
        /// <summary>
        /// Initial preferred size passed to the hosting window through PreferdWidth and
        /// PreferdHeight in the constructor.
        /// </summary>
        private const int PreferedWidthValue = 350;
        private const int PreferedHeightValue = 380;
        /// <summary>
        /// Each kind of background task has its own worker instance; GetClientIdAsync shares
        /// _updateDataWorker with the client refresh.
        /// </summary>
        private readonly QueuedBackgroundWorker _calculateWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _updateDataWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _getPositionWorker = new QueuedBackgroundWorker();
        private readonly IUnityContainer _container;
        private readonly IMarketStructure _marketStructureService;
        private readonly ILookupsService _lookupService;
        private readonly ITradingService _tradingService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        private IWindowsManagerService _windowsManagerService;
        /// <summary>
        /// Filled from the market structure service on the first read of AllSymbols and never
        /// reassigned after that.
        /// </summary>
        private ObservableCollection<Symbol> _allSymbols;
        /// <summary>
        /// LoadPosition writes this field directly from the worker through an out parameter;
        /// LoadPositionCompleted then republishes it through the PurchasePower setter.
        /// </summary>
        private decimal? _purchasePower;
        private Symbol _selectedSymbol;
        private Client _selectedClient;
        private OrderCalculatorView _view;
        private OrderCalculatorModel _orderCalculatorDetails;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderCalculatorViewModel"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="marketStructure">The market structure.</param>
        /// <param name="lookupService">The lookup service.</param>
        /// <param name="tradingService">The trading service.</param>
        /// <param name="logInStateManagerService">The log in state manager service.</param>
        /// <param name="windowsManagerService">The windows manager service.</param>
        public OrderCalculatorViewModel(IUnityContainer container, IMarketStructure marketStructure, ILookupsService lookupService, ITradingService tradingService, ILogInStateManagerService logInStateManagerService, IWindowsManagerService windowsManagerService)
        {
            // Starts with an empty Client rather than null, so the client check in Validate passes
            // until a client is chosen or set to null.
            _selectedClient = new Client();
            _orderCalculatorDetails = new OrderCalculatorModel();
            LogicalRegion = LogicalRegion.Foreground;
            PreferdWidth = PreferedWidthValue;
            PreferdHeight = PreferedHeightValue;
            // The commands have no handlers yet; those are attached only when View is set and
            // WireCommands adds the bindings to it.
            CalculateCommand = new RoutedCommand();
            SaveAndExitCommand = new RoutedCommand();
            _marketStructureService = marketStructure;
            _tradingService = tradingService;
            _lookupService = lookupService;
            _container = container;
            _logInStateManagerService = logInStateManagerService;
            _windowsManagerService = windowsManagerService;
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        public override string DisplayName
        {
            // Read on every access, so the title follows the current culture.
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, OrderCalculatorKey); }
        }

        /// <summary>
        /// Gets all symbols.
        /// </summary>
        public ObservableCollection<Symbol> AllSymbols
        {
            get { return _allSymbols ?? (_allSymbols = new ObservableCollection<Symbol>(_marketStructureService.TradingSymbols)); }
        }

        /// <summary>
        /// Gets the order calculator types.
        /// </summary>
        public IList<OrderCalculatorType> OrderCalculatorTypes
        {
            // Builds a new list on every read: the lookups come back as base lookups, are copied
            // to an array and cast one by one to OrderCalculatorType. LocalizationPropertyChanged
            // relies on this to rebind the combo from a fresh list.
            get { return new List<OrderCalculatorType>(Array.ConvertAll(_lookupService.GetLookup<OrderCalculatorType>("").ToArray<BaseLookup>(), item => (OrderCalculatorType)item)); }
        }

        /// <summary>
        /// Gets or sets the selected order calculator type.
        /// </summary>
        /// <value>
        /// The selected order calculator type.
        /// </value>
        public OrderCalculatorType SelectedOrderCalculatorType
        {
            get
            {
                // The first read stores the first calculator type in the model when none is set;
                // with no types the value stays null and the lookup repeats on the next read.
                if (OrderCalculatorDetails.OrderCalculatorType == null)
                {
                    OrderCalculatorDetails.OrderCalculatorType = OrderCalculatorTypes.FirstOrDefault();
                }

                return OrderCalculatorDetails.OrderCalculatorType;
            }

            set
            {
                OrderCalculatorDetails.OrderCalculatorType = value;
                // Raising OrderCalculatorDetails too refreshes bindings that go through the model
                // object, not only through this property.
                OnPropertyChanged("SelectedOrderCalculatorType");
                OnPropertyChanged("OrderCalculatorDetails");
            }
        }

        /// <summary>
        /// Gets or sets the calculator consumer.
        /// </summary>
        /// <value>
        /// The calculator consumer.
        /// </value>
        public IOrderCalculator CalculatorConsumer { get; set; }

        /// <summary>
        /// Gets or sets the portfolio.
        /// </summary>
        /// <value>
        /// The portfolio.
        /// </value>
        public Portfolio Portfolio
        {
            get
            {
                // Defaults to the client's first active portfolio, and only while the model has no
                // portfolio; once set, choosing another client does not replace it here.
                if (OrderCalculatorDetails.Portfolio == null && SelectedClient != null)
                {
                    OrderCalculatorDetails.Portfolio = SelectedClient.ActivePortfolios.FirstOrDefault();
                }

                return OrderCalculatorDetails.Portfolio;
            }

            set
            {
                OrderCalculatorDetails.Portfolio = value;
                OnPropertyChanged("Portfolio");
                OnPropertyChanged("OrderCalculatorDetails");
            }
        }

        /// <summary>
        /// Gets or sets the purchase power.
        /// </summary>
        /// <value>
        /// The purchase power.
        /// </value>
        public decimal? PurchasePower
        {
            get
            {
                return _purchasePower;
            }

            set
            {
                _purchasePower = value;
                // Setting purchase power also overwrites the model's order amount, so a position
                // refresh replaces any amount already in the model.
                OrderCalculatorDetails.OrderAmount = value;
                OnPropertyChanged("PurchasePower");
                OnPropertyChanged("OrderCalculatorDetails");
            }
        }

        /// <summary>
        /// Gets or sets the selected symbol.
        /// </summary>
        /// <value>
        /// The selected symbol.
        /// </value>
        public Symbol SelectedSymbol
        {
            get
            {
                return _selectedSymbol;
            }

            set
            {
                _selectedSymbol = value;

                // A null symbol only clears the backing field; the model keeps its previous symbol
                // and price.
                if (_selectedSymbol != null && OrderCalculatorDetails != null)
                {
                    OrderCalculatorDetails.Symbol = _selectedSymbol;
                    // The market names a property of SymbolPriceFeedModel that holds its
                    // evaluation price; that property is read by reflection from the symbol's
                    // price feed, and a null reading becomes 0. For example, if the named property
                    // holds 10.5, Price becomes 10.5; if it holds null, Price becomes 0.
                    if (!string.IsNullOrEmpty(_selectedSymbol.Market.MarketOrderEvaluationPrice))
                    {
                        OrderCalculatorDetails.Price = ((decimal?)typeof(SymbolPriceFeedModel).GetProperty(_selectedSymbol.Market.MarketOrderEvaluationPrice).GetValue(_selectedSymbol.PriceFeedModel, null)).GetValueOrDefault();
                        OnPropertyChanged("OrderCalculatorDetails");
                    }
                }

                OnPropertyChanged("SelectedSymbol");
            }
        }

        /// <summary>
        /// Gets the client list.
        /// </summary>
        /// <value>
        /// The client list.
        /// </value>
        public FoxObservableCollection<Client> ClientList
        {
            get
            {
                // Returns the trading service's own collection, not a copy, so the list follows
                // that service.
                return _tradingService.ClientsList;
            }
        }

        /// <summary>
        /// Gets or sets the selected client.
        /// </summary>
        /// <value>
        /// The selected client.
        /// </value>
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

        private void SetClientBackingField(Client value)
        {
            // A non-null client is refreshed on the update worker and SelectedClient is announced
            // only when that completes; a null client clears the portfolio and is announced at
            // once.
            _selectedClient = value;
            if (_selectedClient != null)
            {
                // UpdateClientDataAsync and UpdateClientDataWorkerComleted pass Cast a prototype
                // of this same anonymous shape; C# shares one anonymous type only when property
                // names, types and order match, so all three declarations must stay identical.
                var args = new { Client = _selectedClient, NeglectCache = false, UpdatePortofolioProduct = false };
                _updateDataWorker.RunAsync(UpdateClientDataAsync, args, UpdateClientDataWorkerComleted);
            }
            else
            {
                Portfolio = null;
                OnPropertyChanged("SelectedClient");
            }
        }

        private object UpdateClientDataAsync(object arg)
        {
            // The resolved Client only fills the prototype that fixes the shape; the fields read
            // afterwards come from what Cast returns for arg.
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = false }, arg);
            // The refresh reuses the flags from the argument, both false when it comes from
            // SetClientBackingField, and passes null as the last argument.
            View.CallLongRunningMethod(() =>
                _tradingService.UpdateClientData(updateClientDataArgs.Client, updateClientDataArgs.NeglectCache, updateClientDataArgs.UpdatePortofolioProduct, null));

            return updateClientDataArgs;
        }

        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            // Runs on success and failure alike; error is not read, so SelectedClient and
            // Portfolio are announced either way.
            View.EndBusyTask();
            OnPropertyChanged("SelectedClient");
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), NeglectCache = false, UpdatePortofolioProduct = false }, result);
            if (updateClientDataArgs != null)
            {
                if (updateClientDataArgs.Client != null)
                {
                    // Only a non-null client from the result is copied into the model; the model's
                    // portfolio is left as it was.
                    OrderCalculatorDetails.Client = updateClientDataArgs.Client;
                }
            }

            // Announcing Portfolio makes bindings read the getter again, which can now default to
            // the refreshed client's first active portfolio.
            OnPropertyChanged("Portfolio");
        }

        /// <summary>
        /// Gets the client identifier asynchronous.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        public void GetClientIdAsync(string clientId)
        {
            // No completion callback: GetClientId sets SelectedClient from inside this job, and
            // that setter queues a client refresh on the same worker.
            _updateDataWorker.RunAsync(GetClientId, clientId, null);
        }

        /// <summary>
        /// Gets the client identifier.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        public object GetClientId(string clientId)
        {
            // Uses the trading service from the global container rather than _tradingService; if
            // the call returns null, the SelectedClient setter clears the portfolio.
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId, false, null);
            return null;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is client search box enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is client search box enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsClientSearchBoxEnabled
        {
            // Enabled only when the current user may search clients and the calculator is in
            // create-order mode; IsCreateOrderMode raises no change notification, so a later
            // change is not pushed to bindings.
            get { return _logInStateManagerService.CurrentUser.ShowClientSearch && IsCreateOrderMode; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is create order mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is create order mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsCreateOrderMode { get; set; }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public OrderCalculatorView View
        {
            get
            {
                return _view;
            }

            set
            {
                // The view is stored first because HandelClient can start a refresh whose
                // completion calls View, and WireCommands adds bindings to it. Setting View again
                // adds a second pair of command bindings.
                _view = value;
                HandelClient();
                WireCommands();
                OnPropertyChanged("View");
            }
        }

        /// <summary>
        /// Gets or sets the order calculator details.
        /// </summary>
        /// <value>
        /// The order calculator details.
        /// </value>
        public OrderCalculatorModel OrderCalculatorDetails
        {
            get
            {
                return _orderCalculatorDetails;
            }

            set
            {
                _orderCalculatorDetails = value;
                OnPropertyChanged("OrderCalculatorDetails");
            }
        }

        /// <summary>
        /// Gets or sets the calculate command.
        /// </summary>
        /// <value>
        /// The calculate command.
        /// </value>
        public RoutedCommand CalculateCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the save and exit command.
        /// </summary>
        /// <value>
        /// The save and exit command.
        /// </value>
        public RoutedCommand SaveAndExitCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Refreshes the purchase power.
        /// </summary>
        public void RefreshPurchasePower()
        {
            // Does nothing unless client, symbol and portfolio are all present; reading Portfolio
            // here may first default it to the client's first active portfolio.
            if (SelectedClient != null && SelectedSymbol != null && Portfolio != null)
            {
                View.StartBusyTask();
                _getPositionWorker.RunAsync(LoadPosition, null, LoadPositionCompleted);
            }
        }

        private object LoadPosition(object obj)
        {
            decimal? minimumRequiredMoney = new decimal?(0m);
            // The purchase power lands straight in _purchasePower from the worker thread; no
            // property change is raised until LoadPositionCompleted.
            _tradingService.GetPosition(SelectedClient.ID, Portfolio.ID, SelectedSymbol.ID, SelectedSymbol.MarketID, out _purchasePower, out minimumRequiredMoney);
            return null;
        }

        private void LoadPositionCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            // Going through the property copies the value into OrderAmount and raises the
            // notifications; the error argument is not read.
            PurchasePower = _purchasePower;
        }

        #region Private Methods

        private void HandelClient()
        {
            // Auto-selects only when exactly one client is listed; with none or several, the
            // previous selection, initially the constructor's empty Client, stays.
            if (this.ClientList != null && this.ClientList.Count == 1)
            {
                this.SelectedClient = this.ClientList.FirstOrDefault();
            }
        }

        /// <summary>
        /// Wires the commands.
        /// </summary>
        public void WireCommands()
        {
            // Both bindings use Validate for CanExecute, so save and calculate become available
            // under the same conditions.
            CommandBinding SaveCMDBinding = new CommandBinding();
            SaveCMDBinding.Command = SaveAndExitCommand;
            SaveCMDBinding.CanExecute += SavedAndExitCommandBindingCanExecute;
            SaveCMDBinding.Executed += SavedAndExitCommandBindingExecuted;

            CommandBinding CalculateCMDBinding = new CommandBinding();
            CalculateCMDBinding.Command = CalculateCommand;
            CalculateCMDBinding.CanExecute += CalculateCommandBindingCanExecute;
            CalculateCMDBinding.Executed += CalculateCommandBindingExecuted;

            View.CommandBindings.Add(SaveCMDBinding);
            View.CommandBindings.Add(CalculateCMDBinding);
        }

        /// <summary>
        /// Calculates the command binding executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void CalculateCommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            OrderCalculatorModel orderCalculatorModel = null;
            View.StartBusyTask();
            // The command parameter, not OrderCalculatorDetails, is what goes to the service; the
            // busy state started above is ended in CalculateOrderWorkerCompleted.
            if(e.Parameter is OrderCalculatorModel)
            {
                orderCalculatorModel = (e.Parameter as OrderCalculatorModel);
            }
            _calculateWorker.RunAsync(CallCalculateOrder,orderCalculatorModel, CalculateOrderWorkerCompleted);
            
        }

        private void SavedAndExitCommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Hands the current model to the consumer before the view is removed;
            // CalculatorConsumer must be set before this command runs.
            this.CalculatorConsumer.UpdateOrderFromCalculator(OrderCalculatorDetails);
            _windowsManagerService.RemoveViewFromWindow(this.View);
        }

        private void CalculateOrderWorkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            OnPropertyChanged("OrderCalculatorDetails");            
            // A non-empty string is the server error message returned by CallCalculateOrder; an
            // empty one ends the handler with nothing shown.
            if (!string.IsNullOrEmpty(result as string))
            {
                CustomMessageBox msg = new CustomMessageBox();
                msg.Buttons = MessageBoxButton.OK;
                msg.Message = result as string;
                // The popup is given the title in both Arabic and English, each read for a fixed
                // culture rather than the current one, and is sized from the message box.
                FoxXPopup fx = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, ErrorKey, new System.Globalization.CultureInfo("ar")),
                                 InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, ErrorKey, new System.Globalization.CultureInfo("en")), new Size(msg.Width, msg.Height), PlacementMode.Center);
                fx.FoxXPopupContent = msg;
                fx.PlacementTarget = View;
                fx.DisablePlacementTargetOnPopup = false;
                fx.ShowDialog();
                return;
            }

        }

        private object CallCalculateOrder(OrderCalculatorModel arg)
        {
            string serverErrorMessage = string.Empty;
            try
            {
                // Quantity and trade amount are reset to 0 on the passed model before the request;
                // the reply replaces OrderCalculatorDetails from the worker thread, and the change
                // is announced in the completion handler.
                arg.Quantity = 0;
                arg.TradeAmount = 0;
                this.OrderCalculatorDetails = this._tradingService.OrderCalculating(arg, out serverErrorMessage);
            }
            catch (Exception ex)
            {
                // The exception is reported and the busy state is ended through the dispatcher
                // because this runs off the UI thread; serverErrorMessage stays empty, so no error
                // popup follows.
                InfrastructureFacade.Instance.HandleException(ex);
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(View.EndBusyTask));
            }
            return serverErrorMessage;
        }

        /// <summary>
        /// Calculates the command binding can execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void CalculateCommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save and exit is gated by the same check, through
            // SavedAndExitCommandBindingCanExecute.
            e.CanExecute = Validate(OrderCalculatorDetails);
        }

        /// <summary>
        /// Saveds the and exit command binding can execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        private void SavedAndExitCommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = Validate(OrderCalculatorDetails);
        }

        /// <summary>
        /// Validates the specified order calculator model.
        /// </summary>
        /// <param name="orderCalculatorModel">The order calculator model.</param>
        /// <returns></returns>
        private bool Validate(OrderCalculatorModel orderCalculatorModel)
        {
            // Requires client, symbol and portfolio first, then both OrderAmount and Price above
            // zero. For example, amount 1000 with price 0 gives a count of 1 and false; amount
            // 1000 with price 12.5 gives 2 and true. A null amount compares false, so it fails
            // too.
            if (this.SelectedClient == null || this.SelectedSymbol == null || this.Portfolio == null)
                return false;

            int allowZeroCount = 0;
            if (orderCalculatorModel.OrderAmount > 0)
                allowZeroCount++;
            if (orderCalculatorModel.Price > 0)
                allowZeroCount++;

            return allowZeroCount == 2;
        }

        #endregion

        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            // After a language change each combo keeps its selected index: the index is saved,
            // ItemsSource is cleared and set again (from a fresh OrderCalculatorTypes list for the
            // type combo), and the index is restored.
            int currentOrderCalculatorType = View.OrderCalculatorTypeCombo.SelectedIndex;
            View.OrderCalculatorTypeCombo.ItemsSource = null;
            View.OrderCalculatorTypeCombo.ItemsSource = OrderCalculatorTypes;
            View.OrderCalculatorTypeCombo.SelectedIndex = currentOrderCalculatorType;

            int currentPortfolio = View.PortfolioCombo.SelectedIndex;
            // The portfolio combo is rebound only when a client is selected; otherwise it keeps
            // its current items.
            if (SelectedClient != null)
            {
                View.PortfolioCombo.ItemsSource = null;
                View.PortfolioCombo.ItemsSource = SelectedClient.ActivePortfolios;
                View.PortfolioCombo.SelectedIndex = currentPortfolio;
            }
        }
    }
}

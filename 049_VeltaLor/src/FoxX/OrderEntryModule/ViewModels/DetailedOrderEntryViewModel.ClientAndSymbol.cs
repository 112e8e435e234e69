/*
 * Supplies the lookup lists that the order entry form binds to, loads an existing order or basket
 * order on a background worker, and handles changes of client and symbol. Setting a client goes
 * through SetClient, which starts a worker; its completion picks the portfolio, notifies linked
 * views and updates the cached order details. Setting a symbol goes through SetSymbol. It clears
 * contract and position data, moves the market price feed registration to the new symbol and
 * refills symbol-dependent fields. Most members read and write the shared OrderDetails, and in
 * OrderEntry mode they also mirror client and symbol choices into _cachedOrderDetails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using OrderType = VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class DetailedOrderEntryViewModel : SavableViewModel<DetailedOrderEntryPresistance>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
		public List<OrderOriginatorDomainLookup> OrderOriginatorField
		{
			get
			{
				// The list is built on first read and then kept, so a later change to
				// IsOrderOriginatorMandatory does not add or remove the blank entry until the
				// field is reset.
				return _orderOriginatorField ?? (_orderOriginatorField = GetOrderOriginatorLookups());
			}
		}

		public List<OrderOriginatorDomainLookup> GetOrderOriginatorLookups()
		{
			// A missing lookup gives an empty list rather than null. Otherwise every lookup item
			// is cast to OrderOriginatorDomainLookup, and a non-matching item makes the cast
			// throw.
			if (_tradingLookupsService.GetLookup<OrderOriginatorDomainLookup>() == null)
			{
				return new List<OrderOriginatorDomainLookup>();
			}

			List<OrderOriginatorDomainLookup> orderOriginatorFields = new List<OrderOriginatorDomainLookup>(Array.ConvertAll(_tradingLookupsService.GetLookup<OrderOriginatorDomainLookup>().ToArray(), item => (OrderOriginatorDomainLookup)item));

			// When the originator is optional, an entry with a null ID and empty names is placed
			// first so the user can pick no originator.
			if (!IsOrderOriginatorMandatory)
				orderOriginatorFields.Insert(0, new OrderOriginatorDomainLookup() { ID = null, ArabicFullName = string.Empty, EnglishFullName = string.Empty });
			return orderOriginatorFields;
		}
		public BindingList<StopLossOrderField> StopLossOrderFields
        {
            get
            {
                // Unlike the originator list, a missing lookup gives null here. Each read builds a
                // new list.
                if (_tradingLookupsService.GetLookup<StopLossOrderField>() == null)
                {
                    return null;
                }
                // Because && binds tighter than ||, the filter keeps fields with IsBuy on buy
                // orders and fields with Isell on sell orders. For example, a field flagged for
                // buy only is dropped when OrderSide is SellOrder.
                return
                    new BindingList<StopLossOrderField>(
                        new BindingList<StopLossOrderField>(Array.ConvertAll(_tradingLookupsService.GetLookup<StopLossOrderField>().ToArray(), item => (StopLossOrderField)item))
                            .Where(filed => filed.IsBuy && OrderSide.Equals(OrderSide.BuyOrder) || filed.Isell && OrderSide.Equals(OrderSide.SellOrder))
                            .ToList());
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
                OnPropertyChanged(() => OrderTypes);
                // FilterOrderTypes clears FilteredOrderTypes in place, so FilteredOrderTypes must
                // already hold a list before OrderTypes is assigned.
                FilterOrderTypes();
            }
        }

        public IList<OrderSideModel> OrderSides
        {
            get
            {
                // Each read builds a new list, so the result is not the same instance from one
                // read to the next.
                return new List<OrderSideModel>(Array.ConvertAll(_tradingLookupsService.GetLookup<OrderSideModel>().ToArray(), item => (OrderSideModel)item));
            }
        }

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
		/// The list is rebuilt in place rather than replaced, so controls bound to the existing
		/// BindingList receive its Clear and Add events. For example, with types A (buy only), B
		/// (buy and sell) and C (sell only), a buy order shows A and B and a sell order shows B and
		/// C.
		/// </summary>
		private void FilterOrderTypes()
		{
			FilteredOrderTypes.Clear();
			if (IsBuy)
			{
				foreach (var item in OrderTypes)
				{
					if (item.IsBuy)
					{
						FilteredOrderTypes.Add(item);
					}
				}
			}
			else
			{
				foreach (var item in OrderTypes)
				{
					if (item.IsSell)
					{
						FilteredOrderTypes.Add(item);
					}

				}
			}

			OnPropertyChanged("FilteredOrderTypes");
		}

        public BindingList<OrderPeriod> OrderPeriods
        {
            get
            {
                return _orderPeriods;
            }
            set
            {
                _orderPeriods = value;
                OnPropertyChanged(() => OrderPeriods);
            }
        }

        public BindingList<OrderFillTerm> FillTerms
        {
            get
            {
                return _fillTerms;
            }
            set
            {
                _fillTerms = value;
                OnPropertyChanged(() => FillTerms);
            }
        }

        public BindingList<Custodian> Custodians
        {
            get
            {
                return _custodians;
            }
            set
            {
                _custodians = value;
                OnPropertyChanged(() => Custodians);
            }
        }

        public Visibility CanOpenSymbolFilter
        {
            // The value is worked out again on every read from the user's current function codes.
            // No change notification is raised for it here.
            get { return _logInStateManagerService.GetUserFunctionCodes().Any(x => x.Code == "FOXX20226") ? Visibility.Visible : Visibility.Collapsed; }

        }

        public BindingList<CashAccount> CashAccounts
        {
            get
            {
                return _cashAccounts;
            }
            set
            {
                _cashAccounts = value;
                OnPropertyChanged(() => CashAccounts);
            }
        }

		public FoxObservableCollection<Client> ClientList
		{
			get
			{
				// Returns the trading service's collection itself, so changes made there show up
				// in this property.
				return _tradingService.ClientsList;
			}
		}

        [Linkable("Client", 0, 1)]
        public Client SelectedClient
        {
            get
            {
                return _selectedClient;
            }
            set
            {
                // Passing false for fromLinking means a client chosen through this property is
                // announced to the linking manager.
                SetClient(value, false);
            }
        }

        /// <summary>
        /// Current Order to show Model
        /// </summary>
        public OrderDetails CurrentOrder
        {
            get
            {
                return _currentOrder;
            }
            set
            {
                // Assigning null drops the current order but keeps the existing subscription. A
                // non-null order replaces any earlier subscription, so only one handler is
                // registered at a time.
                if (value != null)
                {
                    if (_subscriptionToken != null)
                        _eventAggregator.GetEvent<OrderMonitorEvent>().Unsubscribe(_subscriptionToken);
                    // The filter reads CurrentOrder when each event is published, so it matches
                    // whichever order SetOrderDetailsModel has stored by then. The handler runs on
                    // the publisher's thread.
                    _subscriptionToken = _eventAggregator.GetEvent<OrderMonitorEvent>().Subscribe(OrderMonitorEventHandler, ThreadOption.PublisherThread, true, (x) => x.OrderNumber != null && x.OrderNumber.Equals(CurrentOrder.OrderNumber));
                }
                SetOrderDetailsModel(value);
            }
        }

        /// <summary>
        /// Current Order to show Model
        /// </summary>
        public COSaveConditionalOrderModel CurrentConditionalOrder
        {
            get
            {
                return _currentConditionalOrder;
            }
            set
            {
                SetConditionalOrderDetailsModel(value);
            }
        }

        public static Dictionary<string, ObservableCollection<COExpressionOperatorsModel>> OpsDectionary { get; set; }
        public static Dictionary<string, ObservableCollection<COExpressionVariablesModel>> VarsDectionary { get; set; }
        public static ObservableCollection<COExpressionTypeModel> AllExpressionTypes { get; set; }



        /// <summary>
        /// Sets the current conditional order for opening it in modify mode
        /// </summary>
        /// <param name="value"></param>
        private void SetConditionalOrderDetailsModel(COSaveConditionalOrderModel value)
        {
            // The busy indicator is ended first. If value is null, reading OrderDetails throws
            // after isConditionalOrder is already true, and the exception is only logged.
            this.View.EndBusyTask();
            InfrastructureFacade.Instance.Logger.Log("[CO] Modify CO Before binding Details", Category.Info, Priority.High, "log.log");

            try
            {
                _currentConditionalOrder = value;
                this.isConditionalOrder = true;
                this.OrderDetails = _currentConditionalOrder.OrderDetails;
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] SetConditionalOrderDetailsModel :" + e.Message, Category.Exception, Priority.High, "exceptions.log");
            }
        }

        private void SetOrderDetailsModel(OrderDetails value)
        {
            _currentOrder = value;
			// An order with both a number and a client ID is fetched by client and number.
			// Otherwise a basket order is fetched by basket number. Any other order, or null, is
			// only stored and nothing is loaded.
			if (_currentOrder != null && !string.IsNullOrEmpty(_currentOrder.OrderNumber) && !string.IsNullOrEmpty(_currentOrder.ClientID))
            {
                this.OwnerView.StartBusyTask();
                // The anonymous type here must keep the same property names, types and order as
                // the template passed to Cast in GetOrderDetailsAsync.
                var clientIdOrderNumberArgs = new { ClientId = _currentOrder.ClientID, OrderNumber = _currentOrder.OrderNumber, Password = "ANY THING TO PASS PASSOWRD VALIDATION" };
                _getOrderDetailsWorker.RunAsync(GetOrderDetailsAsync, clientIdOrderNumberArgs, GetOrderDetailsCompleted);
			}
			else if(_currentOrder != null && _currentOrder.IsBasketOrder)
			{
				this.View.StartBusyTask();
				var basketOrderNumberArgs = new { BasketOrderNumber = _currentOrder.BasketOrderNumber };
				_getOrderDetailsWorker.RunAsync(GetBasketOrderDetailsAsync, basketOrderNumberArgs, GetOrderDetailsCompleted);

			}
        }

        private object GetBasketOrderDetailsAsync(object arg)
        {
            var argument = Cast(new { BasketOrderNumber = "" }, arg);
            string message;
            // The returned message is discarded. Only the details object reaches
            // GetOrderDetailsCompleted.
            return _tradingService.GetSavedOrderDetails(argument.BasketOrderNumber, out message);
        }
		private void GetOrderDetailsCompleted(object result, Exception error)
		{
			// An error is logged and shown, but the method goes on. A result is applied only if it
			// is an OrderDetails.
			this.OwnerView.EndBusyTask();
			if (error != null)
			{
				InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] GetOrderDetailsCompleted :" + error.Message, Category.Exception, Priority.High, "exceptions.log");
				MessageBox.Show(error.Message);
			}
			if (result != null && result is OrderDetails)
			{
				// The active and executed amounts are copied before OrderDetails is replaced, then
				// the response area is refreshed from the new details.
				ActiveOrderAmount = (result as OrderDetails).OrderAmount;
				ExecutedOrderAmount = (result as OrderDetails).ExecutedAmount;
				OrderDetails = result as OrderDetails;
				PopulateResponseAreaFields(null);
			}
			// The flag is cleared on every completion, including basket loads, which never set it.
			_isSettingOrderDetails = false;
		}




        private object GetOrderDetailsAsync(object arg)
        {
            // The flag is set when the worker method starts and stays set until
            // GetOrderDetailsCompleted clears it.
            _isSettingOrderDetails = true;
            var argument = Cast(new { ClientId = "", OrderNumber = "", Password = "" }, arg);
            string message;
            return _tradingService.GetOrderDetails(argument.ClientId, argument.OrderNumber, argument.Password, out message);
        }

        
        #region Contract

        public OrderContract SelectedOrderContract {
            get
            {
                // Each read creates a new contract object that holds only the ID, so it carries
                // none of the other fields of the entries in OrderContracts.
                if (!string.IsNullOrEmpty(OrderDetails.ContractNumber))
                {
                    return new OrderContract() {ID = OrderDetails.ContractNumber};
                }
                else
                    return null;
            }
            set
            {
                // Assigning null clears the contract number on the order.
                OrderDetails.ContractNumber = value == null ? null : value.ID;
                OnPropertyChanged(() => SelectedOrderContract);
            }
        }

        public ObservableCollection<OrderContract> OrderContracts {
            get
            {
                // Created empty on first read, so bindings never receive null here.
                return _orderContracts ?? (_orderContracts = new ObservableCollection<OrderContract>());
            }
            set
            {
                _orderContracts = value;
                OnPropertyChanged(() => OrderContracts);
            }
        }
        #endregion





        #region Client

        private void HandleClient()
		{
			// A client is selected automatically only when exactly one client exists.
			// _isFromClientPortfolioCached is raised only while that assignment runs.
			if (ClientList != null && ClientList.Count == 1)
			{
				_isFromClientPortfolioCached = true;
				SelectedClient = ClientList.FirstOrDefault();
				_isFromClientPortfolioCached = false;

			}
		}



		/// <summary>
		/// Update Client Related Fields and Reset Portfolio Combobox Items
		/// </summary>
		private void SetClient(Client value, bool fromLinking)
		{
			if (Constants.TracingMode)
				InfrastructureFacade.Instance.Logger.Log("Client Will Change for ViewID " + ViewID + " From : " + _selectedClient + " To : " + value+ " \n " + InfrastructureFacade.Instance.GetStackTrace(), Category.Info, Priority.High, "Detailed_Client_Change.LOG");
			if (Constants.TracingMode)
				InfrastructureFacade.Instance.Logger.Log("Current Order Details = " + OrderDetails, Category.Info, Priority.High, "Detailed_Client_Change.LOG");

			// Contracts are cleared when the client changes or is removed. Setting the same client
			// again keeps them.
			if (value == null || !value.Equals(_selectedClient))
			{
				ClearContractsData();
			}
			_selectedClient = value;
			// For a non-null client, the property change and the link notification wait for the
			// worker's completion. For null, both happen at once, and the notification is skipped
			// when the change came from linking.
			if (value != null)
			{
				var updateClientDataArgs = new { Client = SelectedClient, IsFromLinking = fromLinking };
                _updateClientDataWorker.RunAsync(UpdateClientDataAsync, updateClientDataArgs, UpdateClientDataWorkerComleted);
            }
            else
            {
                if (!fromLinking)
                    _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.ClientLinkingIdentifier);
				OnPropertyChanged(() => SelectedClient);
            }
        }

        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            // The Client resolved from the container only gives the Cast template its property
            // type. The actual values come from result.
            this.OwnerView.EndBusyTask();
			OnPropertyChanged(() => SelectedClient);
			var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), IsFromLinking = false }, result);
			if (updateClientDataArgs != null)
            {
                if (!updateClientDataArgs.IsFromLinking)
                    _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.ClientLinkingIdentifier);
                #region Portfolio
                // Portfolio choice is skipped in OrderReporting mode. Example with active
                // portfolios P1 and P2: if Portfolio is null and PortfolioID is "P2", P2 is
                // chosen. If the current Portfolio is in the list, the entry with its ID is kept.
                // Otherwise P1, the first entry, is used. No active portfolios gives null.
                if (ScreenMode != ScreenMode.OrderReporting)
                {
                    /// Assign active client portfolios.
                    if (SelectedClient != null && SelectedClient.ActiveOnlinePortfolios != null && SelectedClient.ActiveOnlinePortfolios.Count > 0)
                    {
                        if (Portfolio == null && !string.IsNullOrEmpty(PortfolioID) && SelectedClient.ActiveOnlinePortfolios.FirstOrDefault(x => x.ID == PortfolioID) != null)
                        {
                            Portfolio = SelectedClient.ActiveOnlinePortfolios.FirstOrDefault(x => x.ID == PortfolioID);
                        }
                        else
                        {
                            Portfolio = Portfolio != null && SelectedClient.ActiveOnlinePortfolios.Contains(Portfolio)
                                ? SelectedClient.ActiveOnlinePortfolios.FirstOrDefault(x => x.ID == Portfolio.ID)
                                : SelectedClient.ActiveOnlinePortfolios[0];
                        }
                    }
                    else
                    {
                        Portfolio = null;
                    }
                    OrderDetails.ClientID = (SelectedClient != null) ? SelectedClient.ID : null;
                    /// Used for set the basket Order 
                    if (OrderDetails != null && OrderDetails.IsBasketOrder && _tempBasketOrderDetails != null)
                    {
                        // A pending basket order is applied only after the client's portfolios are
                        // in place. The pending basket and PortfolioID are then cleared so they
                        // are used once.
                        HandleBasketOrderDetails(_tempBasketOrderDetails);
                        _tempBasketOrderDetails = null;
                        PortfolioID = null;
                    }
                }
                #endregion Portfolio *************************************************

                /// Client ------------
                OnPropertyChanged(() => DisplayName);
                OnPropertyChanged(() => IsContractSearchBoxEnabled);
                if (ScreenMode == ScreenMode.OrderEntry)
                {
                    // The condition reduces to: a client is set, or SettingsModel is missing, or
                    // client caching is off. So a cleared client wipes the cached client ID unless
                    // caching is on.
                    if (updateClientDataArgs.Client != null || (updateClientDataArgs.Client == null &&
                                                                (SettingsModel == null ||
                                                                 (SettingsModel != null &&
                                                                  !SettingsModel.IsCachingClients))))
                    {
                        _cachedOrderDetails.ClientID = updateClientDataArgs.Client != null
                            ? updateClientDataArgs.Client.ID
                            : null;
                    }
                }
            }
        }

        private object UpdateClientDataAsync(object arg)
        {
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<Client>(), IsFromLinking = false }, arg);
			// The worker loads client data through the view, then returns its own arguments
			// unchanged so the completion knows the client and whether the change came from
			// linking.
			View.CallLongRunningMethod<Client>(() => GetClientData(updateClientDataArgs.Client, updateClientDataArgs.IsFromLinking), null);
			return updateClientDataArgs;
		}

	
		#endregion

		#region ClientGetAsyncSetter

		public void GetClientIdAsync(string clientId)
        {
            // The client is fetched on a worker. Assigning SelectedClient in the completion goes
            // through SetClient and starts a second worker to update client data.
            _updateDataWorker.RunAsync(GetClientId, clientId, UpdateDataCompletedWorker);
        }

        private void UpdateDataCompletedWorker(object result, Exception error)
        {
            // On error, the message goes to ResponseText and the current client stays.
            if (error != null)
            {
                InfrastructureFacade.Instance.Logger.Log("Getting client data failed: " + error, Category.Exception, Priority.High, "log.log");
                ResponseText = error.Message;
                return;
            }
            if (result != null)
            {
                // A null result leaves the client unchanged. A non-null result that is not a
                // Client becomes null through as, which clears the client.
                SelectedClient = result as Client;
            }
        }
        public object GetClientId(string clientId)
        {
            return
                InfrastructureFacade.Instance.Container.Resolve<ITradingService>()
                    .GetClientData(clientId, false, null);
        }
        #endregion

        #region Instrument

        [Linkable("Symbol", 1, 0)]
        public Symbol Symbol
        {
            get
            {
                return OrderDetails.Symbol;
            }
            set
            {
                // The tolerance values and add-condition state depend on the symbol, so they are
                // refreshed after SetSymbol finishes.
                SetSymbol(value, false);
                OnPropertyChanged(() => ToleranceHigh);
                OnPropertyChanged(() => ToleranceLow);
                OnPropertyChanged(() => IsAddConditionEnabled);
            }
        }

        /// <summary>
        /// Update symbol instrument Fields
        /// </summary>
        /// <param name="value"></param>
        private void SetSymbol(Symbol value, bool fromLinking)
        {
            // A symbol on an offline market is ignored completely: the order, contracts and price
            // feed stay as they were.
            if (value != null && value.Market.IsOfflineMarket)
				return;

            if (value == null || !value.Equals(OrderDetails.Symbol))
            {
                ClearContractsData();
				ClearPositions(true);
            }
            // This is computed before OrderDetails.Symbol is overwritten. Reselecting the same
            // symbol still refreshes the fields and the feed, but does not apply default values
            // again.
            bool isNewSymbol = value != null && !value.Equals(OrderDetails.Symbol);
            // The feed is unregistered while OrderDetails still holds the previous symbol and
            // market.
            UnRegisterFromMarketOrderPriceFeed();
            OrderDetails.Market = value != null ? value.Market : null;
            OrderDetails.Symbol = value;
            OnPropertyChanged(() => Symbol);
            PopulateCustodians(OrderDetails.Portfolio, null, Symbol);
            if (value == null)
            {
                ClearSymbolRealtedFiels();
                // An empty property name tells bindings that every property changed, so the whole
                // form refreshes after the symbol is cleared.
                OnPropertyChanged(string.Empty);
            }
            else
            {
                PopulateSymbolRelatedFields(value);
                RegisterInMarketOrderPriceFeed();
                if (!fromLinking)
                    _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.SymbolLinkingIdentifier);
                if (isNewSymbol)
				{
					ApplySymbolRealtedDefaultValues();
				}
                UpdateCashAccountSelection(value);
            }

            #region same Day trade
            FireSameDayRelatedEvents();
            if (ScreenMode.OrderEntry == _screenMode)
                OrderDetails.SameDayFlag = GetSameDayInitialChecking();
            #endregion

            UpdateNatMidValues();

            #region Core Bank
            if (CanLoadCoreBankInfo())
            {
                // _fromProductFilterBox is set before LoadAvailableShareInfo runs.
                _fromProductFilterBox = true;
                LoadAvailableShareInfo();
            }
            #endregion 

            OnPropertyChanged(() => DisplayName);
            OnPropertyChanged(() => IsContractSearchBoxEnabled);
            if (ScreenMode == ScreenMode.OrderEntry)
            {
                // Unlike the client rule, a cleared symbol updates the cache only when
                // SettingsModel exists and product caching is off. With no SettingsModel, the
                // cached symbol is kept.
                if (value != null || (SettingsModel != null && !SettingsModel.IsCachingProducts))
                {
                    _cachedOrderDetails.Symbol = value;
                }
            }
        }

        #endregion Instrument
    }
}

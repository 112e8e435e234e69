/*
 * Manages the order's client, product, portfolio and account details for the order entry screen. A
 * client lookup runs on a background worker. Its completion picks a portfolio and, for new orders,
 * restores conditional-order fields and basket details. The bindable properties forward to the
 * shared _orderDetails object. Setting the symbol or portfolio also refreshes custodians, the cash
 * account, the price feed registration, linking notices and, for new orders, _cachedOrderDetails.
 * Assigning OrderDetails for a duplicated order clears its execution data and runs SetOrderDetails
 * with ScreenMode briefly set to ModifyOrder.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class OrderEntryViewModel : SavableViewModel<OrderEntryPersistenceObject>, IDataErrorInfo, VeltaLor.Infrastructure.Linking.Interfaces.ILinkable, IOrderCalculator
    {
        #region asynchronous methods to call data from server 

        /// <summary>
        /// Updat ing client data from background thread based on object passed from dispatcher thread
        /// </summary>
        /// <param name="result"></param>
        /// <param name="error"></param>
        void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            // SelectedClient change is raised before the result is examined, so bindings refresh
            // even when the cast below yields null and nothing else runs.
            OnPropertyChanged("SelectedClient");
            // Cast receives a default wrapper built from a container-resolved Client and false;
            // when resultObj is null the whole completion is skipped.
            ResultWrapper<TradingModelInfrastructure.Models.Portofolio.Client, bool> resultObj = Cast(new ResultWrapper<TradingModelInfrastructure.Models.Portofolio.Client, bool>(_container.Resolve<TradingModelInfrastructure.Models.Portofolio.Client>(), false), result);
            if (resultObj != null)
            {
                // A client that arrived through linking is not broadcast again, so only locally
                // chosen clients reach linked views.
                if (!resultObj.IsFromLinking)
                    _linkingManager.NotifyLinkObjectChange(this, VeltaLor.Infrastructure.Linking.LinkIdentifiers.Client);
                // In ModifyOrder mode the portfolio, client ID and basket details stay as loaded
                // from the existing order.
                if (ScreenMode != TradingModelInfrastructure.Enums.ScreenMode.ModifyOrder)
                {
                    //if client has portfolios, select the first portfolio
                    if (SelectedClient != null && SelectedClient.ActiveOnlinePortfolios != null && SelectedClient.ActiveOnlinePortfolios.Count > 0)
                    {
                        // Precedence: a preset PortfolioID wins when no portfolio is chosen and
                        // the ID is among the active portfolios. Otherwise the current portfolio
                        // is kept if the list contains it, or else the first is taken. Example:
                        // Portfolio null, PortfolioID "P2", list [P1, P2] gives P2; a current P3
                        // not in the list gives P1.
                        if (Portfolio == null && !string.IsNullOrEmpty(PortfolioID) && SelectedClient.ActiveOnlinePortfolios.FirstOrDefault(x => x.ID == PortfolioID) != null)
                            Portfolio = SelectedClient.ActiveOnlinePortfolios.FirstOrDefault(x => x.ID == PortfolioID);
                        else
                            Portfolio = (Portfolio == null || !SelectedClient.ActiveOnlinePortfolios.Contains(Portfolio)) ? SelectedClient.ActiveOnlinePortfolios[0] : SelectedClient.ActiveOnlinePortfolios.FirstOrDefault(x => x.ID == Portfolio.ID);
                        // Conditional-order fields are restored only when the client has at least
                        // one active online portfolio.
                        if (isConditionalOrder && _currentConditionalOrder != null)
                        {
                            //[CONDITIONAL ORDER] - Some time when we open Favorite order we cant see conditions from non active contract after reopning we can
                            if (GlobalConditionsDectionary == null)
                                GlobalConditionsDectionary = new ObservableCollection<COGlobalConditionModel>();

                            // The dictionary is cleaned before the loop, so the stored conditions
                            // are not appended to earlier ones; the view then switches to its
                            // second tab.
                            CleanupGlobalConditionsDectionary();
                            this._view.OrderEntryTabView.SelectedIndex = 1;

                            // itemCounter passes the zero-based position of each stored condition
                            // to AppenedConditionDescription, and AddCondition runs once per
                            // condition.
                            int itemCounter = 0;
                            foreach (var item in _currentConditionalOrder.conditionsListModel)
                            {
                                AppenedConditionDescription(item, itemCounter);
                                itemCounter++;
                                AddCondition();
                            }

                            // The stored expiry string must match dd/MM/yyyy exactly under the
                            // invariant culture, otherwise ParseExact throws a FormatException.
                            if (_currentConditionalOrder.itemExpiryDate != null)
                            {
                                ValidityDate = _currentConditionalOrder.itemExpiryDate;
                                ExpiryDateCO = DateTime.ParseExact(CurrentConditionalOrder.itemExpiryDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                OnPropertyChanged("ExpiryDateCO");
                            }

                            // The expiration type is switched to "Validity Period" before the
                            // period value is assigned.
                            if (_currentConditionalOrder.validityPeriod != null)
                            {
                                ExpirationTypeEntry = "Validity Period";
                                OnPropertyChanged("ExpirationTypeEntry");
                                ValidityPeriod = _currentConditionalOrder.validityPeriod;
                            }

                            // isActive is a string compared case-insensitively with "true"; any
                            // other value, such as "yes", yields "Not Active".
                            if (_currentConditionalOrder.isActive != null)
                            {
                                SelectedConditionStatus = _currentConditionalOrder.isActive.ToLower() == "true" ? "Active" : "Not Active";
                                OnPropertyChanged("SelectedConditionStatus");
                            }

                            VeltaLor.Infrastructure.InfrastructureFacade.Instance.Logger.Log("[CO] Modify CO After binding Details", Category.Info, Priority.High, "log.log");
                        }
                    }
                    else
                    {
                        // With no client or no active portfolios the portfolio is cleared, which
                        // through its setter also clears contract data and, later on the
                        // dispatcher, the cash account.
                        Portfolio = null;
                    }

                   

                    // The order's ClientID follows SelectedClient and becomes null when no client
                    // is selected.
                    OrderDetails.ClientID = SelectedClient != null ? SelectedClient.ID : null;

                    //SetBasketOrderDetails when order is basket -Don't Modify it 
                    if (OrderDetails != null && OrderDetails.IsBasketOrder && _tempBasketOrderDetails != null)
                    {
                        // The basket clone saved by the OrderDetails setter is applied once and
                        // then dropped. PortfolioID is cleared so later client loads do not
                        // preselect that portfolio again.
                        HandleBasketOrderDetails(_tempBasketOrderDetails);
                        _tempBasketOrderDetails = null;
                        PortfolioID = null;
                    }

                    
                }

                // These notifications are raised in every screen mode, not only for new orders.
                OnPropertyChanged("DisplayName");
                OnPropertyChanged("IsContractSearchBoxEnabled");
                if (ScreenMode == TradingModelInfrastructure.Enums.ScreenMode.NewOrder)
                {
                    // A non-null client is always cached. A null client overwrites the cache only
                    // when there are no settings or client caching is off, so clearing the client
                    // keeps a cached one when caching is enabled.
                    if (resultObj.Client != null || (resultObj.Client == null && (SettingsModel == null || (SettingsModel != null && !SettingsModel.IsCachingClients))))
                        _cachedOrderDetails.ClientID = resultObj.Client != null ? resultObj.Client.ID : null;
                }
            }
        }
        /// <summary>
        /// Method defined for updating client data from background thread
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private object UpdateClientDataAsync(object arg)
        {
            // Runs on the worker thread; it casts the argument with the same default wrapper and
            // asks the trading service to update that client's data.
            ResultWrapper<TradingModelInfrastructure.Models.Portofolio.Client, bool> res = Cast(new ResultWrapper<TradingModelInfrastructure.Models.Portofolio.Client, bool>(_container.Resolve<TradingModelInfrastructure.Models.Portofolio.Client>(), false), arg);
            _tradingService.UpdateClientData(res.Client, false);
            // The wrapper is returned unchanged so its Client and IsFromLinking values stay
            // available to whatever consumes the worker result.
            return res;

        }
        /// <summary>
        /// Method defined for handling client getting without updating any query 
        /// </summary>
        /// <param name="clientId"></param>

        public void GetClientIdAsync(string clientId)
        {
            // GetClientId runs on _updateDataWorker, and its return value or exception goes to
            // updateDataCompletedWorker.
            _updateDataWorker.RunAsync<string, object>(GetClientId, clientId, updateDataCompletedWorker);
        }



        /// <summary>
        /// On error the failure is logged and its message shown in ResponseText, and SelectedClient
        /// is left as it was.
        /// </summary>
        void updateDataCompletedWorker(object result, Exception error)
        {
            if (error != null)
            {
                InfrastructureFacade.Instance.Logger.Log("Getting client data failed: " + error, Category.Exception, Priority.High, "log.log");
                ResponseText = error.Message;
                return;
            }
            if (result != null)
            {
                // A non-null result that is not a Client yields null through the as cast, which
                // clears SelectedClient.
                SelectedClient = result as Client;
            }
        }


        /// <summary>
        /// get client data based on clientid 
        /// </summary>
        /// <param name="clientId">ClientID </param>
        /// <returns></returns>
        public object GetClientId(string clientId)
        {
            // ITradingService is resolved from the container on each call, and the lookup runs on
            // the worker thread.
            return InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId, false);
        }
        #endregion


        #region OrderDetails Properties
        /// <summary>
        /// Reads come straight from OrderDetails. Writes go through SetSymbol with fromLinking
        /// false, followed by the tolerance and condition-enabled notifications.
        /// </summary>
        public Symbol Symbol
        {
            get
            {
                return OrderDetails.Symbol;
            }
            set
            {
                SetSymbol(value);
                OnPropertyChanged("ToleranceHigh");
                OnPropertyChanged("ToleranceLow");
                OnPropertyChanged("IsAddConditionEnabled");
            }
        }

        /// <summary>
        /// A symbol whose market is offline is ignored entirely, so no field, feed or cache
        /// changes.
        /// </summary>
        private void SetSymbol(Symbol value, bool fromLinking = false)
        {
            if (value != null && value.Market.IsOfflineMarket)
                return;

            // Contract data is cleared for a null or different symbol. isProductChanged is false
            // for null, so default values are applied only when a new non-null symbol replaces
            // another. Reassigning an equal symbol clears nothing and applies no defaults, but
            // still re-registers the feed.
            if (value == null || !value.Equals(OrderDetails.Symbol))
                ClearContractsData();
            bool isProductChanged = value != null ? !value.Equals(OrderDetails.Symbol) : false;
            // Unregistering happens while OrderDetails still holds the previous market and symbol.
            // Re-registration below happens only for a non-null symbol.
            UnRegisterFromMarketOrderPriceFeed();
            OrderDetails.Market = value != null ? value.Market : null;
            OrderDetails.Symbol = value;
            OnPropertyChanged("Symbol");
            // Custodians are repopulated with no preselected custodian.
            PopulateCustodians(OrderDetails.Portfolio, null, Symbol);
            if (value == null)
            {
                ClearSymbolRealtedFiels();
                ResponseText = string.Empty;
                // An empty property name refreshes every binding after the symbol-related fields
                // are cleared.
                OnPropertyChanged("");
            }
            else
            {
                PopulateSymbolRelatedFields(value);
                RegisterInMarketOrderPriceFeed();
                // The product is sent to linked views only when the change did not itself come
                // from linking.
                if (!fromLinking)
                    _linkingManager.NotifyLinkObjectChange(this, VeltaLor.Infrastructure.Linking.LinkIdentifiers.Product);
                if (isProductChanged)
                    ApplySymbolRealtedDefaultValues();
                // Its return value is not used here; the call matters because it sets CashAccount
                // when a currency match exists.
                UpdateCashAccountSelection(value);
            }
            FireSameDayRelatedEvents();
            // The same-day flag is recomputed only for new orders, after the same-day
            // notifications have been raised.
            if (TradingModelInfrastructure.Enums.ScreenMode.NewOrder == _screenMode)
                OrderDetails.SameDayFlag = GetSameDayInitialChecking();
            UpdateNatMidValues();

            if (CanLoadCoreBankInfo())
            {
                // This path marks the share-info load as coming from the product box, unlike the
                // Portfolio setter's load.
                _fromProductFilterBox = true;
                LoadAvailableShareInfo();
            }
            OnPropertyChanged("DisplayName");
            OnPropertyChanged("IsContractSearchBoxEnabled");
            if (ScreenMode == TradingModelInfrastructure.Enums.ScreenMode.NewOrder)
            {
                // Same caching rule as the client: a non-null symbol is always cached, and null is
                // cached only without settings or with product caching off.
                if (value != null || (value == null && (SettingsModel == null || (SettingsModel != null && !SettingsModel.IsCachingProducts))))
                    _cachedOrderDetails.Symbol = value;
            }
        }

        /// <summary>
        /// Returns the first portfolio cash account whose currency short name equals the symbol's,
        /// and assigns it to CashAccount. Example: a USD symbol with accounts [EUR, USD1, USD2]
        /// picks USD1. It returns null and leaves CashAccount unchanged when there is no match, no
        /// portfolio, or the screen is not a new order.
        /// </summary>
        private CashAccount UpdateCashAccountSelection(Symbol value)
        {
            InfrastructureFacade.Instance.Logger.Log("setting cash account UpdateCashAccountSelection", Category.Info, Priority.High, "ModifyOrders.LOG");

            if (value != null &&
                ScreenMode == ScreenMode.NewOrder &&
                 Portfolio != null)
            {
                foreach (CashAccount cashAcc in Portfolio.CashAccounts)
                {
                    if (cashAcc.Currency != null && value.Currency != null && cashAcc.Currency.ShortName == value.Currency.ShortName)
                    {
                        InfrastructureFacade.Instance.Logger.Log("setting cash account UpdateCashAccountSelection inside foreach" + InfrastructureFacade.Instance.GetStackTrace(), Category.Info, Priority.High, "ModifyOrders.LOG");
                        CashAccount = cashAcc;
                        return cashAcc;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Preset portfolio ID consulted by the client-load completion; the basket handling sets it
        /// and then clears it.
        /// </summary>
        public string PortfolioID
        {
            get;
            set;
        }

        public VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio Portfolio
        {

            get
            {
                return OrderDetails.Portfolio;
            }
            set
            {
                // Contract data is cleared when the portfolio becomes null or a different one;
                // reassigning an equal portfolio keeps it.
                if (value == null || !value.Equals(OrderDetails.Portfolio))
                    ClearContractsData();
                OrderDetails.Portfolio = value;
                PopulateCustodians(OrderDetails.Portfolio, null, Symbol);
                // The matching account is found against the new portfolio right away; if found,
                // CashAccount is already set here before the deferred step runs.
                var productCurrencyCashAccount = UpdateCashAccountSelection(Symbol);

                // The deferred step keeps the current cash account when the new portfolio holds
                // one with the same ID, so a match set just above returns early. Otherwise it
                // takes the product-currency account or the first account, or null when there are
                // none. Because it runs later, it also checks any cash account assigned after this
                // setter returns.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // this code is executed asynchronously, so if you access _orderDetails property and its subproperties on other threads 
                    // (in other async methods, event handlers) you will cause contention
                    // so if there you also execute code asynchronously then you can cause synchronization problems

                    if (value != null && value.CashAccounts != null && OrderDetails.CashAccount != null && value.CashAccounts.Any(x => x.ID == OrderDetails.CashAccount.ID))
                        return;

                    if (productCurrencyCashAccount != null)
                        CashAccount = productCurrencyCashAccount;
                    else
                        CashAccount = value != null && value.CashAccounts != null && value.CashAccounts.Count > 0 ? value.CashAccounts[0] : null;

                }));
                OnPropertyChanged("Portfolio");
                OnPropertyChanged("IsAddConditionEnabled");
                if (ScreenMode == TradingModelInfrastructure.Enums.ScreenMode.NewOrder)
                {
                    // Caching happens only while _isFromClientPortfolioCached is false. A non-null
                    // portfolio is cached only when SettingsModel exists; null is cached only
                    // without settings or with portfolio caching off.
                    if (_isFromClientPortfolioCached == false && ((value != null && SettingsModel != null) || (value == null && (SettingsModel == null || (SettingsModel != null && !SettingsModel.IsCachingPortfolios)))))
                    {
                        _cachedOrderDetails.Portfolio = value;
                        _isFromClientPortfolioCached = false;
                    }
                }

                // Share info reloads here without setting _fromProductFilterBox.
                if (CanLoadCoreBankInfo())
                {
                    LoadAvailableShareInfo();
                }
                OnPropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// These share and amount values live in the view model's own fields rather than on
        /// OrderDetails, and each set raises its own change notification.
        /// </summary>
        public int? AvailableShares
        {
            get { return _availableShares; }
            set { _availableShares = value; OnPropertyChanged("AvailableShares"); }
        }


        public int? OutstandingShares
        {
            get { return _outstandingShares; }
            set { _outstandingShares = value; OnPropertyChanged("OutstandingShares"); }
        }

        public decimal? PurchasePower
        {
            get { return _purchasePower; }
            set { _purchasePower = value; OnPropertyChanged("PurchasePower"); }
        }

        public decimal? BlockedAmount
        {
            get { return _blockedAmount; }
            set { _blockedAmount = value; OnPropertyChanged("BlockedAmount"); }
        }

        public decimal? OutstandingBuyAmount
        {
            get { return _outstandingBuyAmount; }
            set { _outstandingBuyAmount = value; OnPropertyChanged("OutstandingBuyAmount"); }
        }

        public Custodian Custodian
        {
            get
            {
                return OrderDetails.Custodian;
            }
            set
            {
                OrderDetails.Custodian = value;
                OnPropertyChanged("Custodian");
            }
        }

        /// <summary>
        /// Every assignment, including null, is logged with the account ID to ModifyOrders.LOG
        /// before the change is raised.
        /// </summary>
        public CashAccount CashAccount
        {
            get
            {
                return OrderDetails.CashAccount;
            }
            set
            {
                OrderDetails.CashAccount = value;

                if (value != null)
                    InfrastructureFacade.Instance.Logger.Log("setting cash account" + value.ID, Category.Info, Priority.High, "ModifyOrders.LOG");
                else
                    InfrastructureFacade.Instance.Logger.Log("setting cash accountnull", Category.Info, Priority.High, "ModifyOrders.LOG");


                OnPropertyChanged("CashAccount");
            }
        }

        public VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderOriginatorDomainLookup SelectedOrderOriginarator
        {
            get { return OrderDetails.OrderOriginatorId; }
            set
            {
                OrderDetails.OrderOriginatorId = value;
                OnPropertyChanged("SelectedOrderOriginarator");
            }
        }


        /// <summary>
        /// When nothing is stored and the list has entries, the getter writes the first field into
        /// OrderDetails without raising a change. After the OrderType setter nulls it, the next
        /// read returns the first field again.
        /// </summary>
        public VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.StopLossOrderField SelectedStopLossOrderField
        {
            get
            {
                if (OrderDetails.StopLossOrderField == null && StopLossOrderFields != null && StopLossOrderFields.Count > 0)
                    OrderDetails.StopLossOrderField = StopLossOrderFields[0];
                return OrderDetails.StopLossOrderField;
            }
            set
            {
                OrderDetails.StopLossOrderField = value;
                OnPropertyChanged("SelectedStopLossOrderField");
            }
        }
        /// <summary>
        /// Lazily defaults to the first direction in the same way as the stop-loss field, without
        /// raising a change.
        /// </summary>
        public VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.StopLossDirection SelectedStopLossDirection
        {
            get
            {
                if (OrderDetails.StopLossDirection == null && StopLosDirections != null && StopLosDirections.Count > 0)
                    OrderDetails.StopLossDirection = StopLosDirections[0];
                return OrderDetails.StopLossDirection;
            }
            set
            {
                OrderDetails.StopLossDirection = value;
                OnPropertyChanged("SelectedStopLossDirection");
            }
        }

        /// <summary>
        /// update order commission calculation
        /// </summary>
        /// <param name="calculatorModel"></param>
        public void UpdateOrderFromCalculator(OrderCalculatorModel calculatorModel)
        {
            // Order side, client, portfolio and symbol are synced from the calculator only on a
            // new order. Client and portfolio are synced only when both are present, and each is
            // compared by ID. The symbol is compared by reference, so an equal but distinct
            // instance is still reassigned.
            if (ScreenMode.NewOrder == ScreenMode)
            {
                if (this.IsBuy != calculatorModel.OrderCalculatorType.IsBuy)
                    OrderSide = (calculatorModel.OrderCalculatorType.IsBuy ? OrderSide.Buy : OrderSide.Sell);
                if (calculatorModel.Client != null && calculatorModel.Portfolio != null)
                {
                    if (SelectedClient == null || SelectedClient.ID != calculatorModel.Client.ID)
                        SelectedClient = calculatorModel.Client;
                    if (Portfolio == null || Portfolio.ID != calculatorModel.Portfolio.ID)
                        Portfolio = calculatorModel.Portfolio;
                }
                if (Symbol == null || (!ReferenceEquals(Symbol, calculatorModel.Symbol)))
                    Symbol = calculatorModel.Symbol;
            }

            // Quantity, VAT and fees are copied in every mode, with null VAT or fees becoming 0.
            Quantity = calculatorModel.Quantity;
            VatAmount = calculatorModel.VatAmount ?? 0;

            // Adding FeesAmount to Order since From UDP FeesAmount is filled
            OrderDetails.FeesAmount = calculatorModel.Fees == null ? 0 : (decimal)calculatorModel.Fees;
            // Price is copied only for order types that are not market orders.
            if (!OrderType.IsMarketOrder)
                Price = calculatorModel.Price;
        }
        public OrderDetails OrderDetails
        {
            get { return _orderDetails; }
            set
            {
                //If this condition is modified pleas revise it in IsDuplicatedOrder 
                if (IsDuplicatedOrder)
                {
                    //Clean previous data 
                    value.OrderNumber = string.Empty;
                    // A duplicated order keeps its instrument and accounts but loses its number,
                    // status, amounts, executed and remaining quantities and transaction data, so
                    // it enters as a fresh order.
                    value.OrderStatus = null;
                    value.TradingAmount = 0;
                    value.OrderAmount = 0;
                    value.FeesAmount = 0;
                    value.RemainingQuantity = 0;
                    value.ExecutedAmount = 0;
                    value.ExecutedQuantity = 0;
                    value.TransactionStatus = null;
                    value.TransactionType = null;
                    // Basket orders are cloned before handling so the client-load completion can
                    // reapply their portfolio, custodian and cash account later.
                    _tempBasketOrderDetails = value.IsBasketOrder ? value.Clone() as OrderDetails : null;
                    HandleBasketOrderDetails(value);
                    // Good For Day Date is not changed - Modify order by fax gives duplicate and creates new entry 
                    ScreenMode = ScreenMode.ModifyOrder;
                    // With ScreenMode temporarily set to ModifyOrder, the Symbol and Portfolio
                    // setters called from SetOrderDetails skip their new-order-only steps. Those
                    // steps are caching, the same-day flag and currency-matched cash account
                    // selection.
                    SetOrderDetails(value);
                    ScreenMode = ScreenMode.NewOrder;
                    HandelDuplicatedTimeToInforce(value);
                }
                else
                {
                    SetOrderDetails(value);
                }

                // In ModifyOrder mode, outside a localization change, a clone is kept as
                // OriginalOrderDetails and Quantity starts at the remaining quantity. A duplicated
                // order is back in NewOrder mode here, so it gets no snapshot.
                if (!_isfromloclizationchanged && ScreenMode == TradingModelInfrastructure.Enums.ScreenMode.ModifyOrder)
                {
                    OriginalOrderDetails = _orderDetails.Clone() as OrderDetails;
                    Quantity = _orderDetails.RemainingQuantity;
                }
                // An empty name refreshes every binding once the new details are in place.
                OnPropertyChanged("");

            }
        }

        /// <summary>
        /// The expiry is copied from the time-in-force date only for a non-basket order whose time
        /// in force is neither good-till-time nor a good-till-date order dated today or later.
        /// Example: a good-till-date order dated yesterday gets its expiry overwritten, while one
        /// dated today is left alone.
        /// </summary>
        private void HandelDuplicatedTimeToInforce(OrderDetails value)
        {
            if (value == null || value.IsBasketOrder)
                return;
            if (value.TimeToInforce == null || value.TimeToInforce.ID.Equals(OrderPeriod.GoodTillTime) || (value.TimeToInforce.ID.Equals(OrderPeriod.GoodTillDateId) && value.OrderDate >= DateTime.Today))
                return;

            value.ExpiryDate = value.TimeToInforce.Date;
        }

        private void HandleBasketOrderDetails(OrderDetails value)
        {
            if (value != null && value.IsBasketOrder)
            {
                // Only basket orders copy their portfolio ID, custodian and cash account onto the
                // view model.
                PortfolioID = value.Portfolio.ID;
                Custodian = value.Custodian;
                CashAccount = value.CashAccount;
            }
        }

        /// <summary>
        /// Order matters: the order side is set first. SelectedClient is looked up by ID in
        /// ClientList and becomes null when absent; it is assigned while _orderDetails still refers
        /// to the previous object.
        /// </summary>
        private void SetOrderDetails(OrderDetails value)
        {
            if (value.OrderType != null)
            {
                OrderSide = (value.OrderType.IsBuy ? OrderSide.Buy : OrderSide.Sell);
            }
            SelectedClient = ClientList.FirstOrDefault(client => client.ID == value.ClientID);
            // The custodian and cash account are saved before the Symbol and Portfolio setters
            // run, because those setters repopulate custodians and reselect cash accounts on the
            // new object.
            Custodian prevCustoduinase = value.Custodian;
            CashAccount prevCashAccount = value.CashAccount;
            // _orderDetails must point at the new object before Symbol and Portfolio are assigned,
            // because their setters write through OrderDetails.
            _orderDetails = value;

            Symbol = value.Symbol;
            Portfolio = value.Portfolio;
            _orderDetails = value;
            PopulateCustodians(_orderDetails.Portfolio, _orderDetails.Custodian, Symbol);
            // The restored cash account survives the Portfolio setter's deferred step only if the
            // portfolio holds an account with its ID; otherwise that step replaces it.
            CashAccount = prevCashAccount;
            Custodian = prevCustoduinase;
           
            FireSameDayRelatedEvents();
            // A single placeholder contract carrying just the stored contract number lets the
            // contract selector display it without loading contracts.
            if (!string.IsNullOrEmpty(value.ContractNumber))
            {
                //binding purposes
                OrderContracts = new ObservableCollection<OrderContract>() { new OrderContract() { ID = value.ContractNumber, RemainingQuantity = 0 } };
                OnPropertyChanged("OrderContracts");
                OnPropertyChanged("SelectedOrderContract");
            }
        }

        private void FireSameDayRelatedEvents()
        {
            OnPropertyChanged("IsSameDayEnabled");
            OnPropertyChanged("SameDayVisibility");
        }

        /// <summary>
        /// Visible only for stop order types; a null order type collapses the stop-loss fields.
        /// </summary>
        public Visibility StopLossVisibility
        {
            get
            {
                if (OrderType != null)
                {
                    if (OrderType.IsStopOrder)
                        return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp.OrderType OrderType
        {
            get
            {
                return OrderDetails.OrderType;
            }
            set
            {
                // In tracing mode, the old and new types, a stack trace and the current details
                // are logged before the change.
                if (Constants.TracingMode)
                {
                    InfrastructureFacade.Instance.Logger.Log("OrderType Will Change for ViewID " + this.ViewID + " From : " + OrderDetails.OrderType + " To : " + value + " \n " + InfrastructureFacade.Instance.GetStackTrace(), Category.Info, Priority.High, "OrderType_Change.LOG");
                    InfrastructureFacade.Instance.Logger.Log("Current Order Details = " + OrderDetails, Category.Info, Priority.High, "OrderType_Change.LOG");
                }
                OrderDetails.OrderType = value;
                if (value != null)
                {
                    // Hit-or-take orders reset quantity, price and trading amount to zero and move
                    // focus to the trade amount field.
                    if (value.IsHitOrTake)
                    {
                        Quantity = 0;
                        Price = 0;
                        TradingAmount = 0;

                        ISDisplayingOrderExtraDetails = Visibility.Visible;
                        View.TradeAmountTextBlock.Focus();
                    }
                    else if (value.IsStopOrder)
                    {
                        // A stop order starts with a zero trigger price and the first direction.
                        // Nulling the stop field lets its getter supply the first field on the
                        // next read.
                        StopLossTriggerPrice = decimal.Zero;
                        OrderDetails.StopLossDirection = StopLosDirections != null && StopLosDirections.Count > 0 ? StopLosDirections[0] : null;
                        SelectedStopLossOrderField = null;
                        ISDisplayingOrderExtraDetails = Visibility.Visible;
                        OnPropertyChanged("SelectedStopLossDirection");
                    }
                }
                // The price feed is re-registered for every assignment, including null and
                // unchanged types.
                RegisterInMarketOrderPriceFeed();
                OnPropertyChanged("OrderType");
                OnPropertyChanged("IsTradeAmountEnabled");
                OnPropertyChanged("IsPriceEnabled");
                OnPropertyChanged("IsQuantityEnabled");
                OnPropertyChanged("CalculateVisibility");
                OnPropertyChanged("IsTradeAmountEnabled");
                OnPropertyChanged("TradingAmount");
                OnPropertyChanged("StopLossVisibility");

            }
        }



        #endregion


    }
}

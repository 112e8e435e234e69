using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.ConnectionState.Events;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Logging;
using System.ComponentModel;
using System.Dynamic;
using System.Security;

namespace VeltaLor.FoxX.TradingModule.Services
{
    public class TradingService : ITradingService
    {
        /// <summary>
        /// Client cache keyed by client ID, filled by ReloadCache and GetClientData. It is a
        /// ConcurrentDictionary because ReloadCache writes it from a background thread while other
        /// callers read it.
        /// </summary>
        private ConcurrentDictionary<string, Client> _clientsDictionary;
        /// <summary>
        /// Per-client lists of positioned portfolios, read only through ClientPortfoioPositioning
        /// and GetClientPorfolioPositioning.
        /// </summary>
        private Dictionary<string, BindingList<Portfolio>> _clientPortfoioPositioning;
        private readonly IUnityContainer _container;
        private readonly ITradingServiceConnector _tradingServiceConnector;
        private readonly IConditionalOrderServiceConnector _conditionalOrderConnector;
        private readonly IPortfolioServiceConnector _portfolioServiceConnector;
        private readonly ILogInStateManagerService _loginService;
        private readonly VeltaLor.Infrastructure.ConnectionState.IConnectionStateManager _connectionStateManager;
        /// <summary>
        /// Freshness window in minutes shared by the client, portfolio-products and
        /// portfolio-position caches. It becomes new TimeSpan(0, 3, 0), three minutes, and data is
        /// refetched only when the elapsed time is strictly greater than that.
        /// </summary>
        private const int ClientDataUpdateIntervalMin = 3;
        /// <summary>
        /// Log target for the null-argument debug messages in the lookup methods. GetCacheAccount
        /// writes its informational trace to "ModifyOrders.LOG" instead.
        /// </summary>
        private const string LogFileNAme = "TradingServiceLog.log";

        /// <summary>
        /// Stores the injected connectors and services, creates empty caches, subscribes to
        /// connection-state changes and, if already online, starts the first cache load.
        /// </summary>
        public TradingService(
           IUnityContainer container, 
           ITradingServiceConnector tradingServiceConnector,
           IPortfolioServiceConnector portfolioServiceConnector,
           ILogInStateManagerService loginService,
           VeltaLor.Infrastructure.ConnectionState.IConnectionStateManager connectionStateManager,
           IConditionalOrderServiceConnector conditionalOrderConnector)
        {
            _clientsDictionary = new ConcurrentDictionary<string, Client>();
            _clientPortfoioPositioning = new Dictionary<string, BindingList<Portfolio>>();
            this.ClientsList = new FoxObservableCollection<Client>();
            _container = container;
            _tradingServiceConnector = tradingServiceConnector;
            _conditionalOrderConnector = conditionalOrderConnector;
            _loginService = loginService;
            _connectionStateManager = connectionStateManager;
            _portfolioServiceConnector = portfolioServiceConnector;
            // Subscribing here makes every later switch to online clear ClientsList and reload it
            // through ConnectionStateChanged, not only the start-up case below.
            InfrastructureFacade.Instance.EventAggregatorService.GetEvent<ConnectionStateChangedEvent>().Subscribe(ConnectionStateChanged);

            if (connectionStateManager.IsOnline)
            {
                // The load runs on a background thread so construction does not wait on the
                // portfolio service; IsBackground keeps that thread from holding the process open
                // at shutdown.
                Thread reloader = new Thread(ReloadCache) { IsBackground = true };
                reloader.Start();
            }
        }

        /// <summary>
        /// Only the online transition is handled; going offline leaves both caches as they are, and
        /// GetClientData and the Update methods then return null or do nothing.
        /// </summary>
        private void ConnectionStateChanged(ConnectionState connectionState)
        {
            if (connectionState.IsOnline)
            {
                // List-changed notifications are switched off around Clear so bound views do not
                // react to the emptying; ReloadCache refills the list and resets the binding
                // afterwards.
                this.ClientsList.RaiseListChangedEvents = false;
                this.ClientsList.Clear();
                this.ClientsList.RaiseListChangedEvents = true;

                Thread reloader = new Thread(ReloadCache) { IsBackground = true };
                reloader.Start();
            }
        }

        /// <summary>
        /// Passes the cancel request to the trading connector. A WSSecurityException must be caught
        /// before the general Exception clause because it is the more specific type. Either failure
        /// returns a TradingReponse with OperationResult.Failed and the exception text in
        /// ReplyMessage, so callers read the outcome from the response and never from an exception.
        /// </summary>
        public TradingReponse CancelOrder(string orderId, string clientId, long? accountNumber, string statusWarning, SecureString password)
        {
            try
            {
                return _tradingServiceConnector.CancelOrder(orderId, clientId, accountNumber, statusWarning, password);
            }
            catch (WSSecurityException ex)
            {
                // Security failures end the session. The login service is resolved from the
                // container here, while some later methods use the injected _loginService; both
                // receive the exception message.
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return new TradingReponse { OperationResult = OperationResult.Failed, ReplyMessage = ex.Message };
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return new TradingReponse { OperationResult = OperationResult.Failed, ReplyMessage = ex.Message };
            }
        }

        /// <summary>
        /// Same failure handling as CancelOrder, but the result is a ResponseBase whose text goes
        /// into ReplayMessage and whose Result is Failed.
        /// </summary>
        public ResponseBase ActivateSuspendOrder(string orderNumber, string clientId, string password, string action, string warningConfirmation)
        {
            try
            {
                return _tradingServiceConnector.ActivateSuspendOrder(orderNumber, clientId, password, action, warningConfirmation);
            }
            catch (WSSecurityException ex)
            {
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return new ResponseBase { ReplayMessage = ex.Message, Result = OperationResult.Failed };
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return new ResponseBase { ReplayMessage = ex.Message, Result = OperationResult.Failed };
            }
        }

        /// <summary>
        /// Places an order through the trading connector; outcomes come back only through message
        /// and replyCode. Every catch clause must assign both out parameters, because C# requires
        /// them to be set on every return path.
        /// </summary>
        public void PlaceNewOrder(OrderDetails order,
            SecureString password,
            string statusWarning,
            string orderConfirmation,
            bool simulate,
            out string message,
            out string replyCode)
        {
            try
            {
                _tradingServiceConnector.PlaceNewOrder(order, password, statusWarning, orderConfirmation, simulate, out message, out replyCode);
            }
            catch (TimeoutException exTimeout)
            {
                // A timeout is reported to the caller as the literal text "timeout" with a null
                // reply code; the exception itself still goes to the shared handler.
                message = "timeout";
                InfrastructureFacade.Instance.HandleException(exTimeout);
                replyCode = null;
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                replyCode = null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                replyCode = null;
            }
        }

        /// <summary>
        /// Saves a conditional order through the conditional-order connector and returns the
        /// resulting liquidation orders. On timeout, security or other failure the list is null,
        /// replyCode is null and message holds "timeout" or the exception text.
        /// </summary>
        public BindingList<LiquidationOrdersModel> PlaceNewConditionalOrder(COSaveConditionalOrderModel order,
            SecureString password,
            string statusWarning,
            string orderConfirmation,
            bool simulate,
            out string message,
            out string replyCode)
        {
            try
            {
                return _conditionalOrderConnector.SaveToConditionalOrders(order, password, statusWarning, orderConfirmation, simulate, out message,out replyCode);
            }
            catch (TimeoutException exTimeout)
            {
                message = "timeout";
                InfrastructureFacade.Instance.HandleException(exTimeout);
                replyCode = null;
                return null;
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                replyCode = null;
                return null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                replyCode = null;
                return null;
            }
        }

        /// <summary>
        /// Cross-order counterpart of PlaceNewOrder with the same timeout, security and general
        /// failure mapping, but without confirmation or simulation arguments.
        /// </summary>
        public void PlaceCrossOrder(CrossOrderDetails order,
            SecureString password,
            string statusWarning,
            out string message,
            out string replyCode)
        {
            try
            {
                _tradingServiceConnector.PlaceCrossOrder(order, password, statusWarning, out message, out replyCode);
            }
            catch (TimeoutException exTimeout)
            {
                message = "timeout";
                InfrastructureFacade.Instance.HandleException(exTimeout);
                replyCode = null;
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                replyCode = null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                replyCode = null;
            }
        }

        /// <summary>
        /// Returns transaction details for one order, or null with the exception text in message on
        /// failure. There is no separate timeout clause, so a timeout falls into the general catch.
        /// </summary>
        public OrderTransactionDetails GetOrderTransactionDetails(string clientID,
            string orderNumber,
            SecureString password,
            out string message)
        {
            try
            {
                return _tradingServiceConnector.GetOrderTransactionDetails(clientID, orderNumber, password, out message);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Asks the trading connector for a hit/take quantity. It returns null on any failure, and
        /// message tells timeouts ("timeout") apart from other errors (exception text).
        /// </summary>
        public HitTakeQuantity CalculateHitTakeAmount(CalculateHitTakeQuantityCriteria calculateHitTakeQuantityCriteria, out string message)
        {
            try
            {
                return _tradingServiceConnector.CalculateHitTakeAmount(calculateHitTakeQuantityCriteria, out message);
            }
            catch (TimeoutException exTimeout)
            {
                message = "timeout";
                InfrastructureFacade.Instance.HandleException(exTimeout);
                return null;
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Unlike GetOrderTransactionDetails, this takes the password as a plain string and passes
        /// it on unchanged. Failures return null with the exception text in message.
        /// </summary>
        public OrderDetails GetOrderDetails(string clientID,
            string orderNumber,
            string password,
            out string message)
        {
            try
            {
                return _tradingServiceConnector.GetOrderDetails(clientID, orderNumber, password, out message);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Looks up one saved order by building an OrderMonitor filter that holds only the order
        /// number and taking the first match from GetSavedOrders.
        /// </summary>
        public OrderDetails GetSavedOrderDetails(string orderNumber, out string message)
        {
            try
            {
                BindingList<OrderDetails> savedOrderDetailsList = _tradingServiceConnector.GetSavedOrders(new OrderMonitor() { OrderNumber = orderNumber }, out message);
                // Three outcomes are possible: a null list gives an empty OrderDetails object, an
                // empty list gives null through FirstOrDefault, and an exception gives null.
                // Callers must check for both null and an empty object.
                if (savedOrderDetailsList != null)
                    return savedOrderDetailsList.FirstOrDefault();
                else
                    return new OrderDetails();
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Sends an order modification; the result travels through message and replyCode. On
        /// failure replyCode is null and message is the exception text.
        /// </summary>
        public void ModifyOrder(OrderDetails order,
            string statusWarning,
            string orderConfirmation,
            SecureString password,
            bool simulate,
            out string message,
            out string replyCode)
        {
            try
            {
                _tradingServiceConnector.ModifyOrder(order, statusWarning, orderConfirmation, password, simulate, out message, out replyCode);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                replyCode = null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                replyCode = null;
            }
        }

        /// <summary>
        /// Conditional-order counterpart of ModifyOrder, routed to the conditional-order connector
        /// with the same failure mapping.
        /// </summary>
        public void ModifyConditionalOrder(COSaveConditionalOrderModel order,
            string statusWarning,
            string orderConfirmation,
            SecureString password,
            bool simulate,
            out string message,
            out string replyCode)
        {
            try
            {
                _conditionalOrderConnector.ModifyConditionalOrders(order, statusWarning, orderConfirmation, password, simulate, out message, out replyCode);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                replyCode = null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                replyCode = null;
            }
        }

        /// <summary>
        /// Returns the orders that match the monitor filter, or null with the exception text in
        /// message.
        /// </summary>
        public BindingList<OrderDetails> GetOrderMonitor(OrderMonitor orderMonitorModel, out string message)
        {
            try
            {
                return _tradingServiceConnector.GetOrderMonitor(orderMonitorModel, out message);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the conversion rate between the two currencies, always passing the shared demo
        /// session constant and web-service language constant to the connector.
        /// </summary>
        public decimal GetExchangeRate(string fromCurrency, string toCurrency, out string message)
        {
            try
            {
                // On failure the result is decimal.Zero. Callers that multiply by the rate would
                // get 0 instead of an error, so message has to be checked to tell a failure apart
                // from a real result.
                return _tradingServiceConnector.GetExchangeRate(fromCurrency, toCurrency, Constants.SESSION_FOR_DEMO, Constants.WebServiceLang, out message);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return decimal.Zero;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Passes all filter arguments through unchanged. There is no message output, so a null
        /// return is the only failure signal.
        /// </summary>
        public List<OrderStatistics> GetOrderStatistics(long? accountNumber, int? marketID, string clientID, string createdBy, string executeType, DateTime? fromDate, string orderStatusGroup, string orderType, string productID, DateTime? toDate, bool allProducts)
        {
            try
            {
                return _tradingServiceConnector.GetOrderStatistics(accountNumber, marketID, clientID, createdBy, executeType, fromDate, orderStatusGroup, orderType, productID, toDate, allProducts);
            }
            catch (WSSecurityException ex)
            {
                _loginService.LogOutAndReLogIn(ex.Message);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            // Reached only after one of the catch clauses, because the try block returns directly
            // on success.
            return null;
        }

        /// <summary>
        /// Returns a client from the cache, refreshing it when stale, or fetches and caches a new
        /// one. It returns null when offline, when clientId is null or empty, or when the refresh
        /// fails.
        /// </summary>
        public Client GetClientData(string clientId, bool updateportfoliosproducts = false, string institutionalOwner = null)
        {
            if (!_connectionStateManager.IsOnline)
                return null;

            if (string.IsNullOrEmpty(clientId))
            {
                return null;
            }

            // A cached client is reused only when no institutional owner is given. Passing an
            // owner always builds a fresh Client and replaces the dictionary entry for that ID.
            if (ClientsDictionary.ContainsKey(clientId) && institutionalOwner == null)
            {
                return UpdateClientData(ClientsDictionary[clientId], false, updateportfoliosproducts, institutionalOwner);
            }

            // The new Client comes from the container, and only its ID is set before
            // UpdateClientData fills it from the portfolio service. A new client's LastUpdateTime
            // is what decides whether that fetch happens.
            Client newClient = _container.Resolve<Client>();
            newClient.ID = clientId;
            newClient = UpdateClientData(newClient, false, updateportfoliosproducts, institutionalOwner);

            if (newClient == null)
            {
                return null;
            }

            // The update delegate returns newClient, so an existing entry for the same ID is
            // overwritten and the latest fetch always wins.
            ClientsDictionary.AddOrUpdate(clientId, newClient, (id, c) =>
            {
                return newClient;
            });

            // ClientsList is bound to the UI, so the add is queued on the main window's
            // dispatcher. The method returns newClient at once, before the list reflects it.
            InfrastructureFacade.Instance.MainWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                lock (ClientsList)
                {
                    // Removing an equal entry first keeps the client in the list once and moves it
                    // to the end instead of duplicating it.
                    if (ClientsList.Contains(newClient))
                    {
                        ClientsList.Remove(newClient);
                    }

                    ClientsList.Add(newClient);
                }
            }));

            return newClient;
        }

        /// <summary>
        /// Refreshes one portfolio's positioning from the portfolio service and merges it into the
        /// client's Portfolios. If the portfolio is still fresh, it is returned unchanged.
        /// </summary>
        public Portfolio UpdatePortfolioData(Client selectedClient, Portfolio portfolio, bool neglectcach = false, bool attachAccountBalance = false)
        {
            if (portfolio == null)
            {
                portfolio = _container.Resolve<Portfolio>();
            }

            // Example: a portfolio stamped 2 minutes 59 seconds ago is returned as is, while one
            // stamped 3 minutes 1 second ago is refetched. neglectcach true skips the check.
            if (neglectcach || DateTime.Now - portfolio.PortfolioPosiningLastUpdateTime > new TimeSpan(0, ClientDataUpdateIntervalMin, 0))
            {
                Portfolio portofolioDetails = null;

                string message;
                try
                {
                    // Without a client or a portfolio ID no request is made and portofolioDetails
                    // stays null, so the method returns null after the stale check even though a
                    // portfolio was passed in.
                    if (selectedClient != null && portfolio.ID != null)
                    {
                        // The portfolio ID is stored as a string but sent as a long. A non-numeric
                        // ID makes long.Parse throw, and the general catch below then returns an
                        // empty Portfolio.
                        portofolioDetails = _portfolioServiceConnector.GetClientPorfolioPositioning(selectedClient.ID, long.Parse(portfolio.ID), attachAccountBalance, out message);
                    }
                }
                catch (WSSecurityException ex)
                {
                    // A security failure returns null, while any other failure returns a new
                    // Portfolio built from the container. Callers can therefore get null, an empty
                    // portfolio or a populated one.
                    message = ex.Message;
                    InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                    return null;
                }
                catch (Exception ex)
                {
                    message = ex.Message;
                    InfrastructureFacade.Instance.HandleException(ex);
                    return new Portfolio(InfrastructureFacade.Instance.Container); ;
                }

                // selectedClient is known to be non-null here, because a fetch only happens when
                // it is non-null.
                if (portofolioDetails != null)
                {
                    var foundPortfolio = selectedClient.Portfolios.Where(p => p.ID == portofolioDetails.ID).SingleOrDefault();
                    if (foundPortfolio != null)
                    {
                        Portfolio.CopyPortfolio(foundPortfolio, portofolioDetails);
                    }

                    var notSelectedPortfolio = selectedClient.Portfolios.Where(p => p.ID != portofolioDetails.ID).ToList();
                    // The client's Portfolios is replaced by a new BindingList holding every other
                    // portfolio followed by the fetched one. The collection initializer adds the
                    // fetched portfolio last, so it moves to the end. Views bound to the old list
                    // instance will not see the change.
                    selectedClient.Portfolios = new BindingList<Portfolio>(notSelectedPortfolio) { portofolioDetails };

                    // Every portfolio's cash account detail rows are relinked to the CashAccount
                    // with the same ID in that portfolio. A detail with no matching account gets
                    // null.
                    foreach (var tmpPortfolio in selectedClient.Portfolios)
                    {
                        if (tmpPortfolio != null && tmpPortfolio.CashAccountDetails != null)
                        {
                            foreach (var details in tmpPortfolio.CashAccountDetails)
                            {
                                details.CashAccount = tmpPortfolio.CashAccounts.FirstOrDefault(cashAccount => cashAccount.ID.Equals(details.ID));
                            }
                        }
                    }

                }

                // The timestamp is set on the object now stored in Portfolios, which is
                // portofolioDetails itself, so passing that object back in within three minutes
                // skips the fetch.
                if (selectedClient != null && portofolioDetails != null)
                    selectedClient.Portfolios.First(x => x.ID == portofolioDetails.ID).PortfolioPosiningLastUpdateTime = DateTime.Now;



                return portofolioDetails;
            }


            return portfolio;
        }

        /// <summary>
        /// Liquidation rows kept between calls, so GetPortfolioLiquidations can update quantities
        /// in place when isUpdatingData is true.
        /// </summary>
        public FoxBindingList<PortfolioLiquidationModel> PortfolioLiquidations { get; set; }

        /// <summary>
        /// Builds or updates the liquidation rows for one portfolio after forcing a fresh
        /// positioning fetch. If either argument is null, the current PortfolioLiquidations is
        /// returned untouched, and that may be null.
        /// </summary>
        public FoxBindingList<PortfolioLiquidationModel> GetPortfolioLiquidations(Client client, Portfolio portfolio, bool isUpdatingData = false)
        {
            try
            {
                if (client != null && portfolio != null)
                {
                    //Update Portfolio Data
                    portfolio = UpdatePortfolioData(client, portfolio, neglectcach: true);

                    // A first load replaces PortfolioLiquidations with a new list that holds one
                    // row per holding with more than zero available units.
                    if (!isUpdatingData)
                    {
                        PortfolioLiquidations = new FoxBindingList<PortfolioLiquidationModel>(null);
                        foreach (var portfolioHolding in portfolio.PortfolioHoldingDetails)
                        {
                            if (portfolioHolding.AvailableUnits > 0)
                            {
                                PortfolioLiquidations.Add(AdjustLiquidationItem(portfolioHolding));
                            }
                        }
                    }
                    else if (PortfolioLiquidations != null)
                    {
                        // An update keeps existing rows and matches holdings to rows by Symbol.ID.
                        // Rows whose holding has disappeared stay in the list with their last
                        // quantity.
                        foreach (var portfolioHolding in portfolio.PortfolioHoldingDetails)
                        {
                            if (portfolioHolding != null)
                            {
                                var liquidationItem = PortfolioLiquidations.FirstOrDefault(x => x.Symbol.ID == portfolioHolding.Symbol.ID);
                                if (liquidationItem != null)
                                {
                                    // A matched row takes the new quantity even when it has
                                    // dropped to zero, but only SellQuantity's companion
                                    // AvailableQuantity is changed here; any sell quantity already
                                    // entered is kept. The cast to long drops any fractional
                                    // units.
                                    liquidationItem.AvailableQuantity = (long)portfolioHolding.AvailableUnits;
                                }
                                else
                                {
                                    // An unmatched holding is added only when it has units to
                                    // sell, the same rule as on a first load.
                                    if (portfolioHolding.AvailableUnits > 0)
                                    {
                                        PortfolioLiquidations.Add(AdjustLiquidationItem(portfolioHolding));
                                    }
                                }
                            }
                        }
                    }
                }

                // On success the shared property is returned, so the caller and later calls work
                // on the same list instance.
                return PortfolioLiquidations; ;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            // Reached after an exception was handled, for example when the refreshed portfolio is
            // null. The caller then gets whatever list was held before.
            return PortfolioLiquidations;
        }
        /// <summary>
        /// Builds an enabled liquidation row that offers all available units for sale at a price of
        /// zero. For 150.0 available units, both AvailableQuantity and SellQuantity become 150.
        /// </summary>
        private PortfolioLiquidationModel AdjustLiquidationItem(PortfolioHoldingDetail portfolioHolding)
        {
            PortfolioLiquidationModel portfolioLiquidationModel = new PortfolioLiquidationModel();
            portfolioLiquidationModel.AvailableQuantity = (long)portfolioHolding.AvailableUnits;
            portfolioLiquidationModel.Symbol = portfolioHolding.Symbol;
            portfolioLiquidationModel.SellQuantity = (long)portfolioHolding.AvailableUnits;
            portfolioLiquidationModel.IsRowEnabled = true;
            portfolioLiquidationModel.SellPrice = 0.0m;
            portfolioLiquidationModel.SellQuantity = (long)portfolioHolding.AvailableUnits;
            return portfolioLiquidationModel;
        }

        /// <summary>
        /// Refreshes a client's core data from the portfolio service when forced or stale, then
        /// optionally refreshes its portfolio products. It returns the refreshed client, or null
        /// when offline, when no client can be chosen, when the ID is empty or when the fetch
        /// fails.
        /// </summary>
        public Client UpdateClientData(Client selectedClient, bool neglectCache = false, bool updateportfoliosproducts = false, string institutionalOwner = null)
        {
            Client tmpSelectedClient = null;

            if (!_connectionStateManager.IsOnline)
                return null;

            // With no client given, the only entry in ClientsList is used when there is exactly
            // one. With zero or several entries there is no way to choose, so null is returned.
            if (selectedClient == null)
            {
                if (ClientsList.Count == 1)
                {
                    tmpSelectedClient = ClientsList[0];
                }

                else
                {
                    return null;
                }
            }
            else
            {
                tmpSelectedClient = selectedClient;
            }

            // A client without an ID cannot be queried, so it is rejected before any service call.
            if (string.IsNullOrEmpty(tmpSelectedClient.ID))
            {
                return null;
            }

            // Same three-minute rule as portfolios, checked against the client's LastUpdateTime.
            if (neglectCache || DateTime.Now - tmpSelectedClient.LastUpdateTime > new TimeSpan(0, ClientDataUpdateIntervalMin, 0))
            {
                string replyMessage = "";
                BindingList<Client> newTmpClient;
                try
                {
                    // The request asks for exactly one client ID, optionally scoped to an
                    // institutional owner.
                    newTmpClient = _portfolioServiceConnector.GetUserPortfolios(out replyMessage, new string[] { tmpSelectedClient.ID }, institutionalOwner);
                }
                catch (WSSecurityException ex)
                {
                    replyMessage = ex.Message;
                    InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                    return null;
                }
                catch (Exception ex)
                {
                    replyMessage = ex.Message;
                    InfrastructureFacade.Instance.HandleException(ex);
                    return null;
                }

                // The fetched data is merged only when the service returns exactly one client, and
                // the merge goes through Client.CopyClient into the existing instance. Callers and
                // both caches keep the same object, because tmpSelectedClient is never replaced.
                if (newTmpClient.Count == 1)
                {
                    Client.CopyClient(newTmpClient[0], tmpSelectedClient);
                }

                // The timestamp is set even when zero or several clients came back, so no new
                // fetch is made for another three minutes.
                tmpSelectedClient.LastUpdateTime = DateTime.Now;
            }


            // This runs whether or not the core data was refreshed. Exceptions from the products
            // request are not caught in either method and reach the caller.
            UpdatePortfoliosProducts(tmpSelectedClient, neglectCache, updateportfoliosproducts);

            return tmpSelectedClient;
        }

        /// <summary>
        /// Replaces each portfolio's symbol list with the products the service reports for that
        /// portfolio. It does nothing when offline, when the client is null or when
        /// updateportfoliosproducts is false.
        /// </summary>
        public void UpdatePortfoliosProducts(Client selectedClient, bool neglectCache = false, bool updateportfoliosproducts = false)
        {
            if (!_connectionStateManager.IsOnline)
                return;

            if (selectedClient != null && updateportfoliosproducts)
            {
                // Has its own timestamp, LastUpdatePortfoliosProductsTime, so products and core
                // client data expire independently.
                if (neglectCache || DateTime.Now - selectedClient.LastUpdatePortfoliosProductsTime > new TimeSpan(0, ClientDataUpdateIntervalMin, 0))
                {
                    string replyMessage;
                    BindingList<Portfolio> tmpPortfolios = _portfolioServiceConnector.getPortfoliosProducts(selectedClient.ID, out replyMessage);

                    foreach (Portfolio selectedPortfolio in selectedClient.Portfolios)
                    {
                        // Each list is cleared before it is refilled. A portfolio with no matching
                        // entry in the response ends up with no symbols.
                        selectedPortfolio.PortfolioSymbols.Clear();

                        // Matching is by portfolio ID. If the response holds several entries with
                        // the same ID, their symbols are all appended in response order.
                        foreach (Portfolio portfolio in tmpPortfolios.Where(portfolio2 => selectedPortfolio.ID.Equals(portfolio2.ID)))
                        {
                            selectedPortfolio.PortfolioSymbols.AddRange(portfolio.PortfolioSymbols.ToList());
                        }
                    }
                    selectedClient.LastUpdatePortfoliosProductsTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Returns the portfolio with its balance from the connector. On any failure both the
        /// result and message are null, so message carries no error text here.
        /// </summary>
        public Portfolio getPortfolioBalance(Client client, Portfolio portfolio, out string message)
        {
            try
            {
                return _portfolioServiceConnector.getPortfolioBalance(client, portfolio, out message);
            }
            catch (WSSecurityException ex)
            {

                _loginService.LogOutAndReLogIn(ex.Message);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            message = null;
            return null;
        }

        /// <summary>
        /// Out-parameter form of GetShares. Both counts are null after a failure, which callers can
        /// tell apart from a real zero.
        /// </summary>
        public void GetShares(string clientId, string portfolioId, string productId, string marketId, out int? availableShares, out int? outstandingSahres)
        {
            try
            {
                _portfolioServiceConnector.GetShares(clientId, portfolioId, productId, marketId, out availableShares, out outstandingSahres);
            }
            catch (WSSecurityException ex)
            {
                _loginService.LogOutAndReLogIn(ex.Message);
                availableShares = null;
                outstandingSahres = null;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                availableShares = null;
                outstandingSahres = null;
            }
        }

        /// <summary>
        /// Out-parameter form of GetPosition. purchasePower and blockedAmount are null after a
        /// failure.
        /// </summary>
        public void GetPosition(string clientId, string portfolioId, string productId, string marketId, out decimal? purchasePower, out decimal? blockedAmount)
        {
            try
            {
                _portfolioServiceConnector.GetPosition(clientId, portfolioId, productId, marketId, out purchasePower, out blockedAmount);
            }
            catch (WSSecurityException ex)
            {
                _loginService.LogOutAndReLogIn(ex.Message);
                purchasePower = null;
                blockedAmount = null;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                purchasePower = null;
                blockedAmount = null;
            }
        }

        /// <summary>
        /// Loads the list of client IDs and rebuilds both client caches. It runs on a background
        /// thread started by the constructor or ConnectionStateChanged.
        /// </summary>
        private void ReloadCache()
        {
            List<Client> clients;

            string replayMessage = "";

            try
            {
                // The fetched list is used by both the dispatcher work and the dictionary rebuild
                // below.
                clients = _portfolioServiceConnector.GetClientIDs(out replayMessage);

                // BeginInvoke only queues the list update on the UI thread and returns, so the
                // dictionary rebuild below runs on this thread without waiting for it.
                InfrastructureFacade.Instance.MainWindow.Dispatcher.BeginInvoke(new Action(() =>
                {
                    lock (ClientsList)
                    {
                        // Clients already in ClientsList are first taken out of the fetched list,
                        // and then the list is cleared and refilled with what remains. After
                        // ConnectionStateChanged or construction the list starts empty, so
                        // normally nothing is removed.
                        foreach (var cachedClient in ClientsList)
                        {
                            clients.Remove(cachedClient);
                        }

                        // Notifications are suppressed during the bulk refill and then restored,
                        // and RestBinding is called once, so bound views refresh a single time and
                        // not once per client.
                        ClientsList.RaiseListChangedEvents = false;

                        ClientsList.Clear();
                        ClientsList.AddRange(clients);
                        ClientsList.RaiseListChangedEvents = true;
                        ClientsList.RestBinding();
                    }
                }));

                // The dictionary is cleared and refilled from the fetched clients. A duplicate ID
                // keeps the later client, because the update delegate returns the current one.
                _clientsDictionary.Clear();
                foreach (Client client in clients)
                {
                    _clientsDictionary.AddOrUpdate(client.ID, client, (id, c) =>
                    {
                        return client;
                    });
                }
            }
            catch (WSSecurityException ex)
            {
                replayMessage = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
            }
            catch (Exception ex)
            {
                replayMessage = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the clients of an institution directly from the connector, without touching
        /// either client cache. Failures give null.
        /// </summary>
        public FoxObservableCollection<Client> GetInstitutionalOwnerClients(string instituionId)
        {
            try
            {
                return _portfolioServiceConnector.GetInstitutionalOwnerClients(instituionId);
            }
            catch (WSSecurityException ex)
            {
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Finds a cash account by ID across all portfolios of a client, refreshing the client
        /// first. It returns the first match, or null when the arguments are null, the client
        /// cannot be obtained or no portfolio holds that account.
        /// </summary>
        public CashAccount GetCacheAccount(string ClientID, string cacheAccountNumber, bool updateportfoliosproducts = false)
        {
            InfrastructureFacade.Instance.Logger.Log("GetCasHAccont   Client ID = " + ClientID + "  CashAccount = " + cacheAccountNumber, Category.Info, Priority.High, "ModifyOrders.LOG");


            if (ClientID == null || cacheAccountNumber == null)
            {
                InfrastructureFacade.Instance.Logger.Log("GetCacheAccount : Client or cacheAccountNumber is null", Category.Debug, Priority.High, LogFileNAme);
                return null;
            }

            // Looks in the bound list first and falls back to GetClientData, which may fetch the
            // client and add it to both caches.
            Client client = ClientsList.Where(c => c.ID == ClientID).FirstOrDefault();
            // if Client Not found in cached list 
            if (client == null)
                client = GetClientData(ClientID, updateportfoliosproducts);

            if (client == null)
            {
                InfrastructureFacade.Instance.Logger.Log("GetCasHAccont Client in ClientList = NULL", Category.Info, Priority.High, "ModifyOrders.LOG");


                // With client null, UpdateClientData uses the only ClientsList entry when there is
                // exactly one. That is a different client from ClientID, so the account search
                // below is then run against that client.
                client = UpdateClientData(client);
            }

            if (client != null)
            {
                InfrastructureFacade.Instance.Logger.Log("GetCasHAccont", Category.Info, Priority.High, "ModifyOrders.LOG");

                // Refreshes the client when stale and optionally its products. Example: for a
                // client fetched 5 minutes ago this makes one service call before the search.
                client = UpdateClientData(client, false, updateportfoliosproducts);

                if (client != null)
                {
                    foreach (Portfolio portfolio in client.Portfolios)
                    {
                        // Returns the first cash account whose ID equals the requested number.
                        // Portfolios are searched in their list order, and one that was refreshed
                        // by UpdatePortfolioData is last.
                        foreach (CashAccount cashItem in portfolio.CashAccounts.Where(item => item.ID == cacheAccountNumber))
                        {
                            InfrastructureFacade.Instance.Logger.Log("GetCasHAccont Item " + cashItem.ID, Category.Info, Priority.High, "ModifyOrders.LOG");


                            return cashItem;
                        }
                        // This trace is written for each portfolio that lacks the account, so a
                        // miss in three portfolios logs three lines before the final null.
                        InfrastructureFacade.Instance.Logger.Log("GetCasHAccont Item not in portfolio cash account list ", Category.Info, Priority.High, "ModifyOrders.LOG");

                    }
                }
            }

            InfrastructureFacade.Instance.Logger.Log("GetCasHAccont Return Null ", Category.Info, Priority.High, "ModifyOrders.LOG");


            return null;
        }

        /// <summary>
        /// Finds a custodian by ID across every market account of every portfolio of a client and
        /// returns the first match or null. It follows the same cache-then-fetch and refresh steps
        /// as GetCacheAccount, but without the fallback to a lone cached client.
        /// </summary>
        public Custodian GetCustodianByID(string ClientID, string CustodianID, bool updateportfoliosproducts = false)
        {
            if (ClientID == null || CustodianID == null)
            {
                InfrastructureFacade.Instance.Logger.Log("GetCacheAccount : Client or cacheAccountNumber is null", Category.Debug, Priority.High, LogFileNAme);
                return null;
            }

            // The bound list is checked first, and GetClientData is only called when the client is
            // not in it.
            Client client = ClientsList.Where(c => c.ID == ClientID).FirstOrDefault();
            // if Client Not found in cached list 
            if (client == null)
                client = GetClientData(ClientID, updateportfoliosproducts);

            if (client != null)
            {
                client = UpdateClientData(client, false, updateportfoliosproducts);

                if (client != null)
                {
                    // MarketAccounts and Custodians are null-checked at each level, so portfolios
                    // or accounts without them are skipped instead of throwing.
                    foreach (Portfolio portfolio in client.Portfolios)
                    {
                        if (portfolio.MarketAccounts != null)
                        {
                            foreach (var marketAccItem in portfolio.MarketAccounts)
                            {
                                if (marketAccItem.Custodians != null)
                                {
                                    foreach (Custodian custodianItem in marketAccItem.Custodians.Where(item => item.ID == CustodianID))
                                    {

                                        return custodianItem;

                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up a portfolio of a client by numeric ID and loads or refreshes the client through
        /// GetClientData.
        /// </summary>
        public Portfolio GetPortfolioByID(string clientId, long portfolioId, bool updateportfoliosproducts)
        {
            if (string.IsNullOrEmpty(clientId))
            {
                InfrastructureFacade.Instance.Logger.Log("GetCacheAccount : Client or cacheAccountNumber is null", Category.Debug, Priority.High, LogFileNAme);
                return null;
            }

            // The numeric ID is compared with the stored string form. For 1024 only "1024"
            // matches, not "01024". A null client from GetClientData gives null through the
            // null-conditional operator.
            return (GetClientData(clientId, updateportfoliosproducts)?.Portfolios.Where(x => x.ID == portfolioId.ToString()).FirstOrDefault());
        }

        /// <summary>
        /// Returns a new BindingList holding the same Portfolio objects as the stored list, or an
        /// empty list for an unknown client. Callers can add or remove items without changing the
        /// stored list, but edits to the portfolios themselves are shared.
        /// </summary>
        public BindingList<Portfolio> GetClientPorfolioPositioning(string clientId)
        {
            // clientId must not be null, because Dictionary.ContainsKey throws
            // ArgumentNullException for a null key.
            if (ClientPortfoioPositioning.ContainsKey(clientId))
            {
                BindingList<Portfolio> resultClientPortfoioPositioning = new BindingList<Portfolio>();
                foreach (Portfolio portfolio in ClientPortfoioPositioning[clientId])
                {
                    resultClientPortfoioPositioning.Add(portfolio);
                }
                return resultClientPortfoioPositioning;
            }
            else
                return new BindingList<Portfolio>();
        }

        /// <summary>
        /// Returns the client's contracts for a symbol. Failures give an empty list instead of
        /// null, so callers can enumerate without a null check and must use message to detect
        /// errors.
        /// </summary>
        public List<OrderContract> GetClientContracts(string clientId, string portfolioId, Symbol symbol, out string message)
        {
            try
            {
                return _tradingServiceConnector.GetClientContracts(clientId, portfolioId, symbol, out message);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return new List<OrderContract>();
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                return new List<OrderContract>();
            }
        }

        /// <summary>
        /// Exposes the ID-keyed cache. The setter replaces the whole dictionary, and ReloadCache
        /// and GetClientData write to whichever instance is current.
        /// </summary>
        public ConcurrentDictionary<string, Client> ClientsDictionary
        {
            get { return _clientsDictionary; }
            set { _clientsDictionary = value; }
        }

        /// <summary>
        /// Bindable client list that the dispatcher code locks on. It is shared with views, so its
        /// changes are made on the UI thread.
        /// </summary>
        public FoxObservableCollection<Client> ClientsList { get; set; }

        public Dictionary<string, BindingList<Portfolio>> ClientPortfoioPositioning
        {
            get { return _clientPortfoioPositioning; }
        }

        /// <summary>
        /// Asks the connector to calculate order values from the model. On a security failure the
        /// input model is returned unchanged with an empty message.
        /// </summary>
        public OrderCalculatorModel OrderCalculating(OrderCalculatorModel orderCalculatorModel, out string message)
        {
            // Pre-set so message has a value on the catch path too, because the connector call may
            // throw before writing it.
            message = string.Empty;
            try
            {
                return _tradingServiceConnector.OrderCalculating(orderCalculatorModel, out message);
            }
            catch (WSSecurityException ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            // Only WSSecurityException is caught here, and it goes to the shared handler without a
            // re-login; any other exception reaches the caller.
            return orderCalculatorModel;
        }

        /// <summary>
        /// Returns suspended orders in the date range for the given filters, or null with an empty
        /// message after any exception.
        /// </summary>
        public List<SuspendedOrder> GetSuspendedOrders(DateTime fromTransactionDate, DateTime toTransactionDate,
                                                       string marketId, string orderType, string productId,
                                                       string queryLevel, out string replayMessage)
        {
            try
            {
                return _tradingServiceConnector.GetSuspendedOrders(fromTransactionDate,
                                                                   toTransactionDate, marketId, orderType, productId,
                                                                   queryLevel, out replayMessage);

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            replayMessage = string.Empty;
            return null;
        }

        /// <summary>
        /// Returns one client's position for an order line, or null with an empty replayMessage
        /// after any exception. There is no separate security handling.
        /// </summary>
        public ClientPosition GetClientPosition(string accountNumber, string clientId, string marketId,
                                          string orderNumber, string symbolId, string serialNumber,
                                          out string replayMessage)
        {
            try
            {
                return _tradingServiceConnector.GetClientPosition(accountNumber, clientId, marketId, orderNumber, symbolId, serialNumber, out replayMessage);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            replayMessage = string.Empty;
            return null;
        }

        /// <summary>
        /// Approves one suspended order and returns the connector's string result. After a failure
        /// the result is string.Empty.
        /// </summary>
        public string ApproveSuspendedOrder(string accountNumber, string clientId, string marketId,
                                          string orderNumber, string symbolId, string serialNumber,
                                          out string replayMessage)
        {
            // Set before the call so the out parameter has a value even if the connector throws.
            replayMessage = string.Empty;
            try
            {
                return _tradingServiceConnector.ApproveSuspendedOrder(accountNumber, clientId, marketId, orderNumber, symbolId, serialNumber, out replayMessage);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Mirror of ApproveSuspendedOrder for rejection, with the same empty-string failure
        /// result.
        /// </summary>
        public string RejectSuspendedOrder(string accountNumber, string clientId, string marketId,
                                         string orderNumber, string symbolId, string serialNumber,
                                         out string replayMessage)
        {
            replayMessage = string.Empty;
            try
            {
                return _tradingServiceConnector.RejectSuspendedOrder(accountNumber, clientId, marketId, orderNumber, symbolId, serialNumber, out replayMessage);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Model-returning form of the GetShares overload. It returns null after a security
        /// failure, which also starts a re-login, or after any other exception.
        /// </summary>
        public SharesModel GetShares(string clientId, string portfolioId, string productId, string marketId)
        {
            try
            {
                return _portfolioServiceConnector.GetShares(clientId, portfolioId, productId, marketId);
            }
            catch (WSSecurityException ex)
            {
                _loginService.LogOutAndReLogIn(ex.Message);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// Model-returning form of GetPosition with the same null-on-failure handling.
        /// </summary>
        public PortfolioPositionModel GetPosition(string clientId, string portfolioId, string productId, string marketId)
        {
            try
            {
                return _portfolioServiceConnector.GetPosition(clientId, portfolioId, productId, marketId);
            }
            catch (WSSecurityException ex)
            {
                _loginService.LogOutAndReLogIn(ex.Message);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// Submits liquidation orders for the selected holdings and returns the resulting orders.
        /// It returns null on failure.
        /// </summary>
        public List<LiquidationOrdersModel> LiquidateProtfolio(string accountNumber, string clientId, string orderPeriod, DateTime? expiryDate, List<PortfolioLiquidationModel> portfolioLiquidationModels, bool isFulliquidation, SecureString password, out OperationResult result, out string message)
        {
            // Defaults are set before the call, so after an exception result reads Failed and
            // message is null.
            result = OperationResult.Failed;
            message = null;
            try
            {
                return _portfolioServiceConnector.LiquidateProtfolio(accountNumber, clientId, orderPeriod, expiryDate, portfolioLiquidationModels, isFulliquidation, password, out result, out message);
            }
            catch (WSSecurityException ex)
            {
                _loginService.LogOutAndReLogIn(ex.Message);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// Approves or rejects a group of suspended orders in one request. result starts as Failed
        /// and replayMessage as empty, and they keep those values when the call throws.
        /// </summary>
        public List<GroupActionsOperationResult> ApproveRejectGroupOrders(string actionType, List<SuspendedOrder> suspendedOrders, out string replayMessage, out OperationResult result)
        {
            replayMessage = string.Empty;
            result = OperationResult.Failed;
            try
            {
                return _tradingServiceConnector.ApproveRejectGroupOrders(actionType, suspendedOrders, out replayMessage, out result);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// Applies a group action that needs supervisor credentials as well as the user's password.
        /// It returns null with result Failed after any exception.
        /// </summary>
        public List<GroupActionsOperationResult> ApplyGroupActions(string supervisorUserName, SecureString supervisorPassword, SecureString password, string actionType, string orderNumber, out OperationResult result, out string replyMessage)
        {
            replyMessage = string.Empty;
            result = OperationResult.Failed;
            try
            {
                return _tradingServiceConnector.ApplyGroupActions(supervisorUserName, supervisorPassword, password, actionType, orderNumber, out result, out replyMessage);
            }
            catch (WSSecurityException ex)
            {
                _loginService.LogOutAndReLogIn(ex.Message);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// Applies one new price to multiple orders through the trading connector and returns
        /// per-order results, or null with result Failed after a failure.
        /// </summary>
        public List<GroupActionsOperationResult> ModifyMultipleOrders(SecureString password, string orderNumber, decimal Price, out OperationResult result, out string replyMessage)
        {
            replyMessage = string.Empty;
            result = OperationResult.Failed;
            try
            {
                return _tradingServiceConnector.ModifyMultipleOrders(password, orderNumber, Price, out result, out replyMessage);
            }
            catch (WSSecurityException ex)
            {
                _loginService.LogOutAndReLogIn(ex.Message);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// Returns saved orders matching the filter. message stays null after a general exception
        /// and holds the exception text only after a security failure.
        /// </summary>
        public BindingList<OrderDetails> GetSavedOrders(OrderMonitor savedOrderModel, out string message)
        {
            message = null;
            try
            {
                return _tradingServiceConnector.GetSavedOrders(savedOrderModel, out message);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;

                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes the saved orders named in savedOrdersIDs. The same outcome is returned both as
        /// the value and through result, and both read Failed after an exception.
        /// </summary>
        public OperationResult DeleteSavedOrders(string savedOrdersIDs, out string message, out OperationResult result)
        {
            message = null;
            try
            {
                return _tradingServiceConnector.DeleteSavedOrders(savedOrdersIDs, out message, out result);
            }
            catch (WSSecurityException ex)
            {

                message = ex.Message;
                result = OperationResult.Failed;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return result;
            }
            catch (Exception ex)
            {
                result = OperationResult.Failed;
                InfrastructureFacade.Instance.HandleException(ex);
                return result;
            }
        }

        /// <summary>
        /// Submits saved orders, optionally ignoring warnings or only simulating. It returns null
        /// with result Failed on failure, and message holds text only for security failures.
        /// </summary>
        public List<LiquidationOrdersModel> SubmitSavedOrders(string savedOrdersIDs, bool ignoreAllWarnings, bool isSimulate, SecureString password, out string message, out OperationResult result)
        {
            message = null;
            try
            {
                return _tradingServiceConnector.SubmitSavedOrders(savedOrdersIDs, ignoreAllWarnings, isSimulate, password, out message, out result);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                result = OperationResult.Failed;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                result = OperationResult.Failed;
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Modifies basket orders and passes the earlier reply code and message through. Both
        /// failure paths set message to the exception text and result to Failed.
        /// </summary>
        public void ModifyBasketOrders(OrderDetails orderDetails, SecureString password, out string message, out OperationResult result, string orderReplyCode = null, string orderReplyMessage = null)
        {
            try
            {
                _tradingServiceConnector.ModifyBasketOrders(orderDetails, password, out message, out result, orderReplyCode, orderReplyMessage);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                result = OperationResult.Failed;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                result = OperationResult.Failed;
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Saves an order to the basket, and the outcome is reported only through message and
        /// result. On failure message holds the exception text and result is Failed.
        /// </summary>
        public void SaveToBasket(OrderDetails orderRequest, SecureString password, out string message, out OperationResult result)
        {
            try
            {
                _tradingServiceConnector.SaveToBasket(orderRequest, password, out message, out result);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                result = OperationResult.Failed;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                result = OperationResult.Failed;
            }
        }

        /// <summary>
        /// Returns saved conditional basket orders matching the filter through the
        /// conditional-order connector. message is null after a general exception.
        /// </summary>
        public BindingList<FOXConditionalBasketOrderMonitorModels> GetSavedConditionalOrders(FOXConditionalBasketOrderMonitorModels savedOrderModel, out string message)
        {
            message = null;
            try
            {
                return _conditionalOrderConnector.GetConditionalBasketOrders(savedOrderModel, out message);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;

                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Sends the named conditional basket orders at once and returns the resulting orders. It
        /// returns null with result Failed after any exception.
        /// </summary>
        public BindingList<LiquidationOrdersModel> SendNowConditionalOrders(string savedOrdersIDs, bool ignoreAllWarnings, SecureString password, out string message, out OperationResult result)
        {
            message = null;
            try
            {
                return _conditionalOrderConnector.sendNowConditionalBasketOrder(savedOrdersIDs, ignoreAllWarnings, password, out message, out result);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                result = OperationResult.Failed;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                result = OperationResult.Failed;
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the saved conditions of one basket item, or null with the exception text in
        /// message on either kind of failure.
        /// </summary>
        public COSaveConditionalOrderModel GetOrderConditionalDetails(string itemID, out string message)
        {
            try
            {
                return _conditionalOrderConnector.GetBasketOrderConditions(itemID, out message);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Activates or suspends a conditional basket order according to actionField and returns
        /// the resulting orders. It returns null on failure, and message is set only for security
        /// failures.
        /// </summary>
        public BindingList<LiquidationOrdersModel> ActivateSuspendCo(string actionField, string conditionalBasketOrderNumberField, SecureString passwordField, string warningConfirmationField, out string message)
        {
            message = null;
            try
            {
                return _conditionalOrderConnector.ActivateSuspendCo(actionField, conditionalBasketOrderNumberField, passwordField, warningConfirmationField, out message);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes conditional orders by item ID and returns the affected orders. On failure it
        /// returns null with result set to Failed.
        /// </summary>
        public BindingList<LiquidationOrdersModel> DeleteConditionalOrders_mapper(string itemId, out string message, out OperationResult result)
        {
            message = null;
            try
            {
                return _conditionalOrderConnector.DeleteConditionalOrders(itemId, out message, out result);
            }
            catch (WSSecurityException ex)
            {
                message = ex.Message;
                result = OperationResult.Failed;
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                result = OperationResult.Failed;
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }
    }

}

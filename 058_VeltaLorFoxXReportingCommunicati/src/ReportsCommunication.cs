/*
 * Requests brokerage reports from a SOAP reporting service and turns each reply into the client's
 * report model. Every public method follows the same path: it creates a fresh service proxy,
 * builds a request with the current session id from the log-in state service, the fixed service
 * language and dates formatted with Constants.DateTimeFormat, calls the service synchronously and
 * lowercases the reply code. A reply code of "0" leads to mapping, "na" and "nl" throw
 * WSSecurityException carrying the service's message, and any other code is logged and returns
 * null. Helper services for client details, symbols and lookups are resolved from the shared Unity
 * container only on the success path. The class keeps no state, so the calls can come in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.ReportingCommunicationModule.ReportingService;
using VeltaLor.FoxX.ReportingInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using DebitTransactionModel = VeltaLor.FoxX.ReportingInfrastructure.Models.DebitTransactionModel;
using OrderConfirmationSlipModel = VeltaLor.FoxX.ReportingInfrastructure.Models.OrderConfirmationSlipModel;
using OrderState = VeltaLor.FoxX.ReportingInfrastructure.Models.OrderState;
using PortfolioTransactionModel = VeltaLor.FoxX.ReportingInfrastructure.Models.PortfolioTransactionModel;
using StatementPeriodTransactionModel = VeltaLor.FoxX.ReportingInfrastructure.Models.StatementPeriodTransactionModel;
using TradingSummaryTransactionModel = VeltaLor.FoxX.ReportingInfrastructure.Models.TradingSummaryTransactionModel;

namespace VeltaLor.FoxX.ReportingCommunicationModule
{
    /// <summary>
    /// Has no fields. Every collaborator, including the session id, is read from the container at
    /// the time of each call, so a session that changes between two calls is picked up by the
    /// second one.
    /// </summary>
    internal class ReportsCommunication : IReportsCommunication
    {
        /// <summary>
        /// Produces a client statement for one portfolio in one market. The header fields come from
        /// the arguments and the client service, and the three row collections come from the reply.
        /// Returns null when the reply code is neither "0" nor "na"/"nl".
        /// </summary>
        public ClientStatementReportModel GetClientStatementReport(DateTime fromDate, string clientId, long portfolioNumber, int marketId)
        {
            var client = GetReportingServiceClient();

            // The *Specified flags must be set alongside accountNumber and marketId. The
            // XmlSerializer-based proxy only writes such value-type fields when their flag is
            // true, so leaving a flag false would drop the value from the request.
            var req = new ClientStatementReportRequest
            {
                fromDate = fromDate.ToString(Constants.DateTimeFormat),
                accountNumber = portfolioNumber,
                accountNumberSpecified = true,
                marketId = marketId,
                marketIdSpecified = true,
                clientID = clientId,
                language = Constants.WebServiceLang,
                sessionID = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().SessionId
            };

            // Transport or SOAP failures come out of this call as exceptions, so the reply code
            // switch below only handles answers the service actually sent back.
            var responseInfo = client.getClientStatementReport(req);
            // Lowercasing makes the match case-insensitive, so "NA" and "na" reach the same
            // branch.
            var replyCode = responseInfo.replyCode.ToLower();
            switch (replyCode)
            {
                case "0":
                    // These services are resolved only when the reply code is "0", so failed
                    // replies never touch them.
                    IMarketStructure marketStructure = InfrastructureFacade.Instance.Container.Resolve<IMarketStructure>();
                    ILookupsService lookupsService = InfrastructureFacade.Instance.Container.Resolve<ILookupsService>();
                    IClientService clientService = InfrastructureFacade.Instance.Container.Resolve<IClientService>();

                    // The code adds to the model's row collections without creating them, so the
                    // model must supply them itself. Each of the three reply arrays is checked for
                    // null, which means a missing section leaves its collection empty instead of
                    // failing.
                    var resultObject = responseInfo.clientStatementReportModel;
                    var objectToReturn = new ClientStatementReportModel
                    {
                        Client = clientService.GetClientInformation(clientId),
                        FromDate = fromDate,
                        PortfolioNumber = portfolioNumber

                    };
                    if (resultObject.clientStatementPortfolioHoldingDetails != null)
                    {
                        foreach (var portfolio in resultObject.clientStatementPortfolioHoldingDetails)
                        {
                            // Symbol stays null when productID is empty. Otherwise it is looked up
                            // by product and market. Nullable numbers fall back to 0 through
                            // GetValueOrDefault, so a missing averageProductCost and a real zero
                            // cost both appear as 0.
                            objectToReturn.PortfolioHoldingDetails.Add(new ClientStatementPortfolioHoldingDetailsModel
                            {
                                Symbol = string.IsNullOrEmpty(portfolio.productID)
                                    ? null
                                    : marketStructure.GetSymbol(portfolio.productID,
                                        portfolio.marketID),
                                AverageSymbolCost = portfolio.averageProductCost.GetValueOrDefault(),
                                SymbolBalance = portfolio.productBalance,
                                SymbolPrice = portfolio.productPrice.GetValueOrDefault(),
                                TotalSymbolCost = portfolio.totalProductCost.GetValueOrDefault(),
                                Value = portfolio.value.GetValueOrDefault()
                            });
                        }
                    }

                    if (resultObject.portoflioTransactionsModels != null)
                    {
                        foreach (var transaction in resultObject.portoflioTransactionsModels)
                        {
                            objectToReturn.PortfolioTransactions.Add(new PortfolioTransactionModel
                            {
                                Comments = transaction.comments,
                                Symbol = string.IsNullOrEmpty(transaction.productID)
                                    ? null
                                    : marketStructure.GetSymbol(transaction.productID,
                                        transaction.marketID),
                                TransactionDate = transaction.transactionDate,
                                TransactionType = transaction.transactionType,
                                TransactionUnits = transaction.transactionUnits.GetValueOrDefault()
                            });
                        }
                    }

                    if (resultObject.statementPeriodTransactionsModels != null)
                    {
                        foreach (var transaction in resultObject.statementPeriodTransactionsModels)
                        {
                            // Null rows are skipped. The order type is looked up from the
                            // stringified orderType and marketID; an item that is not an OrderType
                            // raises InvalidCastException.
                            if (transaction != null)
                                objectToReturn.StatementPeriodTransactions.Add(new StatementPeriodTransactionModel()
                                {
                                    AverageProductCost = transaction.averageProductCost.GetValueOrDefault(),
                                    Buy = transaction.buy.GetValueOrDefault(),
                                    OrderNumber = transaction.orderNumber,
                                    OrderType =
                                        (OrderType)lookupsService.GetLookupItem<OrderType>(transaction.orderType.ToString(), transaction.marketID.ToString()),
                                    Price = transaction.price.GetValueOrDefault(),
                                    Quantity = transaction.quantity,
                                    Sell = transaction.sell.GetValueOrDefault(),
                                    SettlmentDate = transaction.settlmentDate,
                                    Symbol = string.IsNullOrEmpty(transaction.productID)
                                    ? null
                                    : marketStructure.GetSymbol(transaction.productID,
                                        transaction.marketID),
                                    TransactionDate = transaction.transactionDate
                                });
                        }
                    }

                    // Returned only on the success code. The branches below either throw or return
                    // null, so callers must be ready for both.
                    return objectToReturn;
                // Both codes are treated as session-security failures and turned into an exception
                // rather than a null result, so the caller can react to the session instead of to
                // a missing report.
                case "na":
                case "nl":
                    throw new WSSecurityException(responseInfo.replyMessage);
                // Logged at Priority.None, whereas the order confirmation, statement of account
                // and invoice reports log at Priority.High.
                default:
                    //ERROR!
                    InfrastructureFacade.Instance.Logger.Log(responseInfo.replyMessage, Microsoft.Practices.Prism.Logging.Category.Exception,
                        Microsoft.Practices.Prism.Logging.Priority.None);
                    return null;
            }
        }

        /// <summary>
        /// Produces a debit report for one portfolio. The request carries no market or dates, only
        /// the account number with its Specified flag set so that it is serialized.
        /// </summary>
        public DebitReportModel GetDebitReport(string clientId, long portfolioNumber)
        {
            var client = GetReportingServiceClient();
            var req = new DebitReportRequest
            {
                accountNumber = portfolioNumber,
                accountNumberSpecified = true,
                clientID = clientId,
                language = Constants.WebServiceLang,
                sessionID = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().SessionId
            };
            var responseInfo = client.getDebitReport(req);
            var replyCode = responseInfo.replyCode.ToLower();
            switch (replyCode)
            {
                case "0":
                    IClientService clientService = InfrastructureFacade.Instance.Container.Resolve<IClientService>();
                    var resultObject = new DebitReportModel
                    {
                        Client = clientService.GetClientInformation(clientId),
                        PortfolioNumber = portfolioNumber
                    };

                    // Each debit entry becomes one DebitTransactionModel, kept in reply order. A
                    // missing debitAmount becomes 0.
                    if (responseInfo.debitReportModel != null)
                    foreach (var transaction in responseInfo.debitReportModel)
                    {
                        resultObject.DebitTransactions.Add(new DebitTransactionModel()
                        {
                            DebitAge = transaction.debitAge,
                            DebitAmount = transaction.debitAmount.GetValueOrDefault(),
                            DueDate = transaction.dueDate,
                            TransactionDate = transaction.transactionDate
                        });
                    }

                    return resultObject;
                case "na":
                case "nl":
                    throw new WSSecurityException(responseInfo.replyMessage);
                default:
                    //ERROR!
                    InfrastructureFacade.Instance.Logger.Log(responseInfo.replyMessage, Microsoft.Practices.Prism.Logging.Category.Exception,
                        Microsoft.Practices.Prism.Logging.Priority.None);
                    return null;
            }
        }

        /// <summary>
        /// Unlike the other reports, the portfolio comes in as a string and is sent as
        /// accountNumber without a Specified flag. The header keeps the requested date range and
        /// order number.
        /// </summary>
        public OrderConfirmationSlipReportModel GetOrderConfirmationSlipReport(DateTime fromDate, DateTime toDate, int marketId,
                        string orderNumber, string clientId, string portfolioId)
        {
            var client = GetReportingServiceClient();

            var req = new OrderConfirmationSlipRequest
            {
                fromDate = fromDate.ToString(Constants.DateTimeFormat),
                toDate = toDate.ToString(Constants.DateTimeFormat),
                marketID = marketId,
                marketIDSpecified = true,
                orderNumber = orderNumber,
                clientID = clientId,
                accountNumber = portfolioId,
                language = Constants.WebServiceLang,
                sessionID = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().SessionId
            };

            // A synchronous call. Exceptions from the proxy propagate unchanged to the caller.
            var responseInfo = client.getOrderConfirmationSlipReport(req);
            var replyCode = responseInfo.replyCode.ToLower();
            switch (replyCode)
            {
                case "0":
                    // Resolved only for the success branch, as in the other reports.
                    IClientService clientService = InfrastructureFacade.Instance.Container.Resolve<IClientService>();
                    IMarketStructure marketStructure = InfrastructureFacade.Instance.Container.Resolve<IMarketStructure>();
                    ILookupsService lookupsService = InfrastructureFacade.Instance.Container.Resolve<ILookupsService>();

                    var resultObject = responseInfo.orderConfirmationSlipReportModel;
                    var objectToReturn = new OrderConfirmationSlipReportModel
                    {
                        Client = clientService.GetClientInformation(clientId),
                        FromDate = fromDate,
                        ToDate = toDate,
                        OrderNumber = orderNumber
                    };
                    // Each non-null slip becomes one OrderConfirmationSlipModel. ActiveOrderType
                    // and OrderStatus are null when their codes are empty, and otherwise are
                    // looked up with the slip's marketID as a string. The current-day,
                    // previous-day and till-date states are each copied into a new OrderState,
                    // with missing amount or fees read as 0. Both English and Arabic
                    // required-value texts are kept next to the numeric RequiredValue.
                    if (resultObject != null)
                    foreach (var orderslip in resultObject)
                    {
                        if (orderslip != null)
                            objectToReturn.OrderConfirmationSlips.Add(
                            new OrderConfirmationSlipModel
                            {
                                PortfolioNumber = orderslip.accountNumber,
                                ActiveOrderPrice = orderslip.activeOrderPrice.GetValueOrDefault(),
                                ActiveOrderQuantity = orderslip.activeOrderQuantity,
                                ActiveOrderType = string.IsNullOrEmpty(orderslip.activeOrderType)
                                    ? null
                                    : (OrderType)lookupsService.GetLookupItem<OrderType>(orderslip.activeOrderType,
                                        orderslip.marketID.ToString()),
                                CurrentDayState = new OrderState
                                {
                                    Amount = orderslip.currentDayState.amount.GetValueOrDefault(),
                                    Fees = orderslip.currentDayState.fees.GetValueOrDefault(),
                                    Quantity = orderslip.currentDayState.quantity
                                },
                                ExpiryDate = orderslip.expiryDate,
                                MarketAccountNumber = orderslip.marketAccountNumber,
                                MarketOrderNumber = orderslip.marketOrderNumber,
                                OrderNumber = orderslip.orderNumber,
                                OrderStatus = string.IsNullOrEmpty(orderslip.orderStatus)
                                    ? null
                                    : (OrderStatus)lookupsService.GetLookupItem<OrderStatus>(orderslip.orderStatus,
                                        orderslip.marketID.ToString()),
                                PreviousDayState = new OrderState
                                {
                                    Amount = orderslip.previousDayState.amount.GetValueOrDefault(),
                                    Fees = orderslip.previousDayState.fees.GetValueOrDefault(),
                                    Quantity = orderslip.previousDayState.quantity
                                },
                                RequiredValue = orderslip.requiredValue.GetValueOrDefault(),
                                EnglishRequiredValue = orderslip.englishRequiredValue,
                                ArabicRequiredValue = orderslip.arabicRequiredValue,
                                Symbol = string.IsNullOrEmpty(orderslip.productID)
                                    ? null
                                    : marketStructure.GetSymbol(orderslip.productID, orderslip.marketID),
                                TillDateState = new OrderState
                                {
                                    Amount = orderslip.tillDateState.amount.GetValueOrDefault(),
                                    Fees = orderslip.tillDateState.fees.GetValueOrDefault(),
                                    Quantity = orderslip.tillDateState.quantity
                                },
                                TransactionDate = orderslip.transactionDate
                            });
                    }

                    return objectToReturn;
                case "na":
                case "nl":
                    throw new WSSecurityException(responseInfo.replyMessage);
                // Logged at Priority.High before returning null.
                default:
                    //ERROR!
                    InfrastructureFacade.Instance.Logger.Log(responseInfo.replyMessage, Microsoft.Practices.Prism.Logging.Category.Exception,
                        Microsoft.Practices.Prism.Logging.Priority.High);
                    return null;
            }
        }

        /// <summary>
        /// Produces a trading summary for one symbol in one market and one portfolio. The symbol
        /// and market are sent together as a MarketProduct, with marketIDSpecified set so that the
        /// market id is serialized.
        /// </summary>
        public TradingSummaryReportModel GetTradingSummaryReport(DateTime fromDate, int marketId, string symbolId, string clientId,
                        long portfolioNumber)
        {
            var client = GetReportingServiceClient();

            var req = new TradingSummaryReportRequest
            {
                fromDate = fromDate.ToString(Constants.DateTimeFormat),
                marketProduct = new MarketProduct
                {
                    marketID = marketId,
                    marketIDSpecified = true,
                    productID = symbolId
                },
                accountNumber = portfolioNumber,
                accountNumberSpecified = true,
                clientID = clientId,
                language = Constants.WebServiceLang,
                sessionID = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().SessionId
            };

            // A synchronous call. The reply code decides between mapping, an exception and null.
            var responseInfo = client.getTradingSummaryReport(req);
            var replyCode = responseInfo.replyCode.ToLower();
            switch (replyCode)
            {
                case "0":
                    IClientService clientService = InfrastructureFacade.Instance.Container.Resolve<IClientService>();
                    IMarketStructure marketStructure = InfrastructureFacade.Instance.Container.Resolve<IMarketStructure>();
                    ILookupsService lookupsService = InfrastructureFacade.Instance.Container.Resolve<ILookupsService>();

                    // The header Symbol is always looked up from the requested symbolId and
                    // marketId, even when symbolId is empty. Per-row symbols, by contrast, are
                    // null when the row's productID is empty.
                    var resultObject = responseInfo.tradingSummaryReportModel;
                    var objectToReturn = new TradingSummaryReportModel
                    {
                        Client = clientService.GetClientInformation(clientId),
                        FromDate = fromDate,
                        PortfolioNumber = portfolioNumber,
                        Symbol = marketStructure.GetSymbol(symbolId, marketId)
                    };
                    // Null rows are skipped. Each remaining row maps buy, sell, fees and price
                    // with 0 for missing values, and resolves its order type through the lookups
                    // service using the row's marketID.
                    if (resultObject != null)
                    foreach (var tradeSummary in resultObject)
                    {
                        if (tradeSummary != null)
                            objectToReturn.TradingSummaryTransactions.Add(
                            new TradingSummaryTransactionModel
                            {
                                Buy = tradeSummary.buy.GetValueOrDefault(),
                                FeesAmount = tradeSummary.feesAmount.GetValueOrDefault(),
                                OrderNumber = tradeSummary.orderNumber,
                                OrderType =
                                    (OrderType)lookupsService.GetLookupItem<OrderType>(tradeSummary.orderType.ToString(),
                                        tradeSummary.marketID.ToString()),
                                Price = tradeSummary.price.GetValueOrDefault(),
                                Quantity = tradeSummary.quantity,
                                Sell = tradeSummary.sell.GetValueOrDefault(),
                                Symbol = string.IsNullOrEmpty(tradeSummary.productID)
                                        ? null
                                        : marketStructure.GetSymbol(tradeSummary.productID, tradeSummary.marketID),
                                TransactionDate = tradeSummary.transactionDate
                            });
                    }

                    return objectToReturn;
                case "na":
                case "nl":
                    throw new WSSecurityException(responseInfo.replyMessage);
                default:
                    //ERROR!
                    InfrastructureFacade.Instance.Logger.Log(responseInfo.replyMessage, Microsoft.Practices.Prism.Logging.Category.Exception,
                        Microsoft.Practices.Prism.Logging.Priority.None);
                    // An unrecognised reply code yields null after logging, as in the client
                    // statement report.
                    return null;
            }
        }

        /// <summary>
        /// Builds a new proxy on every call from the endpoint configuration named
        /// "reportsserviceHttpSoap11Endpoint". The address and binding therefore come from the
        /// application's configuration file, and every report call gets its own channel instead of
        /// sharing one.
        /// </summary>
        private static reportsservicePortTypeClient GetReportingServiceClient()
        {
            return new reportsservicePortTypeClient("reportsserviceHttpSoap11Endpoint");
        }

        /// <summary>
        /// Produces a statement of account for a client in one currency over a date range. The
        /// three booleans ask the service to group order transactions and to include holdings and
        /// transactions.
        /// </summary>
        public StatementOfAccountModel GetStatementOfAccountReport(string clientId, string currencyId, bool groupOrderTransactions, bool getPortfolioHoldings, bool getportfolioTransactions, DateTime fromDate, DateTime toDate)
        {
            var client = GetReportingServiceClient();
            var req = new StatementofAccountReportRequest
            {
                language = Constants.WebServiceLang,
                sessionID = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().SessionId,
                startDate = fromDate.ToString(Constants.DateTimeFormat),
                endDate = toDate.ToString(Constants.DateTimeFormat),
                clientId = clientId,
                currencyId = currencyId,
                getPortfolioHoldings = getPortfolioHoldings,
                getPortfolioTransactions = getportfolioTransactions,
                groupOrderTrans = groupOrderTransactions
            };

            // This request sets no Specified flags in its initializer. Instead, SetSpecifiedFields
            // is called after all fields are assigned and before the request is sent.
            ConnectorsHandlings.SetSpecifiedFields(req);
            var responseInfo = client.getStatementofAccountReport(req);
            var replyCode = responseInfo.replyCode.ToLower();
            switch (replyCode)
            {
                case "0":
                    // The client details come straight from the reply rather than from the client
                    // service. The Show flags echo the caller's requests, and the dates are stored
                    // as formatted strings instead of DateTime.
                    var resultObject = new StatementOfAccountModel
                    {
                        ClientShortName = responseInfo.clientShortName,
                        ClientFullName = responseInfo.clientFullName,
                        ClientId = responseInfo.clientId,
                        ClientMobile = responseInfo.mobile,
                        ClientPostOfficeBox = responseInfo.poBox,
                        ClientFax = responseInfo.fax,
                        BankAccountNumber = responseInfo.bankAccountNumber,
                        CurrencyName = responseInfo.currency,
                        ShowPortfolioHoldings = getPortfolioHoldings,
                        ShowPortfolioTransactions = getportfolioTransactions,
                        SettlementAccountFinancialTransactionList = new System.Collections.Generic.List<SettlementAccountFinancialTransactionModel>(),
                        FromDate = fromDate.ToString(Constants.DateTimeFormat),
                        ToDate = toDate.ToString(Constants.DateTimeFormat)
                    };
                    // Flattens the cash accounts into one list. Each detail row copies its
                    // parent's openBalance and cashAccountNo, so two accounts with 3 and 2 details
                    // give 5 rows, and the first 3 share the first account's opening balance. Null
                    // accounts are skipped.
                    if (responseInfo.financialModels != null && responseInfo.financialModels.Length > 0)
                    {
                        foreach (var financialModel in responseInfo.financialModels)
                        {
                            if (financialModel != null && financialModel.financialModelDetails != null)
                            {
                                foreach (var financialModelDetail in financialModel.financialModelDetails)
                                {
                                    // QuantityOfShares keeps null when the service sent no
                                    // quantity instead of turning it into 0. The money fields are
                                    // copied as they are, without the GetValueOrDefault defaults
                                    // used in the other reports.
                                    var settlement = new SettlementAccountFinancialTransactionModel
                                    {
                                        OpenBalance = financialModel.openBalance,
                                        SettelmentAccountNumber = financialModel.cashAccountNo,
                                        ReferenceNumber = financialModelDetail.referenceNo,
                                        TransactionType = financialModelDetail.transactionType,
                                        Date = financialModelDetail.transactionDate,
                                        Description = financialModelDetail.description,
                                        QuantityOfShares = financialModelDetail.qtyOfShares == null ? (long?) null : financialModelDetail.qtyOfShares,
                                        SharePrice = financialModelDetail.sharePrice,
                                        SharePriceWithCommission = financialModelDetail.sharePriceWcomm,
                                        Debit = financialModelDetail.debitAmount,
                                        Credit = financialModelDetail.creditAmount,
                                        Balance = financialModelDetail.balance
                                    };
                                    resultObject.SettlementAccountFinancialTransactionList.Add(settlement);
                                }
                            }
                        }
                    }

                    // The list is created here, so it exists even when no holdings are added. Each
                    // non-null holding is copied field for field, and SymbolId keeps the raw
                    // productId without a market-structure lookup.
                    resultObject.PortfolioHodling = new System.Collections.Generic.List<PortfolioHolding>();
                    if (responseInfo.holdingsModels != null)
                    foreach (var holdingModel in responseInfo.holdingsModels)
                    {
                        if (holdingModel != null)
                        {
                            var holding = new PortfolioHolding
                            {
                                SymbolId = holdingModel.productId,
                                CompanyName = holdingModel.companyName,
                                AvailableQuantity = holdingModel.availableQuantity,
                                AveragePrice = holdingModel.averagePrice,
                                TotalCost = holdingModel.totalCost,
                                GainLoss = holdingModel.gainOrLoss,
                                MarketValue= holdingModel.marketValue
                            };
                            resultObject.PortfolioHodling.Add(holding);
                        }
                    }

                    // Non-null transactions are copied in reply order. As with holdings, the
                    // product id is kept as a plain SymbolId string.
                    resultObject.PortfolioTransactions = new System.Collections.Generic.List<PortfolioTransaction>();
                    if (responseInfo.transactionsModels != null)
                    foreach (var transactionModel in responseInfo.transactionsModels)
                    {
                        if (transactionModel != null)
                        {
                            var transaction = new PortfolioTransaction
                            {
                                TransactionType = transactionModel.transactionType,
                                Date = transactionModel.transactionDate,
                                AccountNumber = transactionModel.accountNummber,
                                SymbolId = transactionModel.productId,
                                Quantity = transactionModel.quantity,
                                Price = transactionModel.price,
                                ReferenceNumber = transactionModel.referenceNo
                            };
                            resultObject.PortfolioTransactions.Add(transaction);
                        }
                    }

                    // Holdings and transactions are filled whatever the caller's include flags
                    // were. The flags only travel in the request and in the Show properties.
                    return resultObject;
                case "na":
                case "nl":
                    throw new WSSecurityException(responseInfo.replyMessage);
                default:
                    //ERROR!
                    InfrastructureFacade.Instance.Logger.Log(responseInfo.replyMessage, Microsoft.Practices.Prism.Logging.Category.Exception,
                        Microsoft.Practices.Prism.Logging.Priority.High);
                    // Logged at Priority.High before returning null.
                    return null;
            }
        }
        
        /// <summary>
        /// Produces one InvoicesModel per invoice in the reply. A null brokerId or productId is
        /// sent as an empty string, and orderType is sent as the request's orderSide.
        /// </summary>
        public List<InvoicesModel> GetInvoicesReport(DateTime fromDate, DateTime toDate, string clientId, string marketId, string brokerId, string productId,
                                                             string orderType, bool displayBrokers)
        {
            var client = GetReportingServiceClient();
            var req = new InvoiceReportRequest
            {
                language = Constants.WebServiceLang,
                sessionID = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().SessionId,
                startDate = fromDate.ToString(Constants.DateTimeFormat),
                endDate = toDate.ToString(Constants.DateTimeFormat),
                clientId = clientId,
                marketId = marketId,
                brokerId = brokerId ?? string.Empty,
                productId = productId ?? string.Empty,
                orderSide = orderType,
            };
            // As with the statement of account, SetSpecifiedFields runs once the initializer has
            // filled the fields and before the service call.
            ConnectorsHandlings.SetSpecifiedFields(req);
            // Numbers the invoices that are kept. InvoiceId starts at 0 and goes up only for
            // non-null invoices, so a reply of [A, null, B] gives A=0 and B=1.
            int count = 0;
            var responseInfo = client.getInvoiceReport(req);
            // The list is created before the reply code is checked. A failed reply still returns
            // null, not this empty list.
            var resultObject = new List<InvoicesModel>();
            switch (responseInfo.replyCode.ToLower())
            {
                case "0":
                    // Each non-null invoice copies its header fields from the reply. Both dates
                    // are the caller's range as formatted strings, not values from the service.
                    if (responseInfo.invoices != null)
                    foreach (Invoice invoice in responseInfo.invoices)
                    {
                        if (invoice != null)
                        {
                            InvoicesModel invoicesModel = new InvoicesModel()
                            {
                                InvoiceId = count++,
                                InvoiceTitle = invoice.invoiceTitle,
                                ClientId = invoice.clientID,
                                ClientName = invoice.clientName,
                                Pobox = invoice.poBox,
                                Telephone = invoice.telephone,
                                Fax = invoice.fax,
                                BankAccountNumber = invoice.bankAccountNumber,
                                TradingAccount = invoice.tradingAccount,
                                Nin = invoice.nin,
                                ProductId = invoice.productId,
                                Isin = invoice.ISIN,
                                CompanyName = invoice.companyName,
                                MarketName = invoice.marketName,
                                Commission = invoice.commission,
                                AveragePrice = invoice.averagePrice,
                                Net = invoice.net,
                                ExchangeRate = invoice.exchangeRate,
                                SpellNumber = invoice.spellNumber,
                                FromDate = fromDate.ToString(Constants.DateTimeFormat),
                                ToDate = toDate.ToString(Constants.DateTimeFormat),
                            };
                            // Every transaction carries its parent's InvoiceId so it can be
                            // matched back to the invoice after flattening. displayBrokers is
                            // copied onto every transaction unchanged.
                            invoicesModel.TransactionsModels = new List<TransactionsModel>();
                            foreach (TransactionModel transactionModel in invoice.transactionModels)
                            {
                                TransactionsModel transaction = new TransactionsModel()
                                {
                                    InvoiceId = invoicesModel.InvoiceId,
                                    Amount = transactionModel.amount,
                                    DisplayBroker = displayBrokers,
                                    BrokerName = transactionModel.brokerName,
                                    Date = transactionModel.date,
                                    OrderNumber = transactionModel.orderNumber,
                                    Price = transactionModel.price,
                                    Quantity = transactionModel.quantity,
                                };
                                invoicesModel.TransactionsModels.Add(transaction);
                            }

                            resultObject.Add(invoicesModel);
                        }
                    }

                    // Can be empty when the service replies "0" with no usable invoices.
                    return resultObject;
                // Session-security codes throw WSSecurityException, the same as in the other
                // reports.
                case "na":
                case "nl":
                    throw new WSSecurityException(responseInfo.replyMessage);
                // Any other reply code is logged at Priority.High and the caller receives null.
                default:
                    //ERROR!
                    InfrastructureFacade.Instance.Logger.Log(responseInfo.replyMessage, Microsoft.Practices.Prism.Logging.Category.Exception,
                        Microsoft.Practices.Prism.Logging.Priority.High);
                    return null;
            }
        }

    }
}

using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ReportingCommunicationModule;
using VeltaLor.FoxX.ReportingCommunicationModule.ReportingService;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.FoxX.ReportingServices;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using System.ComponentModel;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.FoxX.ClientServices;
using VeltaLor.FoxX.MarketStructureCom;
using VeltaLor.FoxX.MarketStructureModule;
using VeltaLor.FoxX.TradingCommunicationModule;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure.Logging;
using VeltaLor.ZenroLix.TradingLookupsModule.Services;
using Xunit;

namespace VeltaLor.Tests.Reports
{
    /// <summary>Plain stand-in of the reports service: answers are computed from the request.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ReportsServiceStandIn : reportsservicePortType
    {
        public string ReplyCode = "0";

        public getInvoiceReportResponse getInvoiceReport(getInvoiceReportRequest request)
        {
            var r = request.request;
            return new getInvoiceReportResponse
            {
                @return = new InvoiceReportResponse
                {
                    replyCode = ReplyCode,
                    replyMessage = "session " + r.sessionID + " closed",
                    invoices = new[]
                    {
                        new Invoice { clientID = r.clientId, marketName = r.marketId, productId = r.productId + "|" + r.brokerId + "|" + r.orderSide,
                            transactionModels = new[] { new TransactionModel { date = r.startDate, orderNumber = r.endDate, quantity = 5 } } },
                        null,
                        new Invoice { clientID = r.sessionID + "|" + r.language, transactionModels = new[] { new TransactionModel { brokerName = "B2" } } }
                    }
                }
            };
        }

        public getDebitReportResponse getDebitReport(getDebitReportRequest request) { throw new NotSupportedException(); }

        public getClientStatementReportResponse getClientStatementReport(getClientStatementReportRequest request)
        {
            var r = request.request;
            return new getClientStatementReportResponse
            {
                @return = new ClientStatementReportResponse
                {
                    replyCode = ReplyCode,
                    clientStatementReportModel = new ClientStatementModel
                    {
                        portoflioTransactionsModels = new[] { new PortfolioTransactionModel { comments = r.clientID + "/" + r.accountNumber + "/" + r.marketId + "/" + r.fromDate } },
                        statementPeriodTransactionsModels = new[] { null, new StatementPeriodTransactionModel { orderType = 1, orderTypeSpecified = true, marketID = r.marketId, marketIDSpecified = true, quantity = 3, quantitySpecified = true } }
                    }
                }
            };
        }

        public getOrderConfirmationSlipReportResponse getOrderConfirmationSlipReport(getOrderConfirmationSlipReportRequest request)
        {
            var r = request.request;
            return new getOrderConfirmationSlipReportResponse
            {
                @return = new OrderConfirmationSlipResponse
                {
                    replyCode = ReplyCode,
                    orderConfirmationSlipReportModel = new[]
                    {
                        new OrderConfirmationSlipModel { orderNumber = r.accountNumber + "/" + r.marketID + "/" + r.toDate, marketAccountNumber = r.clientID,
                            currentDayState = new OrderState { amount = 9m, amountSpecified = true }, previousDayState = new OrderState(), tillDateState = new OrderState() }
                    }
                }
            };
        }
        public getStatementofAccountReportResponse getStatementofAccountReport(getStatementofAccountReportRequest request)
        {
            var r = request.request;
            return new getStatementofAccountReportResponse
            {
                @return = new StatementofAccountReportResponse
                {
                    replyCode = ReplyCode,
                    clientId = r.clientId,
                    // A section comes back only when the request asks for it.
                    holdingsModels = r.getPortfolioHoldings ? new[] { new HoldingsModel { productId = "S1" } } : null,
                    transactionsModels = r.getPortfolioTransactions ? new[] { new AccountTransactionModel { referenceNo = r.startDate } } : null
                }
            };
        }

        public getTradingSummaryReportResponse getTradingSummaryReport(getTradingSummaryReportRequest request)
        {
            var r = request.request;
            return new getTradingSummaryReportResponse
            {
                @return = new TradingSummaryResponse
                {
                    replyCode = ReplyCode,
                    tradingSummaryReportModel = new[]
                    {
                        new TradingSummaryTransactionModel { orderNumber = r.clientID + "/" + r.accountNumber + "/" + r.fromDate, quantity = 7, quantitySpecified = true,
                            buy = 12.5m, buySpecified = true, orderType = 1, orderTypeSpecified = true, marketID = r.marketProduct.marketID, marketIDSpecified = true },
                        null
                    }
                }
            };
        }
    }

    /// <summary>Plain stand-in of the log-in state: a fixed session; a re-log-in request is counted.</summary>
    public class SessionStandIn : ILogInStateManagerService
    {
        public int ReLogIns;
        public string SessionId { get { return "S42"; } }
        public LogInSession LogOutAndReLogIn(string message = null) { ReLogIns++; return null; }

        public User CurrentUser { get { throw new NotSupportedException(); } }
        public LogInState LogInState { get { throw new NotSupportedException(); } }
        public byte[] SymmetricKey { get { throw new NotSupportedException(); } }
        public byte[] SymmetricIv { get { throw new NotSupportedException(); } }
        public string ClientId { get { throw new NotSupportedException(); } }
        public Action UserInfoAction { get; set; }
        public bool IsLoggedIn { get; set; }
        public bool SuspendOnlineState(User user) { throw new NotSupportedException(); }
        public void TerminateOnlineState() { throw new NotSupportedException(); }
        public void TerminateAllStates() { throw new NotSupportedException(); }
        public void LogOutAndExit() { throw new NotSupportedException(); }
        public void LogOut() { throw new NotSupportedException(); }
        public bool ChangePassword(SecureString password, SecureString newPassword, out string message) { throw new NotSupportedException(); }
        public OperationResult CheckLinkState() { throw new NotSupportedException(); }
        public LogInSession CreateLogInSession(string msg = null) { throw new NotSupportedException(); }
        public void ShowUserInfo() { throw new NotSupportedException(); }
        public void GetBroadCastMessages() { throw new NotSupportedException(); }
        public void ToggleConnectionState() { throw new NotSupportedException(); }
        public ConcurrentBag<FunctionCode> GetUserFunctionCodes() { throw new NotSupportedException(); }
        public bool IsAuthorized(Type type, bool suppressOnlineCheck = false) { throw new NotSupportedException(); }
        public FunctionCode GetFunctionCode(Type type) { throw new NotSupportedException(); }
        public FunctionCode GetFunctionCodeObject(string functionCode) { throw new NotSupportedException(); }
        public string GetFunctionCodeString(Type type) { throw new NotSupportedException(); }
        public bool HasFunction(string functionCode) { throw new NotSupportedException(); }
        public bool HasAction(string functionCode, string actionCode) { throw new NotSupportedException(); }
        public void AddApplicationScreeensMapings(string screenName, string functionCode) { throw new NotSupportedException(); }
        public bool IsOnline(Type viewModelType) { throw new NotSupportedException(); }
    }

    public class ReportingServiceTests : IDisposable
    {
        private const string Address = "http://127.0.0.1:8080/server/services/reportsservice.reportsserviceHttpSoap11Endpoint/";
        private readonly ReportsServiceStandIn _service = new ReportsServiceStandIn();
        private readonly ServiceHost _host;
        private readonly IReportingService _reporting;
        private readonly SessionStandIn _session = new SessionStandIn();

        public ReportingServiceTests()
        {
            _host = new ServiceHost(_service, new Uri(Address));
            _host.AddServiceEndpoint(typeof(reportsservicePortType), new BasicHttpBinding(), "");
            // Mono opens its help page on a transaction-flow binding whose listener leaves a completed ambient
            // transaction on this thread, which later breaks Transaction.Current (as read by SQLite connections).
            _host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            _host.Open();
            // The service makes a client from the App.config endpoint on every call. Mono's WCF config lookup reads the
            // types of each loaded assembly once: it throws the first time it meets one naming a WPF type and skips that
            // assembly afterwards, so the first calls in a run fail whichever test makes them. Let them fail here.
            for (var tries = 0; ; tries++)
            {
                try { new reportsservicePortTypeClient("reportsserviceHttpSoap11Endpoint").Abort(); break; }
                catch (System.Reflection.ReflectionTypeLoadException) when (tries < 50) { }
            }

            var container = new UnityContainer();
            container.RegisterInstance(new LocalizationService());
            container.RegisterInstance<ILogInStateManagerService>(_session);
            var lookups = new TradingLookupsService(null, null);
            lookups.AddLookup<OrderType>(new BindingList<BaseLookup> { new OrderType { ID = "1", EnglishFullName = "Limit" } }, "2");
            container.RegisterInstance<ILookupsService>(lookups);
            container.RegisterInstance<ILoggerFacade>(new Log4NetLogger());
            InfrastructureFacade.Instance.Container = container;
            new MarketStructureCom(container).Initialize();
            new MarketStructureModule(container).Initialize();
            container.RegisterInstance<VeltaLor.FoxX.FeedInfrastructure.Services.IStreamingServersManager>(new VeltaLor.Tests.Trading.ConverterRegistry());
            new TradingCommunicationModule(container).Initialize();
            new ClientServicesModule().Initialize();
            new ReportingCommunicationModule().Initialize();
            new ReportingServicesModule().Initialize();
            _reporting = container.Resolve<IReportingService>();
        }

        public void Dispose()
        {
            _host.Close();
        }

        [Fact]
        public void InvoicesAreMappedFromTheReportsService()
        {
            var invoices = _reporting.GetInvoicesReport(new DateTime(2024, 1, 2), new DateTime(2024, 1, 9), "C1", "2", null, "SYM", "B", true);

            // The null invoice is skipped and the ids count the kept ones; each transaction carries its invoice's id.
            Assert.Equal(new[] { 0, 1 }, invoices.Select(i => i.InvoiceId));
            Assert.Equal("C1", invoices[0].ClientId);
            Assert.Equal("2", invoices[0].MarketName);
            Assert.Equal("SYM||B", invoices[0].ProductId);
            Assert.Equal("S42|ENG", invoices[1].ClientId);
            var transaction = invoices[0].TransactionsModels.Single();
            Assert.Equal(invoices[0].FromDate, transaction.Date);
            Assert.Equal(invoices[0].ToDate, transaction.OrderNumber);
            Assert.Equal(5, transaction.Quantity);
            Assert.True(transaction.DisplayBroker);
            Assert.Equal(1, invoices[1].TransactionsModels.Single().InvoiceId);
        }
    
        [Fact]
        public void TradingSummaryRowsAreMappedFromTheReportsService()
        {
            var report = _reporting.GetTradingSummaryReport(new DateTime(2024, 1, 2), 2, "", "C1", 77);

            var row = report.TradingSummaryTransactions.Single();
            Assert.Equal("C1/77/" + report.FromDate.ToString(VeltaLor.Infrastructure.Constants.Constants.DateTimeFormat), row.OrderNumber);
            Assert.Equal(7, row.Quantity);
            Assert.Equal(12.5m, row.Buy);
            Assert.Equal(0m, row.Sell);
            Assert.Equal("Limit", row.OrderType.EnglishFullName);
            Assert.Null(row.Symbol);
            Assert.Equal(77, report.PortfolioNumber);
        }

        [Fact]
        public void ClientStatementSectionsAreMappedFromTheReportsService()
        {
            var report = _reporting.GetClientStatementReport(new DateTime(2024, 1, 2), "C1", 77, "818", 2);

            Assert.Equal("C1/77/2/" + report.FromDate.ToString(VeltaLor.Infrastructure.Constants.Constants.DateTimeFormat), report.PortfolioTransactions.Single().Comments);
            // The null row is skipped; the order type is looked up for the row's market.
            var period = report.StatementPeriodTransactions.Single();
            Assert.Equal("Limit", period.OrderType.EnglishFullName);
            Assert.Equal(3, period.Quantity);
            Assert.Empty(report.PortfolioHoldingDetails);
        }

        [Fact]
        public void OrderConfirmationSlipsAreMappedFromTheReportsService()
        {
            var report = _reporting.GetOrderConfirmationSlipReport(new DateTime(2024, 1, 2), new DateTime(2024, 1, 9), 2, "", "C1", "P5");

            var slip = report.OrderConfirmationSlips.Single();
            Assert.Equal("P5/2/" + report.ToDate.ToString(VeltaLor.Infrastructure.Constants.Constants.DateTimeFormat), slip.OrderNumber);
            Assert.Equal("C1", slip.MarketAccountNumber);
            Assert.Equal(9m, slip.CurrentDayState.Amount);
            Assert.Equal(0m, slip.TillDateState.Fees);
            Assert.Null(slip.OrderStatus);
        }

        [Fact]
        public void AStatementOfAccountAskedWithoutHoldingsGivesItsTransactionsAndNoHoldings()
        {
            var report = _reporting.GetStatementOfAccountReport("C1", "682", false, false, true, new DateTime(2024, 1, 2), new DateTime(2024, 1, 9));

            Assert.Equal("C1", report.ClientId);
            Assert.Empty(report.PortfolioHodling);
            Assert.Equal(report.FromDate, report.PortfolioTransactions.Single().ReferenceNumber);
        }

        [Fact]
        public void AClosedSessionAsksForANewLogInAndGivesNoReport()
        {
            _service.ReplyCode = "NA";
            Assert.Null(_reporting.GetInvoicesReport(DateTime.Today, DateTime.Today, "C1", "2", null, null, "B", false));
            Assert.Equal(1, _session.ReLogIns);
        }

        [Fact]
        public void AnotherReplyCodeGivesNoReportWithoutALogIn()
        {
            _service.ReplyCode = "17";
            Assert.Null(_reporting.GetTradingSummaryReport(DateTime.Today, 2, "", "C1", 77));
            Assert.Equal(0, _session.ReLogIns);
        }
    }
}

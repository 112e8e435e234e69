using System;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientServicesInfrastructure.Models;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference;
using VeltaLor.FoxX.TradingCommunicationModule.PortfolioService;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;
using Xunit;
using Client = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client;
using Portfolio = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio;

namespace VeltaLor.Tests.Trading
{
    /// <summary>Plain stand-in of the portfolio service: a balance worked out from the asked account number.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class PortfolioServiceStandIn : portfolioservicePortType
    {
        public string ReplyCode = "0";

        public getPortfolioBalanceResponse getPortfolioBalance(getPortfolioBalanceRequest request)
        {
            var account = request.request.accountNumber;
            var cash = new CashAccountDetails { cashAccountNumber = request.request.clientID + "-" + account, clearBalance = account * 10, latinName = "Cash" };
            var response = new PortfolioBalanceResponse
            {
                replyCode = ReplyCode,
                replyMessage = "reply " + ReplyCode,
                portfolioBalance = new FoxX.TradingCommunicationModule.PortfolioService.PortfolioBalance { purchasePower = account * 100, linkStatus = "Live" },
                cashAccountsDetails = new[] { cash }
            };
            ConnectorsHandlings.SetSpecifiedFields(response.portfolioBalance);
            ConnectorsHandlings.SetSpecifiedFields(cash);
            return new getPortfolioBalanceResponse { @return = response };
        }

        public getSharesResponse getShares(getSharesRequest request) => throw new NotSupportedException();
        public getPositionResponse getPosition(getPositionRequest request) => throw new NotSupportedException();
        public getPortfoliosProductsResponse getPortfoliosProducts(getPortfoliosProductsRequest request) => throw new NotSupportedException();
        public lequidateResponse lequidate(lequidateRequest request) => throw new NotSupportedException();
        public getClientPorfolioPositioningResponse getClientPorfolioPositioning(getClientPorfolioPositioningRequest request) => throw new NotSupportedException();
    }

    /// <summary>Plain stand-in of the client service: a core account's balance, live unless the account is "D".</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ClientServiceStandIn : clientservicePortType
    {
        public string ReplyCode = "0";

        public getAccountBalanceResponse getAccountBalance(getAccountBalanceRequest request)
        {
            var model = new AccountBalanceModel { accountBalance = 500m, accountLimit = 250m, linkStatus = request.request.accountID == "D" ? "Dead" : "LIVE" };
            return new getAccountBalanceResponse { @return = new AccountBalanceResponse { replyCode = ReplyCode, replyMessage = "reply " + ReplyCode, accountbalanceModed = model } };
        }

        public getRegionsResponse getRegions(getRegionsRequest request) => throw new NotSupportedException();
        public searchClientsResponse searchClients(searchClientsRequest request) => throw new NotSupportedException();
        public getclientDocumetResponse getclientDocumet(getclientDocumetRequest request) => throw new NotSupportedException();
        public transferTransactionResponse transferTransaction(transferTransactionRequest1 request) => throw new NotSupportedException();
        public getFeedbackTemplatesResponse getFeedbackTemplates(getFeedbackTemplatesRequest request) => throw new NotSupportedException();
        public getClientInformationResponse getClientInformation(getClientInformationRequest request) => throw new NotSupportedException();
        public updateClientInformationResponse updateClientInformation(updateClientInformationRequest1 request) => throw new NotSupportedException();
        public getCountriesResponse getCountries(getCountriesRequest request) => throw new NotSupportedException();
        public getClientsDetailsResponse getClientsDetails(getClientsDetailsRequest request) => throw new NotSupportedException();
        public getLinkedCachAccountResponse getLinkedCachAccount(getLinkedCachAccountRequest request) => throw new NotSupportedException();
        public submitFeedBackResponse submitFeedBack(submitFeedBackRequest1 request) => throw new NotSupportedException();
        public getClientIDsResponse getClientIDs(getClientIDsRequest request) => throw new NotSupportedException();
        public getCitiesResponse getCities(getCitiesRequest request) => throw new NotSupportedException();
        public addClientDocumetResponse addClientDocumet(addClientDocumetRequest request) => throw new NotSupportedException();
    }

    public class PortfolioAndClientTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();
        private readonly PortfolioServiceStandIn _portfolios = new PortfolioServiceStandIn();
        private readonly ClientServiceStandIn _clients = new ClientServiceStandIn();

        public PortfolioAndClientTests()
        {
            var connector = _bed.Container.Resolve<IPortfolioServiceConnector>();
            _bed.Host<portfolioservicePortType, portfolioservicePortTypeClient>(_portfolios, "portfolioserviceHttpSoap11Endpoint", connector, "_portofolioServiceClient");
            _bed.Host<clientservicePortType, clientservicePortTypeClient>(_clients, "clientserviceHttpSoap11Endpoint", connector, "_clientServiceClient");
        }

        public void Dispose()
        {
            _bed.Dispose();
        }

        [Fact]
        public void APortfoliosBalanceAndCashAccountsAreReadAndAnyReplyButZeroGivesNone()
        {
            string message;
            var trading = _bed.Container.Resolve<ITradingService>();
            var portfolio = trading.getPortfolioBalance(new Client { ID = "C1" }, new Portfolio(_bed.Container) { ID = "7" }, out message);

            Assert.Equal(700m, portfolio.PortfolioBalance.PurchasePower);
            Assert.Equal("Live", portfolio.PortfolioBalance.LinkStatus);
            var cash = portfolio.CashAccountDetails.Single();
            Assert.Equal("C1-7", cash.CashAccountNumber);
            Assert.Equal(70m, cash.ClearBalance);

            _portfolios.ReplyCode = "-1";
            Assert.Null(trading.getPortfolioBalance(new Client { ID = "C1" }, portfolio, out message));
        }

        [Fact]
        public void ALiveCoreAccountsBalanceAddsItsLimitAndADeadOneHasNone()
        {
            var clients = _bed.Container.Resolve<IClientService>();

            var live = clients.GetAccountBalance("682", "A1");
            Assert.Equal(LinkSatus.Live, live.Sataus);
            Assert.Equal(750m, live.Balance);

            var dead = clients.GetAccountBalance("682", "D");
            Assert.Equal(LinkSatus.Dead, dead.Sataus);
            Assert.Equal(0m, dead.Balance);
        }

        [Fact]
        public void AClosedSessionOnAClientOrPortfolioCallLogsOutAndInAgain()
        {
            _clients.ReplyCode = "NA";
            Assert.Null(_bed.Container.Resolve<IClientService>().GetAccountBalance("682", "A1"));
            Assert.Equal(new[] { "reply NA" }, _bed.LogIn.ReLogIns);

            _portfolios.ReplyCode = "NL";
            string message;
            Assert.Null(_bed.Container.Resolve<ITradingService>().getPortfolioBalance(new Client { ID = "C1" }, new Portfolio(_bed.Container) { ID = "7" }, out message));
            Assert.Equal(new[] { "reply NA", "reply NL" }, _bed.LogIn.ReLogIns);
        }
    }
}

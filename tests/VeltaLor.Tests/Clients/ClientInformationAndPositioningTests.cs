using System;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference;
using VeltaLor.FoxX.TradingCommunicationModule.PortfolioService;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.Infrastructure.ConnectionState.Events;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.Tests.Trading;
using Xunit;
using Client = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client;
using Portfolio = VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio;

namespace VeltaLor.Tests.Clients
{
    /// <summary>The portfolio service stand-in, also answering the portfolio positioning of the asked account, its cash raised by what was transferred to it.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class PositioningStandIn : PortfolioServiceStandIn, portfolioservicePortType
    {
        public decimal Transferred;

        getClientPorfolioPositioningResponse portfolioservicePortType.getClientPorfolioPositioning(getClientPorfolioPositioningRequest request)
        {
            var account = request.request.accountNumber;
            var holding = new FoxX.TradingCommunicationModule.PortfolioService.PortfolioHoldingDetail { productID = "SYM", marketID = 3, averageCost = account, outstandingBuyUnit = 5, custodianHoldingDetails = new[] { new CustodianHoldingDetail() } };
            var details = new PortfolioDetailsModel
            {
                accountNumber = account,
                portfolioBalance = new FoxX.TradingCommunicationModule.PortfolioService.PortfolioBalance { purchasePower = account * 100 },
                cashAccountsDetails = new[] { new CashAccountDetails { cashAccountNumber = request.request.clientID + "-" + account, clearBalance = account * 10 + Transferred } },
                portfolioHoldingDetails = new[] { holding }
            };
            ConnectorsHandlings.SetSpecifiedFields(holding);
            ConnectorsHandlings.SetSpecifiedFields(details);
            ConnectorsHandlings.SetSpecifiedFields(details.portfolioBalance);
            ConnectorsHandlings.SetSpecifiedFields(details.cashAccountsDetails[0]);
            return new getClientPorfolioPositioningResponse { @return = new PortfolioPositioningResponse { replyCode = "0", portfolioDetails = details } };
        }
    }

    /// <summary>The client service stand-in, also answering client details, documents and contact updates from the request.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ClientInformationStandIn : ClientServiceStandIn, clientservicePortType
    {
        getClientsDetailsResponse clientservicePortType.getClientsDetails(getClientsDetailsRequest request)
        {
            var found = request.request.clientIDs.Where(id => id != "NONE").Select(id => new FoxX.TradingCommunicationModule.ClientServiceReference.Client
            {
                clientID = id,
                englishName = "Client " + id,
                portfolios = new[] { new PortfolioModel { accountNumber = 7, accountEnglishNarrative = id + " main", marketAccounts = new[] { new MarketAccountDetailsModel { marketAccountNumber = id + "-M", custodians = new[] { new CustodianModel { custodianID = "K1" } } } } } }
            }).ToArray();
            foreach (var client in found) ConnectorsHandlings.SetSpecifiedFields(client.portfolios[0]);
            return new getClientsDetailsResponse { @return = new ClientDetailsResponse { replyCode = "0", clientsDetails = found } };
        }

        getclientDocumetResponse clientservicePortType.getclientDocumet(getclientDocumetRequest request)
        {
            var query = request.request;
            var document = Convert.ToBase64String(Encoding.UTF8.GetBytes(query.clientID + "/" + query.documentID + "/" + query.documentSerial));
            return new getclientDocumetResponse { @return = new ClientDocumentResponse { replyCode = "0", documet = document, fileType = "pdf" } };
        }

        addClientDocumetResponse clientservicePortType.addClientDocumet(addClientDocumetRequest request)
        {
            var doc = request.request;
            return new addClientDocumetResponse { @return = new FoxX.TradingCommunicationModule.ClientServiceReference.BaseResponse { replyCode = "0", replyMessage = "saved " + doc.clientID + "/" + doc.documentId + "/" + doc.expiryNotifyPeriod } };
        }

        updateClientInformationResponse clientservicePortType.updateClientInformation(updateClientInformationRequest1 request)
        {
            var update = request.request.updateClientInformationModel;
            return new updateClientInformationResponse { @return = new FoxX.TradingCommunicationModule.ClientServiceReference.BaseResponse { replyCode = "0", replyMessage = "updated " + update.email + "/" + update.mobile + "/" + update.poBox } };
        }
    }

    public class ClientInformationAndPositioningTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();
        private readonly PositioningStandIn _positioning = new PositioningStandIn();

        public ClientInformationAndPositioningTests()
        {
            var connector = _bed.Container.Resolve<IPortfolioServiceConnector>();
            _bed.Host<portfolioservicePortType, portfolioservicePortTypeClient>(_positioning, "portfolioserviceHttpSoap11Endpoint", connector, "_portofolioServiceClient");
            _bed.Host<clientservicePortType, clientservicePortTypeClient>(new ClientInformationStandIn(), "clientserviceHttpSoap11Endpoint", connector, "_clientServiceClient");
        }

        public void Dispose()
        {
            _bed.Dispose();
        }

        [Fact]
        public void ThePortfolioPositioningReadsTheBalanceCashAndHoldingsAndReplacesTheClientsPortfolio()
        {
            var client = new Client { ID = "C1" };
            client.Portfolios.Add(new Portfolio(_bed.Container) { ID = "7" });
            var trading = _bed.Container.Resolve<ITradingService>();
            var positioning = trading.UpdatePortfolioData(client, client.Portfolios[0], true);

            Assert.Equal(700m, positioning.PortfolioBalance.PurchasePower);
            Assert.Equal("C1-7", positioning.CashAccountDetails.Single().CashAccountNumber);
            Assert.Equal(7m, positioning.PortfolioHoldingDetails.Single().AverageCost);
            Assert.Same(positioning, client.Portfolios.Single());

            // A refresh after a transfer shows the new cash.
            _positioning.Transferred = 2500;
            Assert.Equal(2570m, trading.UpdatePortfolioData(client, positioning, true).CashAccountDetails.Single().ClearBalance);
        }

        [Fact]
        public void AnOnlineClientsDataIsRefreshedFromItsDetailsAndAnUnknownClientGivesNone()
        {
            var trading = _bed.Container.Resolve<ITradingService>();
            Assert.Null(trading.UpdateClientData(new Client { ID = "C1" }, true));

            _bed.Container.Resolve<IEventAggregator>().GetEvent<ConnectionStateChangedEvent>().Publish(new ConnectionState { IsOnline = true });
            var client = trading.UpdateClientData(new Client { ID = "C1" }, true);

            Assert.Equal("Client C1", client.EnglishFullName);
            Assert.Equal("C1 main", client.Portfolios.Single(p => p.ID == "7").EnglishFullName);
            Assert.Null(trading.UpdateClientData(new Client { ID = "NONE" }, true));
        }

        [Fact]
        public void AClientsDocumentIsReadBySerialAndSavedWithItsDetails()
        {
            var clients = _bed.Container.Resolve<IClientService>();
            var document = clients.GetClientDocumet("C1", "D1", "2");
            Assert.Equal("C1/D1/2", Encoding.UTF8.GetString(Convert.FromBase64String(document.Document)));
            Assert.Equal("pdf", document.FileType);

            string message;
            OperationResult result;
            clients.SaveClientDocument("C1", "D1", "2", "passport", "AAAA", "pdf", "2030-01-01", 30, true, out message, out result);
            Assert.Equal("saved C1/D1/30", message);
            Assert.Equal(OperationResult.Succeeded, result);
        }

        [Fact]
        public void TheClientsContactDetailsAreSentForUpdate()
        {
            string message;
            OperationResult result;
            _bed.Container.Resolve<IClientService>().UpdateClientInformation("a@b.c", "0500", "PO9", "123", false, true, out message, out result);

            Assert.Equal("updated a@b.c/0500/PO9", message);
            Assert.Equal(OperationResult.Succeeded, result);
        }
    }
}

using System;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.TradingCommunicationModule.ClientServiceReference;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Tests.Trading;
using Xunit;

namespace VeltaLor.Tests.Clients
{
    /// <summary>The client service stand-in, also answering clients found by the asked name, three cash accounts over two core accounts, and transfers up to 1000.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ClientSearchServiceStandIn : ClientServiceStandIn, clientservicePortType
    {
        searchClientsResponse clientservicePortType.searchClients(searchClientsRequest request)
        {
            var name = request.request.clientSearchRequestModel.clientName;
            return new searchClientsResponse { @return = new ClientSearchResponse { replyCode = "0", clientSearchModels = new[] { new ClientSearchModel { clientID = "ID-" + name, latinName = name, arabicName = name } } } };
        }

        getLinkedCachAccountResponse clientservicePortType.getLinkedCachAccount(getLinkedCachAccountRequest request)
        {
            var client = request.request.clientID;
            Func<string, string, CoreCashAccountModel> row = (core, cash) => new CoreCashAccountModel { coreAccount = core, coreLatinName = "Core " + core, cashAccount = client + cash, priority = "1" };
            return new getLinkedCachAccountResponse { @return = new CoreCashAccountResponse { replyCode = "0", cashAccountModel = new[] { row("K1", "-A"), row("K2", "-C"), row("K1", "-B") } } };
        }

        transferTransactionResponse clientservicePortType.transferTransaction(transferTransactionRequest1 request)
        {
            var transfer = request.request;
            var message = transfer.clientID + ": " + transfer.firstAccount + " -> " + transfer.secondAccount + " " + transfer.transferAmount + " " + transfer.latinNarrative;
            return new transferTransactionResponse { @return = new BaseResponse { replyCode = transfer.transferAmount <= 1000m ? "00" : "51", replyMessage = message } };
        }
    }

    public class ClientSearchAndBankTransferTests : IDisposable
    {
        private readonly TradingTestBed _bed = new TradingTestBed();

        public ClientSearchAndBankTransferTests()
        {
            _bed.Host<clientservicePortType, clientservicePortTypeClient>(new ClientSearchServiceStandIn(), "clientserviceHttpSoap11Endpoint",
                _bed.Container.Resolve<IPortfolioServiceConnector>(), "_clientServiceClient");
        }

        public void Dispose()
        {
            _bed.Dispose();
        }

        [Fact]
        public void AClientIsFoundByNameAsClientSearchAsksForIt()
        {
            var found = _bed.Container.Resolve<IClientService>().FindClients(null, "Salem", null, null, null, null, null, null, null, null, null, null, null, null, null);

            var client = Assert.Single(found);
            Assert.Equal("ID-Salem", client.ID);
            Assert.Equal("Salem", client.EnglishFullName);
        }

        [Fact]
        public void TheBankTransfersLinkedCashAccountsAreGroupedUnderTheirCoreAccounts()
        {
            var linked = _bed.Container.Resolve<IClientService>().GetLinkedCachAccount("C9");

            Assert.Equal(new[] { "K1", "K2" }, linked.Select(l => l.CoreBankAccount.ID));
            Assert.Equal(new[] { "C9-A", "C9-B" }, linked[0].CashAccountList.Select(c => c.ID));
            Assert.Equal(new[] { "C9-C" }, linked[1].CashAccountList.Select(c => c.ID));
            Assert.Equal("Core K1", linked[0].CoreBankAccount.EnglishFullName);
        }

        [Fact]
        public void ATransferFromACoreAccountToALinkedCashAccountSucceedsOnlyOnReplyDoubleZero()
        {
            var clients = _bed.Container.Resolve<IClientService>();
            string message;

            Assert.Equal(OperationResult.Success, clients.TransferTransaction("C9", "K1", "C9-A", 250m, "rent", "ar", out message));
            Assert.Equal("C9: K1 -> C9-A 250 rent", message);

            Assert.Equal(OperationResult.Error, clients.TransferTransaction("C9", "K1", "C9-A", 5000m, "rent", "ar", out message));
        }
    }
}

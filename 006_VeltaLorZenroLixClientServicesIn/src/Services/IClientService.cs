using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;
using System.Collections.Generic;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.CoreBankTransfere;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.ClientServicesInfrastructure.Services
{
    public interface IClientService
    {
        ClientInformationModel GetClientInformation(string clientID);

        OperationResult UpdateClientInformation(string email, string mobile, string poBox, string token, bool updateChannelIsChecked, bool updateContactInfoChecked, out string replymessage, out OperationResult result);

        OperationResult SaveClientDocument(string clientID, string docID, string docSerial, string docDescryption, string docFile, string docFileType, string docExpiryDate, int docExpiryNotifyPeriod, bool editable, out string message, out OperationResult result);

        ClientDocumnetModel GetClientDocumet(string clientID, string docID, string docSerial);

        List<Client> FindClients(string cashAccountNumber, string clientName, string marketAccountNumber, string iDNumber, IDType iDType, string address, string clientID, string email, string mobile, string phone, string postOfficeBox, string postalCode, ClientStatus status, City city, string investorId);

        List<CoreBankTransferModel> GetLinkedCachAccount(string clientId);

        BalanceModel GetAccountBalance(string currencyid, string coreAccountId);

        OperationResult TransferTransaction(string clientId, string coreAccountId, string cashAccountId, decimal transactionAmount, string latinNarrative, string arabicNarrative, out string message);
    }
}

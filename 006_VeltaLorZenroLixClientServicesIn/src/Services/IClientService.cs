using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.ClientServicesInfrastructure.Services
{
    public interface IClientService
    {
        ClientInformationModel GetClientInformation(string clientID);

        OperationResult UpdateClientInformation(string email, string mobile, string poBox, string token, bool updateChannelIsChecked, bool updateContactInfoChecked, out string replymessage, out OperationResult result);

        OperationResult SaveClientDocument(string clientID, string docID, string docSerial, string docDescryption, string docFile, string docFileType, string docExpiryDate, int docExpiryNotifyPeriod, bool editable, out string message, out OperationResult result);

        ClientDocumnetModel GetClientDocumet(string clientID, string docID, string docSerial);
    }
}

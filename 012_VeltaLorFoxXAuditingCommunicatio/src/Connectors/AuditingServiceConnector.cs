/*
 * Sends search-activity audit records to the user profile SOAP service through one cached client
 * that is rebuilt after it faults. LogSearchCriteria gets the client through ClientAudit, so the
 * faulted-state check runs before each audit call.
 */
using VeltaLor.FoxX.AuditingInfrastrucure.Services;
using VeltaLor.FoxX.AuditingCommunication.userprofileservice;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.FoxX.AuditingCommunication.Connectors
{
    public class AuditingServiceConnector : IAuditingServiceConnector
    {
        #region Properties

        private userprofileservicePortTypeClient _clientAudit = null;
        public userprofileservicePortTypeClient ClientAudit
        {
            get
            {
                // A faulted WCF channel can't be reused, so it is aborted rather than closed,
                // since Close throws on a faulted channel. It is then cleared so a new client is
                // built below.
                if (_clientAudit != null && _clientAudit.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    _clientAudit.Abort();
                    _clientAudit = null;
                }
                // The client is created on first use and kept across calls until it faults.
                return _clientAudit ?? (_clientAudit = new userprofileservicePortTypeClient("userAuditingserviceHttpSoap11Endpoint"));
            }
        }

        #endregion

        #region IAuditingServiceConnector Members

        public void LogSearchCriteria(string api, string searchCriteria, string functionCode)
        {
            // A record is sent only when AuditSearchMode is on. The service's response is ignored.
            if (ClientAudit != null && Constants.AuditSearchMode)
                ClientAudit.addClientActivityLog(new ActivityLogRequest()
                {
                    language = Constants.WebServiceLang,
                    sessionID = Constants.SESSION_FOR_DEMO,
                    api = api,
                    apiParameter1 = searchCriteria,
                    activityIndicator = "M",
                    businessFunctionName = functionCode,
                    operationIndicator = "S"
                });
        }

        #endregion
    }
}

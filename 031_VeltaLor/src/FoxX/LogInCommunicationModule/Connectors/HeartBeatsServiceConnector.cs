/*
 * Sends keep-alive beats for a user session to the integration SOAP service. SendABeat calls
 * updateLastActivity through a client property that recreates the client when it is absent or
 * faulted. Call failures are logged to a dedicated log file and reported as Failure, and an "nl"
 * or "na" reply becomes a WSSecurityException.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LogInCommunicationModule.HeartBeatsServiceReference;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.LogInCommunicationModule.Connectors
{
    public class HeartBeatsServiceConnector : IHeartBeatsServiceConnector
    {

        /// <summary>
        /// File name passed to the logger with every entry this connector writes.
        /// </summary>
        private const string LogFileNAme = "HeartBeatLog.log";
        private readonly IUnityContainer _unityContainer;
        private integrationservicePortTypeClient _integrationClient;

        public HeartBeatsServiceConnector(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
        }
        /// <summary>
        /// Builds the client on first use and replaces it once it is Faulted, aborting the old one
        /// first, since a faulted channel rejects further calls.
        /// </summary>
        public integrationservicePortTypeClient IntegrationClient
        {
            get
            {
                if (_integrationClient == null || _integrationClient.State == CommunicationState.Faulted)
                {
                    if (_integrationClient != null) _integrationClient.Abort();
                    _integrationClient = new integrationservicePortTypeClient("integrationserviceHttpSoap11Endpoint");
                }
                return _integrationClient;
            }
        }

        /// <summary>
        /// Any reply other than "nl" or "na" in any letter case gives Success with an empty
        /// message. Exceptions from the call give Failure with "No Response" and are logged with
        /// the session id instead of rethrown.
        /// </summary>
        public OperationResult SendABeat(string sessionId, string lang, out string message)
        {
            string resultValue;
            try
            {
                resultValue = IntegrationClient.updateLastActivity(new BaseRequest
                {
                    sessionID = sessionId,
                    language = lang
                });
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Problem In Sending Heart Beat, session Id : " + sessionId + ex, Category.Debug, Priority.High, LogFileNAme);
                message = "No Response";
                return OperationResult.Failure;
            }

            // These codes mean the server does not accept the session; the event is logged with
            // the session id, then the exception is thrown to the caller.
            if (resultValue.ToLower() == "nl" || resultValue.ToLower() == "na")
            {
                InfrastructureFacade.Instance.Logger.Log(
                    "Throwing security exception from hearbeat connector : " + sessionId,
                    Category.Debug, Priority.High, LogFileNAme);
                throw new WSSecurityException("User is not loged in");
            }
            else
            {
                message = "";
                return OperationResult.Success;
            }
        }
    }
}

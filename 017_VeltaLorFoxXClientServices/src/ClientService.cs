/*
 * Wraps a portfolio connector so that client searches, client and document reads and writes, cash
 * transfers, feedback and balance queries reach callers without throwing. Each method passes its
 * arguments to the connector unchanged and returns its reply. A WSSecurityException starts a
 * log-out and re-login with the exception text. Any other exception goes to the shared
 * infrastructure handler. After either catch, methods returning objects give null and methods
 * returning OperationResult give InternalError, so callers must test for those values rather than
 * catch errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ClientServicesInfrastructure.Models;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.CoreBankTransfere;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;


namespace VeltaLor.FoxX.ClientServices
{
    /// <summary>
    /// Holds no state beyond the two injected services. ClientServicesModule registers it with a
    /// container-controlled lifetime, so one instance serves every resolve.
    /// </summary>
    internal class ClientService : IClientService
    {
        private readonly IPortfolioServiceConnector _portfolioServiceConnector;
        private readonly ILogInStateManagerService _logInStateManagerService;
        public ClientService(IPortfolioServiceConnector portfolioServiceConnector, ILogInStateManagerService logInStateManagerService)
        {
            _portfolioServiceConnector = portfolioServiceConnector;
            _logInStateManagerService = logInStateManagerService;

        }
        /// <summary>
        /// All fifteen criteria go to the connector as given, so any handling of empty or unset
        /// criteria happens there. A null return means the call failed, which is distinct from an
        /// empty result list.
        /// </summary>
        public List<Client> FindClients(string cashAccountNumber, string clientName, string marketAccountNumber, string iDNumber, IDType iDType, string address, string clientID, string email, string mobile, string phone, string postOfficeBox, string postalCode, ClientStatus status, City city, string investorId)
        {
            try
            {
                return _portfolioServiceConnector.FindClients(cashAccountNumber, clientName, marketAccountNumber, iDNumber, iDType, address, clientID, email, mobile, phone, postOfficeBox, postalCode, status, city, investorId);
            }
            catch (WSSecurityException exp)
            {
                // The request is not retried after the re-login, so the caller receives null from
                // the line below.
                _logInStateManagerService.LogOutAndReLogIn(exp.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            return null;
        }
        public ClientInformationModel GetClientInformation(string clientID)
        {
            try
            {
                return _portfolioServiceConnector.GetClientInformation(clientID);
            }
            catch (WSSecurityException exp)
            {
                _logInStateManagerService.LogOutAndReLogIn(exp.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            return null;
        }
        public OperationResult TransferTransaction(string clientId, string coreAccountId, string cashAccountId, decimal transactionAmount, string latinNarrative, string arabicNarrative, out string message)
        {
            // The message is preset to empty so the out parameter is defined even when the
            // connector throws before writing it.
            message = string.Empty;
            try
            {
                return _portfolioServiceConnector.TransferTransaction(clientId, coreAccountId, cashAccountId, transactionAmount, latinNarrative, arabicNarrative, out message);
            }
            catch (WSSecurityException exp)
            {
                _logInStateManagerService.LogOutAndReLogIn(exp.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            // InternalError covers both catches here, so the caller cannot tell a security failure
            // from any other exception.
            return OperationResult.InternalError;
        }
        public OperationResult SubmitFeedBack(string templateId, string clientId, string description, out string message)
        {
            // As in TransferTransaction, this default is what the caller sees when an exception is
            // caught.
            message = string.Empty;
            try
            {
                return _portfolioServiceConnector.SubmitFeedBack(templateId, clientId, description, out message);
            }
            catch (WSSecurityException exp)
            {
                _logInStateManagerService.LogOutAndReLogIn(exp.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            return OperationResult.InternalError;
        }
        public OperationResult UpdateClientInformation(string email, string mobile, string poBox, string token, bool updateChannelIsChecked, bool updateContactInfoChecked, out string replymessage, out OperationResult result)
        {
            replymessage = string.Empty;
            // Both the out result and the return value start as InternalError, so after a caught
            // exception they agree with the value returned below.
            result = OperationResult.InternalError;
            try
            {
                return _portfolioServiceConnector.UpdateClientInformation(email, mobile, poBox, token, updateChannelIsChecked, updateContactInfoChecked, out replymessage, out result);
            }
            catch (WSSecurityException exp)
            {
                _logInStateManagerService.LogOutAndReLogIn(exp.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            return OperationResult.InternalError;
        }
        /// <summary>
        /// Unlike its neighbours, this method reports failures through message and result. It
        /// returns result itself, so the return value and the out value always match.
        /// </summary>
        public OperationResult SaveClientDocument(string clientID, string docID, string docSerial, string docDescryption, string docFile, string docFileType, string docExpiryDate, int docExpiryNotifyPeriod, bool editable, out string message, out OperationResult result)
        {
            message = null;
            try
            {
                return _portfolioServiceConnector.SaveClientDocument(clientID, docID, docSerial, docDescryption, docFile, docFileType, docExpiryDate, docExpiryNotifyPeriod, editable, out message, out result);

            }
            catch (WSSecurityException exp)
            {
                // On a security failure the exception text reaches the caller through message as
                // well as through the re-login.
                message = exp.Message;
                result = OperationResult.InternalError;

                // The login service is resolved from the container at this point rather than taken
                // from the injected field. Because the module keeps services as container
                // singletons, this normally reaches the same kind of registered service.
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(exp.Message);
            }
            catch (Exception e)
            {
                // Message keeps the null preset here, so only security failures carry text back.
                result = OperationResult.InternalError;
                InfrastructureFacade.Instance.HandleException(e);
            }
            // Each catch assigns result, so it is always set when this line runs. The success path
            // has already returned inside the try.
            return result;
        }
        public ClientDocumnetModel GetClientDocumet(string clientID, string docID, string docSerial)
        {
            try
            {
                // Forwards to the connector method spelled GetclientDocumet. Null comes back on
                // any caught exception.
                return _portfolioServiceConnector.GetclientDocumet(clientID, docID, docSerial);
            }
            catch (WSSecurityException exp)
            {
                _logInStateManagerService.LogOutAndReLogIn(exp.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            return null;
        }
        /// <summary>
        /// BindingList lets the templates feed a data-bound list control directly. Null means the
        /// fetch failed.
        /// </summary>
        public BindingList<ClientFeedbackTemplate> GetFeedBackTemplates()
        {
            try
            {
                return _portfolioServiceConnector.GetFeedBackTemplates();
            }
            catch (WSSecurityException exp)
            {
                _logInStateManagerService.LogOutAndReLogIn(exp.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            return null;
        }
        public List<CoreBankTransferModel> GetLinkedCachAccount(string clientId)
        {
            try
            {
                // Returns null rather than an empty list when the call fails.
                return _portfolioServiceConnector.GetLinkedCachAccount(clientId);
            }
            catch (WSSecurityException exp)
            {
                _logInStateManagerService.LogOutAndReLogIn(exp.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            return null;
        }
        public BalanceModel GetAccountBalance(string currencyid, string coreAccountId)
        {
            try
            {
                // Both identifiers pass through unchecked. A null balance signals a failed call.
                return _portfolioServiceConnector.GetAccountBalance(currencyid, coreAccountId);
            }
            catch (WSSecurityException exp)
            {
                _logInStateManagerService.LogOutAndReLogIn(exp.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            return null;
        }
    }
}

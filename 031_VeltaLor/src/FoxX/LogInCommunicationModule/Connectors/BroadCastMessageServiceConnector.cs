/*
 * Fetches broadcast messages from a SOAP broadcast service and reports a message as seen, turning
 * the service's replies into application models and operation results. Each call builds a request
 * with Constants.SESSION_FOR_DEMO as the session and the localization service's current language.
 * The request goes through ConnectorsHandlings.SetSpecifiedFields before it is sent through the
 * lazily created BroadCastService client. Reply code "0" means success. For the message query,
 * "nl" or "na" raise a WSSecurityException and other codes raise a TradingException. Exceptions
 * from the call itself are passed to InfrastructureFacade.Instance.HandleException.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LogInCommunicationModule.BroadCastServiceReference;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Exceptions;
using BroadCastMessageModel = VeltaLor.LogInInfrastructure.Models.BroadCastMessageModel;

namespace VeltaLor.FoxX.LogInCommunicationModule.Connectors
{
    public class BroadCastMessageServiceConnector : IBroadCastMessageServiceConnector
    {
        /// <summary>
        /// Reply codes compared against the service's replyCode; "nl" and "na" are matched after
        /// lowercasing, so "NL" or "Na" count the same.
        /// </summary>
        private const string NlReplycode = "nl";
        private const string NaReplyCode = "na";
        private const string ReplyCodeZero = "0";
        private const string EReplyCode = "e";
        private const string ReplyCodeMinusOne = "-1";
        /// <summary>
        /// Message handed back through the out parameter of SendBroadcastSeen when the service call
        /// throws.
        /// </summary>
        private const string ServerError = "Can not Connect to the server.";



        private readonly IUnityContainer _container;
        private broadCastServicePortTypeClient _broadCastService;
        private readonly LocalizationService _localizationService;

        public BroadCastMessageServiceConnector(IUnityContainer container, LocalizationService localizationService)
        {
            _container = container;
            _localizationService = localizationService;
        }

        /// <summary>
        /// A faulted WCF channel cannot carry further calls, so a Faulted client is aborted and the
        /// field cleared; the null-coalescing assignment then builds a fresh client from the named
        /// endpoint configuration and keeps it for later calls.
        /// </summary>
        private broadCastServicePortTypeClient BroadCastService
        {
            get
            {
                if (_broadCastService != null && _broadCastService.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    _broadCastService.Abort();
                    _broadCastService = null;
                }
                return _broadCastService ?? (_broadCastService = new broadCastServicePortTypeClient("broadCastServiceHttpSoap11Endpoint"));
            }
        }

        /// <summary>
        /// Returns an empty list when the call threw, the response was null, or a "0" reply carried
        /// no message array; otherwise one model per returned entry, in service order.
        /// </summary>
        public List<BroadCastMessageModel> GetBroadCastMessages()
        {
            var request = new BaseRequest
            {
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID
            };
            ConnectorsHandlings.SetSpecifiedFields(request);

            // Stays null if the service call throws, so the method falls through to the empty
            // result instead of rethrowing.
            BroadCastMessagesResponse broadCastMessagesResponse = null;
            try
            {
                broadCastMessagesResponse = BroadCastService.getBroadCastMessages(request);


            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }



            var result = new List<BroadCastMessageModel>();
            if (broadCastMessagesResponse != null)
            {
                if (broadCastMessagesResponse.replyCode == ReplyCodeZero)
                {
                    if (broadCastMessagesResponse.broadCastMessageModels != null)
                    {
                        foreach (var broadCastMessageModel in broadCastMessagesResponse.broadCastMessageModels)
                        {
                            var message = new BroadCastMessageModel
                            {
                                MessageId = broadCastMessageModel.messageId,
                                ExpirationDate = broadCastMessageModel.expirationDate ?? null,
                                HasAttachement = broadCastMessageModel.hasAttachement,
                                IsIndividual = broadCastMessageModel.individual,
                                MessageTextArabic = broadCastMessageModel.messageTextArabic,
                                MessageTextEnglish = broadCastMessageModel.messageTextEnglish,
                                DocUrl = broadCastMessageModel.url
                            };

                            result.Add(message);

                        }
                    }

                }
                else
                {
                    // The security codes are tested first, so a rejected session surfaces as
                    // WSSecurityException; any remaining code is non-zero here and becomes a
                    // TradingException carrying the server's replyMessage.
                    if (
                        broadCastMessagesResponse.replyCode.ToLower() == NlReplycode ||
                        broadCastMessagesResponse.replyCode.ToLower() == NaReplyCode)
                    {
                        throw (new WSSecurityException(broadCastMessagesResponse.replyMessage));
                    }

                    if (broadCastMessagesResponse.replyCode != ReplyCodeZero)
                    {
                        throw new TradingException(broadCastMessagesResponse.replyMessage);
                    }
                }
            }

            return result;
        }

        public BroadCastMessageModel GetBroadCastDocumet(string messageId, string clientId)
        {

            var request = new SendBroadcastSeenRequest
            {
                language = _localizationService.FoxLanguageID,
                messageId = messageId,
                sessionID = Constants.SESSION_FOR_DEMO,

            };

            ConnectorsHandlings.SetSpecifiedFields(request);
            return null;

        }

        /// <summary>
        /// The outcome is both returned and written to result. The message parameter receives the
        /// server's replyMessage when a response arrives, or ServerError when the call throws. Only
        /// reply code "0" is Success. No security codes are checked, so "nl" or "na" simply give
        /// Failure.
        /// </summary>
        public OperationResult SendBroadcastSeen(string messageId, out string message, out OperationResult result)
        {
            var request = new SendBroadcastSeenRequest
            {
                language = _localizationService.FoxLanguageID,
                messageId = messageId,
                sessionID = Constants.SESSION_FOR_DEMO,

            };
            ConnectorsHandlings.SetSpecifiedFields(request);
            try
            {
                var broadCastResult = BroadCastService.sendBroadcastSeen(request);

                message = broadCastResult.replyMessage;

                result = (broadCastResult.replyCode == ReplyCodeZero) ? OperationResult.Success : OperationResult.Failure;
                return result;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                message = ServerError;
                return result = OperationResult.Failure;
            }
        }

    }
}

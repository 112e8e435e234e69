/*
 * Sends logout and change-password requests for an existing session to the post-authentication
 * SOAP service and reduces each reply to an OperationResult plus a message. Both calls go through
 * one lazily built client that is replaced after it faults. Logout hides every failure behind
 * Fail, while ChangePassword lets transport errors and session-related reply codes surface as
 * exceptions.
 */
using System;
using System.Security;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure;
using VeltaLor.LogInInfrastructure.Models;
using Microsoft.Practices.Unity;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.LogInCommunicationModule.PostLogInServiceReference;
using VeltaLor.FoxX.LogInCommunicationModule.Mapper;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.LogInCommunicationModule.Connectors
{
    public class PostLogInServiceConnector : IPostLogInServiceConnector
    {
        #region Members

        private readonly IUnityContainer _unityContainer;
        private postauthenticationservicePortTypeClient _postauthenticationClient;

        #endregion

        /// <summary>
        /// Public, unlike the login connector's client. A faulted channel is aborted and a new one
        /// is built from the named endpoint, while a closed one is returned as is.
        /// </summary>
        public postauthenticationservicePortTypeClient PostauthenticationClient
        {
            get
            {
                if (_postauthenticationClient == null || _postauthenticationClient.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    if (_postauthenticationClient != null) _postauthenticationClient.Abort();
                    return _postauthenticationClient = new postauthenticationservicePortTypeClient("postauthenticationserviceHttpSoap11Endpoint");
                }
                return _postauthenticationClient;
            }
        }

        #region ctor
        public PostLogInServiceConnector(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only reply code "-1" counts as failure, so an unknown code such as "5" still returns
        /// Success. A null reply or any exception gives Fail with an empty message, and the
        /// exception is dropped.
        /// </summary>
        public OperationResult Logout(string sessionId, string lang, out string message)
        {
            try
            {
                var result = PostauthenticationClient.logout(new BaseRequest()
                {
                    sessionID = sessionId,
                    language = lang
                });

                if (result != null)
                {
                    message = result.replyMessage;
                    return result.replyCode == "-1" ? OperationResult.Fail : OperationResult.Success;
                }
                message = "";
                return OperationResult.Fail;
            }
            catch
            {
                message = "";
                return OperationResult.Fail;
            }
        }

        #endregion

        /// <summary>
        /// Both passwords are decrypted to plain strings only to fill the request model.
        /// </summary>
        public OperationResult ChangePassword(string sessionId, string lang, SecureString oldPassword, SecureString newPassword,
            out string message)
        {
            BaseResponse result;
            try
            {
                result = PostauthenticationClient.changePassword(new ChangePasswordRequest()
                {
                    sessionID = sessionId,
                    language = lang,
                    changePasswordModel = new ChangePasswordModel()
                    {
                        oldPassword = InfrastructureFacade.Instance.DecryptSecureString(oldPassword),
                        newPassword = InfrastructureFacade.Instance.DecryptSecureString(newPassword),
                    }
                });
            }
            catch (Exception e)
            {
                // The exception message is stored in the out parameter, and the exception is
                // rethrown unchanged.
                message = e.Message;
                throw;
            }

            if (result != null)
            {
                message = result.replyMessage;
                if (result.replyCode == "0")
                {
                    return OperationResult.Success;
                }
                else if ((result.replyCode.ToLower() == "nl") || (result.replyCode.ToLower() == "na"))
                {
                    throw new WSSecurityException(result.replyMessage);
                }
                else
                {
                    return OperationResult.Fail;
                }
            }
            message = "";
            return OperationResult.Fail;
        }
    }
}

/*
 * Sends login, inter-channel login, SMS-token login and forgot-password requests to the
 * authentication SOAP service and turns the replies into a User. Login picks the request subtype
 * and the service operation from the global security mode, or takes the SMS path. Every login path
 * ends in HandleLoginResponse, which fills the out LoginResult, records broker endpoints from a
 * successful reply in the shared InfrastructureFacade, and maps the reply through a mapper
 * resolved lazily from the Unity container. One service client is shared by all calls and rebuilt
 * after it faults.
 */
using System;
using System.Linq;
using System.Security;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PricingServer;
using VeltaLor.Infrastructure.Security;
using VeltaLor.LogInInfrastructure.Models;
using Microsoft.Practices.Unity;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference;
using VeltaLor.FoxX.LogInCommunicationModule.Mapper;

namespace VeltaLor.FoxX.LogInCommunicationModule.Connectors
{
    public class LogInServiceConnector : ILogInServiceConnector
    {
        #region Members

        /// <summary>
        /// Supplies the mapper and a fresh User for each reply, so every login path depends on it
        /// being set.
        /// </summary>
        private readonly IUnityContainer _unityContainer;
        /// <summary>
        /// Created on first use by AuthenticationClient and replaced only after a fault; read it
        /// through the property, not directly.
        /// </summary>
        private authenticationservicePortTypeClient _authenticationClient;
        private LogInCommunicationModuleMapper _logInCommunicationModuleMapper;

        #endregion

        #region ctor
        public LogInServiceConnector(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
        }
        #endregion

        #region Properties

        private authenticationservicePortTypeClient AuthenticationClient
        {
            get
            {
                // A faulted WCF channel can't be reused, so it is aborted and a new client is
                // built from the named endpoint configuration; a closed client is not rebuilt
                // here.
                if (_authenticationClient == null || _authenticationClient.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    if (_authenticationClient != null) _authenticationClient.Abort();
                    return _authenticationClient = new authenticationservicePortTypeClient("authenticationserviceHttpSoap11Endpoint");
                }
                return _authenticationClient;
            }
        }

        private LogInCommunicationModuleMapper LogInCommunicationModuleMapper
        {
            // Resolved once on first use and cached, so later calls reuse the same instance.
            get { return _logInCommunicationModuleMapper ?? (_logInCommunicationModuleMapper = _unityContainer.Resolve<LogInCommunicationModuleMapper>()); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Exceptions from the service call are not caught here and reach the caller; only
        /// ForgetPassword turns them into a failure result.
        /// </summary>
        public User Login(LoginCredentials credentials, bool isSmsLogin, out LoginResult loginResult)
        {
            if (isSmsLogin)
            {
                return SmsLogin(credentials, out loginResult);
            }

            // The request subtype chosen here must match the operation picked by the second switch
            // on the same mode, because those casts fail on a plain LoginRequest.
            LoginRequest request;
            switch (Constants.SecurityMode)
            {
                case SecurityMode.OTP:
                    request = new OTPLoginRequest() { token = credentials.Token };
                    break;
                case SecurityMode.RSA:
                    request = new RSALoginRequest()
                    {
                        token = credentials.Token,
                        nextToken = credentials.NextToken,
                        nextTokenSpecified = credentials.NextToken
                    };
                    break;
                case SecurityMode.Password:
                    request = new LoginRequest();
                    break;
                // An unknown mode still builds a request, but the second switch sends nothing, so
                // loginResponse stays null and the caller gets the unmapped User with a blank
                // LoginResult.
                default:
                    request = new LoginRequest();
                    break;
            }
            // The ID is upper-cased before sending, so "user01" goes out as "USER01"; the mapper
            // later receives the caller's original casing.
            request.loginID = credentials.LoginId.ToUpper();
            request.password = InfrastructureFacade.Instance.DecryptSecureString(credentials.Password);
            // A null or empty decrypted password is replaced by a fixed non-empty value before the
            // request is sent.
            if (string.IsNullOrEmpty(request.password))
            {
                request.password = "dumyPassword";
            }
            request.newPassword = InfrastructureFacade.Instance.DecryptSecureString(credentials.NewPassword);
            request.language = credentials.Language;
            request.channelID = credentials.ChannelId;

            request.symmetricKey = credentials.SymmetricKey;
            LoginResponse loginResponse = null;
            switch (Constants.SecurityMode)
            {
                case SecurityMode.OTP:
                    loginResponse = AuthenticationClient.OTPLogin((OTPLoginRequest)request);
                    break;
                case SecurityMode.RSA:
                    loginResponse = AuthenticationClient.RSALogin((RSALoginRequest)request);
                    break;
                case SecurityMode.Password:
                    loginResponse = AuthenticationClient.login(request);
                    break;
            }
            return HandleLoginResponse(credentials, loginResponse, out loginResult);
        }

        /// <summary>
        /// Sends the token, language, channel and key but no password; the reply goes through the
        /// same handling as a normal login.
        /// </summary>
        public User InterChannelLogin(LoginCredentials credentials, out LoginResult loginResult)
        {
            var request = new InterChannelLoginRequest()
            {
                loginID = credentials.LoginId.ToUpper(),
                token = credentials.Token,
                language = credentials.Language,
                channelID = credentials.ChannelId,
                symmetricKey = credentials.SymmetricKey
            };

            LoginResponse loginResponse = AuthenticationClient.interChannelLogin(request);
            return HandleLoginResponse(credentials, loginResponse, out loginResult);
        }

        /// <summary>
        /// Reply code "0" means success, and any other code fails with the server's message. Any
        /// exception is reported to the facade and turned into Fail with a fixed connection
        /// message.
        /// </summary>
        public OperationResult ForgetPassword(LoginCredentials credentials, out string message)
        {
            try
            {
                var result = AuthenticationClient.forgetPassword(new ForgetPasswordRequest()
                {
                    language = credentials.Language,
                    forgetPasswordModel = new ForgetPasswordModel
                    {
                        symmetricKey = credentials.SymmetricKey,
                        loginID = credentials.LoginId.ToUpper(),
                        channelID = credentials.ChannelId
                    }
                });
                message = result.replyMessage;
                return result.replyCode == "0" ? OperationResult.Success : OperationResult.Fail;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                message = "Can not Connect to the server.";
                return OperationResult.Fail;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Used whenever Login is called with isSmsLogin set, whatever the configured security
        /// mode.
        /// </summary>
        private User SmsLogin(LoginCredentials credentials, out LoginResult loginResult)
        {
            var request = new SMSTokenLoginRequest()
            {
                language = credentials.Language,
                channelID = credentials.ChannelId,
                symmetricKey = credentials.SymmetricKey,
                loginID = credentials.LoginId.ToUpper(),
                token = credentials.Token
            };

            var loginResponse = AuthenticationClient.smsTokenLogin(request);
            return HandleLoginResponse(credentials, loginResponse, out loginResult);
        }

        /// <summary>
        /// Always returns a User. It is the container-resolved one when the reply is null, is not
        /// "0", or needs a password change, and the mapped one only on reply code "0".
        /// </summary>
        private User HandleLoginResponse(LoginCredentials credentials, LoginResponse loginResponse, out LoginResult loginResult)
        {
            loginResult = new LoginResult();
            var user = _unityContainer.Resolve<User>();
            if (loginResponse != null)
            {
                // Only OTP replies carry the random number and its expiration; other reply types
                // leave those fields at their defaults.
                if (loginResponse is OTPLoginResponse)
                {
                    var otpLoginResponse = (OTPLoginResponse)loginResponse;
                    loginResult.OtpRandom = otpLoginResponse.randomNumber;
                    loginResult.OtpRandomExpiration = otpLoginResponse.expirationDuration;

                }
                loginResult.Message = loginResponse.replyMessage;
                loginResult.WebServiceReplyCode = loginResponse.replyCode;
                // This check runs after the reply code is stored and before the success branch, so
                // a password-change result returns early without broker entries or mapping.
                if (loginResult.LoginOpertionResult == LoginOpertionResult.PasswordChangeIsRequired)
                {
                    return user;
                }
                if (loginResponse.replyCode == "0")
                {
                    if (loginResponse.amqConfigurationModel != null)
                    {
                        // ConfigurationIndex keeps each entry's position in the server's array, so
                        // skipped entries leave gaps. For example, entry 0 with protocol "U" and
                        // entry 1 with "t" add one model, with index 1.
                        for (int i = 0; i < loginResponse.amqConfigurationModel.Count(); i++)
                        {
                            var activeMqwsConfigurationModel = loginResponse.amqConfigurationModel[i];

                            if (activeMqwsConfigurationModel != null)
                            {
                                if (!string.IsNullOrEmpty(activeMqwsConfigurationModel.protocol))
                                {
                                    if (activeMqwsConfigurationModel.protocol.ToUpper().Equals("T"))
                                    {
                                        var configurationModel = new ActiveMqwsConfigurationModel
                                        {
                                            Ip = activeMqwsConfigurationModel.ip,
                                            Port = activeMqwsConfigurationModel.port,
                                            Protocol = activeMqwsConfigurationModel.protocol,
                                            ConfigurationIndex = i
                                        };
                                        // Appends to the facade's shared list; nothing here clears
                                        // it first.
                                        InfrastructureFacade.Instance.ActiveMqwsConfigurationModels.Add(configurationModel);
                                    }
                                }

                            }
                        }
                    }
                    return LogInCommunicationModuleMapper.MapToUser(loginResponse, credentials.LoginId);
                }
            }
            return user;
        }
        #endregion

    }
}

/*
 * Asks the store authorization SOAP service which services a user has registered and converts each
 * returned entry into a RegisteredStoreServiceModel. GetStoreUserRegisteredServices replaces a
 * faulted client, calls the service, and rejects session-related reply codes with
 * WSSecurityException. It then parses the entry dates, copies fields, maps function codes through
 * BrokerStoreServiceCommunicationMapper, and copies the nested configuration tree with
 * RecursiveFill. A debug entry is logged when a specific service id was requested but nothing came
 * back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LogInCommunicationModule.Mapper;
using VeltaLor.FoxX.LogInCommunicationModule.Services;
using VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference;
using VeltaLor.FoxX.StoreServiceInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Logging;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.LogInInfrastructure.Models;
using Exception = System.Exception;
using FunctionCodeModel = VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.FunctionCodeModel;
namespace VeltaLor.FoxX.LogInCommunicationModule.Connectors
{
    public class BrokerStoreRegisteredServiceConnector : IBrokerStoreRegisteredServiceConnector
    {

        /// <summary>
        /// Created in the constructor and replaced inside GetStoreUserRegisteredServices whenever
        /// it is found in the Faulted state.
        /// </summary>
        private storeauthorizationsevicePortTypeClient _brokerStoreAuthreizationServicesService;
        private readonly BrokerStoreServiceCommunicationMapper _brokerStoreServiceCommunicationMapper;
        private readonly IUnityContainer _container;
        private const string BrokerStoreAuthrizationServicesServiceEndpoint = "storeauthorizationseviceHttpSoap111Endpoint";
        private const string ResgisteredServiceIsNotRecievedMsg1 = "The Required Service with Service Id: ";
        private const string ResgisteredServiceIsNotRecievedMsg2 = "is no receieved, Check your Admin";
        private const string NlReplycode = "nl";
        private const string NaReplyCode = "na";
        private const string ReplyCodeMinusOne = "-1";

        public BrokerStoreRegisteredServiceConnector(IUnityContainer container)
        {
            _container = container;
            _brokerStoreAuthreizationServicesService = new storeauthorizationsevicePortTypeClient(BrokerStoreAuthrizationServicesServiceEndpoint);
        }

        /// <summary>
        /// Returns the mapper field when it is set, otherwise resolves a mapper from the Unity
        /// container on that access.
        /// </summary>
        private BrokerStoreServiceCommunicationMapper StoreServiceCommunicationMapper
        {
            get
            {
                return _brokerStoreServiceCommunicationMapper ?? _container.Resolve<BrokerStoreServiceCommunicationMapper>();
            }
        }


        /// <summary>
        /// The serviceId argument is sent in the request and otherwise only decides whether an
        /// empty result is logged. The method returns an empty list when the call throws or yields
        /// no response.
        /// </summary>
        public List<RegisteredStoreServiceModel> GetStoreUserRegisteredServices(string lang, string sessionId, string serviceId)
        {
            var webServiceRegisteredServices = new List<RegisteredStoreServiceModel>();
            var storeBaseRequest = new StoreBaseRequest
            {
                language = lang,
                sessionID = sessionId,
                serviceID = serviceId
            };
            StoreRegisteredServicesResponse storeRegisteredServiceResponse = null;
            // A faulted WCF channel rejects further calls, so it is aborted and a new client built
            // from the same endpoint name before the request is sent.
            if (_brokerStoreAuthreizationServicesService.State == System.ServiceModel.CommunicationState.Faulted)
            {
                _brokerStoreAuthreizationServicesService.Abort();
                _brokerStoreAuthreizationServicesService = new storeauthorizationsevicePortTypeClient(BrokerStoreAuthrizationServicesServiceEndpoint);
            }
            // Exceptions from the call are swallowed, leaving the response null, so the method
            // returns an empty list.
            try
            {
                storeRegisteredServiceResponse = _brokerStoreAuthreizationServicesService.getUserStoreRegisteredServices(storeBaseRequest);

            }
            catch (Exception)
            {
            }
            if (storeRegisteredServiceResponse != null)
            {
                // Reply code "-1" and the lowercased codes "nl" and "na" all end the call with a
                // WSSecurityException carrying the server's replyMessage; any other code proceeds
                // to the parsing below.
                if (storeRegisteredServiceResponse.replyCode == ReplyCodeMinusOne)
                {
                    throw new WSSecurityException((storeRegisteredServiceResponse.replyMessage));
                }
                else if (storeRegisteredServiceResponse.replyCode.ToLower() == NlReplycode ||
                         storeRegisteredServiceResponse.replyCode.ToLower() == NaReplyCode)
                {
                    throw (new WSSecurityException(storeRegisteredServiceResponse.replyMessage));
                }

                // Read once before the loop and used to pick the matching release for each service
                // that lists versions.
                var currentReleaseVersion = InfrastructureFacade.Instance.GetCurrentReleaseVersion();



                foreach (var registeredServiceModel in storeRegisteredServiceResponse.storeRegisteredServicesModel)
                {
                    // Dates must match day/month/year followed by a 24-hour time exactly. The
                    // quoted slashes stay literal whatever the current culture's date separator
                    // is. A failed parse is ignored and leaves DateTime.MinValue in the model.
                    DateTime.TryParseExact(registeredServiceModel.startDate, "dd'/'MM'/'yyyy HH:mm:ss", null, DateTimeStyles.None, out var startDate);
                    DateTime.TryParseExact(registeredServiceModel.expirationDate, "dd'/'MM'/'yyyy HH:mm:ss", null, DateTimeStyles.None, out var endDate);


                    var service = new RegisteredStoreServiceModel
                    {
                        ExpirationDate = endDate,

                        ServiceId = registeredServiceModel.serviceID,
                        StartDate = startDate,
                        Status = registeredServiceModel.status,
                        UserName = registeredServiceModel.serviceUserLogin,
                        Password = ConnectorsHandlings.ConvertStringToSecureString(registeredServiceModel.serviceUserPassword),
                        IsTrial = registeredServiceModel.trial,
                        ArabicName = registeredServiceModel.serviceArabicName,
                        EnglishName = registeredServiceModel.serviceLatineName,
                        IsBundelService = registeredServiceModel.bundelOnly

                    };


                    // Entries without a service id are still built and filled below but are not
                    // added to the returned list.
                    if (service.ServiceId != null)
                    {
                        webServiceRegisteredServices.Add(service);
                    }

                    // Chooses the version whose ReleaseVersion equals the running release; if none
                    // matches, the last version in the list supplies ReleaseDate.
                    if (service.StoreServiceVersions != null && service.StoreServiceVersions.Any())
                    {
                        var release = service.StoreServiceVersions.FirstOrDefault(v => (v.ReleaseVersion == currentReleaseVersion));
                        service.ReleaseDate = release != null ? release.ReleaseDate : service.StoreServiceVersions.Last().ReleaseDate;
                    }
                    if (registeredServiceModel.functionCodes != null)
                    {
                        foreach (var webStoreServiceFunctionCode in registeredServiceModel.functionCodes)
                        {
                            if (webStoreServiceFunctionCode != null)
                            {
                                // The cast selects the mapper overload that takes the
                                // store-authorization FunctionCodeModel.
                                var functioncode = StoreServiceCommunicationMapper.MapToFunctionCode((FunctionCodeModel)webStoreServiceFunctionCode);
                                service.FunctionsCodes.Add(functioncode);
                            }
                        }
                    }
                    // A configuration object is created only when the service sent one, and
                    // RecursiveFill copies the whole tree into it.
                    if (registeredServiceModel.configurationModel != null)
                    {
                        service.Configuration = new RegisteredStoreServiceModel.ServiceConfiguration();
                        RecursiveFill(registeredServiceModel.configurationModel, service.Configuration);
                    }
                }
            }

            // Logged only when a particular service id was requested and no entry with a service
            // id came back.
            if (!string.IsNullOrEmpty(serviceId))
            {
                var count = webServiceRegisteredServices.Count;
                if (count.Equals(0))
                {
                    InfrastructureFacade.Instance.Logger.Log(ResgisteredServiceIsNotRecievedMsg1 + serviceId + ResgisteredServiceIsNotRecievedMsg2, Category.Debug, Priority.High);
                }
            }
            return webServiceRegisteredServices;
        }
        /// <summary>
        /// Copies one configuration node. Its non-null key/value entries go into KeyValuePaires.
        /// Each non-null child gets a new ServiceConfiguration, which is appended to
        /// ChildConfigurations and then filled by a recursive call, so the copied tree has the same
        /// depth and order as the service's.
        /// </summary>
        private static void RecursiveFill(ConfigurationModel webServiceStoreServiceConfiguration, RegisteredStoreServiceModel.ServiceConfiguration foxStoreServiceStoreServiceConfiguration)
        {
            foreach (var keyValueConfigurationModel in webServiceStoreServiceConfiguration.keyValue)
            {
                if (keyValueConfigurationModel != null)
                {
                    foxStoreServiceStoreServiceConfiguration.KeyValuePaires.Add(keyValueConfigurationModel.key, keyValueConfigurationModel.value);
                }
            }
            if (webServiceStoreServiceConfiguration.serviceConfiguraiton != null)
            {
                foreach (var serviceConfiguraiton in webServiceStoreServiceConfiguration.serviceConfiguraiton)
                {
                    if (serviceConfiguraiton != null)
                    {
                        var configuration = new RegisteredStoreServiceModel.ServiceConfiguration();
                        foxStoreServiceStoreServiceConfiguration.ChildConfigurations.Add(configuration);
                        RecursiveFill(serviceConfiguraiton, configuration);
                    }
                }
            }
        }
    }
}

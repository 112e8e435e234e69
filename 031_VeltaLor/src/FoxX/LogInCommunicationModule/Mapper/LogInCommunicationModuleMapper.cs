/*
 * Builds the logged-in User from the login service response. MapToUser resolves a User from the
 * Unity container and copies identity, session and permission fields. It converts each non-null
 * function code with MapToFunctionCode, attaching that code's non-empty action ids. It then adds a
 * UserServiceModel for each non-null registered service.
 */
using System.Linq;
using VeltaLor.Infrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using LogInServiceReference = VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference;
using Microsoft.Practices.Unity;
using FunctionCodeModel = VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference.FunctionCodeModel;


namespace VeltaLor.FoxX.LogInCommunicationModule.Mapper
{
    public class LogInCommunicationModuleMapper
    {
        private readonly IUnityContainer _container;
        private readonly ILookupsService _tradingLookupService;

        public LogInCommunicationModuleMapper(IUnityContainer container, ILookupsService tradingLookupService)
        {
            _container = container;
            _tradingLookupService = tradingLookupService;

        }

        #region USER
        /// <summary>
        /// Maps a User from a LoginResponse
        /// <para> From the LogIn service</para>
        /// </summary>
        /// <param name="loginResponse"></param>
        /// <param name="loginId"></param>
        /// <returns></returns>
        public User MapToUser(LogInServiceReference.LoginResponse loginResponse, string loginId)
        {
            // The User comes from the container, so its collections are expected to exist before
            // items are added below.
            var user = _container.Resolve<User>();
            // ID keeps loginId as given while LoginID is uppercased, so "abc" yields ID "abc" and
            // LoginID "ABC"; a null loginId makes ToUpper throw.
            user.ID = loginId;
            user.LoginID = loginId.ToUpper();
            user.ArabicFullName = loginResponse.arabicFullName;
            user.EnglishFullName = loginResponse.latinFullName;

            // Only the bank id is filled, converted to its string form for the Bank model.
            user.Bank = new Bank { ID = loginResponse.bankID.ToString() };


            user.ClientId = loginResponse.clientId;
            user.FailedAttempts = loginResponse.failedAttempts;
            user.HeartBeatInterval = loginResponse.heartBeatInterval;
            user.LastLogin = loginResponse.lastLogin;
            user.LastLogout = loginResponse.lastLogout;
            // The raw login type value is converted by the User model's own GetUserType.
            user.LoginType = user.GetUserType(loginResponse.loginType);
            user.RoleId = loginResponse.roleID;
            user.SessionId = loginResponse.sessionID;
            user.ShowClientSearch = loginResponse.showClientSearch;
            user.Tila = loginResponse.tila;
            // A missing isSupervisor value is treated as false.
            user.IsSupervisor = loginResponse.isSupervisor ?? false;
            user.QueryLevel = loginResponse.queryLevel;
            user.HasCOAccess = loginResponse.conditionalFlag;

            // Null entries in functionsCode are skipped, and within each code, actions that are
            // null or have an empty actionID are left out.
            if (loginResponse.functionsCode != null)
            {
                foreach (var function in loginResponse.functionsCode)
                {
                    if (function != null)
                    {
                        var functionCode = MapToFunctionCode(function);
                        if (function.actions != null)
                        {

                            foreach (var action in function.actions.Where(action => action != null && !string.IsNullOrEmpty(action.actionID)))
                            {
                                functionCode.Actions.Add(action.actionID);
                            }
                        }

                        user.FunctionsCodes.Add(functionCode);
                    }
                }

            }


            if (loginResponse.registeredServiceModels != null)
            {
                foreach (var service in loginResponse.registeredServiceModels)
                {
                    if (service != null)
                    {
                        // ID and MarketId both take marketID; the service's own id is kept
                        // separately in ServiceId.
                        var serviceModel = new UserServiceModel
                        {
                            ID = service.marketID,
                            MarketId = service.marketID,
                            ArabicFullName = service.serviceArabicName,
                            EnglishFullName = service.serviceLatineName,
                            ServiceId = service.serviceID,
                            ServiceType = service.serviceType
                        };


                        user.UserServiceModels.Add(serviceModel);
                    }
                }
            }




            return user;
        }
        #endregion


        #region FUNCTION CODE

        /// <summary>
        /// Copies the login-service function-code record field by field. A null or empty sequence
        /// becomes null, and other text is parsed with int.Parse, which throws on non-numeric text.
        /// </summary>
        public FunctionCode MapToFunctionCode(FunctionCodeModel functionCodeModel)
        {
            var functionCode = _container.Resolve<FunctionCode>();
            functionCode.ArabicFullName = functionCodeModel.arabicName;
            functionCode.EnglishFullName = functionCodeModel.latinName;
            functionCode.Code = functionCodeModel.functionCode;
            functionCode.Dll = functionCodeModel.dll;
            functionCode.MasterCode = functionCodeModel.masterFucntionCode;
            functionCode.Sequence = string.IsNullOrEmpty(functionCodeModel.sequence) ? null : (int?)int.Parse(functionCodeModel.sequence);
            functionCode.WebPageLink = functionCodeModel.webPageLink;
            return functionCode;
        }


        #endregion
    }
}

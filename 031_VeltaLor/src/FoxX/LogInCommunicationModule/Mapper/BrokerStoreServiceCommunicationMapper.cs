/*
 * Converts function-code records received from the web services into FunctionCode objects resolved
 * from the Unity container. Two overloads, one for the login-service record and one for the
 * store-authorization record, copy the same fields in the same way. The store connector calls the
 * second overload.
 */
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Models;
using LogInServiceReference = VeltaLor.FoxX.LogInCommunicationModule.LogInServiceReference;
using FunctionCodeModel = VeltaLor.FoxX.LogInCommunicationModule.StoreAuthorizationServiceReference.FunctionCodeModel;

namespace VeltaLor.FoxX.LogInCommunicationModule.Mapper
{
    public class BrokerStoreServiceCommunicationMapper
    {
        private readonly IUnityContainer _container;
        private readonly ILookupsService _tradingLookupService;

        public BrokerStoreServiceCommunicationMapper(IUnityContainer container, ILookupsService tradingLookupService)
        {
            _container = container;
            _tradingLookupService = tradingLookupService;
        }

        /// <summary>
        /// Copies names, code, dll, master code and web link. The sequence text becomes a nullable
        /// int: null or empty text gives null, and "3" gives 3. Non-numeric text makes int.Parse
        /// throw FormatException.
        /// </summary>
        public FunctionCode MapToFunctionCode(LogInServiceReference.FunctionCodeModel functionCodeModel)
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

        /// <summary>
        /// Same mapping as the overload above, applied to the store-authorization record type.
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
    }
}

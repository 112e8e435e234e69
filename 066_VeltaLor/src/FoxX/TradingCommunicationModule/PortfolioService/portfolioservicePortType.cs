namespace VeltaLor.FoxX.TradingCommunicationModule.PortfolioService {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://webservice.account.tradingcore.example", ConfigurationName="PortfolioService.portfolioservicePortType")]
    public interface portfolioservicePortType {
        
        [OperationContractAttribute(Action="urn:getShares", ReplyAction="urn:getSharesResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:getSharesException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.getSharesResponse getShares(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.getSharesRequest request);
        
        [OperationContractAttribute(Action="urn:getPosition", ReplyAction="urn:getPositionResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:getPositionException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.getPositionResponse getPosition(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.getPositionRequest request);
        
        [OperationContractAttribute(Action="urn:getPortfoliosProducts", ReplyAction="urn:getPortfoliosProductsResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:getPortfoliosProductsException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.getPortfoliosProductsResponse getPortfoliosProducts(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.getPortfoliosProductsRequest request);
        
        [OperationContractAttribute(Action="urn:lequidate", ReplyAction="urn:lequidateResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:lequidateException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.lequidateResponse lequidate(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.lequidateRequest request);
        
        [OperationContractAttribute(Action="urn:getClientPorfolioPositioning", ReplyAction="urn:getClientPorfolioPositioningResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:getClientPorfolioPositioningException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.getClientPorfolioPositioningResponse getClientPorfolioPositioning(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.getClientPorfolioPositioningRequest request);
        
        [OperationContractAttribute(Action="urn:getPortfolioBalance", ReplyAction="urn:getPortfolioBalanceResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:getPortfolioBalanceException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.getPortfolioBalanceResponse getPortfolioBalance(VeltaLor.FoxX.TradingCommunicationModule.PortfolioService.getPortfolioBalanceRequest request);
    }
}

namespace VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://webservice.account.tradingcore.example", ConfigurationName="PortfolioService.portfolioservicePortType")]
    public interface portfolioservicePortType {
        
        [OperationContractAttribute(Action="urn:getShares", ReplyAction="urn:getSharesResponse")]
        [FaultContract(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:getSharesException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.getSharesResponse getShares(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.getSharesRequest request);
        
        [OperationContractAttribute(Action="urn:getPosition", ReplyAction="urn:getPositionResponse")]
        [FaultContract(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:getPositionException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.getPositionResponse getPosition(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.getPositionRequest request);
        
        [OperationContractAttribute(Action="urn:getPortfoliosProducts", ReplyAction="urn:getPortfoliosProductsResponse")]
        [FaultContract(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:getPortfoliosProductsException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.getPortfoliosProductsResponse getPortfoliosProducts(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.getPortfoliosProductsRequest request);
        
        [OperationContractAttribute(Action="urn:lequidate", ReplyAction="urn:lequidateResponse")]
        [FaultContract(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:lequidateException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.lequidateResponse lequidate(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.lequidateRequest request);
        
        [OperationContractAttribute(Action="urn:getClientPorfolioPositioning", ReplyAction="urn:getClientPorfolioPositioningResponse")]
        [FaultContract(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:getClientPorfolioPositioningException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.getClientPorfolioPositioningResponse getClientPorfolioPositioning(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.getClientPorfolioPositioningRequest request);
        
        [OperationContractAttribute(Action="urn:getPortfolioBalance", ReplyAction="urn:getPortfolioBalanceResponse")]
        [FaultContract(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.Exception1), Action="urn:getPortfolioBalanceException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.getPortfolioBalanceResponse getPortfolioBalance(VeltaLor.ZenroLix.TradingCommunicationModule.PortfolioService.getPortfolioBalanceRequest request);
    }
}

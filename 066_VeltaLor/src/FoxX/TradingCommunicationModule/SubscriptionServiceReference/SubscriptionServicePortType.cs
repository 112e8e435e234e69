namespace VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://webservice.subscription.tradingcore.example", ConfigurationName="SubscriptionServiceReference.SubscriptionServicePortType")]
    public interface SubscriptionServicePortType {
        
        [OperationContractAttribute(Action="urn:placeNewSubscription", ReplyAction="urn:placeNewSubscriptionResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.Exception1), Action="urn:placeNewSubscriptionException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.InformationModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.placeNewSubscriptionResponse placeNewSubscription(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.placeNewSubscriptionRequest request);
        
        [OperationContractAttribute(Action="urn:getClientSubscrition", ReplyAction="urn:getClientSubscritionResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.Exception1), Action="urn:getClientSubscritionException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.InformationModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.getClientSubscritionResponse getClientSubscrition(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.getClientSubscritionRequest request);
        
        [OperationContractAttribute(Action="urn:getTradeablreRightsProducts", ReplyAction="urn:getTradeablreRightsProductsResponse")]
        [FaultContract(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.Exception1), Action="urn:getTradeablreRightsProductsException", Name="Exception")]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.InformationModel))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.BaseResponse))]
        [ServiceKnownType(typeof(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.BaseRequest))]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.getTradeablreRightsProductsResponse getTradeablreRightsProducts(VeltaLor.FoxX.TradingCommunicationModule.SubscriptionServiceReference.getTradeablreRightsProductsRequest request);
    }
}

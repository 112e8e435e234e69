namespace VeltaLor.FoxX.MarketStructureCom.MStructureServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMarketStructure", WrapperNamespace="http://webservice.marketstructure.caching.example", IsWrapped=true)]
    public partial class getMarketStructureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.marketstructure.caching.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BaseRequest request;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMarketStructureResponse", WrapperNamespace="http://webservice.marketstructure.caching.example", IsWrapped=true)]
    public partial class getMarketStructureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.marketstructure.caching.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public MarketStructureResponse @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class marketstructureservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<marketstructureservicePortType>, marketstructureservicePortType {
        
        public marketstructureservicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public marketstructureservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMarketStructureResponse marketstructureservicePortType.getMarketStructure(getMarketStructureRequest request) {
            return base.Channel.getMarketStructure(request);
        }
        
        public MarketStructureResponse getMarketStructure(BaseRequest request) {
            getMarketStructureRequest inValue = new getMarketStructureRequest();
            inValue.request = request;
            getMarketStructureResponse retVal = ((marketstructureservicePortType)(this)).getMarketStructure(inValue);
            return retVal.@return;
        }
    }
}

namespace VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class conditionalOrderServicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType>, VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType {
        public conditionalOrderServicePortTypeClient() {
        }
        
        public conditionalOrderServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public conditionalOrderServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public conditionalOrderServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public conditionalOrderServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.modifyConditionalOrdersResponse VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType.modifyConditionalOrders(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.modifyConditionalOrdersRequest request) {
            return base.Channel.modifyConditionalOrders(request);
        }
        
        public VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.BaseResponse modifyConditionalOrders(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.ModifyCORequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.modifyConditionalOrdersRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.modifyConditionalOrdersRequest();
            inValue.request = request;
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.modifyConditionalOrdersResponse retVal = ((VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType)(this)).modifyConditionalOrders(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.getBasketOrderConditionsResponse1 VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType.getBasketOrderConditions(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.getBasketOrderConditionsRequest1 request) {
            return base.Channel.getBasketOrderConditions(request);
        }
        
        public VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.GetBasketOrderConditionsResponse getBasketOrderConditions(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.GetBasketOrderConditionsRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.getBasketOrderConditionsRequest1 inValue = new VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.getBasketOrderConditionsRequest1();
            inValue.request = request;
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.getBasketOrderConditionsResponse1 retVal = ((VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType)(this)).getBasketOrderConditions(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.saveToConditionalOrdersResponse VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType.saveToConditionalOrders(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.saveToConditionalOrdersRequest request) {
            return base.Channel.saveToConditionalOrders(request);
        }
        
        public VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.ConditionalOrderResponse saveToConditionalOrders(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.SaveConditionalOrderRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.saveToConditionalOrdersRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.saveToConditionalOrdersRequest();
            inValue.request = request;
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.saveToConditionalOrdersResponse retVal = ((VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType)(this)).saveToConditionalOrders(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.deleteConditionalOrdersResponse VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType.deleteConditionalOrders(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.deleteConditionalOrdersRequest request) {
            return base.Channel.deleteConditionalOrders(request);
        }
        
        public VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.DeleteConditionalOrderResponse deleteConditionalOrders(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.DeleteCORequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.deleteConditionalOrdersRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.deleteConditionalOrdersRequest();
            inValue.request = request;
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.deleteConditionalOrdersResponse retVal = ((VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType)(this)).deleteConditionalOrders(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.sendNowConditionalBasketOrderResponse VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType.sendNowConditionalBasketOrder(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.sendNowConditionalBasketOrderRequest request) {
            return base.Channel.sendNowConditionalBasketOrder(request);
        }
        
        public VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.SendNowConditionalOrdersResponse sendNowConditionalBasketOrder(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.SendNowConditionalOrdersRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.sendNowConditionalBasketOrderRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.sendNowConditionalBasketOrderRequest();
            inValue.request = request;
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.sendNowConditionalBasketOrderResponse retVal = ((VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType)(this)).sendNowConditionalBasketOrder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.activateSuspendConditionalOrdersResponse VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType.activateSuspendConditionalOrders(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.activateSuspendConditionalOrdersRequest request) {
            return base.Channel.activateSuspendConditionalOrders(request);
        }
        
        public VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.ActivateSuspendCOResponse activateSuspendConditionalOrders(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.ActivateSuspendCORequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.activateSuspendConditionalOrdersRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.activateSuspendConditionalOrdersRequest();
            inValue.request = request;
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.activateSuspendConditionalOrdersResponse retVal = ((VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType)(this)).activateSuspendConditionalOrders(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.getConditionalBasketOrdersResponse VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType.getConditionalBasketOrders(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.getConditionalBasketOrdersRequest request) {
            return base.Channel.getConditionalBasketOrders(request);
        }
        
        public VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.GetCOOrdersResponse getConditionalBasketOrders(VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.BaseRequest request) {
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.getConditionalBasketOrdersRequest inValue = new VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.getConditionalBasketOrdersRequest();
            inValue.request = request;
            VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.getConditionalBasketOrdersResponse retVal = ((VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.conditionalOrderServicePortType)(this)).getConditionalBasketOrders(inValue);
            return retVal.@return;
        }
    }
}

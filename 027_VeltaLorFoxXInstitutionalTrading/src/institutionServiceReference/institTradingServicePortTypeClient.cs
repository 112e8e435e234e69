namespace VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class institTradingServicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<institutionServiceReference.institTradingServicePortType>, institutionServiceReference.institTradingServicePortType {
        
        public institTradingServicePortTypeClient() {
        }
        
        public institTradingServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public institTradingServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public institTradingServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public institTradingServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.getTicketStatusListResponse institutionServiceReference.institTradingServicePortType.getTicketStatusList(institutionServiceReference.getTicketStatusListRequest request) {
            return base.Channel.getTicketStatusList(request);
        }
        
        public institutionServiceReference.TicketStatusResponse getTicketStatusList(institutionServiceReference.BaseRequest args0) {
            institutionServiceReference.getTicketStatusListRequest inValue = new institutionServiceReference.getTicketStatusListRequest();
            inValue.args0 = args0;
            institutionServiceReference.getTicketStatusListResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).getTicketStatusList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.attachDeAttachOrderResponse institutionServiceReference.institTradingServicePortType.attachDeAttachOrder(institutionServiceReference.attachDeAttachOrderRequest request) {
            return base.Channel.attachDeAttachOrder(request);
        }
        
        public institutionServiceReference.TicketOperationResponse attachDeAttachOrder(institutionServiceReference.AttachDeAttachRequest request) {
            institutionServiceReference.attachDeAttachOrderRequest inValue = new institutionServiceReference.attachDeAttachOrderRequest();
            inValue.request = request;
            institutionServiceReference.attachDeAttachOrderResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).attachDeAttachOrder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.approveTicketOrdersResponse institutionServiceReference.institTradingServicePortType.approveTicketOrders(institutionServiceReference.approveTicketOrdersRequest1 request) {
            return base.Channel.approveTicketOrders(request);
        }
        
        public institutionServiceReference.TicketOperationResponse approveTicketOrders(institutionServiceReference.ApproveTicketOrdersRequest args0) {
            institutionServiceReference.approveTicketOrdersRequest1 inValue = new institutionServiceReference.approveTicketOrdersRequest1();
            inValue.args0 = args0;
            institutionServiceReference.approveTicketOrdersResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).approveTicketOrders(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.rejectTicketResponse institutionServiceReference.institTradingServicePortType.rejectTicket(institutionServiceReference.rejectTicketRequest request) {
            return base.Channel.rejectTicket(request);
        }
        
        public institutionServiceReference.BaseResponse rejectTicket(institutionServiceReference.BrokerTicketOperationRequest request) {
            institutionServiceReference.rejectTicketRequest inValue = new institutionServiceReference.rejectTicketRequest();
            inValue.request = request;
            institutionServiceReference.rejectTicketResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).rejectTicket(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.createTicketResponse institutionServiceReference.institTradingServicePortType.createTicket(institutionServiceReference.createTicketRequest request) {
            return base.Channel.createTicket(request);
        }
        
        public institutionServiceReference.TicketResponse createTicket(institutionServiceReference.TicketRequest request) {
            institutionServiceReference.createTicketRequest inValue = new institutionServiceReference.createTicketRequest();
            inValue.request = request;
            institutionServiceReference.createTicketResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).createTicket(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.closeTicketResponse institutionServiceReference.institTradingServicePortType.closeTicket(institutionServiceReference.closeTicketRequest request) {
            return base.Channel.closeTicket(request);
        }
        
        public institutionServiceReference.BaseResponse closeTicket(institutionServiceReference.BaseTicketOperationRequest request) {
            institutionServiceReference.closeTicketRequest inValue = new institutionServiceReference.closeTicketRequest();
            inValue.request = request;
            institutionServiceReference.closeTicketResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).closeTicket(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.getSubTicketsResponse institutionServiceReference.institTradingServicePortType.getSubTickets(institutionServiceReference.getSubTicketsRequest request) {
            return base.Channel.getSubTickets(request);
        }
        
        public institutionServiceReference.AvailableTicketsResponse getSubTickets(institutionServiceReference.GetSubTicketRequest request) {
            institutionServiceReference.getSubTicketsRequest inValue = new institutionServiceReference.getSubTicketsRequest();
            inValue.request = request;
            institutionServiceReference.getSubTicketsResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).getSubTickets(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.generateOrderResponse institutionServiceReference.institTradingServicePortType.generateOrder(institutionServiceReference.generateOrderRequest request) {
            return base.Channel.generateOrder(request);
        }
        
        public institutionServiceReference.OrderGenerationResponse generateOrder(institutionServiceReference.OrderGenerationRequest request) {
            institutionServiceReference.generateOrderRequest inValue = new institutionServiceReference.generateOrderRequest();
            inValue.request = request;
            institutionServiceReference.generateOrderResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).generateOrder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.getTicketOrdersResponse institutionServiceReference.institTradingServicePortType.getTicketOrders(institutionServiceReference.getTicketOrdersRequest request) {
            return base.Channel.getTicketOrders(request);
        }
        
        public institutionServiceReference.OrderMonitorResponse getTicketOrders(institutionServiceReference.BaseTicketOperationRequest args0) {
            institutionServiceReference.getTicketOrdersRequest inValue = new institutionServiceReference.getTicketOrdersRequest();
            inValue.args0 = args0;
            institutionServiceReference.getTicketOrdersResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).getTicketOrders(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.deleteTicketResponse institutionServiceReference.institTradingServicePortType.deleteTicket(institutionServiceReference.deleteTicketRequest request) {
            return base.Channel.deleteTicket(request);
        }
        
        public institutionServiceReference.BaseResponse deleteTicket(institutionServiceReference.BaseTicketOperationRequest request) {
            institutionServiceReference.deleteTicketRequest inValue = new institutionServiceReference.deleteTicketRequest();
            inValue.request = request;
            institutionServiceReference.deleteTicketResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).deleteTicket(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.acceptTicketResponse institutionServiceReference.institTradingServicePortType.acceptTicket(institutionServiceReference.acceptTicketRequest request) {
            return base.Channel.acceptTicket(request);
        }
        
        public institutionServiceReference.BaseResponse acceptTicket(institutionServiceReference.BrokerTicketOperationRequest request) {
            institutionServiceReference.acceptTicketRequest inValue = new institutionServiceReference.acceptTicketRequest();
            inValue.request = request;
            institutionServiceReference.acceptTicketResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).acceptTicket(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.getVwapVolumeResponse institutionServiceReference.institTradingServicePortType.getVwapVolume(institutionServiceReference.getVwapVolumeRequest request) {
            return base.Channel.getVwapVolume(request);
        }
        
        public institutionServiceReference.VwapVolumeResponse getVwapVolume(institutionServiceReference.VwapVloumeRequest request) {
            institutionServiceReference.getVwapVolumeRequest inValue = new institutionServiceReference.getVwapVolumeRequest();
            inValue.request = request;
            institutionServiceReference.getVwapVolumeResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).getVwapVolume(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.activateTicketResponse institutionServiceReference.institTradingServicePortType.activateTicket(institutionServiceReference.activateTicketRequest request) {
            return base.Channel.activateTicket(request);
        }
        
        public institutionServiceReference.BaseResponse activateTicket(institutionServiceReference.BaseTicketOperationRequest request) {
            institutionServiceReference.activateTicketRequest inValue = new institutionServiceReference.activateTicketRequest();
            inValue.request = request;
            institutionServiceReference.activateTicketResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).activateTicket(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.modifyTicketResponse institutionServiceReference.institTradingServicePortType.modifyTicket(institutionServiceReference.modifyTicketRequest1 request) {
            return base.Channel.modifyTicket(request);
        }
        
        public institutionServiceReference.TicketOperationResponse modifyTicket(institutionServiceReference.ModifyTicketRequest request) {
            institutionServiceReference.modifyTicketRequest1 inValue = new institutionServiceReference.modifyTicketRequest1();
            inValue.request = request;
            institutionServiceReference.modifyTicketResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).modifyTicket(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.cancelTicketResponse institutionServiceReference.institTradingServicePortType.cancelTicket(institutionServiceReference.cancelTicketRequest request) {
            return base.Channel.cancelTicket(request);
        }
        
        public institutionServiceReference.TicketOperationResponse cancelTicket(institutionServiceReference.CancelSuspendTicketRequest request) {
            institutionServiceReference.cancelTicketRequest inValue = new institutionServiceReference.cancelTicketRequest();
            inValue.request = request;
            institutionServiceReference.cancelTicketResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).cancelTicket(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.getMatchedOrdersResponse institutionServiceReference.institTradingServicePortType.getMatchedOrders(institutionServiceReference.getMatchedOrdersRequest request) {
            return base.Channel.getMatchedOrders(request);
        }
        
        public institutionServiceReference.OrderMonitorResponse getMatchedOrders(institutionServiceReference.BaseTicketOperationRequest args0) {
            institutionServiceReference.getMatchedOrdersRequest inValue = new institutionServiceReference.getMatchedOrdersRequest();
            inValue.args0 = args0;
            institutionServiceReference.getMatchedOrdersResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).getMatchedOrders(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.calculateTicketPriceResponse institutionServiceReference.institTradingServicePortType.calculateTicketPrice(institutionServiceReference.calculateTicketPriceRequest request) {
            return base.Channel.calculateTicketPrice(request);
        }
        
        public institutionServiceReference.TicketPriceResponse calculateTicketPrice(institutionServiceReference.TicketPriceRequest request) {
            institutionServiceReference.calculateTicketPriceRequest inValue = new institutionServiceReference.calculateTicketPriceRequest();
            inValue.request = request;
            institutionServiceReference.calculateTicketPriceResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).calculateTicketPrice(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.suspendTicketResponse institutionServiceReference.institTradingServicePortType.suspendTicket(institutionServiceReference.suspendTicketRequest request) {
            return base.Channel.suspendTicket(request);
        }
        
        public institutionServiceReference.TicketOperationResponse suspendTicket(institutionServiceReference.CancelSuspendTicketRequest request) {
            institutionServiceReference.suspendTicketRequest inValue = new institutionServiceReference.suspendTicketRequest();
            inValue.request = request;
            institutionServiceReference.suspendTicketResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).suspendTicket(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        institutionServiceReference.retreiveAvailableTicketsResponse institutionServiceReference.institTradingServicePortType.retreiveAvailableTickets(institutionServiceReference.retreiveAvailableTicketsRequest request) {
            return base.Channel.retreiveAvailableTickets(request);
        }
        
        public institutionServiceReference.AvailableTicketsResponse retreiveAvailableTickets(institutionServiceReference.AvailableTicketsRequest request) {
            institutionServiceReference.retreiveAvailableTicketsRequest inValue = new institutionServiceReference.retreiveAvailableTicketsRequest();
            inValue.request = request;
            institutionServiceReference.retreiveAvailableTicketsResponse retVal = ((institutionServiceReference.institTradingServicePortType)(this)).retreiveAvailableTickets(inValue);
            return retVal.@return;
        }
    }
}

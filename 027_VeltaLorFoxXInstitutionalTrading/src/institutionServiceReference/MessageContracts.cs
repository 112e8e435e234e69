namespace VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTicketStatusList", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class getTicketStatusListRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseRequest args0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTicketStatusListResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class getTicketStatusListResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.TicketStatusResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="attachDeAttachOrder", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class attachDeAttachOrderRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.AttachDeAttachRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="attachDeAttachOrderResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class attachDeAttachOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.TicketOperationResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="approveTicketOrders", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class approveTicketOrdersRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.ApproveTicketOrdersRequest args0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="approveTicketOrdersResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class approveTicketOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.TicketOperationResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="rejectTicket", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class rejectTicketRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BrokerTicketOperationRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="rejectTicketResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class rejectTicketResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createTicket", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class createTicketRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.TicketRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createTicketResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class createTicketResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.TicketResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="closeTicket", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class closeTicketRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseTicketOperationRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="closeTicketResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class closeTicketResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSubTickets", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class getSubTicketsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.GetSubTicketRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSubTicketsResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class getSubTicketsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.AvailableTicketsResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateOrder", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class generateOrderRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.OrderGenerationRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="generateOrderResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class generateOrderResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.OrderGenerationResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTicketOrders", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class getTicketOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseTicketOperationRequest args0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTicketOrdersResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class getTicketOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.OrderMonitorResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteTicket", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class deleteTicketRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseTicketOperationRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteTicketResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class deleteTicketResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="acceptTicket", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class acceptTicketRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BrokerTicketOperationRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="acceptTicketResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class acceptTicketResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVwapVolume", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class getVwapVolumeRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.VwapVloumeRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVwapVolumeResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class getVwapVolumeResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.VwapVolumeResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="activateTicket", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class activateTicketRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseTicketOperationRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="activateTicketResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class activateTicketResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyTicket", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class modifyTicketRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.ModifyTicketRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="modifyTicketResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class modifyTicketResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.TicketOperationResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cancelTicket", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class cancelTicketRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.CancelSuspendTicketRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cancelTicketResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class cancelTicketResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.TicketOperationResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMatchedOrders", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class getMatchedOrdersRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.BaseTicketOperationRequest args0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMatchedOrdersResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class getMatchedOrdersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.OrderMonitorResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="calculateTicketPrice", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class calculateTicketPriceRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.TicketPriceRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="calculateTicketPriceResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class calculateTicketPriceResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.TicketPriceResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="suspendTicket", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class suspendTicketRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.CancelSuspendTicketRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="suspendTicketResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class suspendTicketResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.TicketOperationResponse @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retreiveAvailableTickets", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class retreiveAvailableTicketsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.AvailableTicketsRequest request;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retreiveAvailableTicketsResponse", WrapperNamespace="http://webservice.institutionalTrading.example", IsWrapped=true)]
    public partial class retreiveAvailableTicketsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.institutionalTrading.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public institutionServiceReference.AvailableTicketsResponse @return;
    }
}

namespace VeltaLor.FoxX.ReportingCommunicationModule.ReportingService
{
    /// <summary>
    /// This class implements the report services' WSDL.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class reportsservicePortTypeClient : VeltaLor.Infrastructure.Security.ClientBaseExt<reportsservicePortType>, reportsservicePortType
    {
        #region Constructors
        public reportsservicePortTypeClient()
        {
        }

        public reportsservicePortTypeClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public reportsservicePortTypeClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public reportsservicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public reportsservicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }
        #endregion

        #region reportsservicePortType Members

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDebitReportResponse reportsservicePortType.getDebitReport(getDebitReportRequest request)
        {
            return base.Channel.getDebitReport(request);
        }

        /// <summary>
        /// This method gets the response to the getDebitReport method.
        /// </summary>
        /// <param name="request">the getDebitReport method request.</param>
        /// <returns>The response received from the service.</returns>
        public DebitReportResponse getDebitReport(DebitReportRequest request)
        {
            getDebitReportRequest inValue = new getDebitReportRequest();
            inValue.request = request;
            return ((reportsservicePortType)(this)).getDebitReport(inValue).@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getClientStatementReportResponse reportsservicePortType.getClientStatementReport(getClientStatementReportRequest request)
        {
            return base.Channel.getClientStatementReport(request);
        }

        /// <summary>
        /// This method gets the response to the getClientStatementReport method.
        /// </summary>
        /// <param name="request">the getClientStatementReport method request.</param>
        /// <returns>The response received from the service.</returns>
        public ClientStatementReportResponse getClientStatementReport(ClientStatementReportRequest request)
        {
            getClientStatementReportRequest inValue = new getClientStatementReportRequest();
            inValue.request = request;
            return ((reportsservicePortType)(this)).getClientStatementReport(inValue).@return;
        }

        /// <summary>
        /// This method gets the response to the getOrderConfirmationSlipReport method.
        /// </summary>
        /// <param name="request">the getOrderConfirmationSlipReport method request.</param>
        /// <returns>the getOrderConfirmationSlipReport method response.</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getOrderConfirmationSlipReportResponse reportsservicePortType.getOrderConfirmationSlipReport(getOrderConfirmationSlipReportRequest request)
        {
            return base.Channel.getOrderConfirmationSlipReport(request);
        }

        /// <summary>
        /// This method gets the response to the getOrderConfirmationSlipReport method.
        /// </summary>
        /// <param name="request">the getOrderConfirmationSlipReport method request.</param>
        /// <returns>The response received from the service.</returns>
        public OrderConfirmationSlipResponse getOrderConfirmationSlipReport(OrderConfirmationSlipRequest request)
        {
            getOrderConfirmationSlipReportRequest inValue = new getOrderConfirmationSlipReportRequest();
            inValue.request = request;
            return ((reportsservicePortType)(this)).getOrderConfirmationSlipReport(inValue).@return;
        }

        /// <summary>
        /// This method gets the response to the getInvoiceReport method.
        /// </summary>
        /// <param name="request">the getInvoiceReport method request.</param>
        /// <returns>the getInvoiceReport method response.</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getInvoiceReportResponse reportsservicePortType.getInvoiceReport(getInvoiceReportRequest request)
        {
            return base.Channel.getInvoiceReport(request);
        }

        /// <summary>
        /// This method gets the response to the getInvoiceReport method.
        /// </summary>
        /// <param name="request">the getInvoiceReport method request.</param>
        /// <returns>The response received from the service.</returns>
        public InvoiceReportResponse getInvoiceReport(InvoiceReportRequest request)
        {
            getInvoiceReportRequest inValue = new getInvoiceReportRequest();
            inValue.request = request;
            return ((reportsservicePortType)(this)).getInvoiceReport(inValue).@return;
        }

        /// <summary>
        /// This method gets the response to the getStatementofAccountReport method.
        /// </summary>
        /// <param name="request">the getStatementofAccountReport method request.</param>
        /// <returns>the getStatementofAccountReport method response.</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getStatementofAccountReportResponse reportsservicePortType.getStatementofAccountReport(getStatementofAccountReportRequest request)
        {
            return base.Channel.getStatementofAccountReport(request);
        }

        /// <summary>
        /// This method gets the response to the getStatementofAccountReport method.
        /// </summary>
        /// <param name="request">the getStatementofAccountReport method request.</param>
        /// <returns>The response received from the service.</returns>
        public StatementofAccountReportResponse getStatementofAccountReport(StatementofAccountReportRequest request)
        {
            getStatementofAccountReportRequest inValue = new getStatementofAccountReportRequest();
            inValue.request = request;
            return ((reportsservicePortType)(this)).getStatementofAccountReport(inValue).@return;
        }

        /// <summary>
        /// This method gets the response to the getTradingSummaryReport method.
        /// </summary>
        /// <param name="request">the getTradingSummaryReport method request.</param>
        /// <returns>the getTradingSummaryReport method response.</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTradingSummaryReportResponse reportsservicePortType.getTradingSummaryReport(getTradingSummaryReportRequest request)
        {
            return base.Channel.getTradingSummaryReport(request);
        }

        /// <summary>
        /// This method gets the response to the getTradingSummaryReport method.
        /// </summary>
        /// <param name="request">the getTradingSummaryReport method request.</param>
        /// <returns>The response received from the service.</returns>
        public TradingSummaryResponse getTradingSummaryReport(TradingSummaryReportRequest request)
        {
            getTradingSummaryReportRequest inValue = new getTradingSummaryReportRequest();
            inValue.request = request;
            return ((reportsservicePortType)(this)).getTradingSummaryReport(inValue).@return;
        }
        #endregion
    }
}

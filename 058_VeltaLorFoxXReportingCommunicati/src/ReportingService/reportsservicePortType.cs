namespace VeltaLor.FoxX.ReportingCommunicationModule.ReportingService
{
    /// <summary>
    /// This interface defines all the methods related to Report service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://webservice.reports.tradingreports.example", ConfigurationName = "ReportingService.reportsservicePortType")]
    public interface reportsservicePortType
    {
        [System.ServiceModel.OperationContractAttribute(Action = "urn:getDebitReport", ReplyAction = "urn:getDebitReportResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicDataModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseRequest))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name = "return")]
        getDebitReportResponse getDebitReport(getDebitReportRequest request);


        [System.ServiceModel.OperationContractAttribute(Action = "urn:getClientStatementReport", ReplyAction = "urn:getClientStatementReportResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicDataModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseRequest))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name = "return")]
        getClientStatementReportResponse getClientStatementReport(getClientStatementReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:getOrderConfirmationSlipReport", ReplyAction = "urn:getOrderConfirmationSlipReportResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicDataModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseRequest))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name = "return")]
        getOrderConfirmationSlipReportResponse getOrderConfirmationSlipReport(getOrderConfirmationSlipReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:getInvoiceReport", ReplyAction = "urn:getInvoiceReportResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicDataModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseRequest))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name = "return")]
        getInvoiceReportResponse getInvoiceReport(getInvoiceReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:getStatementofAccountReport", ReplyAction = "urn:getStatementofAccountReportResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicDataModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseRequest))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name = "return")]
        getStatementofAccountReportResponse getStatementofAccountReport(getStatementofAccountReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:getTradingSummaryReport", ReplyAction = "urn:getTradingSummaryReportResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BasicDataModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseRequest))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name = "return")]
        getTradingSummaryReportResponse getTradingSummaryReport(getTradingSummaryReportRequest request);
    }
}

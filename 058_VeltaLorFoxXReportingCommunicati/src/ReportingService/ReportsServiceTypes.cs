// Generated service-reference types of the reports service (XmlSerializer format), with the members ReportsCommunication uses.
namespace VeltaLor.FoxX.ReportingCommunicationModule.ReportingService {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class BaseRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string language { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string sessionID { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string replyCode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string replyMessage { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class DebitReportRequest : BaseRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long accountNumber { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountNumberSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string clientID { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class DebitReportResponse : BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public DebitTransactionModel[] debitReportModel { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class ClientStatementReportRequest : BaseRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long accountNumber { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountNumberSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string clientID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string fromDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int marketId { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketIdSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class ClientStatementReportResponse : BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ClientStatementModel clientStatementReportModel { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class ClientStatementModel {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ClientStatementPortfolioHoldingDetails[] clientStatementPortfolioHoldingDetails { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public PortfolioTransactionModel[] portoflioTransactionsModels { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public StatementPeriodTransactionModel[] statementPeriodTransactionsModels { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class OrderConfirmationSlipRequest : BaseRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string accountNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string clientID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string fromDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int marketID { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketIDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string orderNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string toDate { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class OrderConfirmationSlipResponse : BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public OrderConfirmationSlipModel[] orderConfirmationSlipReportModel { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class MarketProduct {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int marketID { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marketIDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string productID { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class TradingSummaryReportRequest : BaseRequest {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long accountNumber { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountNumberSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string clientID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string fromDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public MarketProduct marketProduct { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class TradingSummaryResponse : BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public TradingSummaryTransactionModel[] tradingSummaryReportModel { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class StatementofAccountReportRequest : BaseRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string clientId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string currencyId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string endDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool getPortfolioHoldings { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool getPortfolioHoldingsSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool getPortfolioTransactions { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool getPortfolioTransactionsSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool groupOrderTrans { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool groupOrderTransSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string startDate { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class StatementofAccountReportResponse : BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string bankAccountNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string clientFullName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string clientId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string clientShortName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string currency { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string fax { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public FinancialModel[] financialModels { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public HoldingsModel[] holdingsModels { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string mobile { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string poBox { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public AccountTransactionModel[] transactionsModels { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class FinancialModel {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string cashAccountNo { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public FinancialModelDetail[] financialModelDetails { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public decimal? openBalance { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class FinancialModelDetail {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public decimal? balance { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public decimal? creditAmount { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public decimal? debitAmount { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string description { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public long? qtyOfShares { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string referenceNo { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public decimal? sharePrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public decimal? sharePriceWcomm { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string transactionDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string transactionType { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class HoldingsModel {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public long? availableQuantity { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public decimal? averagePrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string companyName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public decimal? gainOrLoss { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public decimal? marketValue { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string productId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public decimal? totalCost { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class AccountTransactionModel {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string accountNummber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public decimal? price { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string productId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public long? quantity { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string referenceNo { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string transactionDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string transactionType { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class InvoiceReportRequest : BaseRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string brokerId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string clientId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string endDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string marketId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string orderSide { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string productId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string startDate { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class InvoiceReportResponse : BaseResponse {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public Invoice[] invoices { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class Invoice {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ISIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public decimal? averagePrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string bankAccountNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string clientID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string clientName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public decimal? commission { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string companyName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public decimal? exchangeRate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string fax { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string invoiceTitle { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string marketName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public decimal? net { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string nin { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string poBox { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string productId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string spellNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string telephone { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string tradingAccount { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public TransactionModel[] transactionModels { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://model.reports.syledor.com/xsd")]
    public partial class TransactionModel {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public decimal? amount { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string brokerName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string date { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string orderNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public decimal? price { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public long? quantity { get; set; }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getDebitReport", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getDebitReportRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DebitReportRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getDebitReportResponse", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getDebitReportResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DebitReportResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientStatementReport", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getClientStatementReportRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientStatementReportRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientStatementReportResponse", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getClientStatementReportResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ClientStatementReportResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderConfirmationSlipReport", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getOrderConfirmationSlipReportRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderConfirmationSlipRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderConfirmationSlipReportResponse", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getOrderConfirmationSlipReportResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OrderConfirmationSlipResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getInvoiceReport", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getInvoiceReportRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InvoiceReportRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getInvoiceReportResponse", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getInvoiceReportResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InvoiceReportResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getStatementofAccountReport", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getStatementofAccountReportRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatementofAccountReportRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getStatementofAccountReportResponse", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getStatementofAccountReportResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatementofAccountReportResponse @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getTradingSummaryReport", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getTradingSummaryReportRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TradingSummaryReportRequest request;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getTradingSummaryReportResponse", WrapperNamespace="http://webservice.reports.tradingreports.example", IsWrapped=true)]
    public partial class getTradingSummaryReportResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservice.reports.tradingreports.example", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TradingSummaryResponse @return;
    }
}

using System.Collections.Generic;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    /// <summary>
    /// Order Confirmation Slip Report Model to be Shown
    /// </summary>
    public class OrderConfirmationSlipReportModel
    {
        /// <summary>
        /// from Date
        /// </summary>
        public System.DateTime FromDate { get; set; }
        /// <summary>
        /// to Date
        /// </summary>
        public System.DateTime ToDate { get; set; }
        /// <summary>
        /// Order Number
        /// </summary>
        public string OrderNumber { get; set; }
        /// <summary>
        /// Client
        /// </summary>
        public ClientInformationModel Client { get; set; }
        /// <summary>
        /// the list of OrderConfirmation Slip's Models
        /// </summary>
        public List<OrderConfirmationSlipModel> OrderConfirmationSlips { get; set; }
        public OrderConfirmationSlipReportModel()
        {
            OrderConfirmationSlips = new List<OrderConfirmationSlipModel>();
        }
    } // OrderConfirmationSlipReportModel
} // VeltaLor.FoxX.ReportingInfrastructure.Models

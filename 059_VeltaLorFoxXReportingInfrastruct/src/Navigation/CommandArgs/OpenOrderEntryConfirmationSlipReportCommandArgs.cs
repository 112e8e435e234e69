using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
namespace VeltaLor.FoxX.ReportingInfrastructure.Navigation.CommandArgs
{
	/// <summary>
	/// present data for OpenOrderEntryConfirmationSlipReport Command 
	/// </summary>
	public class OpenOrderEntryConfirmationSlipReportCommandArgs
	{
		/// <summary>
		/// Order
		/// </summary>
		public OrderDetails Order { get; set; }
        /// <summary>
        /// Arabic order mode
        /// </summary>
        public string OrderMode_ar { get; set; }
        /// <summary>
        /// English order mode
        /// </summary>
        public string OrderMode_en { get; set; }
    } // OpenOrderEntryConfirmationSlipReportCommandArgs
} // VeltaLor.FoxX.ReportingInfrastructure.Navigation.CommandArgs

/*
 * Plain data carrier pairing a saved order number with its market, order number, symbol and status
 * text.
 */
namespace VeltaLor.FoxX.TradingInfrastructure.Models
{
    public class SavedOrderProcessConfirmationModel
    {
        public string marketID { get; set; }

        public string orderNumber { get; set; }

        public string Status { get; set; }

        public string SymbolID { get; set; }

        public string SavedOrderNumber { get; set; }
    }
}

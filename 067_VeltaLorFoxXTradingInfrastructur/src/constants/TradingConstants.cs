/*
 * Reply codes and confirmation values for warning pop-ups, insider warnings, warning tickets,
 * errors and a channel. The five confirmation values are distinct single-digit strings from "0" to
 * "4".
 */
namespace VeltaLor.FoxX.TradingInfrastructure.constants
{
    public class TradingConstants
    {
        public const string WarningTicketConfirmed = "3";
        public const string WARNING_POPUP_CONFIRMED = "1";
        public const string INSIDER_WARNING_POPUP_CONFIRMED = "2";
        public const string WARNING_POPUP_CANCELED = "0";
        public const string WARNING_POP_UP_REPLY_CODE = "WP";
        public const string INSIDER_WARNING_POP_UP_REPLY_CODE = "INSIDER";
        public const string ERROR_REPLY_CODE = "E";
        public const string WarningPopupTicketReplyCode = "TICKET";
        public const string PB_CHANNEL_ORDER_WARNING = "TR";
        public const string PB_CHANNEL_ORDER_CONFIRMED = "4";
    }
}

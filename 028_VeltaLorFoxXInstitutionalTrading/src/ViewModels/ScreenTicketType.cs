/*
 * Tells whether the ticket entry screen works on a master ticket or a sub-ticket.
 */
namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModels
{
    public enum ScreenTicketType
    {
        MasterTicket = 0,
        SubTicket = 1
    }
}

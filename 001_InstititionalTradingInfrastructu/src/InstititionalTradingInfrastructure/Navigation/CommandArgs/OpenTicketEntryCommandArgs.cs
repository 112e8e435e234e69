/*
 * Pairs a Ticket with an ApprovalMode flag in one command argument object.
 */
namespace InstititionalTradingInfrastructure.Navigation.CommandArgs
{
    public class OpenTicketEntryCommandArgs
    {
        public VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket Ticket { get; set; }
        public bool ApprovalMode { get; set; }
    }
}

/*
 * Prism composite presentation event whose payload is a single Ticket instance.
 */
using Microsoft.Practices.Prism.Events;

namespace InstititionalTradingInfrastructure.Events
{
    public class TicketApprovalFinishedEvent : CompositePresentationEvent<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket>
    {
    }
}

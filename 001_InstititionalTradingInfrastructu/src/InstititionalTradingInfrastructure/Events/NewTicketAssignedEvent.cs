/*
 * Prism composite presentation event that passes one Ticket to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace InstititionalTradingInfrastructure.Events
{
    public class NewTicketAssignedEvent : CompositePresentationEvent<VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket>
    {
    }
}

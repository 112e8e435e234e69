/*
 * Contract for a service that holds a Ticket list, refreshes it, records which ticket numbers were
 * viewed, and lists or opens tickets for approval.
 */
using System.Collections.Generic;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;

namespace InstititionalTradingInfrastructure.Services
{
    public interface ITicketsService
    {
        List<Ticket> Tickets { get; }
        void RefreshTickets();
        void MarkTicketAsViewed(string ticketNumber);
        bool IsTicketViewed(string ticketNumber);
        List<Ticket> GetTicketsToApprove();
        void OpenTicketApprovalScreen(Ticket ticket);
    }
}

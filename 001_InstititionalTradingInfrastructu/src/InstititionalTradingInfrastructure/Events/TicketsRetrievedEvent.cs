/*
 * Prism composite presentation event whose payload is a whole List of Ticket objects rather than a
 * single ticket.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;

namespace InstititionalTradingInfrastructure.Events
{
     public class TicketsRetrievedEvent : CompositePresentationEvent<List<Ticket>>
    {
        
    }
}

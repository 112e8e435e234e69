/*
 * Supplies the detail rows for an Xceed DataGrid master/detail relation named SubTickets. For a
 * master ticket it takes that ticket's sub-tickets from the ticket service and narrows them with a
 * filter held in the master's Tag. It then removes each of them from the parent collection, so
 * they appear only as detail rows. A ticket that is not a master, or has no Tag, gets an empty
 * list; a null or non-ticket item gets null.
 */
using InstititionalTradingInfrastructure.Services;
using Microsoft.Practices.Unity;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Helpers
{
    public class TicketsRelationDescription : DataGridDetailDescription
    {
        public TicketsRelationDescription()
        {
            RelationName = "SubTickets";
        }

        protected override System.Collections.IEnumerable GetDetailsForParentItem(DataGridCollectionViewBase parentCollectionViewBase, object parentItem)
        {
            BindingList<Ticket> bindingList = null;
            if (parentItem == null)
            {
                return null;
            }
            if (parentItem is Ticket)
            {
                bindingList = new BindingList<Ticket>();
                var currentTicket = parentItem as Ticket;
                var ticketService = InfrastructureFacade.Instance.Container.Resolve<ITicketsService>();
                List<Ticket> subtickets = ticketService.Tickets;
                if (subtickets != null && currentTicket.Tag != null && currentTicket.IsMasterTicket)
                {
                    // Only tickets whose MasterTicketNumber equals this ticket's number are passed
                    // to the filter.
                    subtickets = ApplyFilter(subtickets.Where(t =>
                            t.MasterTicketNumber == currentTicket.TicketNumber).ToList(), currentTicket.Tag);
                    foreach (var subticket in subtickets)
                    {
                        bindingList.Add(subticket);
                        if (parentCollectionViewBase.Contains(subticket))
                        {
                            // Removing the sub-ticket from the parent view stops it from also
                            // showing as a top-level row beside its master.
                            parentCollectionViewBase.Remove(subticket);
                        }
                    }
                }
            }
            return bindingList;
        }

        /// <summary>
        /// The Tag is read as "query;from;to". The first part is passed as a string predicate to
        /// Where over the non-master tickets. When both date parts are non-empty, the date of
        /// CreationDate must also lie between them, both ends included. A non-string tag, a tag
        /// with fewer than three parts, or any parse failure returns the list unfiltered.
        /// </summary>
        private static List<Ticket> ApplyFilter(List<Ticket> tickets, object tag)
        {
            if (tag is string)
            {
                var filteredTickets = new List<Ticket>();
                var queries = (tag as string).Split(';');
                try
                {
                    var ticketsQueryable = tickets.Where(t => !t.IsMasterTicket).AsQueryable().Where(queries[0].ToString());
                    if (ticketsQueryable != null)
                    {
                        filteredTickets = new List<Ticket>(ticketsQueryable);
                    }
                   
                     if (!string.IsNullOrEmpty(queries[1]) && !string.IsNullOrEmpty(queries[2]))
                      {
                            filteredTickets = new List<Ticket>(filteredTickets.Where(tk => tk.CreationDate.Date >= System.DateTime.Parse(queries[1]).Date && tk.CreationDate.Date <= System.DateTime.Parse(queries[2]).Date));
                      }
                       return filteredTickets;
                }
                catch
                {
                    return tickets;
                }
            }
            return tickets;
        }
    }
}

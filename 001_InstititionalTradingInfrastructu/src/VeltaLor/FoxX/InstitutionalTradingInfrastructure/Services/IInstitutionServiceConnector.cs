/*
 * Declares connector-level ticket operations with the same signatures IInstitutionService uses for
 * lifecycle actions, order entry and WAP values. Only the queries differ. GetTickets takes a
 * TicketMonitor filter, which IInstitutionService offers as GetTicketsFiltered alongside an
 * unfiltered GetAvailableTickets, and GetTicketByTicketNumber matches GetTicket.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using InstititionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;

namespace VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services
{
    using global::InstititionalTradingInfrastructure.Model;

    public interface IInstitutionServiceConnector
    {
        /// <summary>
        /// Ticket acceptance, ticket rejection, ticket creation, ticket modification, ticket deletion, ticket cancel, ticket close
        /// </summary>
        TradingReponse AcceptTicket(string brokerID, string ticketNumber);

        TradingReponse RejectTicket(string brokerID, string ticketNumber);

        /// <summary>
        /// As in IInstitutionService, message and replyCode are out parameters that every
        /// implementation must assign before returning.
        /// </summary>
        Ticket CreateTicket(Ticket ticket, out string message, out string replyCode);

        InstitutionalWarningResponse ModifyTicket(Ticket ticket, string warningConfirmationCode);

        TradingReponse DeleteTicket(string ticketNumber);

        TradingReponse CancelTicket(string ticketNumber, SecureString password);

        TradingReponse CloseTicket(string ticketNumber);

        List<Ticket> GetTickets(TicketMonitor ticketMonitorModel);

        /// <summary>
        /// Returns a BindingList rather than the List returned by GetTickets and GetTicketOrders.
        /// </summary>
        BindingList<Ticket> GetSubTickets(string masterTicketNumber);

        Ticket GetTicketByTicketNumber(string ticketNumber);

        TradingReponse ActivateTicket(string ticketNumber);

        TradingReponse SuspendTicket(string ticketNumber, SecureString password);

        /// <summary>
        /// ModifyTicket, AttachDetachOrder, GenerateOrder and PlaceTicketOrdes return warning
        /// responses. CreateTicket returns a Ticket, and the other ticket actions return
        /// TradingReponse.
        /// </summary>
        InstitutionalWarningResponse AttachDetachOrder(AttachType attachType, List<string> orderIDs, string ticketNumber, string warningConfirmationCode);

        InstitutionalWarningResponse GenerateOrder(TicketOrder order);

        List<OrderDetails> GetTicketOrders(string ticketNumber, TickertOrderTypesEnum orderType);

        InstitutionalWarningResponse PlaceTicketOrdes(string ticketNumber, List<string> orderIDs);

        decimal GetWapPrice(Ticket ticket);

        long GetWapMarketVolume(Ticket ticket);
    }
}

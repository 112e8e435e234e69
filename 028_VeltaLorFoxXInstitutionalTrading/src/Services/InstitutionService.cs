/*
 * Wraps ticket operations of an injected institution service connector so that most failures come
 * back as values rather than exceptions. Each guarded method makes one connector call inside a try
 * block. A WSSecurityException is handled by resolving the login state manager from the shared
 * container and asking it to log out and log back in with the exception message. Any other
 * exception goes to the infrastructure facade's HandleException. Guarded methods that return a
 * response object hand back an Error result carrying the exception message, while the list and
 * ticket lookups return their initial value; the connector reference is the only field and is set
 * once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security;
using InstititionalTradingInfrastructure.Model;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Services
{
   public class InstitutionService : IInstitutionService
    {
        /// <summary>
        /// Every operation goes through this connector; being readonly, it cannot be replaced after
        /// construction. Nothing here checks it for null, so a null connector shows up as a
        /// NullReferenceException inside the first call, which the guarded methods then treat like
        /// any other exception.
        /// </summary>
        private readonly IInstitutionServiceConnector _institutionServiceConnector = null;

       /// <summary>
       /// The connector is supplied by the caller, typically the Unity container, and this
       /// assignment overrides the null field initializer.
       /// </summary>
       public InstitutionService(IInstitutionServiceConnector institutionServiceConnector)
       {
          _institutionServiceConnector = institutionServiceConnector;
       }

        /// <summary>
        /// On success the connector's response is returned unchanged; on failure a fresh
        /// TradingReponse is built instead. The WSSecurityException catch sits before the general
        /// Exception catch because C# requires the narrower type first, and that order is what
        /// sends security failures to re-login instead of to the generic handler.
        /// </summary>
        public TradingReponse AcceptTicket(string brokerID, string ticketNumber)
        {
            TradingReponse tradingReponse = null;

            try
            {
                tradingReponse = _institutionServiceConnector.AcceptTicket(brokerID, ticketNumber);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                TradingReponse tradingReponse1 = new TradingReponse();
                tradingReponse1.OperationResult = OperationResult.Error;
                tradingReponse1.ReplyMessage = ws.Message;
                // The login state manager is resolved from the shared container at the moment of
                // failure rather than through the constructor. This method therefore depends on
                // InfrastructureFacade.Instance.Container having ILogInStateManagerService
                // registered by the time a security exception occurs.
                ILogInStateManagerService loginStateManagerService =
                      VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                // The exception message is passed on as the reason. This call sits outside the try
                // block, so anything it throws leaves the method instead of producing the Error
                // response.
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
                return tradingReponse1;
            }
            catch (Exception e)
            {
                TradingReponse tradingReponse2 = new TradingReponse();
                tradingReponse2.OperationResult = OperationResult.Error;
                tradingReponse2.ReplyMessage = e.Message;
                // General failures are reported to the facade's handler but do not trigger a
                // re-login; the caller still receives an Error response with the exception
                // message.
                InfrastructureFacade.Instance.HandleException(e);
                return tradingReponse2;
            }

            // Reached only when the connector call did not throw, so this is whatever the
            // connector returned, null included.
            return tradingReponse;
        }

        /// <summary>
        /// Same flow and error shaping as AcceptTicket, using the connector's RejectTicket with the
        /// broker ID and ticket number.
        /// </summary>
        public TradingReponse RejectTicket(string brokerID,string ticketNumber)
        {
              TradingReponse tradingReponse = null;
          
            try
            {
                tradingReponse = _institutionServiceConnector.RejectTicket(brokerID,ticketNumber);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                TradingReponse tradingReponse1 = new TradingReponse();
                tradingReponse1.OperationResult = OperationResult.Error;
                tradingReponse1.ReplyMessage = ws.Message;
                ILogInStateManagerService loginStateManagerService =
                      VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
                return tradingReponse1;
            }
            catch (Exception e)
            {
                TradingReponse tradingReponse2 = new TradingReponse();
                tradingReponse2.OperationResult = OperationResult.Error;
                tradingReponse2.ReplyMessage = e.Message;
                InfrastructureFacade.Instance.HandleException(e);
                return tradingReponse2;
            }

            return tradingReponse;
        }

        /// <summary>
        /// The created ticket comes back as the return value, and the connector's message and reply
        /// code come back through the out parameters.
        /// </summary>
        public Ticket CreateTicket(Ticket ticket, out string message,out string replyCode)
        {
            Ticket createdTicket = null;

            try
            {
                createdTicket = _institutionServiceConnector.CreateTicket(ticket, out message , out replyCode);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                // C# requires out parameters to be assigned on every path that returns normally,
                // and the connector may have thrown before setting them. Each catch therefore sets
                // message to the exception text and replyCode to null.
                message = ws.Message;
                replyCode = null;
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
            }
            catch (Exception e)
            {
                message = e.Message;
                replyCode = null;
                InfrastructureFacade.Instance.HandleException(e);
            }

            // Null when the connector threw, so callers check the return value and read message
            // for the reason. Unlike the TradingReponse methods, there is no OperationResult to
            // inspect.
            return createdTicket;
        }

        /// <summary>
        /// Unlike AcceptTicket, the catches assign to the same variable and fall through to a
        /// single return instead of returning early. On failure the result is a new
        /// InstitutionalWarningResponse with OperationResult Error, the exception message and a
        /// null ReplyCode.
        /// </summary>
        public InstitutionalWarningResponse ModifyTicket(Ticket ticket, string warningConfirmationCode)
        {
            InstitutionalWarningResponse modifyResponse = null;

            try
            {
                modifyResponse = _institutionServiceConnector.ModifyTicket(ticket, warningConfirmationCode);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                modifyResponse = new InstitutionalWarningResponse();
                modifyResponse.OperationResult = OperationResult.Error;
                modifyResponse.ReplyMessage = ws.Message;
                modifyResponse.ReplyCode = null;
                ILogInStateManagerService loginStateManagerService =
                  VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
            }
            catch (Exception e)
            {
                modifyResponse = new InstitutionalWarningResponse();
                modifyResponse.OperationResult = OperationResult.Error;
                modifyResponse.ReplyMessage = e.Message;
                modifyResponse.ReplyCode = null;
                InfrastructureFacade.Instance.HandleException(e);
            }

            return modifyResponse;
        }

        /// <summary>
        /// Same error shaping as AcceptTicket, keyed by the ticket number alone.
        /// </summary>
        public TradingReponse DeleteTicket(string ticketNumber)
        {
            TradingReponse deleteResponse = null;
            try
            {
                deleteResponse = _institutionServiceConnector.DeleteTicket(ticketNumber);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                TradingReponse tradingReponse = new TradingReponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = ws.Message;
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
                return tradingReponse;
            }
            catch (Exception e)
            {
                TradingReponse tradingReponse=new TradingReponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = e.Message;
                InfrastructureFacade.Instance.HandleException(e);
                return tradingReponse;
            }
            return deleteResponse;
        }

        /// <summary>
        /// The SecureString password is handed to the connector as is. This method neither reads
        /// nor disposes it, so its lifetime stays with the caller.
        /// </summary>
        public TradingReponse CancelTicket(string ticketNumber,SecureString password)
        {
            TradingReponse cancelResponse = null;
            try  
            {
                cancelResponse = _institutionServiceConnector.CancelTicket(ticketNumber,password);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                TradingReponse tradingReponse = new TradingReponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = ws.Message;
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
                return tradingReponse;
            }
            catch (Exception e)
            {
                TradingReponse tradingReponse = new TradingReponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = e.Message;
                InfrastructureFacade.Instance.HandleException(e);
                return tradingReponse;
            }
            return cancelResponse;
        }

        /// <summary>
        /// Same flow as DeleteTicket, calling the connector's CloseTicket.
        /// </summary>
        public TradingReponse CloseTicket(string ticketNumber)
        {
            TradingReponse closeResponse = null;
            try
            {
                closeResponse = _institutionServiceConnector.CloseTicket(ticketNumber);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                TradingReponse tradingReponse = new TradingReponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = ws.Message;
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
                return tradingReponse;
            }
            catch (Exception e)
            {
                TradingReponse tradingReponse = new TradingReponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = e.Message;
                InfrastructureFacade.Instance.HandleException(e);
                return tradingReponse;
            }
            return closeResponse;
        }

        /// <summary>
        /// Same flow again for ActivateTicket; a successful call returns the connector's response
        /// untouched.
        /// </summary>
        public TradingReponse ActivateTicket(string ticketNumber)
        {
            TradingReponse activateResponse = null;
            try
            {
                activateResponse = _institutionServiceConnector.ActivateTicket(ticketNumber);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                TradingReponse tradingReponse = new TradingReponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = ws.Message;
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
                return tradingReponse;
            }
            catch (Exception e)
            {
                TradingReponse tradingReponse = new TradingReponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = e.Message;
                InfrastructureFacade.Instance.HandleException(e);
                return tradingReponse;
            }
            return activateResponse;
        }

        /// <summary>
        /// Like CancelTicket, this forwards the caller's SecureString without reading or disposing
        /// it and shapes errors the same way.
        /// </summary>
        public TradingReponse SuspendTicket(string ticketNumber, SecureString password)
        {
            TradingReponse suspendResponse = null;
            try
            {
                suspendResponse = _institutionServiceConnector.SuspendTicket(ticketNumber, password);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                TradingReponse tradingReponse = new TradingReponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = ws.Message;
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
                return tradingReponse;
            }
            catch (Exception e)
            {
                TradingReponse tradingReponse = new TradingReponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = e.Message;
                InfrastructureFacade.Instance.HandleException(e);
                return tradingReponse;
            }

            return suspendResponse;
        }

        /// <summary>
        /// Fetches tickets through the same connector GetTickets call as GetTicketsFiltered, but
        /// with a TicketMonitor whose criteria are all null and whose IsCheckedOustanding flag is
        /// false.
        /// </summary>
        public List<Ticket> GetAvailableTickets()
        {
            // Starting with an empty list means a failed call returns an empty list rather than
            // null, so callers can enumerate the result after an error. A null returned by the
            // connector itself is still passed on.
            List<Ticket> availableTickets = new List<Ticket>();

            try
            {

                // Every criterion is set explicitly to null or false. How those values are
                // interpreted as filters is decided by the connector, not here.
                TicketMonitor ticketMonitorModel = new TicketMonitor()
                {
                    Broker = null,
                    Client = null,
                    Creator = null,
                    DefaultOrderType = null,
                    TicketStatus = null,
                    From = null,
                    IsCheckedOustanding = false,
                    Market = null,
                    Portfolio = null,
                    Symbol = null,
                    TicketNumber = null,
                    To = null
                };

                // Replaces the initial empty list only if the call completes; if it throws, the
                // empty list from above is what gets returned.
                availableTickets = _institutionServiceConnector.GetTickets(ticketMonitorModel);

            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }

            return availableTickets;
        }
        /// <summary>
        /// Returns the sub-tickets of the given master ticket as a BindingList, the
        /// change-notifying list from System.ComponentModel.
        /// </summary>
        public BindingList<Ticket> GetSubTickets(string masterTicketNumber)
        {
            // As in GetAvailableTickets, this pre-built empty list is what callers receive when
            // the connector call throws.
            BindingList<Ticket> subTickets = new BindingList<Ticket>();

            try
            {
                subTickets = _institutionServiceConnector.GetSubTickets(masterTicketNumber);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }

            return subTickets;
        }

        /// <summary>
        /// Passes the caller's filter model to the connector unchanged.
        /// </summary>
        public List<Ticket> GetTicketsFiltered(TicketMonitor ticketMonitorModel)
        {
            // Starts as null, so a failed call returns null here, unlike GetAvailableTickets;
            // callers of this method must handle a null result.
            List<Ticket> availableTickets = null;

            try
            {
                  availableTickets = _institutionServiceConnector.GetTickets(ticketMonitorModel);
              
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }

            return availableTickets;
        }

        /// <summary>
        /// Forwards the attach type, order IDs, ticket number and warning confirmation code in one
        /// call. On failure it returns early with an Error response carrying the message, and
        /// ReplyCode is left at whatever the response type defaults to.
        /// </summary>
        public InstitutionalWarningResponse AttachDetachOrder(AttachType attachType, List<string> orderIDs, string ticketNumber,string warningConfirmationCode)
        {
            InstitutionalWarningResponse attachResult = null;

            try
            {
                attachResult = _institutionServiceConnector.AttachDetachOrder(attachType, orderIDs, ticketNumber, warningConfirmationCode);
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                InstitutionalWarningResponse tradingReponse = new InstitutionalWarningResponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = ws.Message;
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
                return tradingReponse;
            }
            catch (Exception e)
            {
                InstitutionalWarningResponse tradingReponse = new InstitutionalWarningResponse();
                tradingReponse.OperationResult = OperationResult.Error;
                tradingReponse.ReplyMessage = e.Message;
                InfrastructureFacade.Instance.HandleException(e);
                return tradingReponse;
            }

            return attachResult;
        }

        /// <summary>
        /// Calls the connector directly with no try block. Any exception it throws, including a
        /// WSSecurityException, reaches the caller, and no re-login is requested here.
        /// </summary>
        public InstitutionalWarningResponse PlaceTicketOrdes(string ticketNumber, List<string> orderIDs)
        {
            return _institutionServiceConnector.PlaceTicketOrdes(ticketNumber, orderIDs);
        }

        /// <summary>
        /// Direct pass-through to the connector's WAP price calculation for the ticket, with no
        /// error handling in this method.
        /// </summary>
        public decimal GetWapPrice(Ticket ticket)
        {
            return _institutionServiceConnector.GetWapPrice(ticket);
        }
        /// <summary>
        /// Direct pass-through for the WAP market volume, with no error handling in this method.
        /// </summary>
        public long GetWapMarketVolume(Ticket ticket)
        {
            return _institutionServiceConnector.GetWapMarketVolume(ticket);
        }

        public InstitutionalWarningResponse GenerateOrder(TicketOrder order)
        {
            // The error response is created before the call and is only filled in by a catch. On
            // success the connector's response is returned from inside the try block, and this
            // object is discarded.
            InstitutionalWarningResponse institutionalWarningResponse = new InstitutionalWarningResponse();
            try
            {
                return _institutionServiceConnector.GenerateOrder(order);
            }
            catch(VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                institutionalWarningResponse.OperationResult = OperationResult.Error;
                institutionalWarningResponse.ReplyMessage = ws.Message;
                institutionalWarningResponse.ReplyCode = null;
                ILogInStateManagerService loginStateManagerService =
                  VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
            }
            catch(Exception e)
            {
                institutionalWarningResponse.OperationResult = OperationResult.Error;
                institutionalWarningResponse.ReplyMessage = e.Message;
                institutionalWarningResponse.ReplyCode = null;
                InfrastructureFacade.Instance.HandleException(e);
               
            }
            // Reached only after one of the catches has run, so at this point the response always
            // carries OperationResult Error and a null ReplyCode.
            return institutionalWarningResponse;
        }

        /// <summary>
        /// Fetches the orders of a ticket for the requested order type, then narrows the list
        /// further only for the accepted-orders type.
        /// </summary>
        public List<OrderDetails> GetTicketOrders(string ticketNumber, TickertOrderTypesEnum orderType)
        {
            List<OrderDetails> orders = null;

            try
            {
                orders = _institutionServiceConnector.GetTicketOrders(ticketNumber, orderType);
                // The null check skips filtering when the connector returned null, and that null
                // is then returned unchanged.
                if (orders != null)
                {
                    // The filter applies only when TicketAcceptedOrders is requested; for any
                    // other type the connector's list is returned as is.
                    if (TickertOrderTypesEnum.TicketAcceptedOrders.Equals(orderType))
                    {
                        // Keeps orders whose status is non-null and whose status ID equals the
                        // string "20"; string.Equals returns false for a null ID, so those orders
                        // are dropped too. Where followed by ToList builds a new list: for
                        // example, three returned orders with status IDs "20", "10" and a null
                        // status yield a list of one.
                        orders = orders.Where(order => order.OrderStatus != null && "20".Equals(order.OrderStatus.ID)).ToList();
                    }
                }
                
            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
            // Null when the connector returned null or when either catch ran, because the variable
            // starts as null and is only set inside the try block.
            return orders;
        }

        /// <summary>
        /// Looks up a single ticket through the connector's GetTicketByTicketNumber. The result is
        /// null when the call fails or when the connector itself returns null, so callers cannot
        /// tell those two cases apart from the return value.
        /// </summary>
        public Ticket GetTicket(string ticketNumber)
        {
            Ticket ticket = null;

            try
            {
                ticket = _institutionServiceConnector.GetTicketByTicketNumber(ticketNumber);

            }
            catch (VeltaLor.LogInInfrastructure.Models.WSSecurityException ws)
            {
                ILogInStateManagerService loginStateManagerService =
                   VeltaLor.Infrastructure.InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                loginStateManagerService.LogOutAndReLogIn(ws.Message);
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }

            // Returns the looked-up ticket, or the initial null if the connector call threw and a
            // catch handled it.
            return ticket;
        }
       
    }
}

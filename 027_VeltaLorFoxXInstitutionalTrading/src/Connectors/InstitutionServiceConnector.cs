/*
 * Converts between the trading client's ticket, order and warning models and a SOAP ticket
 * service, and calls that service on the client's behalf. Each public operation builds a request
 * that carries Constants.SESSION_FOR_DEMO and the current FoxLanguageID, sends it through the
 * lazily created Client, and reads the reply code. A reply of "0" counts as success, and "nl" or
 * "na" in any letter case becomes a WSSecurityException. Any other code comes back as a failed or
 * empty result with the server's code and message. Private helpers translate the service's ticket
 * into the local Ticket model and back. On the way back they fill lookups, symbols and brokers
 * from the injected services.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security;
using InstititionalTradingInfrastructure.Model;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference;
using VeltaLor.FoxX.InstitutionalTradingCom.Mappers;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstititionalTradingInfrastructure.Model;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.LogInInfrastructure.Models;
using Ticket = VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model.Ticket;
using ServiceTicket = VeltaLor.FoxX.InstitutionalTradingCom.institutionServiceReference.Ticket;
using Exception = System.Exception;


namespace VeltaLor.FoxX.InstitutionalTradingCom.Connectors
{
    /// <summary>
    /// Stateful wrapper around one service proxy. All calls made on an instance share the same
    /// _client until that proxy faults.
    /// </summary>
    public class InstitutionServiceConnector : IInstitutionServiceConnector
    {
        /// <summary>
        /// Used to resolve new Ticket instances when mapping service tickets, and handed to each
        /// Portfolio that is built.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly LocalizationService _localizationService;
        /// <summary>
        /// Only the Client getter creates or replaces this, so read it through that property and
        /// not directly.
        /// </summary>
        private institTradingServicePortTypeClient _client;

        /// <summary>
        /// Looks up the local Symbol from a product id and market id when a service ticket is
        /// mapped.
        /// </summary>
        private readonly IMarketStructure _marketStructure;
        /// <summary>
        /// Gives the price type, order side, order type, bank, ticket status and broker lookups
        /// used to turn service ids into local objects.
        /// </summary>
        private readonly ILookupsService _tradingLookupsService;
        private readonly InstitutionalTradingComMapper _institutionalTradingComMapper;

        /// <summary>
        /// Only stores its dependencies; no proxy is created until Client is first read.
        /// </summary>
        public InstitutionServiceConnector(IUnityContainer container, 
            LocalizationService localizationService,
            IMarketStructure marketStructure,
            ILookupsService lookupsService, InstitutionalTradingComMapper institutionalTradingComMapper)
        {

            _container = container;
            _localizationService = localizationService;
            _marketStructure = marketStructure;
            _tradingLookupsService = lookupsService;
            _institutionalTradingComMapper = institutionalTradingComMapper;

        }

        /// <summary>
        /// Builds the proxy from the endpoint configuration named
        /// institTradingServiceHttpSoap11Endpoint. It returns the same instance until that instance
        /// enters the Faulted state.
        /// </summary>
        public institTradingServicePortTypeClient Client
        {
            get
            {
                // A faulted channel can't be used again, so it is replaced; a proxy in any other
                // state, including Closed, is returned as is.
                if (_client == null || _client.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    // Abort rather than Close, because Close on a faulted channel throws.
                    if (_client != null) _client.Abort();
                    _client = new institTradingServicePortTypeClient("institTradingServiceHttpSoap11Endpoint");
                }
                return _client;
            }
        }

        /// <summary>
        /// Accepts a ticket for the given broker. The result starts as Failed and becomes Succeeded
        /// only when the reply code is "0"; any other code except the two security codes is
        /// returned as Failed, with the server's code and message copied in.
        /// </summary>
        public TradingReponse AcceptTicket(string brokerID, string ticketNumber)
        {
            // Failed is the default, so every path that returns without reaching the "0" branch
            // reports failure.
            var result = new TradingReponse { OperationResult = OperationResult.Failed };
            var request = new BrokerTicketOperationRequest
            {
                brokerID = brokerID,
                ticketNumber = ticketNumber,
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID
            };
            BaseResponse response;
            try
            {
                // Transport and service faults from the proxy leave through the catch below
                // unchanged; ReplyCode and ReplyMessage are copied before the code is checked.
                response = Client.acceptTicket(request); 
                result.ReplyCode = response.replyCode;
                result.ReplyMessage = response.replyMessage;
            }
            catch (Exception exp)
            {
                throw exp;
            }

            // The code is compared exactly, so " 0" or "00" is not success.
            if (response.replyCode == "0")
            {
                result.OperationResult = OperationResult.Succeeded;
                return result;
            }
            // ToLower makes this check case-insensitive, so "NL", "Nl" and "nl" all raise the
            // exception instead of returning a failed result.
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Same flow as AcceptTicket, calling rejectTicket; both send the broker id and ticket
        /// number in a BrokerTicketOperationRequest.
        /// </summary>
        public TradingReponse RejectTicket(string brokerID, string ticketNumber)
        {
            var result = new TradingReponse { OperationResult = OperationResult.Failed };
            var request = new BrokerTicketOperationRequest
            {
                brokerID = brokerID,
                ticketNumber = ticketNumber,
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID
            };
            BaseResponse response;

            try
            {
                response = Client.rejectTicket(request);
                result.ReplyCode = response.replyCode;
                result.ReplyMessage = response.replyMessage;
            }
            catch (Exception exp)
            {
                throw exp;
            }

            if (response.replyCode == "0")
            {
                result.OperationResult = OperationResult.Succeeded;
                return result;
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Same reply handling as AcceptTicket, but the request carries only the ticket number,
        /// with no broker.
        /// </summary>
        public TradingReponse ActivateTicket(string ticketNumber)
        {
            var result = new TradingReponse { OperationResult = OperationResult.Failed };
            // The session and language are set after the initializer, unlike the other methods,
            // but the request sent has the same three fields.
            var request = new BaseTicketOperationRequest { ticketNumber = ticketNumber };
            request.sessionID = Constants.SESSION_FOR_DEMO;
            request.language = _localizationService.FoxLanguageID;
            BaseResponse response;

            try
            {
                response = Client.activateTicket(request);
                result.ReplyCode = response.replyCode;
                result.ReplyMessage = response.replyMessage;
            }
            catch (Exception exp)
            {
                throw exp;
            }

            if (response.replyCode == "0")
            {
                result.OperationResult = OperationResult.Succeeded;
                return result;
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Suspends a ticket, sending the password the user typed. The reply handling is the same
        /// as for AcceptTicket.
        /// </summary>
        public TradingReponse SuspendTicket(string ticketNumber, SecureString password)
        {
            var result = new TradingReponse { OperationResult = OperationResult.Failed };
            // The SecureString is turned into a plain string by InfrastructureFacade so it can
            // travel in the request object.
            var request = new CancelSuspendTicketRequest
            {
                password = InfrastructureFacade.Instance.DecryptSecureString(password),
                ticketNumber = ticketNumber,
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID
            };
            TicketOperationResponse response;
            try
            {
                response = Client.suspendTicket(request);
                result.ReplyCode = response.replyCode;
                result.ReplyMessage = response.replyMessage;
            }
            catch (Exception exp)
            {
                throw exp;
            }

            if (response.replyCode == "0")
            {
                result.OperationResult = OperationResult.Succeeded;
                return result;
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }
        
        /// <summary>
        /// Creates a ticket and returns it as the service then reports it, not the object passed
        /// in. The out parameters hold the server's message and code whenever the call returns,
        /// including on a rejection that returns null.
        /// </summary>
        public Ticket CreateTicket(Ticket ticket, out string message, out string replyCode)
        {
            var request = new TicketRequest
            {
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID,
                placeTicketModel = GetWebServiceTicket(ticket, false)
            };

            TicketResponse response;

            try
            {
                // The out parameters are assigned only here; if the proxy throws, the exception
                // leaves the method before they matter.
                response = Client.createTicket(request);
                message = response.replyMessage;
                replyCode = response.replyCode;
            }
            catch (Exception exp)
            {
                throw exp;
            }

            // The new ticket number comes from the response, and a second round trip fetches the
            // full ticket. Because GetTickets hands failures to HandleException and returns an
            // empty list, this can still yield null after a successful create.
            if (response.replyCode == "0")
            {
                return GetTicketByTicketNumber(response.ticketNumber);
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            // A non-security rejection gives null; the reason is only in the message and replyCode
            // out parameters.
            return null;
        }

        /// <summary>
        /// Sends the edited ticket together with any warning code the caller already holds. It
        /// returns the server's code, message and the warning code from the response.
        /// OperationResult is never set here, so callers must read ReplyCode.
        /// </summary>
        public InstitutionalWarningResponse ModifyTicket(Ticket ticket, string warningConfirmationCode)
        {
            var result = new InstitutionalWarningResponse();
            // The cast holds because GetWebServiceTicket builds a ModifyTicketModel, which also
            // carries the ticket number, whenever modify is true.
            var request = new ModifyTicketRequest
            {
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID,
                warningCode = warningConfirmationCode,
                modifyTicketModel = (ModifyTicketModel)GetWebServiceTicket(ticket, true)
            };

            TicketOperationResponse response;
            try
            {
                response = Client.modifyTicket(request);
                result.ReplyMessage = response.replyMessage;
                result.ReplyCode = response.replyCode;
                // This is the same kind of value the method takes as warningConfirmationCode, so a
                // caller can send it back on a later attempt.
                result.WarningConfirmationCode = response.warningCode;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            
            // There is no "0" branch here; any reply other than the two security codes is returned
            // as is.
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }

            return result;
        }

        /// <summary>
        /// Deletes a ticket by number, with the same Failed-by-default reply handling as
        /// AcceptTicket.
        /// </summary>
        public TradingReponse DeleteTicket(string ticketNumber)
        {
            var result = new TradingReponse { OperationResult = OperationResult.Failed };
            var request = new BaseTicketOperationRequest
            {
                ticketNumber = ticketNumber,
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID
            };

            BaseResponse response;
            try
            {
                response = Client.deleteTicket(request);
                result.ReplyCode = response.replyCode;
                result.ReplyMessage = response.replyMessage;
            }
            catch (Exception exp)
            {
                throw exp;
            }

            if (response.replyCode == "0")
            {
                result.OperationResult = OperationResult.Succeeded;
                return result;
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Cancels a ticket; needs the user's password, which is turned into a plain string as in
        /// SuspendTicket. The reply handling is the same.
        /// </summary>
        public TradingReponse CancelTicket(string ticketNumber, SecureString password)
        {
            var result = new TradingReponse { OperationResult = OperationResult.Failed };
            var request = new CancelSuspendTicketRequest
            {
                ticketNumber = ticketNumber,
                password = InfrastructureFacade.Instance.DecryptSecureString(password),
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID
            };

            TicketOperationResponse response;
            try
            {
                response = Client.cancelTicket(request);
                result.ReplyCode = response.replyCode;
                result.ReplyMessage = response.replyMessage;
            }
            catch (Exception exp)
            {
                throw exp;
            }

            if (response.replyCode == "0")
            {
                result.OperationResult = OperationResult.Succeeded;
                return result;
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Closes a ticket by number, with the same Failed-by-default reply handling as
        /// AcceptTicket.
        /// </summary>
        public TradingReponse CloseTicket(string ticketNumber)
        {
            var result = new TradingReponse { OperationResult = OperationResult.Failed };

            var request = new BaseTicketOperationRequest
            {
                ticketNumber = ticketNumber,
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID
            };

            BaseResponse response;
            try
            {
                response = Client.closeTicket(request);
                result.ReplyCode = response.replyCode;
                result.ReplyMessage = response.replyMessage;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            
            if (response.replyCode == "0")
            {
                result.OperationResult = OperationResult.Succeeded;
                return result;
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Finds one ticket through the general ticket search, filtering only by its number.
        /// </summary>
        public Ticket GetTicketByTicketNumber(string ticketNumber)
        {

            // Every other filter is null and the outstanding flag is off, so the only filter that
            // narrows the search is the ticket number.
            var criter = new TicketMonitor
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
                TicketNumber = ticketNumber,
                To = null
            };

            var tickets = GetTickets(criter);
            // The first hit is accepted only if its number equals the requested one exactly, as an
            // ordinal string match. If the server returns other tickets first, or nothing, the
            // result is null.
            if (tickets != null && tickets.Count > 0 && tickets[0].TicketNumber == ticketNumber)
            {
                return tickets[0];
            }
            return null;
        }

        /// <summary>
        /// Searches tickets matching the monitor's filters and maps each one to a local Ticket.
        /// Unlike the single-ticket operations, every failure here, including a security reply,
        /// goes to HandleException, and the method then returns whatever list it has, usually
        /// empty.
        /// </summary>
        public List<Ticket> GetTickets(TicketMonitor ticketMonitorModel)
        {

            var retreivedTickets = new List<Ticket>();
            // The mapper turns the UI filter into a request-shaped object; only its fields are
            // used below, copied into a fresh request that carries the session and language.
            var criteria = _institutionalTradingComMapper.MapToAvailableTicketsRequest(ticketMonitorModel);

            ConnectorsHandlings.SetSpecifiedFields(criteria);

            // Each search field is copied one by one, so a new field added to the mapper's output
            // reaches the server only if it is also copied here.
            var request = new AvailableTicketsRequest
            {
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID,
                ticketNumber = criteria.ticketNumber,
                assigneeBroker = criteria.assigneeBroker,
                clientId = criteria.clientId,
                marketId = criteria.marketId,
                productId = criteria.productId,
                orderType = criteria.orderType,
                status = criteria.status,
                accountNumber = criteria.accountNumber,
                createdBy = criteria.createdBy,
                outstandingFlag = criteria.outstandingFlag,
                fromDate = criteria.fromDate,
                toDate = criteria.toDate,
                orderSide = criteria.orderSide
            };

            try
            {
                // Called on the final request as well as on criteria, since the copied request is
                // a separate object and is the one actually sent.
                ConnectorsHandlings.SetSpecifiedFields(request);
                var response = Client.retreiveAvailableTickets(request);

                // Null entries in availableTickets are skipped, and so is any ticket whose mapping
                // returns null, so the list holds only mapped tickets.
                if (response.replyCode == "0")
                {
                    retreivedTickets.AddRange(
                        response.availableTickets.Where(tk => tk != null)
                            .Select(tk => GetFoxXTicket(tk)).Where(ticket => ticket != null));
                }
                else if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
                {
                    // Thrown inside the try, so the catch below receives it instead of the caller.
                    throw new WSSecurityException(response.replyMessage);
                }
            }
            catch (Exception exp)
            {
                // The catch covers the whole try, so any exception raised while mapping tickets
                // also goes here, and tickets added before it are still returned.
                InfrastructureFacade.Instance.HandleException(exp);
            }

            return retreivedTickets;
        }

        /// <summary>
        /// Loads the child tickets of a master ticket into a BindingList, with the same mapping and
        /// error handling as GetTickets.
        /// </summary>
        public BindingList<Ticket> GetSubTickets(string masterTicketNumber)
        {
            var retreivedTickets = new BindingList<Ticket>();
            var request = new GetSubTicketRequest
            {
                masterTickertNumber = masterTicketNumber,
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };
            try
            {

                ConnectorsHandlings.SetSpecifiedFields(request);
                var response = Client.getSubTickets(request);


                if (response.replyCode == "0")
                {
                    // BindingList has no AddRange of its own; this is an extension method on the
                    // collection.
                    retreivedTickets.AddRange(
                        response.availableTickets.Where(tk => tk != null)
                            .Select(tk => GetFoxXTicket(tk)).Where(ticket => ticket != null));
                }
                else if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
                {
                    throw new WSSecurityException(response.replyMessage);
                }
            }
            catch (Exception exp)
            {
                InfrastructureFacade.Instance.HandleException(exp);

            }

            return retreivedTickets;
        }

        /// <summary>
        /// Attaches orders to a ticket or detaches them from it in one request. It returns the
        /// reply, the warning code to confirm with and any warnings the server listed.
        /// </summary>
        public InstitutionalWarningResponse AttachDetachOrder(AttachType attachType, List<string> orderIDs, string ticketNumber, string warningConfirmationCode)
        {
            var result = new InstitutionalWarningResponse { OperationResult = OperationResult.Failed };

            // The ids are joined with a comma after each one, so ["11","12"] becomes "11,12," and
            // an empty list becomes "".
            var orderIds = orderIDs.Aggregate("", (current, orderId) => current + orderId + ",");
          
            // Every value other than AttachOrders is sent as "D", a detach.
            var request = new AttachDeAttachRequest
            {
                attachType = (attachType.Equals(AttachType.AttachOrders)) ? "A" : "D",
                orderIds = orderIds,
                ticketNumber = ticketNumber,
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                warningCode = warningConfirmationCode
            };

            // Called after the initializer, so it sees all fields already set.
            ConnectorsHandlings.SetSpecifiedFields(request);
            TicketOperationResponse response;
            try
            {
                response = Client.attachDeAttachOrder(request);
                if (response != null)
                {
                    result.ReplyCode = response.replyCode;
                    result.ReplyMessage = response.replyMessage;
                    result.WarningConfirmationCode = response.warningCode;
                    // Warnings are collected whatever the reply code is, so a failed or
                    // unconfirmed call can still carry them.
                    FillWanrings(response, result);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
           

            if (response.replyCode == "0")
            {
                result.OperationResult= OperationResult.Succeeded;
                return result;
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Maps each warning in the response and appends it to the result's Warnings. A null list
        /// adds nothing, and null entries are skipped.
        /// </summary>
        private void FillWanrings(TicketOperationResponse baseResponse, InstitutionalWarningResponse tradingReponse)
        {
            if (baseResponse.warningList != null)
            {
                foreach (var warning in baseResponse.warningList)
                {
                    if (warning != null)
                    { 
                    // Appends rather than replaces, so warnings already in the result are kept.
                    tradingReponse.Warnings.Add(_institutionalTradingComMapper.MapToIntsitutionalWarning(warning));
                    }
                }
            }
        }
       
        /// <summary>
        /// Asks the server to generate orders for a ticket from the order settings and sub-ticket
        /// quantities. It returns the reply, a warning code and, on success, the generated
        /// warnings.
        /// </summary>
        public InstitutionalWarningResponse GenerateOrder(TicketOrder order)
        {
            // A null disclosed volume or minimum quantity is sent as 0. Sub-ticket details are
            // reduced to the modifiable ones by GetsubTicketOrderGenerationModel.
            var request = new OrderGenerationRequest
            {
                loginPassword = order.Password,
                ticketNumber = order.TicketNumber,
                accountNo = order.AccountNumber,
                clientId =  order.ClientId,
                noOfOrders = order.OrdersNumber,
                orderPrice = order.OrderPrice,
                orderQuantity = order.OrderQty,
                orderType = order.OrderType,
                autoAcceptOrders = order.AutoSubmit,
                sessionID = Constants.SESSION_FOR_DEMO,
                language = _localizationService.FoxLanguageID,
                warningCode = order.WaringConfirmationCode,
                disclosedVolume = order.DiscVolume ?? 0 ,
                minQuantity = order.MinQty ?? 0 ,
                fillTerm = order.FillTerm ,
                suTicketOrderGenerationModels =  GetsubTicketOrderGenerationModel(order.SubTicketDetails)              
            };
            ConnectorsHandlings.SetSpecifiedFields(request);

            OrderGenerationResponse response;
            var result = new InstitutionalWarningResponse();
            try
            {
                response = Client.generateOrder(request);
                result.ReplyMessage =  response.replyMessage;
                result.ReplyCode = response.replyCode;
                result.WarningConfirmationCode = response.warningCode;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            // The codes are read from result, where they were copied, instead of from response.
            // Both hold the same values.
            if (result.ReplyCode == "0")
            {
                // The warning ids are wrapped in a throwaway TicketOperationResponse so
                // FillWanrings can be reused; warnings are read only when the code is "0".
                FillWanrings(new TicketOperationResponse { warningList = response.warningIDs } , result);
            }
            else if (result.ReplyCode.ToLower() == "nl" || result.ReplyCode.ToLower() == "na")
            {
                throw new WSSecurityException(result.ReplyMessage);
            }
            return result;
        }

        /// <summary>
        /// Lists the orders of a ticket of the chosen kind, mapped to OrderDetails. An unknown kind
        /// returns an empty list without calling the service.
        /// </summary>
        public List<OrderDetails> GetTicketOrders(string ticketNumber, TickertOrderTypesEnum orderType)
        {
            var result = new List<OrderDetails>();
            var request = new BaseTicketOperationRequest
            {
                ticketNumber = ticketNumber,
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };
            ConnectorsHandlings.SetSpecifiedFields(request);
            OrderMonitorResponse response;
            try
            {
                // TicketOrders and TicketAcceptedOrders send the same request to the same
                // operation, so the server decides which orders come back; TicketMatchingOrders
                // uses the matched-orders operation.
                switch (orderType)
                {
                    case TickertOrderTypesEnum.TicketOrders :
                    case TickertOrderTypesEnum.TicketAcceptedOrders :
                        response = Client.getTicketOrders(request);
                        break;
                    case TickertOrderTypesEnum.TicketMatchingOrders :
                        response = Client.getMatchedOrders(request);
                        break;
                    // This return is inside the try, so no request is sent and the reply checks
                    // below are skipped.
                    default:
                        return new List<OrderDetails>();
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            if (response.replyCode == "0")
            {
                // The null check sits in the loop condition, so a "0" reply with no
                // orderMonitorModels gives an empty list.
                for(int i =0;response.orderMonitorModels !=null && i< response.orderMonitorModels.Length; i++)
                 result.Add(_institutionalTradingComMapper.MapToOrderDetails(response.orderMonitorModels[i]));
            }
            else if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }

        /// <summary>
        /// Approves a set of orders on a ticket, joining their ids with a comma after each one as
        /// AttachDetachOrder does. No warning code is sent; warnings from the reply are still
        /// collected.
        /// </summary>
        public InstitutionalWarningResponse PlaceTicketOrdes(string ticketNumber, List<string> orderIDs)
        {
            var result = new InstitutionalWarningResponse { OperationResult = OperationResult.Failed };

            // For example ["7"] becomes "7,", and an empty list is sent as "".
            var orderIds = orderIDs.Aggregate("", (current, orderID) => current + orderID + ",");

            var request = new ApproveTicketOrdersRequest
            {
                orderIds = orderIds,
                ticketNumber = ticketNumber,          
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };

            ConnectorsHandlings.SetSpecifiedFields(request);
            TicketOperationResponse response;
            try
            {
                response = Client.approveTicketOrders(request);
                if (response != null)
                {
                    result.ReplyCode = response.replyCode;
                    result.ReplyMessage = response.replyMessage;
                    FillWanrings(response, result);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            
            if (response.replyCode == "0")
            {
                result.OperationResult = OperationResult.Succeeded;
                return result;
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return result;
        }
        /// <summary>
        /// Asks the server for the ticket's computed price. The result is 0 for a null response, a
        /// null price or any non-security failure code, so 0 can't by itself tell a real price from
        /// a failure.
        /// </summary>
        public decimal GetWapPrice(Ticket ticket)
        {
            TicketPriceResponse response;
            try
            {

                // The market id must parse as Int32; otherwise FormatException is raised inside
                // the try, reported through HandleException, and then rethrown.
                response = Client.calculateTicketPrice(new TicketPriceRequest
                {
                    language = _localizationService.FoxLanguageID,
                    sessionID = Constants.SESSION_FOR_DEMO,
                    ticketNumber = ticket.TicketNumber,
                    productID = ticket.Symbol.ID,
                    marketID = Int32.Parse(ticket.Symbol.MarketID)
                });
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                throw;
            }
            // The price call is the only one that checks for a null response before reading the
            // reply code.
            if (response == null)
            {
                return Decimal.Zero;
            }
            if (response.replyCode == "0")
            {
                // A "0" reply with no price is reported as 0.
                return response.price ?? 0;
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return Decimal.Zero;
        }

        /// <summary>
        /// Returns the vwapVolume from the server for the ticket. It gives 0 for a null response or
        /// any non-security failure code, and it reports and rethrows call failures as GetWapPrice
        /// does.
        /// </summary>
        public long GetWapMarketVolume(Ticket ticket)
        {

            VwapVolumeResponse response;
            try
            {
                response = Client.getVwapVolume(new VwapVloumeRequest
                {
                    language = _localizationService.FoxLanguageID,
                    sessionID = Constants.SESSION_FOR_DEMO,
                    ticketNumber = ticket.TicketNumber
                });
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                throw;
            }
            if (response == null)
            {
                return 0;
            }
            if (response.replyCode == "0")
            {
                return response.vwapVolume;
            }
            if (response.replyCode.ToLower() == "nl" || response.replyCode.ToLower() == "na")
            {
                throw new WSSecurityException(response.replyMessage);
            }
            return 0;
        }

        /// <summary>
        /// Marks the service ticket's portfolioStatus as "A" and then maps it, so a Portfolio built
        /// from it gets Status "A". The object must be a service Ticket, or the cast yields null
        /// and the first line throws.
        /// </summary>
        public Ticket GetFoxXTicket(object tk)
        {
            (tk as ServiceTicket).portfolioStatus = "A";
            // The cast argument selects the private ServiceTicket overload, not this one again.
            return GetFoxXTicket(tk as ServiceTicket);
        }

        /// <summary>
        /// Builds a local Ticket from a service ticket, copying scalar fields and looking up
        /// related objects by id. Lookup-based fields stay unset when their lookup list is null or
        /// has no match.
        /// </summary>
        private Ticket GetFoxXTicket(ServiceTicket tk)
        {
            // The Ticket comes from the container, so how it is constructed and shared is set by
            // the container's registration.
            var ticket = _container.Resolve<Ticket>();
            //Client info
            ticket.ArabicClientName = tk.clientArabicName;
            ticket.LatinClientName = tk.clientLatinName;

            // Client fields are set only for a positive clientId, and portfolio fields only when
            // the account number is also positive; otherwise they keep the resolved Ticket's
            // values.
            if (tk.clientId > 0)
            {
                ticket.ClientID = tk.clientId.ToString() ?? "";
                //Portfolio info
                if (tk.accountNumber > 0)
                {
                    ticket.PortfolioID = tk.accountNumber.ToString() ?? "";
                    ticket.PortfolioArabicName = tk.accountArabicNarative;
                    ticket.PortfolioEnglishName = tk.accountNarative;

                    ticket.Portfolio = new Portfolio(_container) { ID = tk.accountNumber.ToString() ?? "", ArabicFullName = tk.accountArabicNarative, EnglishFullName = tk.accountNarative, Status = tk.portfolioStatus };
                 }
            }
            //Ticket Number
            ticket.ClientRef = tk.clientRef;
            ticket.ExecutedQtyPerMarket = tk.excutedQuantityPerMarket;
            ticket.HasSubTickets = tk.hasSubTickets;
            ticket.HasOrders = tk.hasOrders;
            ticket.TotalAveragePrice = tk.totalAveragePrice ?? 0;
            ticket.TotalExecutedQuantity = tk.totalExecutedQuantity;
            ticket.TotalPlacedQuantity = tk.totalPlacedQuantity;
            ticket.Guarantee = tk.guarantee;
            ticket.TotalExecutedValue = tk.total_executed_value ?? 0 ;
            ticket.TicketNumber = tk.ticketNumber;
            ticket.ID = tk.ticketNumber;
            ticket.MasterTicketNumber = tk.masterTicketNumber;
            ticket.IsProrated = tk.proratedTicket;
            ticket.ExceedTicketQuantity = tk.exceedTicketQuatity;

            // Each lookup is fetched, cast item by item into a typed list, and searched for the
            // first item whose ID equals the service value; the same pattern is used for order
            // type, bank and status below.
            if (_tradingLookupsService.GetLookup<PriceType>() != null)
                ticket.PriceType =
                    new List<PriceType>(Array.ConvertAll(_tradingLookupsService.GetLookup<PriceType>().ToArray(),
                                                         item => (PriceType)item)).FirstOrDefault(
                                                             p => (p.ID == tk.priceType));
            ticket.Price = tk.price ?? 0;
            ticket.Quantity = tk.quantity;
            ticket.QuantityPercentage = tk.quantityPercent ?? 0;
            ticket.WorkingQuantity = tk.workingQuantity;
            ticket.RoutedQuantity = tk.routedQuantity;
            ticket.NotRoutedQuantity = tk.notRoutedQuantity;
            ticket.FilledQuantity = tk.filledQuantity;
            ticket.LeavesQuantity = tk.leavesQuantity;
            ticket.NotWorkingQuantity = tk.notWorkingQuantity;
            ticket.UnassignedQuantity=tk.unassignedQuantity;  
            ticket.BrokerID = tk.assigneeBroker;
            // Broker and Creator come from single-item lookups by id, while BrokerID and CreatorID
            // keep the raw ids.
            ticket.Broker = _tradingLookupsService.GetLookupItem<Broker>(tk.assigneeBroker);
            // Creator
            ticket.CreatorID = tk.creatorBroker;
            ticket.Creator = _tradingLookupsService.GetLookupItem<Broker>(tk.creatorBroker);
            //Expiry date
            ticket.ExpiryDate = DateTime.ParseExact(tk.expirationDate, "dd'/'MM'/'yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            if (tk.creationDate != null)
                ticket.CreationDate = (DateTime) tk.creationDate;
            //OrderSide

            if (_tradingLookupsService.GetLookup<OrderSideModel>() != null)
            {
                // Only "B" maps to the side whose numeric value is 1; any other value, null
                // included, looks for value 2. If no lookup item matches, Side is left unchanged.
                var side = new List<OrderSideModel>(Array.ConvertAll(_tradingLookupsService.GetLookup<OrderSideModel>().ToArray(), item => (OrderSideModel)item))
                    .FirstOrDefault(o => (int)o.Side == (("B".Equals(tk.orderSide)) ? 1 : 2));
                if (side != null) ticket.Side = side.Side;
            }
            ticket.SpecialTerms = tk.ticketInstructions;
            // The symbol is resolved from product and market together, so the same product in
            // another market gives a different symbol.
            ticket.Symbol = _marketStructure.GetSymbol(tk.productId, tk.marketId);
            // The service's numeric order type is compared as a string with the lookup ID, so "3"
            // matches 3, while "03" does not.
            if (_tradingLookupsService.GetLookup<OrderType>() != null)
                ticket.DefaultOrderType = new List<OrderType>(Array.ConvertAll(_tradingLookupsService.GetLookup<OrderType>().ToArray(),
                    Item => (OrderType)Item)).FirstOrDefault(ot => ot.ID.Equals(tk.orderType.ToString()));
        
            //Owner
            if (_tradingLookupsService.GetLookup<Bank>() != null)
                ticket.InstitutionalOwner = new List<Bank>(Array.ConvertAll(_tradingLookupsService.GetLookup<Bank>().ToArray(),
                Item => (Bank)Item)).FirstOrDefault(i => (tk.institOwner.ToString() ?? "").Equals(i.ID));
            //Status
            if (_tradingLookupsService.GetLookup<TicketStatus>() != null)
                ticket.TicketStatus =
                    new List<TicketStatus>(Array.ConvertAll(_tradingLookupsService.GetLookup<TicketStatus>().ToArray(),
                                                            Item => (TicketStatus)Item)).FirstOrDefault(
                                                                ts => (tk.ticketStatus ?? "").Equals(ts.ID));

            // Times use the exact pattern day/month/year hour:minute:second; quoting the slashes
            // keeps them literal whatever the current culture's date separator. A string in any
            // other shape throws FormatException. The unconditional parse of expirationDate above
            // throws the same way, and it also throws for null.
            if (tk.vwapStartTime != null)
                ticket.VWAPStartTime = DateTime.ParseExact(tk.vwapStartTime, "dd'/'MM'/'yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            if (tk.vwapEndTime != null)
                ticket.VWAPEndTime = DateTime.ParseExact(tk.vwapEndTime, "dd'/'MM'/'yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            return ticket;
        }

        /// <summary>
        /// Builds the sub-ticket rows sent when a ticket is created or modified. A row is included
        /// when it is new (no ticket number) or marked modifiable; each row needs SelectedClient
        /// and Portfolio set.
        /// </summary>
        private SubTicketDetailsModel[] GetsubTicketDetailsWebserviceModel(IEnumerable<SubTicketModification> subTicketModificationModel)
        {
            var subTicketDetailsList = new List<SubTicketDetailsModel>();
            if (subTicketModificationModel != null)
                foreach (var subTicketDetail in subTicketModificationModel)
                {
                    if (subTicketDetail.TicketNumber == null || subTicketDetail.IsTicketModifiable)
                    {
                        var subDetailsModel = new SubTicketDetailsModel();
                        // This runs before the fields are filled, so it sees a freshly constructed
                        // model.
                        ConnectorsHandlings.SetSpecifiedFields(subDetailsModel);
                        subDetailsModel.subTicketNumber = subTicketDetail.TicketNumber;
                        subDetailsModel.clientId = subTicketDetail.SelectedClient.ID;
                        subDetailsModel.percentage = subTicketDetail.Percentage;
                        subDetailsModel.quantity = subTicketDetail.Quantity ?? 0;
                        subDetailsModel.portfolioId = subTicketDetail.Portfolio.ID;
                        subTicketDetailsList.Add(subDetailsModel);
                    }
                }
            return subTicketDetailsList.ToArray();
        }
      
        /// <summary>
        /// Builds the sub-ticket rows for order generation, keeping only rows marked modifiable. A
        /// row without a ticket number is skipped unless it is marked modifiable.
        /// </summary>
        private SubTicketOrderGenerationModel[] GetsubTicketOrderGenerationModel(IEnumerable<SubTicketModification> subTicketModificationModel)
        {
            var subTicketDetailsList = new List<SubTicketOrderGenerationModel>();
            if (subTicketModificationModel != null)
                foreach (var subTicketDetail in subTicketModificationModel)
                {
                    // Unlike GetsubTicketDetailsWebserviceModel, a row with a null ticket number
                    // is not included unless it is marked modifiable.
                    if (subTicketDetail.IsTicketModifiable)
                    {
                        var subDetailsModel = new SubTicketOrderGenerationModel();
                        ConnectorsHandlings.SetSpecifiedFields(subDetailsModel);
                        subDetailsModel.ticketNumber = subTicketDetail.TicketNumber;
                        subDetailsModel.clientId = subTicketDetail.SelectedClient.ID;
                        subDetailsModel.quantity = subTicketDetail.Quantity ?? 0;
                        subDetailsModel.portfolioId = subTicketDetail.Portfolio.ID;
                        subTicketDetailsList.Add(subDetailsModel);
                    }
                }
            return subTicketDetailsList.ToArray();
        }
        /// <summary>
        /// Translates a local Ticket into the service's create model, or the modify model with the
        /// ticket number when modify is true. Symbol, PriceType, DefaultOrderType and
        /// InstitutionalOwner must be non-null because they are read unguarded.
        /// </summary>
        private PlaceTicketModel GetWebServiceTicket(Ticket ticket, bool modify)
        {
            // ModifyTicketModel is used through a PlaceTicketModel variable, so every field set
            // below applies to both create and modify requests.
            PlaceTicketModel webServiceTicket = (!modify) ? new PlaceTicketModel() : new ModifyTicketModel { ticketNumber = ticket.TicketNumber };
            ConnectorsHandlings.SetSpecifiedFields(webServiceTicket);

            // When sub-tickets are present, the client and portfolio go through the sub-ticket
            // rows instead of the ticket itself.
            if (ticket.SubTicketDetails != null && ticket.SubTicketDetails.Count > 0)
            {
                webServiceTicket.subTicketDetailsModels = GetsubTicketDetailsWebserviceModel(ticket.SubTicketDetails);
                // This clears the caller's Ticket, not a copy, so after the call the passed ticket
                // no longer has ClientID or PortfolioID. The parses below then fail, and both
                // accountNumber and clientId are sent as -1.
                ticket.ClientID = null;
                ticket.PortfolioID = null;

            }
           
            webServiceTicket.assigneeBroker = ticket.Broker != null ? ticket.Broker.ID : null;
            webServiceTicket.clientRef = !String.IsNullOrEmpty(ticket.ClientRef) ? ticket.ClientRef : string.Empty;
            webServiceTicket.excutedQuantityPerMarket = (long)ticket.ExecutedQtyPerMarket;
            // Only the date is sent here, in day/month/year form, while the VWAP times below also
            // carry hours, minutes and seconds.
            webServiceTicket.expirationDate = ticket.ExpiryDate.ToString("dd'/'MM'/'yyyy");
            webServiceTicket.guarantee = ticket.Guarantee;
            webServiceTicket.exceedTicketQuatity = ticket.ExceedTicketQuantity;
            webServiceTicket.masterTicketNumber = ticket.MasterTicketNumber;
            // Every side other than Buy is sent as "S".
            webServiceTicket.orderSide = (ticket.Side == OrderSide.Buy) ? "B" : "S";
            webServiceTicket.price = ticket.Price;
            webServiceTicket.productId = ticket.Symbol.ID;
            webServiceTicket.quantity = ticket.Quantity;
            webServiceTicket.ticketInstructions = ticket.SpecialTerms;
            webServiceTicket.priceType = ticket.PriceType.ID;
            webServiceTicket.quantityPercent = ticket.QuantityPercentage;
            // VWAP start and end times are sent only for price type "1"; for any other type those
            // fields stay unset.
            if (ticket.PriceType.ID == "1")
            {
                webServiceTicket.vwapStartTime = ticket.VWAPStartTime.ToString("dd'/'MM'/'yyyy HH:mm:ss");
                webServiceTicket.vwapEndTime = ticket.VWAPEndTime.ToString("dd'/'MM'/'yyyy HH:mm:ss");

            }
            Int64 longValues;
            
            // Any portfolio id that isn't a valid Int64, including null or empty, is sent as -1;
            // for example "12345" goes as 12345, while "" goes as -1.
            if (Int64.TryParse(ticket.PortfolioID, out longValues))
            {
                webServiceTicket.accountNumber = longValues;
            }
            else
            { webServiceTicket.accountNumber = -1; }
          
            


            Int32 intValues;
            if (Int32.TryParse(ticket.ClientID, out intValues))
            {
                webServiceTicket.clientId = intValues;
            }
            else
            { webServiceTicket.clientId = -1; }

            // The same rule is used for client, market, order type and owner ids: a value that
            // parses is sent as a number, and anything else as -1.
            if (Int32.TryParse(ticket.Symbol.MarketID, out intValues))
            {
                webServiceTicket.marketId = intValues;
            }
            else
            { webServiceTicket.marketId = -1; }

            // Both the order type and owner ids are expected to be numeric strings such as "2"; a
            // value like "L" is sent as -1.
            if (Int32.TryParse(ticket.DefaultOrderType.ID, out intValues))
            {
                webServiceTicket.orderType = intValues;
            }
            else
            { webServiceTicket.orderType = -1; }

            if (Int32.TryParse(ticket.InstitutionalOwner.ID, out intValues))
            {
                webServiceTicket.institOwner = intValues;
            }
            else
            { webServiceTicket.institOwner = -1; }

            return webServiceTicket;
        }
    }
}

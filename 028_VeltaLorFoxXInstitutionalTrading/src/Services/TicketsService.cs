/*
 * Keeps an in-memory list of tickets and alerts the logged-in user to tickets that need their
 * approval. Tickets arrive two ways: a full fetch on a queued background worker, and single
 * tickets from the feed event. UpdateTickets merges both into a dictionary keyed by ticket ID,
 * rebuilds the public list, reconciles the approval set and publishes TicketsRetrievedEvent. The
 * set of ticket numbers already announced is loaded at login and saved at logout for each user, so
 * a ticket announced in one session is not announced again in the next.
 */
using InstititionalTradingInfrastructure.Constans;
using InstititionalTradingInfrastructure.Events;
using InstititionalTradingInfrastructure.Navigation.CommandArgs;
using InstititionalTradingInfrastructure.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConnectionState;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Events;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Services
{
    class TicketsService : ITicketsService
    {
        private readonly IInstitutionService _institutionService;
        private readonly IConnectionStateManager _connectionStateManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly ILogInStateManagerService _logInStateManagerService;
        /// <summary>
        /// Resolved from the facade's event aggregator rather than the injected one, and published
        /// after every merge and at an offline login.
        /// </summary>
        private readonly TicketsRetrievedEvent _ticketsRetrievedEvent;
        private readonly IContextMenuService _contextMenuService;
        private const string TICKETS_TO_APPROVE_FILE_NAME = "TICKETS_TO_APPROVE_FILE_NAME";
        private readonly QueuedBackgroundWorker _queuedBackgroundWorker;


        /// <summary>
        /// Holds the single stored instance per ticket ID, so feed updates and refreshes land on
        /// the same object.
        /// </summary>
        private readonly Dictionary<string, Ticket> _ticketsDictionary = new Dictionary<string, Ticket>();
        /// <summary>
        /// Holds ticket numbers, not IDs, that have already raised a new-ticket notification.
        /// </summary>
        private HashSet<string> _ticketsToApprove = new HashSet<string>();
        /// <summary>
        /// Snapshot of the dictionary values, replaced whole on each merge, so a list handed out by
        /// Tickets is never changed afterwards.
        /// </summary>
        private List<Ticket> _tickets = new List<Ticket>();

        public TicketsService(
            IInstitutionService institutionService,
            IConnectionStateManager connectionStateManager,
            IEventAggregator eventAggregator,
            IWindowsManagerService windowsManagerService,
            ILogInStateManagerService logInStateManagerService)
        {
            _institutionService = institutionService;
            _connectionStateManager = connectionStateManager;
            _eventAggregator = eventAggregator;
            _windowsManagerService = windowsManagerService;
            _logInStateManagerService = logInStateManagerService;
            _queuedBackgroundWorker = new QueuedBackgroundWorker();

            _ticketsRetrievedEvent = InfrastructureFacade.Instance.EventAggregatorService.GetEvent<TicketsRetrievedEvent>();
            _contextMenuService = InfrastructureFacade.Instance.Container.Resolve<IContextMenuService>();

            _eventAggregator.GetEvent<UserLogedOutEvent>().Subscribe(user =>
            {
                StoreTicketsToApprove();
            });

            _eventAggregator.GetEvent<UserLogedInEvent>().Subscribe(user =>
            {
#pragma warning disable CAC001
                HandelUserLogin();
#pragma warning restore CAC001
            });

            // The filter lets only Ticket feed objects through, and the handler runs on the
            // publisher's thread with a strong reference, so the merge below can run at the same
            // time as a background refresh.
            _eventAggregator.GetEvent<FeedInfrastructure.Events.FeedModelReceivedEvent>().Subscribe((feedObject) =>
            {
                UpdateTickets(new List<Ticket>() { (Ticket)feedObject });
            }, ThreadOption.PublisherThread, true, (obj) => obj is Ticket);
        }

        private void HandelUserLogin()
        {
            // The persisted set must be in place before any merge, or tickets announced in an
            // earlier session would be announced again.
            LoadTicketsToApprove();
            if (_connectionStateManager.IsOnline == true)
            {
                RefreshTickets();
            }
            else
            {
                // Only the list is emptied; the dictionary keeps its entries, so a later merge
                // brings them back into the list.
                _tickets = new List<Ticket>();
                _ticketsRetrievedEvent.Publish(_tickets);
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, serialising feed updates against the background
        /// refresh, both of which change the dictionary and the sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void UpdateTickets(IEnumerable<Ticket> allNewTickets, bool reset = false)
        {
            if (allNewTickets == null)
            {
                return;
            }

            try
            {
                // A full refresh first drops stored tickets that the fetched collection's Contains
                // reports absent; feed updates pass reset false and only add or update.
                if (reset == true)
                {
                    foreach (var ticket in _ticketsDictionary.Values.Where(ticket => allNewTickets.Contains(ticket) == false).ToList())
                    {
                        _ticketsDictionary.Remove(ticket.ID);
                    }
                }

                foreach (var newTicket in allNewTickets)
                {
                    if (_ticketsDictionary.ContainsKey(newTicket.ID))
                    {
                        // The stored instance is kept and passed to CopyTicket with the incoming
                        // one, rather than replaced in the dictionary.
                        Ticket.CopyTicket(newTicket, _ticketsDictionary[newTicket.ID]);
                    }
                    else
                    {
                        _ticketsDictionary.Add(newTicket.ID, newTicket);
                    }
                }

                _tickets = _ticketsDictionary.Values.ToList();
                HandelTicketsApproval(GetTicketsToApprove());
                _ticketsRetrievedEvent.Publish(_tickets);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private void HandelTicketsApproval(IEnumerable<Ticket> newTicketsToBeApproved)
        {
            // remove old tickets
            var oldTicketsNotSupposedToBeApproved = _ticketsToApprove.Where(ticketNumber => newTicketsToBeApproved.FirstOrDefault(ticket => Equals(ticket.TicketNumber, ticketNumber)) == null).ToArray();

            foreach (var ticketNumber in oldTicketsNotSupposedToBeApproved)
            {
                _ticketsToApprove.Remove(ticketNumber);
            }

            // add new tickets
            foreach (var ticket in newTicketsToBeApproved)
            {
                if (_ticketsToApprove.Contains(ticket.TicketNumber) == false)
                {
                    var newTicketAssignedTitle =
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                            "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources", "newTicketAssigned");
                    var ticketNumberLable =
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                            "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources", "ticketNumber");

                    _ticketsToApprove.Add(ticket.TicketNumber);
                    _eventAggregator.GetEvent<NewTicketAssignedEvent>().Publish(ticket);
                    // The notification passes the object overload of OpenTicketApprovalScreen as
                    // its callback, with the ticket as its data.
                    _windowsManagerService.ShowNotificationWindow(newTicketAssignedTitle,
                                                                  ticketNumberLable + ticket.TicketNumber, ticket?.ToString() ?? "",
                                                                  OpenTicketApprovalScreen, ticket);
                }
            }
        }

        public void OpenTicketApprovalScreen(Ticket ticket)
        {
            // The cast selects the private object overload; without it this call would resolve to
            // itself and recurse.
            OpenTicketApprovalScreen((object)ticket);
        }

        private void OpenTicketApprovalScreen(object obj)
        {
            // Anything that is not a Ticket, including null, is ignored.
            var ticket = obj as Ticket;
            if (ticket != null)
            {
                // Open ticket
                var args = new OpenTicketEntryCommandArgs
                {
                    Ticket = ticket,
                    ApprovalMode = true
                };
                var contextMenuArgs = new GlobalCommandEventArgs();
                contextMenuArgs.Data = new Dictionary<string, object>();
                contextMenuArgs.Data.Add("TicketEntryArgs", args);
                contextMenuArgs.Window = InfrastructureFacade.Instance.MainWindow;
                // Opens the ticket entry view in approval mode by passing the arguments under the
                // "TicketEntryArgs" key to the context menu command for the view's function code.
                _contextMenuService.Execute(contextMenuArgs, TicketEntryView.FunctionCode, "Ticket");
            }
        }

        public void RefreshTickets()
        {
            // Users without the institutional function code get no fetch, and the current list
            // stays as it is.
            if (_logInStateManagerService.HasFunction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE) == true)
            {
                _queuedBackgroundWorker.RunAsync<object, object>(ob =>
                {
                    var receivedTickets = _institutionService.GetAvailableTickets();

                    // UpdateTickets catches its own exceptions, so an error that reaches the
                    // completion handler comes from the fetch itself.
                    UpdateTickets(receivedTickets, true);

                    return null;
                },
                                                 null,
                                                 (result, error) =>
                                                 {
                                                     if (error != null)
                                                     {
                                                         InfrastructureFacade.Instance.HandleException(error);
                                                     }
                                                 });
            }
        }

        public void MarkTicketAsViewed(string ticketNumber)
        {
        }

        public bool IsTicketViewed(string ticketNumber)
        {
            return true;
        }

        public List<Ticket> Tickets { get { return _tickets; } }

        /// <summary>
        /// Returns an empty list when nobody is logged in. Otherwise it keeps tickets whose broker
        /// ID matches the login ID ignoring case and whose status ID is the fixed value below. Such
        /// a ticket must also be either not prorated or have an empty ClientID. A ticket with a
        /// null status, broker or broker ID is skipped.
        /// </summary>
        public List<Ticket> GetTicketsToApprove()
        {
            var user = _logInStateManagerService.CurrentUser;
            if (user == null)
            {
                return new List<Ticket>();
            }

            return _tickets.Where(ticket => ticket != null &&
                ticket.TicketStatus != null && ticket.Broker != null && ticket.Broker.ID != null
                && user.LoginID.ToUpper().Equals(ticket.Broker.ID.ToUpper()) && "12".Equals(ticket.TicketStatus.ID) //For approval
                && (ticket.IsProrated == false || string.IsNullOrEmpty(ticket.ClientID))).ToList();
        }

        private void LoadTicketsToApprove()
        {
            // In XBAP or ActiveX hosting the set is not persisted and stays as it is in memory.
            if (InfrastructureFacade.IsXbap == true || InfrastructureFacade.IsActiveX == true)
            {
                return;
            }

            // Keyed by file name, type name and logged-in user, so each user has their own set; a
            // missing cache gives an empty set.
            _ticketsToApprove = CacheManager<HashSet<string>>.LoadByContext(TICKETS_TO_APPROVE_FILE_NAME,
                                                                            typeof(HashSet<string>).Name,
                                                                            Constants.LogedInUserName) ?? new HashSet<string>();
        }

        private void StoreTicketsToApprove()
        {
            if (InfrastructureFacade.IsXbap == true || InfrastructureFacade.IsActiveX == true)
            {
                return;
            }

            try
            {
                // Runs on logout; a save failure goes to the facade's exception handler instead of
                // reaching the logout handler.
                CacheManager<HashSet<string>>.SaveByContext(TICKETS_TO_APPROVE_FILE_NAME, typeof(HashSet<string>).Name, _ticketsToApprove, false, Constants.LogedInUserName);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
    }
}

/*
 * View model for a grid of sub-ticket modifications under a master ticket. Any change to the bound
 * list recalculates the client totals, and the percentage is measured against
 * MasterTicketQuantity. Setting SelectedClient shows a busy indicator on the view's dispatcher and
 * loads client data on a queued background worker. When the load finishes, a portfolio is chosen
 * for SelectedTicket. Ticket deletion runs on its own worker and reports back through the
 * dispatcher captured at construction. View and SelectedTicket must be assigned before the client,
 * width and delete members are used.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using Microsoft.Practices.Unity;
using System.Windows.Threading;
using VeltaLor.FoxX.InstitutionalTradingModule.Views.SubTicketsModificationGrid;
using Xceed.Wpf.DataGrid.Views;
using Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModels.SubTicketsModificationGrid
{
    public class SubTicketsModificationGridViewModel : ViewModelBase
    {
        #region Fields

        private readonly ITradingService _tradingService;
        private readonly IInstitutionService _institutionService;

        private BindingList<SubTicketModification> _subTicketsDetails;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Captured in the constructor, so it is the dispatcher of the thread that created the view
        /// model. DeleteTicket uses it to bring its message boxes back from the worker thread.
        /// </summary>
        private Dispatcher _dispatcher;
        private const string ResourceName = "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources";
        private long? _masterTicketQuantity;
        private Client _selectedClient;
        private string _selectedPortfolioId;
        /// <summary>
        /// Client loads (SetClient and GetClientIdAsync) share this queue, while deletions use the
        /// second one, so a slow delete does not hold up a client load.
        /// </summary>
        private readonly QueuedBackgroundWorker _updateDataWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _deleteTicketWorker = new QueuedBackgroundWorker();

        #endregion Fields

        #region Constructors

        public SubTicketsModificationGridViewModel(ITradingService tradingService, IUnityContainer container, IInstitutionService institutionalService)
        {
            _dispatcher = Dispatcher.CurrentDispatcher;
            _tradingService = tradingService;
            _container = container;
            _institutionService = institutionalService;
            _subTicketsDetails = new BindingList<SubTicketModification>();
            // The handler is attached only to the list created here. A list later assigned through
            // the SubTicketsDetails setter does not trigger CalculateTotals.
            _subTicketsDetails.ListChanged += new ListChangedEventHandler(SubTicketsDetailsListChanged);
            LoadDefaultValues();
        }

        #endregion Constructors

        #region Properties

        public SubTicketModificationGridView View { get; set; }

        public double TextBoxWidth
        {
            get
            {
                // Needs View to be set and the grid to have at least one column, because Last()
                // throws on an empty column collection. The result is the last column's rendered
                // width less 10.
                return View.SubTicketsModificationGrid.Columns.Last().ActualWidth - 10;
            }
        }

        public BindingList<SubTicketModification> SubTicketsDetails
        {
            get
            {
                return _subTicketsDetails;
            }
            set
            {
                _subTicketsDetails = value;
                OnPropertyChanged("SubTicketsDetails");
            }
        }

        public Visibility TotalsVisibility { get; set; }

        public decimal? TotalClientsPercent
        {
            get
            {
                try
                {
                    // A null or zero master quantity fails this test and yields zero, which also
                    // avoids dividing by zero.
                    if (this.MasterTicketQuantity > 0)
                    {
                        // For example, 250 client units against a master of 1000 gives
                        // 250*100/1000 = 25.
                        return ((decimal)this.TotalClientsQuantity * 100) / (MasterTicketQuantity);
                    }

                    return decimal.Zero;

                }

                catch (Exception err)
                {
                    InfrastructureFacade.Instance.HandleException(err);
                    return decimal.Zero;
                }
            }
        }

        public long? TotalClientsQuantity { get; set; }
        public bool CanShowActions { get; set; }

        public Ticket MasterTicket { get; set; }
        public ColumnStretchMode ColumnStretchMode
        {
            get
            {
                if (CanShowActions)
                {

                    return ColumnStretchMode.All;
                }
                else
                {
                    return ColumnStretchMode.None;
                }
            }
        }
        public SubTicketModification SelectedTicket { get; set; }
        public int SelectedTicketIndex { get; set; }

        public long? MasterTicketQuantity
        {
            get
            {
                return _masterTicketQuantity;
            }
            set
            {
                _masterTicketQuantity = value;
                OnPropertyChanged("MasterTicketQuantity");
                // The percentage depends on this value, so the totals are recomputed and both
                // total properties raise change notifications.
                CalculateTotals();
            }
        }
        public Client SelectedClient
        {
            get
            {
                return this._selectedClient;
            }
            set
            {
                SetClient(value);
            }
        }

        public string SelectedPortfolioID
        {
            get
            {
                return this._selectedPortfolioId;
            }
            set
            {
                _selectedPortfolioId = value;
                OnPropertyChanged("SelectedPortfolioID");
            }
        }
        #endregion Properties

        #region Methods
        private void LoadDefaultValues()
        {
            this.TotalsVisibility = Visibility.Collapsed;
            this.CanShowActions = false;
            this.TotalClientsQuantity=0;
        }
        private void SubTicketsDetailsListChanged(object sender, ListChangedEventArgs e)
        {
            CalculateTotals();
        }

        public void CalculateTotals()
        {
            TotalClientsQuantity = 0;
            foreach (var ticket in SubTicketsDetails)
            {
                // Rows not yet sent (no ticket number) or still modifiable are counted. For
                // example, a new row of 100, a modifiable row of 200 and a locked numbered row of
                // 300 give a total of 300.
                if (ticket.TicketNumber == null || ticket.IsTicketModifiable)
                {
                    TotalClientsQuantity += ticket.Quantity;
                }
            }

            OnPropertyChanged("TotalClientsQuantity");
            OnPropertyChanged("TotalClientsPercent");
        }

        public void DistributeMasterOrderQuantity(long masterOrderQuantity)
        {
            if (SubTicketsDetails != null && SubTicketsDetails.Count > 0)
            {
                foreach (var ticket in SubTicketsDetails)
                {
                    if (ticket.Percentage != null)
                    {
                        // The flag is false only while the derived quantity is written. It is left
                        // true afterwards, whatever its value was before.
                        ticket.IsQuantityUpdatePercentage = false;
                        // The cast truncates. For example, a master of 1001 at 12.5% gives
                        // 125.125, which is stored as 125. Rows with a null percentage keep their
                        // quantity.
                        ticket.Quantity = (long)(masterOrderQuantity * ticket.Percentage / 100);
                        ticket.IsQuantityUpdatePercentage = true;
                    }
                }
            }
        }
        private void SetClient(Client value)
        {
            _selectedClient = value;
            if (value != null)
            {
                // This anonymous shape must match the templates in UpdateClientDataAsync and
                // UpdateClientDataWorkerComleted, with the same property names, types and order,
                // so that base.Cast can recover it. The owner ID falls back to an empty string
                // when there is no master ticket or owner.
                var data = new
                {
                    Client = _selectedClient,
                    NeglectCache = false,
                    UpdatePortofolioProduct = false,
                    InstitutionalOwnerID = MasterTicket?.InstitutionalOwner?.ID ?? string.Empty
                };

                // This setter can run on a worker thread (GetClientId sets it from the queue), so
                // the busy indicator is started through the view's dispatcher.
                this.View.Dispatcher.BeginInvoke(new Action(() => {
                    this.View.StartBusyTask();
                }));



                _updateDataWorker.RunAsync(UpdateClientDataAsync, data, UpdateClientDataWorkerComleted);

            }
            else
            {
                // A null client clears the selected ticket's portfolio at once and notifies, with
                // no background work. SelectedTicket must not be null here.
                this.SelectedTicket.Portfolio = null;
                OnPropertyChanged("SelectedClient");
            }
        }

        private object UpdateClientDataAsync(object arg)
        {
            try
            {
                // This instance serves only as a type template for Cast. Its values are discarded.
                var additionalData = new
                {
                    Client = _container.Resolve<Client>(),
                    NeglectCache = false,
                    UpdatePortofolioProduct = false,
                    InstitutionalOwnerID = string.Empty
                };

                var data = base.Cast(additionalData, arg);
                _tradingService.UpdateClientData(data.Client, data.NeglectCache, data.UpdatePortofolioProduct,data.InstitutionalOwnerID);
                // On success the same argument is returned, so the completion handler receives the
                // client that was updated. On an exception null is returned, and the completion
                // handler then leaves the portfolio untouched.
                return data;
            }
            catch (Exception err)
            {
                InfrastructureFacade.Instance.HandleException(err);
            }
            return null;
        }

        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            // The busy indicator is ended and SelectedClient is notified whether or not the load
            // succeeded.
            View.EndBusyTask();
            OnPropertyChanged("SelectedClient");
            try
            {
                var additionalData = new
                {
                    Client = _container.Resolve<Client>(),
                    NeglectCache = false,
                    UpdatePortofolioProduct = false,
                    InstitutionalOwnerID = string.Empty
                };

                var data = base.Cast(additionalData, result);
                if(data != null)
                {
                    if (data.Client != null)
                    {
                        if (data.Client.ActivePortfolios != null && data.Client.ActivePortfolios.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(this.SelectedPortfolioID))
                            {
                                // When a portfolio ID is preset, only a matching active portfolio
                                // is taken. If none matches, the portfolio becomes null rather
                                // than falling back to the first one.
                                this.SelectedTicket.Portfolio = data.Client.ActivePortfolios.FirstOrDefault(portfoilo => portfoilo.ID == this.SelectedPortfolioID);
                            }
                            else
                            {

                                this.SelectedTicket.Portfolio = data.Client.ActivePortfolios.FirstOrDefault();
                            }

                        }
                        else
                        {
                            // A client without active portfolios clears the ticket's portfolio.
                            this.SelectedTicket.Portfolio = null;
                        }
                    }

                }
            }
            catch(Exception err)
            {
                InfrastructureFacade.Instance.HandleException(err);
            }
        }

        public void GetClientIdAsync(string clientId)
        {
            // This is queued on the same worker as client loads. Setting SelectedClient inside
            // GetClientId then queues a further load behind it.
            _updateDataWorker.RunAsync(GetClientId, clientId);
        }

        public Object GetClientId(string clientId)
        {
            // This runs on the worker thread. The resulting SetClient call marshals its UI work
            // through the view's dispatcher.
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId);
            return null;
        }

        public void DeleteTicketAsync(string ticketNumber)
        {
            _deleteTicketWorker.RunAsync(DeleteTicket, ticketNumber);
        }

        public Object DeleteTicket(string ticketNumber)
        {
            // This is called on the delete worker's thread, so every UI work below goes through
            // _dispatcher.
            TradingReponse tradingresponse = _institutionService.DeleteTicket(ticketNumber);
            // Only a reply code of "0" counts as success. A null code or any other value shows the
            // service's own ReplyMessage in both language slots.
            if (tradingresponse.ReplyCode != null && tradingresponse.ReplyCode.Equals("0"))
            {
                _dispatcher.BeginInvoke(new Action(() =>
                {
                    // The title is requested explicitly in Arabic and English, while the body text
                    // uses the current culture for both slots.
                    CustomMessageBox.ShowMessage(
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "deleting",
                            new CultureInfo("ar")),
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "deleting",
                            new CultureInfo("en")),
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                            "ticketdeleted"),
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                            "ticketdeleted"),
                        MessageBoxButton.OK, this.View);
                }));
            }
            else
            {
                _dispatcher.BeginInvoke(new Action(() =>
                {
                    CustomMessageBox.ShowMessage(
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "deleting",
                            new CultureInfo("ar")),
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "deleting",
                            new CultureInfo("en")),
                        tradingresponse.ReplyMessage,
                        tradingresponse.ReplyMessage,
                        MessageBoxButton.OK, this.View);
                }));
            }
            // Returned only to satisfy the worker's delegate signature. RunAsync is given no
            // completion callback here.
            return null;
        }
        #endregion Methods


    }

}

using System;
using System.Linq;
using System.ComponentModel;
using Microsoft.Practices.Unity;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using VeltaLor.WindowsManagerServiceFacade;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using System.Windows.Controls;
using Infralution.Localization.Wpf;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Utilities;
using InstititionalTradingInfrastructure.Services;
using VeltaLor.FoxX.InstitutionalTradingModule.Views;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using InstititionalTradingInfrastructure.Events;
using VeltaLor.FoxX.InstitutionalTradingModule.Views.SalesTicketMonitoring;
using VeltaLor.FoxX.NewsAndAnnouncementsModule.Views;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using System.Windows;
using System.Globalization;
using System.Windows.Controls.Primitives;

namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModels
{
    /// <summary>
    /// Class TicketApprovalNotificationIconViewModel.
    /// </summary>
    public class TicketApprovalNotificationIconViewModel : ViewModelBase
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketApprovalNotificationIconViewModel"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="localizationService">The localization manager.</param>
        /// <param name="windowsManagerService">The windows manager service.</param>
        /// <param name="ticketsService">The tickets service.</param>
        public TicketApprovalNotificationIconViewModel(IUnityContainer container, IEventAggregator eventAggregator,
            LocalizationService localizationService, IWindowsManagerService windowsManagerService, ITicketsService ticketsService)
        {
            this.LogicalRegion = LogicalRegion.Content;
            this.PreferdWidth = 11500;
            this.PreferdHeight = 510;
            this._container = container;
            this._evantAggregator = eventAggregator;
            this._subscriptionToken = _evantAggregator.GetEvent<TicketsRetrievedEvent>().Subscribe(this.HandelTicketsRetrievedEvent);
            this._localizationService = localizationService;
            this._localizationService.PropertyChanged += _localizationService_PropertyChanged;
            this._windowsManagerService = windowsManagerService;
            this._ticketsService = ticketsService;
            ShowSalesTicketMonitoringCommand = new DelegateCommand<object>(ExecuteShowSalesTicketMonitoring);
            ShowSettings = new DelegateCommand<object>(ExecuteShowSettings);
        }

        #endregion

        #region public methods
        public void ShowTicketApprovalScreen(Ticket ticket)
        {
            _ticketsService.OpenTicketApprovalScreen(ticket);
        }
        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>The view.</value>
        public TicketApprovalNotificationIconView View { get; set; }

        #endregion

        #region Private methods

        private void HandelTicketsRetrievedEvent(List<Ticket> newTicket)
        {
            this.OnPropertyChanged("TicketToApproveCount");
            this.OnPropertyChanged("Tickets");
        }

        #endregion

        #region 'Properties'

        public MultiThreadObservableCollection<Ticket> Tickets
        {
            get
            {
                return new MultiThreadObservableCollection<Ticket>(_ticketsService.GetTicketsToApprove()
                    .OrderByDescending(ticket => int.Parse(ticket.ID)).ToList());
            }
        }

        /// <summary>
        /// Gets the count of tickets awaiting approval.
        /// </summary>
        /// <value>The count of tickets awaiting approval.</value>
        public int? TicketToApproveCount
        {
            get { return _ticketsService.GetTicketsToApprove().Count; }
        }

        #endregion

        #region 'Commands'

        /// <summary>
        /// Gets or sets the command that opens the sales ticket monitoring view.
        /// </summary>
        /// <value>The show sales ticket monitoring command.</value>
        public DelegateCommand<object> ShowSalesTicketMonitoringCommand { get; set; }

        /// <summary>
        /// Gets or sets the show settings command.
        /// </summary>
        /// <value>The show settings command.</value>
        public DelegateCommand<object> ShowSettings { get; set; }

        #endregion

        #region 'Overrides'

        /// <summary>
        /// On view closing.
        /// </summary>
        public override void ViewClosing()
        {
            this._localizationService.PropertyChanged -= this._localizationService_PropertyChanged;
            this._evantAggregator.GetEvent<TicketsRetrievedEvent>().Unsubscribe(this._subscriptionToken);
            base.ViewClosing();
        }

        #endregion 'Overrides' 






        #region 'Events'

        /// <summary>
        /// Handles the PropertyChanged event of the localization service.
        /// Refreshes the ticket count and the ticket list when the language changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        void _localizationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("TicketToApproveCount");
            this.OnPropertyChanged("Tickets");
        }

        #endregion 'Events'

        #region 'Methods'

        /// <summary>
        /// Opens the sales ticket monitoring view.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ExecuteShowSalesTicketMonitoring(object obj)
        {
            try
            {
                var salesTicketView = this._container.Resolve<SalesTicketMonitoringView>();
                this._windowsManagerService.AddViewToWindow(HelperMethods.FindAnchestor<Page>(View), salesTicketView, false, false, false);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Executes the show settings.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ExecuteShowSettings(object obj)
        {
            var newsAndSettingsView = this._container.Resolve<NewsSettingsView>();
            FoxXPopup popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.NewsAndAnnouncementsModule.Properties.Resources", "NewsSettings", new CultureInfo("ar"), null),
                                            InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.NewsAndAnnouncementsModule.Properties.Resources", "NewsSettings", new CultureInfo("en"), null),
                                            new Size(newsAndSettingsView.Width, newsAndSettingsView.Height), PlacementMode.Center)
            {
                FoxXPopupContent = newsAndSettingsView,
                DisablePlacementTargetOnPopup = false
            };
            popup.ShowDialog();
        }

        #endregion

        #region 'Fields'
        private readonly LocalizationService _localizationService;
        private readonly IWindowsManagerService _windowsManagerService;
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _evantAggregator;
        private readonly SubscriptionToken _subscriptionToken;
        private readonly ITicketsService _ticketsService;
        #endregion
    }
}

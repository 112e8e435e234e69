/*
 * This is the window behind the client statement report; it uses its view model as its DataContext
 * and gives the view model a reference back to itself. The search button opens a modal client
 * search popup. A non-empty confirmed result from that popup is passed to the view model's
 * asynchronous client lookup. Generate writes the current search criteria to the auditing service
 * on a background worker, so the UI thread does not wait for the log call. Closing the window
 * notifies the view model before the base close runs.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.FoxX.AuditingInfrastrucure.Services;
using VeltaLor.FoxX.ReportingInfrastructure.Controls;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.FoxX.ClientStatmentReportModule.ViewModels;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;
using Infralution.Localization.Wpf;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.ClientStatmentReportModule.Views
{
    /// <summary>
    /// Interaction logic for ClientStatmentReportView.xaml
    /// </summary>
    public partial class ClientStatmentReportView : ReportViewBase
    {
        #region Private Fields

        private ClientStatmentReportViewModel _viewModel;
        private IAuditingServiceConnector _auditingConnector;
        /// <summary>
        /// One worker is reused for every Generate click, and its DoWork handler is attached once
        /// in the constructor.
        /// </summary>
        private readonly BackgroundWorker _worker_Auditing = new BackgroundWorker { WorkerSupportsCancellation = true };

        public const string FunctionCode = "FOXX40115";
        public const bool IsOnlineOnly = true;
        #endregion

        #region Constructors

        public ClientStatmentReportView(ClientStatmentReportViewModel viewModel, IReportingService reportingService, IAuditingServiceConnector auditingConnector)
        {
            // Must be called
            InitializeComponent();

            WindowStyle = WindowStyle.None;

            Width = 800;
            Height = 700;
            // SizeToContent is set after Width and Height, so the window sizes itself to its
            // content rather than keeping the 800 by 700 given above.
            SizeToContent = SizeToContent.WidthAndHeight;
            BorderThickness = new Thickness(1, 0, 1, 0);

            // Wire in the viewmodel
            _viewModel = viewModel;
            DataContext = _viewModel;
            // This back-reference lets the view model reach this window; the search popup later
            // uses it as its placement target.
            viewModel.View = this;

            _auditingConnector = auditingConnector;

            // The handler is subscribed once here and not in the click handler, so repeated
            // Generate clicks do not stack handlers.
            _worker_Auditing.DoWork += new DoWorkEventHandler(_worker_Auditing_DoWork);
        }

        #endregion

        #region Special Methods

        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked(object sender, EventArgs e)
        {
            // popup the search screen
            ClientSearchModule.Dialogs.ClientSearchDialog clientSearchDialog = new ClientSearchDialog();
            // The search result arrives through this event rather than from ShowDialog, and it is
            // handled in dialog_DialogResultCreated.
            clientSearchDialog.DialogResultCreated += new EventHandler(dialog_DialogResultCreated);

            // The popup receives two titles: the same clientsearch resource looked up for the
            // Arabic and the English culture.
            FoxXPopup popup = new FoxXPopup((string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.ClientStatmentReportModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("ar"), null),
                                           (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.ClientStatmentReportModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("en"), null),
                                            new Size(clientSearchDialog.Width, clientSearchDialog.Height), PlacementMode.Center);

            popup.FoxXPopupContent = clientSearchDialog;
            popup.PlacementTarget = _viewModel.View;

            // Modal popup
            popup.ShowDialog();

            
        }

        private void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            ClientSearchDialog clientSearchDialog = sender as ClientSearchDialog;
            if (clientSearchDialog != null)
            {
                string resultFromSearchDialog = clientSearchDialog.Confirmed;

                // A null or empty confirmation causes no lookup, and the current client selection
                // is left as it is.
                if (!string.IsNullOrEmpty(resultFromSearchDialog))
                {
                    // The view model resolves the chosen client asynchronously from the confirmed
                    // string.
                    _viewModel.GetClientIdAsync(resultFromSearchDialog);
                }
            }

        }

        #endregion Special Methods


        #region Properties

       
        public ViewModelBase Model
        {
            get { return _viewModel; }
            set { DataContext = value; }
        }

        public ClientStatmentReportViewModel Modelview
        {
            get { return _viewModel; }
            set { _viewModel = value; }
        }
        #endregion

        #region Control Events

        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public override void Close()
        {
            // The view model is notified first, while the window is still open, and the base close
            // runs afterwards.
            Model.ViewClosing();
            base.Close();
        }

        /// <summary>
        /// If an audit write is still running, the click is ignored rather than queued, so only one
        /// log call runs at a time.
        /// </summary>
        private void Generate_Button_Click(object sender, RoutedEventArgs e)
        {
            // Run Worker
            if (!_worker_Auditing.IsBusy)
                _worker_Auditing.RunWorkerAsync();
        }
        #endregion Control Events

        /// <summary>
        /// This runs on a background thread and reads the view model's selections from there. It
        /// builds one message from the client, portfolio, market, base currency and from-date
        /// values.
        /// </summary>
        private void _worker_Auditing_DoWork(object sender, DoWorkEventArgs e)
        {
            string marketItem = "";

            // A selected market whose ID is null is logged as "all", for example "Market ID =
            // all".
            marketItem = _viewModel.SelectedMarket.ID ?? "all";

            string messageToLog = "client ID = " + _viewModel.SelectedClient.ID + ", Portofolio ID = " + _viewModel.PortfolioDetails.ID +        
                                    ", Market ID = " + marketItem + ", Currency = " + _viewModel.PortfolioBaseCurrency.ID +
                                    ", From Date = " + _viewModel.SelectedFromDate.ToString();

            // This uses the view's FunctionCode, the same code the module maps to this screen.
            _auditingConnector.LogSearchCriteria("Client Statment Report", messageToLog, FunctionCode);
        }

    }
}

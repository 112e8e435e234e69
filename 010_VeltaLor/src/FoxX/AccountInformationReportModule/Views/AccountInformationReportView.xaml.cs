/*
 * Code-behind for a borderless report window that passes report work to its view model and writes
 * an audit entry. The constructor links the view and the view model both ways and sets the data
 * context before InitializeComponent, so bindings find it when they are created. The generate
 * button starts report generation in the view model and, if the background worker is idle, logs
 * the current filters through the auditing connector on a worker thread. A client search popup
 * returns the chosen client ID to the view model. Close tells the view model that the window is
 * closing before it closes.
 */
namespace VeltaLor.FoxX.AccountInformationReportModule.Views
{
    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Reporting.WinForms;
    using VeltaLor.Infrastructure;
    using VeltaLor.Infrastructure.PrismExtensions;
    using VeltaLor.FoxX.ClientSearchModule.Dialogs;
    using Infralution.Localization.Wpf;
    using VeltaLor.Infrastructure.Controls.PopupWindow;
    using System.Windows.Controls.Primitives;
    using System.Windows.Forms;
    using VeltaLor.FoxX.AccountInformationReportModule.ViewModels;
	using VeltaLor.FoxX.AuditingInfrastrucure.Services;
    using VeltaLor.FoxX.ReportingInfrastructure.Controls;

    /// <summary>
    /// Interaction logic for AccountInformationReportView.xaml
    /// </summary>
    public partial class AccountInformationReportView : ReportViewBase
    {
        /// <summary>
        /// This code is sent with every audit entry.
        /// </summary>
        public const string FunctionCode = "FOXX40135";
        public const bool IsOnlineOnly = true;
        /// <summary>
        /// One worker is reused for every click, and only DoWork is attached to it.
        /// </summary>
        private BackgroundWorker _worker_Auditing = new BackgroundWorker() { WorkerSupportsCancellation = true };

        private AccountInformationReportViewModel _viewModel;

        private IAuditingServiceConnector _auditingConnector;

        public AccountInformationReportView(AccountInformationReportViewModel ViewModel, IAuditingServiceConnector auditingConnector)
        {
            _auditingConnector = auditingConnector;
            // Gives the view model a reference to this window, which the search popup later uses
            // as its placement target.
            ViewModel.View = this;
            _viewModel = ViewModel;
            this.DataContext = _viewModel;

            InitializeComponent();

            // With SizeToContent set afterwards, the window takes its size from its content rather
            // than from the fixed width and height.
            WindowStyle = WindowStyle.None;
            Width = 800;
            Height = 700;
            SizeToContent = SizeToContent.WidthAndHeight;
            BorderThickness = new Thickness(1, 0, 1, 0);

            _worker_Auditing.DoWork +=new DoWorkEventHandler(WorkerAuditingDoWork);

        }
       # region existing Code
        //it is the public properly for the Model so 
        public ViewModelBase Model
        {
            get { return _viewModel; }
            // The setter changes only the data context, while the getter keeps returning the
            // field.
            set { this.DataContext = value; }
        }



        public AccountInformationReportViewModel Modelview
        {
            get { return _viewModel; }
            set { _viewModel = value; }
        }

        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked(object sender, EventArgs e)
        {
            // Each click creates a new dialog and subscribes to that dialog's result event.
            ClientSearchDialog dialog = new ClientSearchDialog();

            dialog.DialogResultCreated += new EventHandler(DialogDialogResultCreated);

            // The popup gets both its Arabic and its English title from the module's resources,
            // whatever the current UI culture is.
            new FoxXPopup(CultureManager.GetResourceValueInternal<string>(
                @"VeltaLor.FoxX.AccountInformationReportModule.Properties.Resources", 
                "clientsearch", 
                new System.Globalization.CultureInfo("ar")), 
                CultureManager.GetResourceValueInternal<string>(@"VeltaLor.FoxX.AccountInformationReportModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("en")),
                new Size(dialog.Width, dialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = _viewModel.View
            }.ShowDialog();
        }

        private void DialogDialogResultCreated(object sender, EventArgs e)
        {
            ClientSearchDialog dialog = sender as ClientSearchDialog;
            // Events raised by anything other than a ClientSearchDialog are ignored.
            if (dialog == null)
            {
                return;
            }
            string clientId = dialog.Confirmed;
            // A null or empty confirmation is ignored, so the view model is not asked to load a
            // client.
            if (!string.IsNullOrEmpty(clientId))
            {
                _viewModel.GetClientIdAsync(clientId);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Generation starts first. A RunWorkerAsync call on a busy worker would throw, so a
            // click made while the previous audit is still running generates the report but logs
            // nothing.
            _viewModel.GenerateReportAsync();
            if (!_worker_Auditing.IsBusy)
            {
                _worker_Auditing.RunWorkerAsync();
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public override void Close()
        {
            // Model returns the view model field, so the view model is notified before the base
            // close runs.
            Model.ViewClosing();
            base.Close();
        }

        private void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // This lets the title-less window be moved by dragging; WPF's DragMove needs the left
            // mouse button to be down.
            DragMove();
        }
        #endregion

        /// <summary>
        /// Runs on a thread-pool thread and reads the view model's current selections at that
        /// moment.
        /// </summary>
        private void WorkerAuditingDoWork(object sender, DoWorkEventArgs e)
        {
            string Marketid = "";
            // A null market ID is recorded as all, so with no market ID the filter text reads
            // Market ID = all.
            Marketid = _viewModel.SelectedMarket.ID ?? "all" ;
            // Builds one comma-separated text from the selected client, portfolio, market and cash
            // account IDs.
            string filters = "client ID = " + _viewModel.SelectedClient.ID +
                                           ", Portofolio ID = " + _viewModel.PortfolioDetails.ID +
                                           ", Market ID = " + Marketid +
                                           ", Cash Account = " + _viewModel.SelectedCashAccount.ID +
                                           ", Portofolio ID = " + _viewModel.PortfolioBaseCurrency.ID;
            // Records the filters under the report's display name together with the view's
            // function code.
            _auditingConnector.LogSearchCriteria("Account Information Report", filters, FunctionCode);
        }
    }
}

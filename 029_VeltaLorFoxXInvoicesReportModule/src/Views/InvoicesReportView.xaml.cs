/*
 * Code-behind for the invoices report window, which binds to an injected view model and gives that
 * model a back-reference to the window. On load it fills the broker combo box from the model and
 * selects the first broker, and later selections are pushed back into the model. A client search
 * button opens a modal popup, and a confirmed non-empty client id is forwarded to the model's
 * asynchronous lookup. Closing detaches the report refresh handler and notifies the model before
 * the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using VeltaLor.FoxX.InvoicesReportModule.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.ReportingInfrastructure.Controls;
using System.IO.IsolatedStorage;
using Microsoft.Reporting.WinForms;
using VeltaLor.Infrastructure.Models;

using System.ComponentModel;
using System.Windows.Threading;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Logging;
using VeltaLor.Infrastructure.Exceptions;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Controls.AutoCompleteBox;
using VeltaLor.Infrastructure.Controls.FoxDatePicker;
using VeltaLor.Infrastructure.Controls.FoxDateTimePicker;
using VeltaLor.Infrastructure.Utilities;


namespace VeltaLor.FoxX.InvoicesReportModule.Views
{
    /// <summary>
    /// Interaction logic for InvoicesReportView.xaml
    /// </summary>
    public partial class InvoicesReportView : ReportViewBase
    {
        #region Fields
        readonly BackgroundWorker _worker_Auditing = new BackgroundWorker() { WorkerSupportsCancellation = true };
        private InvoicesReportViewModel _viewModel = null;
        private readonly QueuedBackgroundWorker _updateDataWorker;
        private VeltaLor.Infrastructure.Controls.PopupWindow.FoxXPopup SearchWindow;
      
        #endregion Fields
        #region constants
        public const String FunctionCode = "FOXX40155";
        #endregion constants
        #region Constructor
        public InvoicesReportView(InvoicesReportViewModel viewModel)
        {
            this.InitializeComponent();

            this.WindowStyle = WindowStyle.None;
            this.Width = 1000;
            this.Height = 700;
            // SizeToContent is assigned after Width and Height, so the window sizes itself to its
            // content rather than keeping the fixed 1000 by 700.
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.BorderThickness = new Thickness(1, 0, 1, 0);



            // set the view model object to the data context
            this.DataContext = viewModel;
            //Keep the model for future use
            _viewModel = viewModel;

            // The model keeps this window as View, and the client search popup later uses it as
            // its placement target.
            _viewModel.View = this;

            this.Loaded += new RoutedEventHandler(InvoicesReportView_Loaded);

        }
        #endregion Constructor
        #region WPF Events
        private void InvoicesReportView_Loaded(Object sender, RoutedEventArgs e)
        {
            cmb_Brokers.ItemsSource = _viewModel.Brokers;
            // Assumes Brokers holds at least one item; with an empty list the indexer throws
            // inside the Loaded handler.
            _viewModel.SelectedBroker = _viewModel.Brokers[0];
        }


        private void AutoCompleteBoxUserSymbolNameSearchButtonClicked(Object sender, EventArgs e)
        {
            VeltaLor.FoxX.ClientSearchModule.Dialogs.ClientSearchDialog ClientDialog = new VeltaLor.FoxX.ClientSearchModule.Dialogs.ClientSearchDialog();

            ClientDialog.DialogResultCreated += new EventHandler(DialogDialogResultCreated);

            // The title is read twice from the same resource key, once for the Arabic culture and
            // once for English, and the popup is sized to the dialog and centered on its target.
            VeltaLor.Infrastructure.Controls.PopupWindow.FoxXPopup ClientPopUp = new VeltaLor.Infrastructure.Controls.PopupWindow.FoxXPopup((string)Infralution.Localization.Wpf.CultureManager.GetResourceValueInternal("VeltaLor.FoxX.OrderConfirmationReportModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("ar")), (string)Infralution.Localization.Wpf.CultureManager.GetResourceValueInternal("VeltaLor.FoxX.OrderConfirmationReportModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("en")), new Size(ClientDialog.Width, ClientDialog.Height), System.Windows.Controls.Primitives.PlacementMode.Center);

            ClientPopUp.FoxXPopupContent = ClientDialog;
            ClientPopUp.PlacementTarget = _viewModel.View;


            ClientPopUp.ShowDialog();
        }
        /// <summary>
        /// Ignores events from any sender other than a ClientSearchDialog, as well as a null or
        /// empty Confirmed value, so an empty confirmation leaves the model untouched.
        /// </summary>
        void DialogDialogResultCreated(object sender, EventArgs e)
        {
            //Checking if the coming result belongs to our Res Dialog
            if (sender is VeltaLor.FoxX.ClientSearchModule.Dialogs.ClientSearchDialog)
            {
                var confirmedID = (sender as VeltaLor.FoxX.ClientSearchModule.Dialogs.ClientSearchDialog).Confirmed;
                if (!string.IsNullOrEmpty(confirmedID))
                {
                    _viewModel.GetClientIdAsync(confirmedID);
                }
            }
        }

        #endregion WPF Events

        #region Functions

        public VeltaLor.Infrastructure.PrismExtensions.ViewModelBase Model
        {
            get { return _viewModel; }
            // The setter updates the data context and the typed field together; a model that is
            // not an InvoicesReportViewModel still becomes the data context but leaves the field
            // null.
            set { this.DataContext = value; _viewModel = value as InvoicesReportViewModel; }
        }
        #endregion Functions

        private void InvoiceReportViewer_ReportRefresh(object sender, CancelEventArgs e)
        {
        }
        /// <summary>
        /// Lets the borderless window be moved by dragging; WPF's DragMove must be called while the
        /// left mouse button is pressed.
        /// </summary>
        private void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #region Window Members

        public override void Close()
        {
            // Removing a newly created delegate works because delegates compare by target and
            // method. The model's ViewClosing then runs before base.Close tears the window down.
            this.InvoicesReportViewer.ReportRefresh -= new System.ComponentModel.CancelEventHandler(this.InvoiceReportViewer_ReportRefresh);
            this.Model.ViewClosing();
            base.Close();
        }

        private void Generate_Button_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void cmb_Brokers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is cast with as, so a value that is not a BaseModel sets
            // SelectedBroker to null.
            _viewModel.SelectedBroker = cmb_Brokers.SelectedValue as BaseModel;
        }
        #endregion
    }
}

/*
 * Code-behind for the ticket order generation form, which binds a TicketOrderGenerationViewModel
 * as DataContext and handles client lookup through a popup search dialog. Clicking the client
 * search button shows a ClientSearchDialog inside a FoxXPopup. When the dialog reports a non-empty
 * confirmed value, the view model fetches the client id asynchronously. FirstFocusControl chooses
 * the first input from ticket state, and masked editors select their text when they gain focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Editors;
using Infralution.Localization.Wpf;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels;
using VeltaLor.Infrastructure.Controls.AutoCompleteBox;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using System.Globalization;
using VeltaLor.Infrastructure;


namespace VeltaLor.FoxX.InstitutionalTradingModule.Views
{
    /// <summary>
    /// Interaction logic for TicketOrderGenerationView.xaml
    /// </summary>
    public partial class TicketOrderGenerationView : FoxViewBase
    {
        public const string FunctionCode = "FOXX20215";
        public const bool IsOnlineOnly = true;

        readonly TicketOrderGenerationViewModel _viewModel;

        /// <summary>
        /// Holds the most recent search popup; each search click replaces it with a new one.
        /// </summary>
        FoxXPopup _searchWindow = null;



        #region Ctor

        public TicketOrderGenerationView(TicketOrderGenerationViewModel viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            DataContext = viewModel;

        }
        #endregion


        #region Methods
        /// <summary>
        /// dialog Result Created
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            // Only ClientSearchDialog senders are handled, and a null or empty Confirmed value
            // triggers no lookup.
            if (sender is ClientSearchDialog)
            {
                ClientSearchDialog dialog = sender as ClientSearchDialog;
                string result = dialog.Confirmed;
                if (!string.IsNullOrEmpty(result))
                {
                    _viewModel.GetClientIdAsync(result);
                }
            }
        }



        #endregion



        private void AutoCompleteBoxUserSymbolName_SearchButtonClicked_1(object sender, EventArgs e)
        {
            var dialog = new ClientSearchDialog
            {
                Window = Window
            };
            // Register for the event
            dialog.DialogResultCreated += dialog_DialogResultCreated;

            // The popup's two titles come from the "clientsearch" resource key in the Arabic and
            // English cultures. The popup is sized to the dialog, centred on this view, and then
            // displayed with ShowDialog.
            _searchWindow = new FoxXPopup((string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources", "clientsearch", new CultureInfo("ar"), null),
                                                (string)CultureManager.GetResourceValueInternal("VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources", "clientsearch", new CultureInfo("en"), null),
                                                new Size(dialog.Width, dialog.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = this
            };
            _searchWindow.ShowDialog();
        }


        #region Private Properties
        public override FrameworkElement FirstFocusControl
        {
            get
            {
                // A prorated master ticket starts at the order type combo; otherwise focus goes to
                // the client box when client entry is enabled, or else to the portfolio combo.
                if (_viewModel.IsProratedMasterTicket)
                    return OrderTypeCombo;
                else if (_viewModel.IsClientEnabled)
                    return AutoCompleteBoxUserSymbolName;
                else
                    return PortfolioCombo;
            }
        }
        public override ViewModelBase Model
        {
            get
            {
                // Returns null when the DataContext is not a ViewModelBase; the setter only
                // forwards to the base class.
                return this.DataContext as ViewModelBase;
            }
            set
            {
                base.Model = value;
            }
        }
        #endregion

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {

            // Select-all on focus applies only to XamMaskedEditor senders, so typing replaces the
            // whole value.
            if (!(sender is XamMaskedEditor))
                return;
            (sender as XamMaskedEditor).SelectAll();

        }




    }
}

namespace VeltaLor.FoxX.CoreBankTransferModule.Views
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;

    using Infrastructure;
    using Infrastructure.PrismExtensions;
    using Infrastructure.Controls;
    using Infrastructure.Controls.PopupWindow;

    using VeltaLor.FoxX.ClientSearchModule.Dialogs;

    using ViewModels;

    /// <summary>
    /// core bank transfer view
    /// </summary>
    public partial class CoreBankTransferView
    {
        #region constants

        /// <summary>
        /// function code
        /// </summary>
        public const string FunctionCode = "FOXX30115";

        /// <summary>
        /// is online only
        /// </summary>
        public const bool IsOnlineOnly = true;

        /// <summary>
        /// core bank transfer module resource
        /// </summary>
        private const string CoreBankTransferModuleResx = "VeltaLor.FoxX.CoreBankTransferModule.Properties.Resources";

        /// <summary>
        /// client search key
        /// </summary>
        private const string ClientsearchKey = "clientsearch";
        #endregion


        #region private memebers
        /// <summary>
        /// view model
        /// </summary>
        private readonly CoreBankTransferViewModel _viewModel;
        #endregion

        #region constructors

        /// <summary>
        /// creates new core bank transfer view instance
        /// </summary>
        /// <param name="viewModel">view model</param>
        public CoreBankTransferView(

            CoreBankTransferViewModel viewModel
 
        )
        {
            InitializeComponent();

            _viewModel = viewModel;

            DataContext = viewModel;

            _viewModel.View = this;

            _viewModel.OwnerView = this;
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Search Button Click event handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void AutoCompleteBoxClientNameSearchButtonClicked(object sender, EventArgs e)
        {
            ClientSearchDialog searchDialog = new ClientSearchDialog
            {
                Window = Window
            };
            searchDialog.DialogResultCreated += DialogDialogResultCreated;

            new FoxXPopup(
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                        CoreBankTransferModuleResx, ClientsearchKey, new CultureInfo("ar")),
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                        CoreBankTransferModuleResx, ClientsearchKey, new CultureInfo("en")),
                    new Size(searchDialog.Width, searchDialog.Height),
                    System.Windows.Controls.Primitives.PlacementMode.Center)
            { FoxXPopupContent = searchDialog, PlacementTarget = _viewModel.View }
            .ShowDialog();

        }

        /// <summary>
        /// Dialog Dialog Result Created event handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void DialogDialogResultCreated(object sender, EventArgs e)
        {
            if (sender is ClientSearchDialog)
            {
                var searchResult = (sender as ClientSearchDialog).Confirmed;
                if (!String.IsNullOrEmpty(searchResult))
                {
                    //get the clientid
                    _viewModel.GetClientId(searchResult);
                }
            }
        }

        /// <summary>
        /// Transation Amount Text Box got focus
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TransationAmountTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            txtTransationAmount.SelectAll();
        }

        /// <summary>
        /// Transation Amount Text Box Lost focus 
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TransationAmountTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            // Force a Text change so that the mask applies below
            txtTransationAmount.Text = Convert.ToString(txtTransationAmount.Value);
        }

        #endregion

        #region FoxViewBase overrides
        /// <summary>
        /// gets the first focused control in the view
        /// </summary>
        public override FrameworkElement FirstFocusControl
        {
            get
            {
                if (_viewModel.IsClientSearchBoxEnabled)
                {
                    return AutoCompleteBoxClientName;
                }
                return FromAccountCombo;
            }

        }
        #endregion
    }
}

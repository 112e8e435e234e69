/*
 * Shows a client's details in a dialog bound to a ClientInfoViewModel, which gets a reference back
 * to this control. The constructor picks the text direction from the UI language and shows either
 * the portfolio markets grid or the cash accounts grid.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.FoxX.ClientInformationModule.ViewModels;

namespace VeltaLor.FoxX.ClientInformationModule.Views
{
    public partial class DetailsDialog : UserControl
    {

        /// <summary>
        /// Write-only: the value goes straight to the dialog's header.
        /// </summary>
        public string Title
        {
            set { detailsDialog.Header = value; }
        }

        public DetailsDialog()
        {
            InitializeComponent();
        }

        public DetailsDialog(ClientInfoViewModel clientInfoViewModel, bool ISMarketDetails)
        {
            InitializeComponent();

            this.DataContext = clientInfoViewModel;

            // Only a non-null view model gets the back-reference to this dialog.
            if (clientInfoViewModel != null)
                clientInfoViewModel.DetailsDialog = this;

            // Only English gives left-to-right; any other language, French included, gives
            // right-to-left.
            if (detailsDialog != null)
                detailsDialog.FlowDirection = (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en") ? FlowDirection.LeftToRight : FlowDirection.RightToLeft;

            // Exactly one of the two grids stays visible.
            if (ISMarketDetails)
            {
                PortfolioMarketsDetailsGrid.Visibility = Visibility.Visible;
                PortfoliosCashAccountsDetailsGrid.Visibility = Visibility.Collapsed;
            }
            else
            {
                PortfoliosCashAccountsDetailsGrid.Visibility = Visibility.Visible;
                PortfolioMarketsDetailsGrid.Visibility = Visibility.Collapsed;
            }

        }

        private void detailsDialog_FocusableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Checks this control's Focusable, not the sender's, and closes the dialog once it
            // turns false.
            if(this.Focusable==false)
                detailsDialog.Close();
        }
    }
}

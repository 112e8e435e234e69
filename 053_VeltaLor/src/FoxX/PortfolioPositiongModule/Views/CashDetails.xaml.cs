/*
 * Backs a cash-details dialog that binds to the shared portfolio positioning view model and
 * registers itself on that model as CashDetailsDialog. The constructor sets column stretching on
 * the grid and chooses left-to-right or right-to-left layout from the UI culture. A click whose
 * visual ancestry contains a Rectangle closes the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using VeltaLor.FoxX.PortfolioPositiongModule.ViewModels;
using Infragistics.Controls.Interactions;
using VeltaLor.Infrastructure.PrismExtensions;
using System.Globalization;
using Xceed.Wpf.DataGrid.Views;

namespace VeltaLor.FoxX.PortfolioPositiongModule.Views
{ 
    public partial class CashDetails : UserControl
    {
        public string Title
        {
            get
            {
                // The getter returns the header's ToString text, and the setter replaces the
                // header object directly.
                return detailsDialog.Header.ToString();
            }
            set
            {
                detailsDialog.Header = value;
            }
        }

        public CashDetails(PortfolioPositioningViewModel portfolioPositioningViewModel)
        {
            InitializeComponent();
            this.DataContext = portfolioPositioningViewModel;
            // With auto-fit off and a TableView in use, every column stretches to share the grid's
            // width.
            cashDetailsGrid.InAutoFitMode = false;
            if (cashDetailsGrid.View is TableView)
                (cashDetailsGrid.View as TableView).ColumnStretchMode = ColumnStretchMode.All;
            if (portfolioPositioningViewModel != null)
            {
                // Gives the view model a reference to this dialog; skipped when no view model is
                // supplied.
                portfolioPositioningViewModel.CashDetailsDialog = this;
            }

            // Only an English UI culture gets left-to-right layout; any other language, for
            // example "ar", gets right-to-left.
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
            {
                if (detailsDialog !=null)
                    detailsDialog.FlowDirection = FlowDirection.LeftToRight;
            }
            else
            {
                if (detailsDialog != null)
                    detailsDialog.FlowDirection = FlowDirection.RightToLeft;
            }
           
        }


        /// <summary>
        /// Closes the dialog when clicking outside it.
        /// </summary>
        private void detailsDialog_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Walks from the clicked element up through its visual parents and stops once the
            // parent is null, so the root itself is never tested. Each Rectangle met on the way
            // closes the dialog.
            for (DependencyObject dependencyObject = e.OriginalSource as DependencyObject; VisualTreeHelper.GetParent(dependencyObject) != null; dependencyObject = VisualTreeHelper.GetParent(dependencyObject))
            {
                if (dependencyObject is Rectangle)
                {
                    detailsDialog.Close();
                }
            }
        }
    }
}

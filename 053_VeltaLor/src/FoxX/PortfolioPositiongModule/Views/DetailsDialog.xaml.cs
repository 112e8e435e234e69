/*
 * Code-behind for a details dialog that shows a portfolio positioning view model. The constructor
 * sets the grid's column layout, links the view to the view model, and sets text direction from
 * the UI language. A left click on any Rectangle inside the dialog closes it.
 */
using Infragistics.Controls.Interactions;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using VeltaLor.FoxX.PortfolioPositiongModule.ViewModels;

namespace VeltaLor.FoxX.PortfolioPositiongModule.Views
{
    /// <summary>
    /// Interaction logic for DetailsDialog.xaml
    /// </summary>
    public partial class DetailsDialog : UserControl
    {
        /// <summary>
        /// Write-only, so the header is set from outside and never read back.
        /// </summary>
        public string Title
        {
            set
            {
                detailsDialog.Header = value;
            }

        }

        public DetailsDialog()
        {
            InitializeComponent();           
        }

        public DetailsDialog(PortfolioPositioningViewModel portfolioPositioningViewModel)
        {
            InitializeComponent();
            // Auto-fit is turned off so the TableView's Fill mode can stretch the columns across
            // the grid's width.
            this.custodianDetailsGrid.InAutoFitMode = false;
            if (this.custodianDetailsGrid.View is Xceed.Wpf.DataGrid.Views.TableView)
            {
                (custodianDetailsGrid.View as Xceed.Wpf.DataGrid.Views.TableView).ColumnStretchMode = Xceed.Wpf.DataGrid.Views.ColumnStretchMode.Fill;

            }
            DataContext = portfolioPositioningViewModel;
            // The view model keeps a reference to this dialog so it can reach it later.
            if(portfolioPositioningViewModel != null)
                portfolioPositioningViewModel.DetailsDialog = this;
            if (detailsDialog != null)
            {
                // Only English ("en") gets left-to-right, so "fr" gives right-to-left as well.
                detailsDialog.FlowDirection = (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) == "en" ?
                System.Windows.FlowDirection.LeftToRight : System.Windows.FlowDirection.RightToLeft;

            }
        }

        private void detailsDialog_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dep = e.OriginalSource as DependencyObject;
            // This walks up from the clicked element, closing on any Rectangle except the top
            // root, and does not mark the event handled.
            while (VisualTreeHelper.GetParent(dep) != null)
            {
                if (dep is Rectangle)
                    detailsDialog.Close();
                dep = VisualTreeHelper.GetParent(dep);
            }
        }
    }
}

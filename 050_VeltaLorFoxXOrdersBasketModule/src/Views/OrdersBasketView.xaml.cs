using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VeltaLor.FoxX.OrdersBasketModule.ViewModels;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrdersBasketModule.Views
{
    /// <summary>
    /// Interaction logic for OrdersBasketView.xaml
    /// </summary>
    public partial class OrdersBasketView : FoxViewBase
    {
        public const string FunctionCode = "FOXX20140";

        public const bool IsOnlineOnly = true;

        private const string ResourceName = "VeltaLor.FoxX.OrdersBasketModule.Properties.Resources";

        public OrdersBasketView(OrdersBasketViewModel viewModel)
        {
            InitializeComponent();

            // The view model reaches into the view for its grid, buttons and busy indicator.
            viewModel.View = this;
            viewModel.OwnerView = this;
            Model = viewModel;
            NonConditionalTab.Header = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "NonConditionsTabTitle", null);
            ConditionalTab.Header = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConditionsTabTitle", null);
            ActiveBtn.IsDefault = true;
        }

        /// <summary>
        /// Gets the view model of this view.
        /// </summary>
        public OrdersBasketViewModel ViewModel
        {
            get { return Model as OrdersBasketViewModel; }
        }

        /// <summary>
        /// Reloads the basket in the current mode.
        /// </summary>
        public void Refresh_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.GetSavedOrder();
        }

        private void OrdersTabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource != OrdersTabs || ViewModel == null)
                return;

            // The view model compares the tab name with the English title of the plain tab.
            string key = OrdersTabs.SelectedItem == NonConditionalTab ? "NonConditionsTabTitle" : "ConditionsTabTitle";
            ViewModel.ControlConditionalStatusesVisibilty(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, key, new CultureInfo("en"), null));
            SaveOrdersGrid.Visibility = ViewModel.IsConditoinalMode ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Makes the clicked status button the default one, so each reload shows that status
        /// again, and shows its orders.
        /// </summary>
        private void StatusBtn_Click(object sender, RoutedEventArgs e)
        {
            var button = (Button)sender;
            foreach (var statusButton in new[] { ActiveBtn, SuspendedBtn, ExpiredBtn, SentBtnCo, SendingFailedBtnCo, IntiatedBtnCo })
                statusButton.IsDefault = statusButton == button;
            ViewModel.FilterByState(button.Name);
        }

        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            bool check = !ViewModel.IsAllSelected;
            if (ViewModel.IsConditoinalMode)
            {
                foreach (var order in ViewModel.ConditionalSavedOrders)
                    order.IsChecked = check;
            }
            else
            {
                foreach (var order in ViewModel.Orders)
                    order.IsChecked = check;
            }
            ViewModel.IsAllSelected = check;
            CommandManager.InvalidateRequerySuggested();
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.IsSimulate = false;
            ViewModel.BasketOrdersSubmitAsyn(ViewModel.IsConditoinalMode ? "SubmitCO" : "Submit", false);
        }

        private void Simulate_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel.IsConditoinalMode)
                return;
            ViewModel.IsSimulate = true;
            ViewModel.BasketOrdersSubmitAsyn("Simulate", false);
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel.IsConditoinalMode)
                ViewModel.ShowConditionalConfirmationDialog("DeleteCOMessage", "D", "DeleteMessage");
            else
                ViewModel.BasketOrdersDeleteAsyn("Delete", false);
        }

        private void SaveConditionalOrdersGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ViewModel.CurrentSelectedCoItem != null)
                ViewModel.ShowOrderConditionsPopup();
        }
    }
}

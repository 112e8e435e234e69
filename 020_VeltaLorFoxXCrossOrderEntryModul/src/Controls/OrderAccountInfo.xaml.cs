/*
 * Holds the client account state of the cross-order panel as dependency properties, so the XAML
 * and a parent view can bind client, portfolio, cash account, custodian, share counts, buying
 * power, blocked amount and symbol. Clicking the search button on the client auto-complete box
 * opens a client search dialog in a popup placed over the hosting view. When the dialog reports a
 * confirmed client id, the id goes to the OrderClientInfoDetails data context, which loads the
 * client. The control never fills the selection properties from the dialog itself. A
 * PropertyChanged event is also exposed, raised only through its helper methods, since dependency
 * properties already notify bindings on their own.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.FoxX.ClientSearchModule.Dialogs;
using VeltaLor.FoxX.CrossOrderEntryModule.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using System.Windows.Input;

namespace VeltaLor.FoxX.CrossOrderEntryModule.Controls
{
    /// <summary>
    /// Interaction logic for OrderAccountInfo.xaml
    /// </summary>
    public partial class OrderAccountInfo : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// No default is given, so the core banking button has no command until a parent binds or
        /// sets one.
        /// </summary>
        public static readonly DependencyProperty RetrieveCoreBankingInfoUICommandProperty =
        DependencyProperty.Register("RetrieveCoreBankingInfoUICommand", typeof(ICommand),
                                typeof(OrderAccountInfo), new FrameworkPropertyMetadata());

        /// <summary>
        /// Starts Collapsed, so the core banking button stays hidden unless a parent sets this to
        /// Visible.
        /// </summary>
        public static readonly DependencyProperty LoadCoreBanksVisibilityProperty =
            DependencyProperty.Register("LoadCoreBanksVisibility", typeof(Visibility),
                typeof(OrderAccountInfo), new FrameworkPropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// Bound to the portfolio combo's Visibility, which starts Visible.
        /// </summary>
        public static readonly DependencyProperty PortofolioViewProperty =
           DependencyProperty.Register("PortofolioView", typeof(Visibility),
               typeof(OrderAccountInfo), new FrameworkPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Defaults to Visible, like PortofolioView.
        /// </summary>
        public static readonly DependencyProperty SharesViewProperty =
            DependencyProperty.Register("SharesView", typeof(Visibility),
               typeof(OrderAccountInfo), new FrameworkPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Share counts are plain int, so they start at 0 rather than null.
        /// </summary>
        public static readonly DependencyProperty AvailableSharesProperty = DependencyProperty.Register(
            "AvailableShares", typeof(int), typeof(OrderAccountInfo), new FrameworkPropertyMetadata(0));
        /// <summary>
        /// Nullable with no default in the metadata, so it reads null until set, which lets a
        /// binding tell "not set" apart from zero.
        /// </summary>
        public static readonly DependencyProperty PurchasePowerProperty = DependencyProperty.Register(
            "PurchasePower", typeof(decimal?), typeof(OrderAccountInfo), new FrameworkPropertyMetadata());

        /// <summary>
        /// Starts null, the same as PurchasePower.
        /// </summary>
        public static readonly DependencyProperty BlockedAmountProperty = DependencyProperty.Register(
            "BlockedAmount", typeof(decimal?), typeof(OrderAccountInfo), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty OutstandingSharesProperty = DependencyProperty.Register(
           "OutstandingShares", typeof(int), typeof(OrderAccountInfo), new FrameworkPropertyMetadata(0));

        public static readonly DependencyProperty SelectedSymbolProperty = DependencyProperty.Register(
            "SelectedSymbol", typeof(Symbol), typeof(OrderAccountInfo), new FrameworkPropertyMetadata(null));

        public int AvailableShares
        {
            get { return (int)GetValue(AvailableSharesProperty); }
            set { SetValue(AvailableSharesProperty, value); }
        }

        public decimal? PurchasePower
        {
            get { return (decimal?)GetValue(PurchasePowerProperty); }
            set { SetValue(PurchasePowerProperty, value); }
        }

        public decimal? BlockedAmount
        {
            get { return (decimal?)GetValue(BlockedAmountProperty); }
            set { SetValue(BlockedAmountProperty, value); }
        }

        public int OutstandingShares
        {
            get { return (int)GetValue(OutstandingSharesProperty); }
            set { SetValue(OutstandingSharesProperty, value); }
        }

        public Symbol SelectedSymbol
        {
            get { return GetValue(SelectedSymbolProperty) as Symbol; }
            set { SetValue(SelectedSymbolProperty, value); }
        }

        public ICommand RetrieveCoreBankingInfoUICommand
        {
            get { return (ICommand)GetValue(RetrieveCoreBankingInfoUICommandProperty); }
            set { SetValue(RetrieveCoreBankingInfoUICommandProperty, value); }
        }

        public Visibility LoadCoreBanksVisibility
        {
            get { return (Visibility)GetValue(LoadCoreBanksVisibilityProperty); }
            set { SetValue(LoadCoreBanksVisibilityProperty, value); }
        }
        public Visibility PortofolioView
        {
            get { return (Visibility)GetValue(PortofolioViewProperty); }
            set { SetValue(PortofolioViewProperty, value); }
        }
        public Visibility SharesView
        {
            get { return (Visibility)GetValue(SharesViewProperty); }
            set { SetValue(SharesViewProperty, value); }
        }

        public OrderAccountInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Typed as List, which raises no change events, so bindings see a new list only when the
        /// whole property is replaced.
        /// </summary>
        public static readonly DependencyProperty ClientsProperty = DependencyProperty.Register(
            "Clients", typeof(System.Collections.Generic.List<Client>), typeof(OrderAccountInfo),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty SelectedClientProperty = DependencyProperty.Register(
            "SelectedClient", typeof(Client), typeof(OrderAccountInfo), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// ComboBox.SelectedItem binds two-way by default, so a pick in the portfolio, cash account
        /// or custodian combo is written straight into these properties and on to any binding a
        /// parent sets on them.
        /// </summary>
        public static readonly DependencyProperty SelectedPortfolioProperty = DependencyProperty.Register(
            "SelectedPortfolio", typeof(Portfolio), typeof(OrderAccountInfo), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty SelectedCashAccountProperty = DependencyProperty.Register(
            "SelectedCashAccount", typeof(CashAccount), typeof(OrderAccountInfo), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty SelectedCustodianProperty = DependencyProperty.Register(
            "SelectedCustodian", typeof(Custodian), typeof(OrderAccountInfo), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// A BindingList, so items added to or removed from it reach the custodian combo without
        /// replacing the list.
        /// </summary>
        public static readonly DependencyProperty CustodiansProperty = DependencyProperty.Register(
           "Custodians", typeof(BindingList<Custodian>), typeof(OrderAccountInfo), new FrameworkPropertyMetadata(null));


        public System.Collections.Generic.List<Client> Clients
        {
            get { return GetValue(ClientsProperty) as System.Collections.Generic.List<Client>; }
            set { SetValue(ClientsProperty, value); }
        }

        public Client SelectedClient
        {
            get { return GetValue(SelectedClientProperty) as Client; }
            set { SetValue(SelectedClientProperty, value); }
        }

        public Portfolio SelectedPortfolio
        {
            get { return GetValue(SelectedPortfolioProperty) as Portfolio; }
            set { SetValue(SelectedPortfolioProperty, value); }
        }

        public CashAccount SelectedCashAccount
        {
            get { return GetValue(SelectedCashAccountProperty) as CashAccount; }
            set { SetValue(SelectedCashAccountProperty, value); }
        }

        public Custodian SelectedCustodian
        {
            get { return GetValue(SelectedCustodianProperty) as Custodian; }
            set { SetValue(SelectedCustodianProperty, value); }
        }

        public BindingList<Custodian> Custodians
        {
            get { return GetValue(CustodiansProperty) as BindingList<Custodian>; }
            set { SetValue(CustodiansProperty, value); }
        }

        /// <summary>
        /// Builds a fresh dialog and popup on each click. The chosen client comes back through the
        /// DialogResultCreated event, not through a return value of ShowDialog.
        /// </summary>
        private void ClientAutoCompleteBoxSearchButtonClicked(object sender, EventArgs e)
        {
            var dialog = new ClientSearchDialog();
            // Subscribed before the popup is shown, so the dialog's result reaches this control.
            dialog.DialogResultCreated += DialogDialogResultCreated;

            // The title is passed twice, read from the same "clientsearch" resource key under the
            // "ar" and "en" cultures, whatever the current UI culture is.
            var popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                "VeltaLor.FoxX.CrossOrderEntryModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("ar"), null),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                "VeltaLor.FoxX.CrossOrderEntryModule.Properties.Resources", "clientsearch", new System.Globalization.CultureInfo("en"), null),
                new Size(dialog.Width, dialog.Height),
                System.Windows.Controls.Primitives.PlacementMode.Center)
            {
                // The popup takes its size from the dialog's Width and Height and places the
                // dialog at the center of the placement target.
                FoxXPopupContent = dialog,

                PlacementTarget = GetPlacementTarget()
            };

            popup.ShowDialog();
        }

        /// <summary>
        /// Returns the hosting view only when DataContext is an OrderClientInfoDetails. Otherwise
        /// it returns null, and the popup then has no placement target.
        /// </summary>
        private UIElement GetPlacementTarget()
        {
            var viewModel = DataContext as OrderClientInfoDetails;
            if (viewModel != null)
            {
                // Expects HostingViewModel to be set whenever the data context is an
                // OrderClientInfoDetails; a null one would throw here.
                return viewModel.HostingViewModel.View;
            }
            return null;
        }

        /// <summary>
        /// Runs when the dialog publishes its result. Only a non-empty Confirmed id, with an
        /// OrderClientInfoDetails data context, leads to a client load; every other case leaves the
        /// current selection as it is.
        /// </summary>
        private void DialogDialogResultCreated(object sender, EventArgs e)
        {
            var dialog = sender as ClientSearchDialog;
            if (dialog != null)
            {
                var clientId = dialog.Confirmed;

                if (!string.IsNullOrEmpty(clientId))
                {
                    var viewModel = DataContext as OrderClientInfoDetails;

                    if (viewModel != null)
                    {
                        // The call is not awaited, so this handler returns at once and the client
                        // data arrives later through the view model.
                        viewModel.GetClientIdAsync(clientId);
                    }
                }
            }
        }

        public Page Window { get; set; }
        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Applies NonSerialized to the compiler-made field behind the event, so subscribers are
        /// not carried along when the control is serialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot leave a null to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Public entry point that lets outside code, such as a view model, raise a change for a
        /// named property.
        /// </summary>
        public void RaisePropertyChange(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Overload for callers that already hold event args; it passes them to subscribers
        /// unchanged.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }

        }

        #endregion
    }
}

/*
 * Code-behind for the client search screen. It makes the injected view model the DataContext and
 * gives the view model back-references to the view. It exposes settings and filter commands that
 * toggle two expanders, and it handles mouse and font events on the client grid. Right-click and
 * double-click both walk up the visual tree from the element under the pointer to find a grid data
 * cell. Right-click selects that row's Client before the context menu is built, so the menu acts
 * on the row that was clicked. Double-click asks the view model to open client information.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.ClientSearchModule.ViewModels;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.PrismExtensions;
using Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.ClientSearchModule.Views
{
    /// <summary>
    /// Interaction logic for ClientSearchView.xaml
    /// </summary>
    public partial class ClientSearchView : FoxViewBase
    {
        public const bool IsOnlineOnly = true;
        #region Private Members

        private ClientSearchViewModel _viewModel;

        private DelegateCommand<object> _settingsCommand;
        private DelegateCommand<object> _filterCommand;

        public const string FunctionCode = "FOXX30105";

        #endregion Private Members

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first because the constructor then references
        /// Grid_ClientsList, which exists only after the XAML is loaded.
        /// </summary>
        public ClientSearchView(ClientSearchViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            _viewModel = viewModel;
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);

            // The preview event tunnels before the grid's own bubbling handlers run, so the
            // selection is updated before the context menu is built.
            this.Grid_ClientsList.PreviewMouseRightButtonDown += Grid_PreviewMouseRightButtonDown;

        }

        /// <summary>
        /// If the click is not inside a DataCell, for example on a header or empty space, the
        /// selection stays unchanged, but the context menu is still rebuilt.
        /// </summary>
        void Grid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject ancestor = e.OriginalSource as DependencyObject;
            // The loop stops at the first element with no visual parent, and that topmost element
            // is never tested as a cell.
            while (VisualTreeHelper.GetParent(ancestor) != null)
            {
                if (ancestor is Xceed.Wpf.DataGrid.DataCell)
                {
                    // The item is found through the event's Source cast to DataGridControl and set
                    // as the selection only if it is a Client. Any other item type yields null.
                    this.Grid_ClientsList.SelectedItem = ((e.Source as Xceed.Wpf.DataGrid.DataGridControl).GetItemFromContainer(ancestor) as Client);
                    break;
                }
                ancestor = VisualTreeHelper.GetParent(ancestor);
            }
            this.Grid_ClientsList.BuildContextMenuItem();
        }
        #endregion Constructor

        #region Public Properties
        /// <summary>
        /// The setter discards its value, so this always returns the command created in the
        /// constructor. FilterCommand below follows the same pattern.
        /// </summary>
        public override System.Windows.Input.ICommand SettingsCommand
        {
            get
            {
                return _settingsCommand;
            }
            set
            {
            }
        }

        protected void ExecuteSettingsCommand(object args)
        {
            settings_expander.ToggleExpansion();
        }

        public override System.Windows.Input.ICommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
            set
            {
            }
        }

        protected void ExecuteFilterCommand(object args)
        {
            filteringexpander.ToggleExpansion();
        }

        // Model
        public override VeltaLor.Infrastructure.PrismExtensions.ViewModelBase Model
        {
            // The getter reads DataContext rather than the base value, so a Model assigned through
            // the setter is not returned unless it is also the DataContext. The getter returns
            // null if DataContext is not a ClientSearchViewModel.
            get
            {
                return this.DataContext as ClientSearchViewModel;
            }

            set
            {
                base.Model = value;
            }
        }

        /// <summary>
        /// Txt_ClientId is the control meant to receive focus first when the view is shown.
        /// </summary>
        public override FrameworkElement FirstFocusControl { get { return Txt_ClientId; } }

        #endregion Public Properties

        #region Grid Events
        /// <summary>
        /// Only a double-click that lands inside a data cell opens client information. The view
        /// model call receives no argument about which row was clicked.
        /// </summary>
        private void Grid_ClientAccounts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject ancestor = e.OriginalSource as DependencyObject;
            while (VisualTreeHelper.GetParent(ancestor) != null)
            {
                if (ancestor is Xceed.Wpf.DataGrid.DataCell)
                {
                    _viewModel.OpenClientInformation();
                    break;
                }
                ancestor = VisualTreeHelper.GetParent(ancestor);
            }
        }
        #endregion

        #region settings
        /// <summary>
        /// Changing the font size or family alters text height, so both handlers re-fit the grid's
        /// row heights.
        /// </summary>
        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            this.Grid_ClientsList.RowAutoFit();
        }
        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            this.Grid_ClientsList.RowAutoFit();
        }
        #endregion
    }
}

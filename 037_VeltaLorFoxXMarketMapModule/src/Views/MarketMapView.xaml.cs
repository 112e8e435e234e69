/*
 * Code-behind for the market map WPF view. The constructor binds the injected view model as
 * DataContext and registers this view with it as both View and OwnerView. It also creates the
 * filter and settings commands, each of which toggles its own expander. Clicks on the symbol list
 * are translated into the view model's sorted selection index, and double clicks open a price
 * quote for the clicked symbol.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.MarketMapModule.ViewModels;

namespace VeltaLor.FoxX.MarketMapModule.Views
{
    /// <summary>
    /// Interaction logic for MarketMapView.xaml
    /// </summary>
    public partial class MarketMapView : FoxViewBase
    {
        #region Properties
        public const string FunctionCode = "FOXX10125";
        private readonly MarketMapViewModel _viewModel;
        private readonly DelegateCommand<object> _filterCommand;
        private readonly DelegateCommand<object> _settingsCommand;
        #endregion

        #region Constructors

        public MarketMapView(MarketMapViewModel viewModel)
        {
            // InitializeComponent has to run first, because it creates the named controls
            // (SymbolsListBox, comboSortingOrder, the expanders) that the rest of the constructor
            // uses.
            InitializeComponent();
            _viewModel = viewModel;
            _viewModel.View = this;
            _viewModel.OwnerView = this;
            DataContext = viewModel;
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);

            // Places the shared "hdt" resource in the list box's own resources as the implicit
            // template for DataItem, so it applies only inside this list.
            SymbolsListBox.Resources[new DataTemplateKey(typeof(VeltaLor.Infrastructure.DataStructures.DataItem))] = VeltaLor.Infrastructure.InfrastructureFacade.Instance.GetResource("hdt");
            comboSortingOrder.SelectedIndex = 0;
            SymbolsListBox.PreviewMouseDown += new MouseButtonEventHandler(SymbolsListBox_PreviewMouseDown);

            // The first symbol is preselected only if the list already holds items when the view
            // is constructed.
            if (SymbolsListBox.Items != null && SymbolsListBox.Items.Count > 0)
            {
                _viewModel.CurrentSelectedSymbolIndex = 0;
            }
        }
        #endregion
        #region Properties

        public override ViewModelBase Model
        {
            // Returns null when the DataContext is not a ViewModelBase.
            get { return DataContext as ViewModelBase; }
            set { DataContext = value; }
        }

        #region IFoxView Members

        public override ICommand FilterCommand
        {
            get { return _filterCommand; }
            // Assignments are discarded, so the getter always returns the command created in the
            // constructor; the same holds for SettingsCommand.
            set
            {
            }
        }

        public override ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            set
            {
            }
        }
        public override FrameworkElement FirstFocusControl
        {
            get { return comboMarkets; }
        }
        #endregion
        #endregion

        #region Filter Commands
        protected void ExecuteFilterCommand(object args)
        {
            expander1.ToggleExpansion();
        }
        #endregion
        #region Settings Commands
        protected void ExecuteSettingsCommand(object args)
        {
            settingexpander.ToggleExpansion();
        }
        #endregion

        /// <summary>
        /// PreviewMouseDown tunnels, so this runs before the list box processes the click. The
        /// clicked element's DataContext is the templated SymbolMapModel, whose symbol is converted
        /// to its position in the sorted order. RefreshMenuItems runs even when the click did not
        /// land on a symbol.
        /// </summary>
        private void SymbolsListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (_viewModel != null && e.OriginalSource is FrameworkElement)
            {
                var item = (e.OriginalSource as FrameworkElement).DataContext as SymbolMapModel;
                if (item != null && item.Symbol != null)
                {
                    _viewModel.CurrentSelectedSymbolIndex = _viewModel.GetSymbolSortedIndex(item.Symbol);
                }
                _viewModel.RefreshMenuItems();
            }
        }

        

        /// <summary>
        /// Clicks whose element is not bound to a SymbolMapModel are ignored.
        /// </summary>
        private void SymbolsListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = (e.OriginalSource as FrameworkElement).DataContext as SymbolMapModel;
            if (item != null)
            {
                _viewModel.OpenPriceQuote(item.Symbol);
            }
        }
    }
}

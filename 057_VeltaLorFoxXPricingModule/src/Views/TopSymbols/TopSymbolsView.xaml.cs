/*
 * Code-behind for a top-symbols grid hosted in the TopSymbols control. The constructor chooses
 * historical or regular mode from an untyped argument and binds the view model. It then replaces
 * the grid's view with a TableView whose fixed header is a bold, sortable column manager row built
 * in code. A left press on that header calls TopSymbols.EnableTimer, and a right-click selects the
 * row under the pointer before the context menu is built. The slider pushes its count to the view
 * model on mouse-up. The window manager service and view metadata reach the control when Loaded
 * fires.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModule.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Views;
using VeltaLor.Infrastructure.Constants;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.FoxX.PricingModule.Views.TopSymbols {
    /// <summary>
    /// Interaction logic for TopSymbolsView.xaml
    /// </summary>
    public partial class TopSymbolsView : FoxViewBase {
        private TopSymbolsViewModel _topSymbolsViewModel;
        private IWindowsManagerService _windowsManagerService;
        private DelegateCommand<object> _filterCommand;
        private DelegateCommand<object> _settingsCommand;

        public const string FunctionCode = "FOXX10405";
        public TopSymbolsView(TopSymbolsViewModel topSymbolsViewModel, IUnityContainer container, IWindowsManagerService windowsManagerService,IMarketStructure marketStructure,object isHistorical) {
            InitializeComponent();

            topSymbolsViewModel.View = this;
            topSymbolsViewModel.OwnerView = this;
            _topSymbolsViewModel = topSymbolsViewModel;
            _windowsManagerService = windowsManagerService;

            // Historical is chosen only for a boxed bool true. Null, false, or any other type,
            // such as the string "true", gives Regular.
            _topSymbolsViewModel.TopSymbolsType = isHistorical != null && isHistorical is bool && ((bool) isHistorical) == true
                                               ? TopSymbolsViewModel.TopSymbolsTypes.Historical
                                               : TopSymbolsViewModel.TopSymbolsTypes.Regular;

            DataContext = topSymbolsViewModel;
            TopSymbols.MarketStructureModel = marketStructure;
            TopSymbols.Container = container;

            // Alternating row styling is turned off when Constants.OverwriteAlternativeRowColor is
            // true.
            TopSymbols.Grid.View = new TableView
            {
                UseDefaultHeadersFooters = false,
                IsAlternatingRowStyleEnabled = !Constants.OverwriteAlternativeRowColor,
                ShowRowSelectorPane = false,
                ShowFixedColumnSplitter = false
            };
            // A resource reference, rather than a fixed value, lets the theme follow any later
            // change to the "GridTheme" resource.
            TopSymbols.Grid.View.SetResourceReference(Xceed.Wpf.DataGrid.Views.ViewBase.ThemeProperty, "GridTheme");
           
            // Built through FrameworkElementFactory, so the EnableTimer handler is attached to
            // every header row created from this template.
            var dataColumnTemplate = new FrameworkElementFactory(typeof(ColumnManagerRow));
                dataColumnTemplate.SetValue(ColumnManagerRow.AllowSortProperty, true);
                dataColumnTemplate.SetValue(FontWeightProperty, FontWeights.Bold);
                dataColumnTemplate.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(EnableTimer));
                

            var templateDatacolumnTemplate = new DataTemplate(typeof(ColumnManagerRow))
            {
                VisualTree = dataColumnTemplate
            };
            // The template is sealed before it is added, so it can no longer be changed once it is
            // in use.
            templateDatacolumnTemplate.Seal();

            TopSymbols.Grid.View.FixedHeaders.Add(templateDatacolumnTemplate);

            // Unlike the full-market view, this uses the DataCell's item only as a
            // SymbolPriceFeedModel, with no fallback, and does not set a current symbol on the
            // view model.
            this.TopSymbols.Grid.PreviewMouseRightButtonDown += (sender, e) =>
            {
                for (var dep = (DependencyObject)e.OriginalSource;
                    dep != null;
                    dep = VisualTreeHelper.GetParent(dep))
                {
                    if (dep is DataCell)
                    {
                        this.TopSymbols.Grid.SelectedItem = (e.Source as DataGridControl).GetItemFromContainer(dep) as SymbolPriceFeedModel;
                        break;
                    }
                }
                this.TopSymbols.Grid.BuildContextMenuItem();
            };
            // Called once here; the filter command toggles the header again each time it runs.
            this.TopSymbols.Grid.ToggleGroupByHeader();
            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<object>(ExecuteSettingsCommand);
            Loaded += new RoutedEventHandler(TopSymbolsView_Loaded);
        }
        #region Events Handling
        /// <summary>
        /// Runs on any left press on the header row, including presses that sort a column.
        /// </summary>
        private void EnableTimer(object sender, MouseButtonEventArgs e)
        {
            TopSymbols.EnableTimer();
        }

        protected void ExecuteFilterCommand(object args)
        {
            TopSymbols.Grid.ToggleGroupByHeader();
            this.expander1.ToggleExpansion();
        }

       



        public override ICommand FilterCommand
        {
            get { return _filterCommand; }
            set { }
        }

        /// <summary>
        /// Initial focus goes to the markets combo box, not to the grid.
        /// </summary>
        public override FrameworkElement FirstFocusControl
        {
            get { return comboMarkets; ; }
        }




        protected void ExecuteSettingsCommand(object args)
        {
            settingexpander.ToggleExpansion();
        }

        public override ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            set { }
        }


        /// <summary>
        /// Unlike the full-market view, Model here maps onto this view's own DataContext.
        /// </summary>
        public override ViewModelBase Model
        {
            get
            {
                return DataContext as ViewModelBase;
            }
            set
            {
                DataContext = value;
            }
        }

        #endregion
        #region Methods Controls Helper
        private void InjectingPriceQouteWindow(IWindowsManagerService windowsManagerService)
        {
            TopSymbols.CurrentViewMetaData = (ViewMetaData)GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
            TopSymbols.WindowsManagerService = windowsManagerService;
        }
        private void TopSymbolsView_Loaded(object sender, RoutedEventArgs e)
        {
            InjectingPriceQouteWindow(_windowsManagerService);
        }
        private void topSymblosCountSlider_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The cast truncates the slider value toward zero, so 12.7 becomes 12.
            _topSymbolsViewModel.FilterCount = (int)topSymblosCountSlider.Value;    
        }

        /// <summary>
        /// A font change alters row height, so the rows are fitted again; the font-size handler
        /// below does the same.
        /// </summary>
        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
           TopSymbols.Grid.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            TopSymbols.Grid.RowAutoFit();
        }
        #endregion //Methods Controls Helper
    }

}

/*
 * The symbols grid shared by the watch list, full market and top symbols screens. Its data context
 * is the screen's view model, whose SymbolPriceFeedModel collection the grid shows. It tells the
 * screen whether the last clicked cell was a bid or an offer cell (so an order opened from the row
 * takes that side's price), opens the price quote of a double-clicked symbol in the screen's window,
 * and, once the user sorts a column, re-sorts the rows on a timer while the feed changes them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingInfrastructure.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Grid;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.PricingInfrastructure.GenericSymbolView
{
    /// <summary>
    /// Interaction logic for SymbolView.xaml
    /// </summary>
    public partial class SymbolView : UserControl
    {
        #region Variables
        private const string PriceLossNotificationField = "PriceLossNotificationFlag";

        private DispatcherTimer _sortTimer;
        #endregion

        public SymbolView()
        {
            InitializeComponent();
        }

        #region Properties
        public FoxXGridControl Grid
        {
            get { return symbolsGrid; }
        }

        public IMarketStructure MarketStructureModel { get; set; }

        public IUnityContainer Container { get; set; }

        public IWindowsManagerService WindowsManagerService { get; set; }

        public ViewMetaData CurrentViewMetaData { get; set; }

        public bool BidCellClicked { get; set; }

        public bool OfferCellClicked { get; set; }
        #endregion

        #region Methods
        public void ShowHidePriceLossNotificationColumn(bool show)
        {
            ColumnBase column = symbolsGrid.Columns[PriceLossNotificationField];
            if (column != null)
            {
                column.Visible = show;
            }
        }

        /// <summary>
        /// Starts re-sorting the rows every second, so a sorted column stays in order as prices change.
        /// </summary>
        public void EnableTimer()
        {
            if (_sortTimer == null)
            {
                _sortTimer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Background, (s, e) => symbolsGrid.Items.Refresh(), Dispatcher);
            }

            _sortTimer.Start();
        }

        public void ViewClosing()
        {
            if (_sortTimer != null)
            {
                _sortTimer.Stop();
            }

            symbolsGrid.Dispose();
        }

        private static DataCell FindCell(object originalSource)
        {
            for (var dep = originalSource as DependencyObject; dep != null; dep = VisualTreeHelper.GetParent(dep))
            {
                if (dep is DataCell)
                {
                    return (DataCell)dep;
                }
            }

            return null;
        }

        private void symbolsGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            DataCell cell = FindCell(e.OriginalSource);
            if (cell == null || cell.FieldName == null)
            {
                return;
            }

            BidCellClicked = cell.FieldName.StartsWith("Bid", StringComparison.OrdinalIgnoreCase);
            OfferCellClicked = cell.FieldName.StartsWith("Offer", StringComparison.OrdinalIgnoreCase);
        }

        private void symbolsGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DataCell cell = FindCell(e.OriginalSource);
            SymbolPriceFeedModel feed = cell == null ? null : symbolsGrid.GetItemFromContainer(cell) as SymbolPriceFeedModel;
            if (feed == null || WindowsManagerService == null || CurrentViewMetaData == null)
            {
                return;
            }

            Symbol symbol = feed.SymbolModel;
            if (symbol == null && MarketStructureModel != null)
            {
                symbol = MarketStructureModel.GetSymbol(feed.ID, feed.MarketID);
            }

            if (symbol == null)
            {
                return;
            }

            try
            {
                PriceQuote priceQuoteView = (Container ?? InfrastructureFacade.Instance.Container).Resolve<PriceQuote>();
                WindowsManagerService.AddViewToWindow(CurrentViewMetaData.Window, priceQuoteView, true, false, false);
                ((PriceQuoteViewModel)priceQuoteView.DataContext).SymbolInfo = symbol;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
        #endregion
    }
}

/*
 * Shows the trading ticker. When a trade item is double-clicked, it opens a price quote view for
 * the symbol of that trade.
 */
namespace VeltaLor.FoxX.TickerModule.Views
{
    #region Using Directives

    using System.Windows.Input;
    using Infrastructure;
    using WorkspaceManagerInfrastructure.LayoutManager.Services;
    using Microsoft.Practices.Unity;
    using PricingInfrastructure.ViewModels;
    using PricingInfrastructure.GenericSymbolView;
    using PricingModelInfrastructure.Models.Feed;
    using VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl;

    #endregion
    internal class TradingTickerView : TickerView
    {
        #region FIELDS
        public const string FunctionCode = "FOXX10510";

        private IWindowsManagerService _windowsManagerService;
        #endregion //FIELDS

        public TradingTickerView(IWindowsManagerService windowsManagerService)
        {
            this.TickerControl.TickerItemDoubleClick += this.TickerControl_TickerItemDoubleClick;
            this._windowsManagerService = windowsManagerService;
        }
        #region Event Handlers
        /// <summary>
        /// Senders that are not ticker items are ignored. For ticker items the whole handler runs
        /// inside the try, so any failure goes to the shared exception handler.
        /// </summary>
        private void TickerControl_TickerItemDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (sender is TickerItem)
            {
                try
                {
                    //selected Ticker Item
                    var selectedTickerItem = sender as TickerItem;

                    // Only TradeFeedModel content is handled; any other item content falls through
                    // with no effect.
                    if (selectedTickerItem.Content is TradeFeedModel)//transaction
                    {
                        var trade = selectedTickerItem.Content as TradeFeedModel;


                        if (trade == null)
                            return;
                        // Same steps as the pricing ticker. The host window comes from the
                        // ViewMetaData attached property and the resolved PriceQuote is added to
                        // it. Then its PriceQuoteViewModel receives the trade's Symbol rather than
                        // the trade itself.
                        var viewMetaData = this.GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                        var priceView = InfrastructureFacade.Instance.Container.Resolve<PriceQuote>();
                        _windowsManagerService.AddViewToWindow(((WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData)viewMetaData).Window, priceView, true, false, false);
                        (priceView.DataContext as PriceQuoteViewModel).SymbolInfo = trade.Symbol;
                    }
                }
                catch (System.Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }
        #endregion

        protected override TickerControl CreateTickerControl()
        {
            // Returns a TradingTicker, whose TickerType the base constructor passes to the view
            // model.
            return new TradingTicker();
        }
    }
}

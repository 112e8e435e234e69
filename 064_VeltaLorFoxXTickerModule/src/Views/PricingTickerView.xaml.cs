/*
 * Shows the pricing ticker and opens a price quote view for a symbol when its ticker item is
 * double-clicked.
 */
namespace VeltaLor.FoxX.TickerModule.Views
{
    #region Using Directives

    using System;
    using System.Windows.Input;
    using Infrastructure;
    using WorkspaceManagerInfrastructure.LayoutManager.Services;
    using Microsoft.Practices.Unity;
    using PricingInfrastructure.ViewModels;
    using PricingInfrastructure.GenericSymbolView;
    using PricingModelInfrastructure.Models;
    using VeltaLor.ZenroLix.TickerInfrastructure.Controls.TickerControl;

    #endregion
    internal class PricingTickerView : TickerView
    {
        #region FIELDS
        public const string FunctionCode = "FOXX10505";

        private IWindowsManagerService _windowsManagerService;
        #endregion //FIELDS

        public PricingTickerView(IWindowsManagerService windowsManagerService)
        {
            this.TickerControl.TickerItemDoubleClick += this.TickerControl_TickerItemDoubleClick;
            this._windowsManagerService = windowsManagerService;
        }

        /// <summary>
        /// Only ticker items whose content is a Symbol are handled; other senders and other
        /// contents are ignored.
        /// </summary>
        private void TickerControl_TickerItemDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (sender is TickerItem)
            {
                //selected Ticker Item
                var selectedTickerItem = sender as TickerItem;

                var sysmbol = selectedTickerItem.Content as Symbol;

                if (sysmbol == null)
                    return;
                try
                {
                    // The host window is read from this view's ViewMetaData attached property. A
                    // PriceQuote view is resolved from the shared container and added to that
                    // window, and only then is it given the symbol through its
                    // PriceQuoteViewModel. A missing metadata value or a data context of another
                    // type ends in an exception, which the catch hands to the shared exception
                    // handler.
                    var viewMetaData = this.GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                    var priceView = InfrastructureFacade.Instance.Container.Resolve<PriceQuote>();
                    this._windowsManagerService.AddViewToWindow(((WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData)viewMetaData).Window, priceView, true, false, false);
                    (priceView.DataContext as PriceQuoteViewModel).SymbolInfo = sysmbol;
                }
                catch (Exception exception)
                {
                    InfrastructureFacade.Instance.HandleException(exception);
                }
            }
        }

        protected override TickerControl CreateTickerControl()
        {
            // The base constructor reads back the Pricing ticker type and passes it to the view
            // model.
            return new TickerControl(TickerType.Pricing);
        }
    }
}

/*
 * Finds a single option symbol among cached feed symbols and hands its SymbolModel to an order
 * entry view model. SearchSymbols loads the feed symbols once into a static field shared by every
 * instance and finds the underlying whose ID equals the typed text. It then keeps options whose
 * UnderlyingAsset equals that underlying's ISIN and filters them by option type, expiration date
 * and strike price. The calculate button reports the match count in SymbolText. The save button
 * reruns the search, assigns the first match to whichever of two order entry view model types is
 * attached, and closes the view.
 */
using Infragistics.Windows;
using Infragistics.Windows.Controls;
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Interop;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.OrderEntryModule.Options
{
    /// <summary>
    /// Interaction logic for SymbolFilterView.xaml
    /// </summary>
    public partial class SymbolFilterView : FoxViewBase
    {
        SymbolFilterViewModel _viewModel;
        private readonly IMarketStructure marketStructure;
        private readonly IWindowsManagerService _windowsManagerService;
        public const string FunctionCode = "FOXX20226";

        /// <summary>
        /// Filled on the first search and then reused for the life of the process, since nothing
        /// here resets it.
        /// </summary>
        private static IEnumerable<SymbolPriceFeedModel> FeedSymbols;

        public SymbolFilterView(SymbolFilterViewModel viewModel, IMarketStructure _marketStructure, IWindowsManagerService windowsManagerService)
        {
            InitializeComponent();
            this._viewModel = viewModel;

            _viewModel.OwnerView = this;
            _viewModel.View = this;
            DataContext = _viewModel;
            marketStructure = _marketStructure;
            _windowsManagerService = windowsManagerService;
        }
        private void calculateButton_Click(object sender, RoutedEventArgs e)
        {
            var searchResults = SearchSymbols();

            // Exactly one match shows its ID with its short name and enables Save. Several matches
            // or none show a status text instead.
            if (searchResults.Count == 1)
            {
                var resultAsset = searchResults.First();
                _viewModel.SymbolText = resultAsset.ID + " (" + resultAsset.ShortName + ")";
                _viewModel.SaveEnabled = true;
            }

            if (searchResults.Count > 1)
            {
                _viewModel.SymbolText = "Multiple records returned";
            }
            else if  (searchResults.Count == 0)
            {
                _viewModel.SymbolText = "No data found";
            }
        }

        private List<SymbolPriceFeedModel> SearchSymbols()
        {
            if (FeedSymbols == null)
            {
                var feedResult = marketStructure.GetFeedSymbols(PricingModelInfrastructure.Models.Feed.Enums.FeedMessageTypes.InstrumentType);

                FeedSymbols = feedResult.Select(s => s.PriceFeedModel).AsEnumerable();
            }

            var underlyingText = UnderlyingAsset.Text;

            // The underlying is matched by exact ID text. If nothing matches, an empty list is
            // returned before any option filtering.
            var underlyingFeed = FeedSymbols.FirstOrDefault(y => y.ID == underlyingText);
            if (underlyingFeed == null)
            {
                return new List<SymbolPriceFeedModel>();
            }

            var isin = underlyingFeed.SymbolModel.ISINCode;

            // An OptionType text of "All" passes every option type. When a date is selected, only
            // options expiring on the same calendar day pass, and options with no expiration are
            // excluded. A null strike passes every option. Otherwise the strike is round-tripped
            // through "G29", so 12.50 becomes "12.5" and then 12.5 before the equality check.
            return FeedSymbols?
                       .Where(x => isin == x.SymbolModel.UnderlyingAsset).
                       Where(x => x.OptionType == OptionType.Text || OptionType.Text == "All").
                       Where(x => this.ExpirationDate.SelectedDate != null ? x.ExpirationDate != null ? x.ExpirationDate.Value.Date == this.ExpirationDate.SelectedDate.Value.Date : false : true).
                       Where(x => this.StrikePrice.Value == null || (x.StrikePrice != null && x.StrikePrice.Value == Convert.ToDecimal(((decimal)this.StrikePrice.Value).ToString("G29")))).ToList();


        }
        private void StrikePrice_GotFocus(object sender, RoutedEventArgs e)
        {
            // An empty editor is set to 0 and its text selected so that typing replaces it. After
            // that the strike filter holds 0 rather than null, so it matches only zero strikes
            // until a value is entered.
            var cast = (sender as XamMaskedEditor);
            if (cast.Value == null)
            {
                cast.Value = 0;
            }

            (sender as XamMaskedEditor).SelectAll();
        }
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // The search is rerun here rather than reusing the calculate result, and the first
            // match is used even when there are several.
            var asset = SearchSymbols();
            if (asset.Count == 0)
            {
                _viewModel.SymbolText = "No data found";
                return;
            }
            // If the attached view model is neither type, no symbol is assigned, but the view
            // still closes.
            if (_viewModel.orderEntryViewModel is OrderEntryViewModel)
            {
                (_viewModel.orderEntryViewModel as OrderEntryViewModel).Symbol = asset.First().SymbolModel;
            }else if (_viewModel.orderEntryViewModel is DetailedOrderEntryViewModel)
            {
                (_viewModel.orderEntryViewModel as DetailedOrderEntryViewModel).Symbol = asset.First().SymbolModel;
            }

            _windowsManagerService.RemoveViewFromWindow(this);
        }

        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.SelectedExpirationDate = null;
            _viewModel.SelectedOptionType = null;
            _viewModel.SelectedSymbol = null;
            // Strike price is reset to 0 rather than null.
            _viewModel.SelectedStrikePrice =0;
        }
    }
}

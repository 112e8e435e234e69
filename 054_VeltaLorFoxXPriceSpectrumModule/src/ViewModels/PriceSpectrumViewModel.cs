using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PriceSpectrumModule.Classes;
using VeltaLor.FoxX.PriceSpectrumModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.PriceSpectrumModule.ViewModels
{
    /// <summary>
    /// Price spectrum of one symbol: registers the symbol in the feed for depth by price and lays
    /// its bid and offer levels out as one row a price, highest price first, rebuilt on each
    /// change of the depth.
    /// </summary>
    public class PriceSpectrumViewModel : ViewModelBase
    {
        private readonly IMarketStructure _marketStructure;
        private readonly IFeedRegisterationService _feedRegisterationService;
        private readonly ObservableCollection<PriceSpectrumGridRowViewModel> _rows = new ObservableCollection<PriceSpectrumGridRowViewModel>();
        private ObservableCollection<Symbol> _allSymbols;
        private Symbol _selectedSymbol;
        private SymbolDepthByPriceFeedModel _depth;

        public PriceSpectrumViewModel(IMarketStructure marketStructure, IFeedRegisterationService feedRegisterationService)
        {
            LogicalRegion = LogicalRegion.MarketData;
            _marketStructure = marketStructure;
            _feedRegisterationService = feedRegisterationService;
        }

        public PriceSpectrumView View { get; set; }

        public ObservableCollection<Symbol> AllSymbols => _allSymbols ?? (_allSymbols = new ObservableCollection<Symbol>(_marketStructure.GetFeedSymbols(FeedMessageTypes.DepthByPrice)));

        public ObservableCollection<PriceSpectrumGridRowViewModel> Rows => _rows;

        public Symbol SelectedSymbol
        {
            get { return _selectedSymbol; }
            set
            {
                if (_selectedSymbol != null && _selectedSymbol != value)
                    _feedRegisterationService.UnRegisterFromFeed(_selectedSymbol, FeedMessageTypes.DepthByPrice, GetHashCode());

                if (value != null && _selectedSymbol != value)
                    _feedRegisterationService.RegisterInFeed(value, FeedMessageTypes.DepthByPrice, GetHashCode());

                _selectedSymbol = value;
                OnPropertyChanged("SelectedSymbol");
                FollowDepth(value == null ? null : value.DepthByPriceFeedModel);
            }
        }

        public void RefreshArgs()
        {
            OnPropertyChanged("CommandMenuItems");
        }

        public override void ViewClosing()
        {
            if (_selectedSymbol != null)
                _feedRegisterationService.UnRegisterFromFeed(_selectedSymbol, FeedMessageTypes.DepthByPrice, GetHashCode());
            FollowDepth(null);

            base.ViewClosing();
        }

        private void FollowDepth(SymbolDepthByPriceFeedModel depth)
        {
            if (_depth != null && _depth.RowCount != 0)
            {
                _depth.BidModels.ListChanged -= DepthListChanged;
                _depth.OfferModels.ListChanged -= DepthListChanged;
            }
            _depth = depth;
            if (_depth != null && _depth.RowCount != 0)
            {
                _depth.BidModels.ListChanged += DepthListChanged;
                _depth.OfferModels.ListChanged += DepthListChanged;
            }
            RefreshRows();
        }

        private void DepthListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshRows();
        }

        private void RefreshRows()
        {
            _rows.Clear();
            if (_depth == null || _depth.RowCount == 0)
                return;

            var bids = Levels(_depth.BidModels);
            var offers = Levels(_depth.OfferModels);
            foreach (var price in bids.Keys.Union(offers.Keys).OrderByDescending(p => p))
            {
                _rows.Add(new PriceSpectrumGridRowViewModel
                {
                    Price = price,
                    Bid = bids.ContainsKey(price) ? new ColoredMarketDepthFeedRowModel(bids[price]) : null,
                    Offer = offers.ContainsKey(price) ? new ColoredMarketDepthFeedRowModel(offers[price]) : null
                });
            }
        }

        private static Dictionary<decimal, MarketDepthFeedRowModel> Levels(FoxBindingList<MarketDepthFeedRowModel> levels)
        {
            var byPrice = new Dictionary<decimal, MarketDepthFeedRowModel>();
            foreach (var level in levels.Where(l => l.Price.HasValue && !byPrice.ContainsKey(l.Price.Value)))
                byPrice.Add(level.Price.Value, level);
            return byPrice;
        }
    }
}

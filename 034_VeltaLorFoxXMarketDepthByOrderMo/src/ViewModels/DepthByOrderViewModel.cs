using System.Collections.Generic;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketDepthByOrderModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.MarketDepthByOrderModule.ViewModels
{
    /// <summary>
    /// Depth by order of one symbol: registers the symbol in the feed for depth by order and
    /// shows the regular or the special rows that the feed keeps in the symbol's depth model.
    /// </summary>
    public class DepthByOrderViewModel : ViewModelBase
    {
        private readonly IMarketStructure _marketStructure;
        private readonly IFeedRegisterationService _feedRegisterationService;
        private Symbol _selectedSymbol;
        private bool _isSpecial;
        private object _bidSelectedRecord;
        private object _offerSelectedRecord;

        public DepthByOrderViewModel(IMarketStructure marketStructure, IFeedRegisterationService feedRegisterationService)
        {
            LogicalRegion = LogicalRegion.MarketData;
            PreferdWidth = 700;
            PreferdHeight = 400;

            _marketStructure = marketStructure;
            _feedRegisterationService = feedRegisterationService;
        }

        public DepthByOrderView View { get; set; }

        public bool IsBidColumnClicked { get; set; }

        public bool IsOfferColumnClicked { get; set; }

        public object BidSelectedRecord
        {
            get { return _bidSelectedRecord; }
            set
            {
                _bidSelectedRecord = value;
                OnPropertyChanged("CommandMenuItems");
            }
        }

        public object OfferSelectedRecord
        {
            get { return _offerSelectedRecord; }
            set
            {
                _offerSelectedRecord = value;
                OnPropertyChanged("CommandMenuItems");
            }
        }

        public Symbol SelectedSymbol
        {
            get { return _selectedSymbol; }
            set
            {
                if (_selectedSymbol != null && _selectedSymbol != value)
                    _feedRegisterationService.UnRegisterFromFeed(_selectedSymbol, FeedMessageTypes.DepthByOrder, GetHashCode());

                if (value != null && _selectedSymbol != value)
                    _feedRegisterationService.RegisterInFeed(value, FeedMessageTypes.DepthByOrder, GetHashCode());

                _selectedSymbol = value;
                OnPropertyChanged("SelectedSymbol");
                RefreshRows();
            }
        }

        public bool IsSpecial
        {
            get { return _isSpecial; }
            set
            {
                _isSpecial = value;
                OnPropertyChanged("IsSpecial");
                RefreshRows();
            }
        }

        public SymbolDepthByOrderFeedModel DepthFeedModel
        {
            get { return _selectedSymbol == null ? null : _selectedSymbol.DepthByOrderFeedModel; }
        }

        public FoxBindingList<MarketDepthFeedRowModel> BidRows
        {
            get
            {
                var depth = DepthFeedModel;
                if (depth == null)
                    return null;
                return IsSpecial ? depth.SpecialBidModels : depth.BidModels;
            }
        }

        public FoxBindingList<MarketDepthFeedRowModel> OfferRows
        {
            get
            {
                var depth = DepthFeedModel;
                if (depth == null)
                    return null;
                return IsSpecial ? depth.SpecialOfferModels : depth.OfferModels;
            }
        }

        public Symbol GetSymbol(string symbolId, string marketId)
        {
            return _marketStructure.GetSymbol(symbolId, marketId);
        }

        public void RefreshArgs()
        {
            RefreshRows();
            OnPropertyChanged("CommandMenuItems");
        }

        public void ExecuteBuyOrderEntry()
        {
            ExecuteOrderEntry("Create_Buy");
        }

        public void ExecuteSellOrderEntry()
        {
            ExecuteOrderEntry("Create_Sell");
        }

        public override void ViewClosing()
        {
            if (_selectedSymbol != null)
                _feedRegisterationService.UnRegisterFromFeed(_selectedSymbol, FeedMessageTypes.DepthByOrder, GetHashCode());

            base.ViewClosing();
        }

        internal void EnableCommands()
        {
            IsBidColumnClicked = false;
            IsOfferColumnClicked = false;
        }

        private void ExecuteOrderEntry(string commandMode)
        {
            var args = new GlobalCommandEventArgs
            {
                Window = View.Window,
                Data = new Dictionary<string, object> { { typeof(ISymbolProvider).Name, SelectedSymbol } }
            };

            ContextMenuService.Execute(args, "FOXX20125", commandMode);
        }

        private void RefreshRows()
        {
            OnPropertyChanged("DepthFeedModel");
            OnPropertyChanged("BidRows");
            OnPropertyChanged("OfferRows");
        }
    }
}

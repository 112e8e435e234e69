using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Practices.Prism.Events;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Events;
using VeltaLor.FoxX.TimeAndSalesModule.Views;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.TimeAndSalesModule.ViewModels
{
    /// <summary>
    /// Time and sales: keeps the trades of the selected symbol, or of every symbol of the selected
    /// market, as the feed publishes them, the newest first.
    /// </summary>
    public class TimeAndSalesViewModel : ViewModelBase
    {
        public enum SymbolsState
        {
            All,
            Single
        }

        private readonly IMarketStructure _marketStructure;
        private readonly IEventAggregator _eventAggregator;
        private readonly SubscriptionToken _tradeToken;
        private readonly ObservableCollection<TradeFeedModel> _trades = new ObservableCollection<TradeFeedModel>();
        private BindingList<MarketModel> _markets;
        private MarketModel _selectedMarket;
        private Symbol _selectedSymbol;
        private SymbolsState _currentSymbolsState;

        public TimeAndSalesViewModel(IMarketStructure marketStructure, IEventAggregator eventAggregator)
        {
            LogicalRegion = LogicalRegion.MarketData;
            PreferdWidth = 700;
            PreferdHeight = 400;

            _marketStructure = marketStructure;
            _eventAggregator = eventAggregator;
            _tradeToken = _eventAggregator.GetEvent<TradeModelUpdatedEvent>().Subscribe(OnTradeReceived, ThreadOption.UIThread);
        }

        public TimeAndSalesView View { get; set; }

        public bool InitializationFinished { get; set; }

        public ObservableCollection<TradeFeedModel> Trades
        {
            get { return _trades; }
        }

        public BindingList<MarketModel> Markets
        {
            get { return _markets ?? (_markets = _marketStructure.GetFeedMarketsLookup(FeedMessageTypes.Trade)); }
        }

        public MarketModel SelectedMarket
        {
            get { return _selectedMarket; }
            set
            {
                _selectedMarket = value;
                OnPropertyChanged("SelectedMarket");
                ClearTrades();
            }
        }

        public SymbolsState CurrentSymbolsState
        {
            get { return _currentSymbolsState; }
            set
            {
                _currentSymbolsState = value;
                OnPropertyChanged("CurrentSymbolsState");
                OnPropertyChanged("AllSymbols");
                ClearTrades();
            }
        }

        /// <summary>The view's all-symbols check: every symbol of the market, or the selected one.</summary>
        public bool AllSymbols
        {
            get { return CurrentSymbolsState == SymbolsState.All; }
            set { CurrentSymbolsState = value ? SymbolsState.All : SymbolsState.Single; }
        }

        public BindingList<Symbol> Symbols
        {
            get { return _marketStructure.GetFeedSymbols(FeedMessageTypes.Trade); }
        }

        public Symbol SelectedSymbol
        {
            get { return _selectedSymbol; }
            set
            {
                _selectedSymbol = value;
                OnPropertyChanged("SelectedSymbol");
                ClearTrades();
            }
        }

        public override void ViewClosing()
        {
            _eventAggregator.GetEvent<TradeModelUpdatedEvent>().Unsubscribe(_tradeToken);
            base.ViewClosing();
        }

        private void OnTradeReceived(TradeFeedModel trade)
        {
            if (trade == null)
                return;

            if (CurrentSymbolsState == SymbolsState.Single)
            {
                if (SelectedSymbol == null || trade.ID != SelectedSymbol.ID || trade.MarketID != SelectedSymbol.MarketID)
                    return;
            }
            else if (SelectedMarket != null && trade.MarketID != SelectedMarket.ID)
                return;

            _trades.Insert(0, trade);
        }

        private void ClearTrades()
        {
            _trades.Clear();
        }
    }
}

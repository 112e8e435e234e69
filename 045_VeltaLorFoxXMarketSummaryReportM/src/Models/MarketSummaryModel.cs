/*
 * Takes a snapshot of one market for the report. Index values are read live through properties.
 * Four top-five symbol rankings are computed once in the constructor by sorting the market's
 * symbol price feeds through WPF collection views. The report reads the header fields through a
 * one-element MarketSummaryModels list. The other report sections read the index list and the four
 * rankings directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.MarketSummaryReportModule.Models
{
    public class MarketSummaryModel
    {
        private readonly MarketModel _currentMarket;
        /// <summary>
        /// The rankings are built from this symbol list during construction. Their membership and
        /// order stay fixed afterwards, even if later feed updates would change the sort.
        /// </summary>
        private readonly List<Symbol> _allSymbols;


        private readonly List<SymbolPriceFeedModel> _mostActiveSymbolsByValue;
        private readonly List<SymbolPriceFeedModel> _mostActiveSymbolsByVolume;
        private readonly List<SymbolPriceFeedModel> _topGainersSymbols;
        private readonly List<SymbolPriceFeedModel> _topLoosersSymbols;
        private List<MarketSummaryModel> _marketSummaryModels;


        public MarketSummaryModel(MarketModel currentMarket)
        {
            _currentMarket = currentMarket;
            _allSymbols = _currentMarket.Symbols;
            _mostActiveSymbolsByValue = GetMostActiveSymbolsByValue();
            _mostActiveSymbolsByVolume = GetMostActiveSymbolsByVolume();
            _topGainersSymbols = GetTopGainersSymbols();
            _topLoosersSymbols = GetTopLoosersSymbols();
        }


        public string MarketId
        {
            get { return _currentMarket.ID; }
        }
        public string MarketName
        {
            get { return _currentMarket.FullName; }

        }

        public String Date
        {
            // Computed on every read from the local clock and formatted as a short date in the
            // current culture, so it is not the date the model was created.
            get { return DateTime.Now.Date.ToShortDateString(); }
        }

        public decimal? MarketIndex
        {
            get
            {
                // All three index properties return null when the market has no main index, and
                // the report shows an empty value.
                if (_currentMarket.MainIndex != null)
                {
                    return this._currentMarket.MainIndex.IndexFeedModel.IndexCurrentValue;
                }
                return null;
            }
        }
        public decimal? Change
        {
            get
            {
                if (_currentMarket.MainIndex != null)
                {
                    return this._currentMarket.MainIndex.IndexFeedModel.NetChange;
                }
                return null;
            }
        }
        public decimal? ChangePercent
        {
            get
            {
                if (_currentMarket.MainIndex != null)
                {
                    return this._currentMarket.MainIndex.IndexFeedModel.ChangePercent;
                }
                return null;
            }
        }

        public List<IndexFeedModel> Indices
        {
            get
            {
                // Builds a new list on each read, holding the feed model of every index in the
                // market.
                return this._currentMarket.Indices.Select(index => index.IndexFeedModel).ToList();
            }
        }

        public List<SymbolPriceFeedModel> MostActiveSymbolsByValue
        {
            get
            {
                return _mostActiveSymbolsByValue;
            }
        }

        public List<SymbolPriceFeedModel> MostActiveSymbolsByVolume
        {
            get
            {
                return _mostActiveSymbolsByVolume;
            }
        }

        public List<SymbolPriceFeedModel> TopGainersSymbols
        {
            get
            {
                return _topGainersSymbols;
            }
        }

        public List<SymbolPriceFeedModel> TopLoosersSymbols
        {
            get
            {
                return _topLoosersSymbols;
            }
        }

        private List<SymbolPriceFeedModel> GetTopLoosersSymbols()
        {

            // Ascending order puts the largest drops first. For example, changes of 0.5, -4.2 and
            // -1.0 are ordered -4.2, -1.0, 0.5. The sort names the property by string, so it must
            // match a property on SymbolPriceFeedModel.
            SortDescription sortDescription = new SortDescription("ChangePercentage", ListSortDirection.Ascending);
            
            // Each ranking method passes its own new Select projection, so the default view is
            // created for that sequence alone. Sort descriptions added here do not leak into the
            // other rankings.
            ICollectionView defaultView =
                CollectionViewSource.GetDefaultView(this._allSymbols.Select(symbol => symbol.PriceFeedModel));

            defaultView.SortDescriptions.Add(sortDescription);

            // Take(5) yields fewer rows when the market has fewer than five symbols, and an empty
            // list for a market without symbols.
            return new List<SymbolPriceFeedModel>(defaultView.Cast<SymbolPriceFeedModel>().Take(5));
        }


        private List<SymbolPriceFeedModel> GetTopGainersSymbols()
        {
            SortDescription sortDescription = new SortDescription("ChangePercentage", ListSortDirection.Descending);
            
            ICollectionView defaultView =
                CollectionViewSource.GetDefaultView(this._allSymbols.Select(symbol => symbol.PriceFeedModel));

            defaultView.SortDescriptions.Add(sortDescription);
            
            return new List<SymbolPriceFeedModel>(defaultView.Cast<SymbolPriceFeedModel>().Take(5));
        }

        private List<SymbolPriceFeedModel> GetMostActiveSymbolsByVolume()
        {
            SortDescription sortDescription = new SortDescription("TotalVolumeTraded", ListSortDirection.Descending);
            
            ICollectionView defaultView =
                CollectionViewSource.GetDefaultView(this._allSymbols.Select(symbol => symbol.PriceFeedModel));

            defaultView.SortDescriptions.Add(sortDescription);

            return new List<SymbolPriceFeedModel>(defaultView.Cast<SymbolPriceFeedModel>().Take(5));
        }

        private List<SymbolPriceFeedModel> GetMostActiveSymbolsByValue()
        {
            SortDescription sortDescription = new SortDescription("TotalTradeValue", ListSortDirection.Descending);
            
            ICollectionView defaultView =
                CollectionViewSource.GetDefaultView(this._allSymbols.Select(symbol => symbol.PriceFeedModel));

            defaultView.SortDescriptions.Add(sortDescription);



            return new List<SymbolPriceFeedModel>(defaultView.Cast<SymbolPriceFeedModel>().Take(5));
        }

        public List<MarketSummaryModel> MarketSummaryModels
        {
            get
            {
                if (_currentMarket != null)
                {
                    // Wraps this instance in a one-item list so the report's market header data
                    // set gets a single row. A new list is created on each read.
                    _marketSummaryModels = new List<MarketSummaryModel>{this};
                }
                return _marketSummaryModels;
            }
        }
    }
}

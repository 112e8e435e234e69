/*
 * Wraps one market as report-ready data for the RDLC report. The constructor captures the symbols'
 * price feed models and the top five by traded volume once. The index values, index list and date
 * are re-read from the market or the clock on every access. MarketPriceModels wraps the model
 * itself in a one-item list so the report can bind it as a single-row dataset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows.Data;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.MarketPriceReportModule.Models
{
    public class MarketPriceReportModel
    {
        #region Fields

        MarketModel _currentMarket;
        /// <summary>
        /// Filled once in the constructor; symbols added to the market later do not appear here.
        /// </summary>
        List<SymbolPriceFeedModel> _pricefeedModels;
        List<SymbolPriceFeedModel> _mostActiveSymbolsByVolume;
        private List<MarketPriceReportModel> _marketPriceReportModel;
        #endregion

        #region Constructor

        public MarketPriceReportModel(MarketModel CurrentMarket)
        {
            this._currentMarket = CurrentMarket;

            // The constructor dereferences CurrentMarket at once, so a null market throws
            // NullReferenceException.
            _pricefeedModels = _currentMarket.Symbols.Select(item => item.PriceFeedModel).ToList();

            _mostActiveSymbolsByVolume = GetMostActiveSymbolsByVolume();
        }

        #endregion
        #region Public Properties

        public string MarketID
        {
            get
            {
                return _currentMarket.ID;
            }
        }

        public string MarketName
        {
            get
            {
                return _currentMarket.FullName;
            }
        }

        /// <summary>
        /// This and the other main-index properties assume that MainIndex and its IndexFeedModel
        /// are non-null; otherwise reading them throws.
        /// </summary>
        public Nullable<decimal> MarketIndex
        {
            get
            {
                return _currentMarket.MainIndex.IndexFeedModel.IndexCurrentValue;
            }
        }

        public string Date
        {
            get
            {
                // Uses the local date in the current culture's short format and is evaluated each
                // time it is read.
                return DateTime.Now.Date.ToShortDateString();
            }
        }

        public Nullable<decimal> Change
        {
            get
            {
                return _currentMarket.MainIndex.IndexFeedModel.NetChange;
            }
        }
        public Nullable<decimal> ChangePercent
        {
            get
            {
                return _currentMarket.MainIndex.IndexFeedModel.ChangePercent;
            }
        }

        public Nullable<decimal> MarketIndexTotalValue
        {
            get
            {
                return _currentMarket.MainIndex.IndexFeedModel.TotalValue;
            }
        }

        public List<IndexFeedModel> Indices
        {
            get
            {
                // Builds a new list of index feed models on each read.
                return _currentMarket.Indices.Select(index => index.IndexFeedModel).ToList();
            }
        }

        public List<SymbolPriceFeedModel> PriceFeedModels
        {
            get
            {
                return _pricefeedModels;
            }
        }

        public List<MarketPriceReportModel> MarketPriceModels
        {
            get
            {
                if (_currentMarket != null)
                {
                    // Creates a new one-element list holding this model on every read, giving the
                    // report a single row of market-level fields.
                    _marketPriceReportModel = new List<MarketPriceReportModel> { this };
                }
                return _marketPriceReportModel;
            }
        }

        public List<SymbolPriceFeedModel> MostActiveSymbolsByVolume
        {
            get
            {
                return _mostActiveSymbolsByVolume;
            }
        }

        #endregion

        #region Private Methods

        private List<SymbolPriceFeedModel> GetMostActiveSymbolsByVolume()
        {
            // The sort key is a property name, so the collection view resolves TotalVolumeTraded
            // by reflection on each item.
            SortDescription sortDescription = new SortDescription("TotalVolumeTraded", ListSortDirection.Descending);

            // The default view wraps a LINQ projection of the market's symbols into their feed
            // models.
            ICollectionView collectionView = CollectionViewSource.GetDefaultView(_currentMarket.Symbols.Select(symbol => symbol.PriceFeedModel));

            collectionView.SortDescriptions.Add(sortDescription);

            // Takes at most five items after the descending sort. For example, volumes 900, 50,
            // 700, 300, 1200 and 10 give 1200, 900, 700, 300 and 50. Fewer symbols give a shorter
            // list, and an empty market gives an empty one.
            return collectionView.Cast<SymbolPriceFeedModel>().Take(5).ToList();
        }

        #endregion
    }
}
